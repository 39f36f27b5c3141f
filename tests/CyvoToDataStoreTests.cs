/*
 * Tests of the data store and the entry point, each run against a fresh temporary data folder. The
 * constructor points XDG_DATA_HOME at a new temp folder, so the settings file is expected at
 * CyvoTo/CyvoTo.json inside it. Website lists are compared in a compact starred-text form.
 */
using CyvoTo.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Xunit;

namespace CyvoTo.Tests
{
	public class CyvoToDataStoreTests
	{
		private readonly string settingsPath;

		public CyvoToDataStoreTests()
		{
			string dataHome = Directory.CreateTempSubdirectory().FullName;
			// This is set before any store is built, since the settings path is expected to follow
			// it.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
			settingsPath = Path.Combine(dataHome, "CyvoTo", "CyvoTo.json");
		}

		private static string[] Describe(CyvoToViewModel viewModel)
		{
			// For example, a selected a.example becomes "* a.example" and an unselected one stays
			// "a.example".
			return viewModel.Websites.Select(w => (w.Selected ? "* " : "") + w.Uri).ToArray();
		}

		[Fact]
		public void FirstReadWritesDefaults()
		{
			CyvoToViewModel viewModel = new CyvoToDataStore().ReadViewModel();
			Assert.True(File.Exists(settingsPath));
			Assert.Equal(new[] { "* www.portal.example", "sandbox.portal.example" }, Describe(viewModel));
		}

		[Fact]
		public void StoredSettingsReadBackWithPackageVersion()
		{
			new CyvoToDataStore().StoreViewModel(new CyvoToViewModel
			{
				Websites = new ObservableCollection<Website> { new Website { Uri = "a.example" }, new Website { Uri = "b.example", Selected = true } },
				Version = new Version(9, 9, 9, 9),
			});
			CyvoToViewModel viewModel = new CyvoToDataStore().ReadViewModel();
			Assert.Equal(new[] { "a.example", "* b.example" }, Describe(viewModel));
			Assert.Equal(new Version(0, 0, 0, 0), viewModel.Version);
		}

		[Fact]
		public void VersionComesFromPackageManifest()
		{
			string manifest = Path.Combine(FileSystemHelper.GetExecutableDir(), "AppxManifest.xml");
			// The manifest is placed next to the executable and deleted in finally, so later tests
			// see no manifest.
			File.WriteAllText(manifest, "<Package xmlns=\"http://schemas.microsoft.com/appx/manifest/foundation/windows10\"><Identity Name=\"CyvoTo\" Version=\"1.4.2.0\" /></Package>");
			try
			{
				Assert.Equal(new Version(1, 4, 2, 0), new CyvoToDataStore().ReadViewModel().Version);
			}
			finally
			{
				File.Delete(manifest);
			}
		}

		[Fact]
		public void StartStoresChosenSelection()
		{
			// This runs the real entry point, which also prints to the console.
			Program.Main(new[] { "sandbox.portal.example" });
			CyvoToViewModel stored = JsonConvert.DeserializeObject<CyvoToViewModel>(File.ReadAllText(settingsPath));
			Assert.Equal(new[] { "www.portal.example", "* sandbox.portal.example" }, Describe(stored));
		}
	}
}
