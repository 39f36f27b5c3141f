/*
 * Builds paths for the settings file and the install directory, and reads the package version from
 * an AppxManifest.xml beside the executable. GetLocalAppDataDirPath creates its folder when
 * missing, so a caller of GetLocalAppDataPath can write to the returned path straight away.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CyvoTo.Helpers
{
	public class FileSystemHelper
	{
		public static string GetLocalAppDataDirPath()
		{
			string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CyvoTo");
			if (!Directory.Exists(result))
			{
				Directory.CreateDirectory(result);
			}
			return result;
		}

		public static string GetLocalAppDataPath()
		{
			return Path.Combine(GetLocalAppDataDirPath(), "CyvoTo.json");
		}

		public static string GetExecutableDir()
		{
			Assembly a = Assembly.GetExecutingAssembly();
			// Removing the module file name leaves the directory with its trailing separator, so
			// "C:\App\CyvoTo.exe" gives "C:\App\".
			return a.Location.Replace(a.ManifestModule.Name, "");
		}

		public static Version GetMsixPackageVersion()
		{
			string dir = GetExecutableDir();
			// A trailing CyvoTo folder is dropped so that the manifest is looked for one level
			// up.
			if (dir.EndsWith("CyvoTo\\"))
			{
				dir = dir.Substring(0, dir.Length - "CyvoTo\\".Length);
			}
			string manifest = dir + "AppxManifest.xml";

			if (File.Exists(manifest))
			{
				// Matching is by local name, so XML namespaces are ignored; this throws if
				// Identity or its Version attribute is absent.
				return new Version(XDocument.Load(manifest).Descendants().First(e => e.Name.LocalName == "Identity").Attributes().First(a => a.Name.LocalName == "Version").Value);
			}
			// not an msix packaged install
			return new Version(0, 0, 0, 0); 
		}
    }
}
