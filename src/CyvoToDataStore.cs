/*
 * Loads and saves the app's view model as JSON in one file under the local app data folder, and
 * seeds default websites on first run. ReadViewModel writes the defaults through StoreViewModel
 * when the file is absent, then reads the file back and stamps the result with the package
 * version. That version comes from the manifest once and is cached for later reads.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace CyvoTo.Helpers
{
    public class CyvoToDataStore
    {
		/// <summary>
		/// Stays null until PackageVersion is first read, so the manifest is loaded at most once
		/// per instance.
		/// </summary>
		private Version packageVersion;
		private Version PackageVersion
		{
			get
			{
				if (packageVersion == null)
				{
					packageVersion = FileSystemHelper.GetMsixPackageVersion();
				}
				return packageVersion;
			}
		}

		public CyvoToDataStore()
		{

		}

		public CyvoToViewModel ReadViewModel()
		{
			string path = FileSystemHelper.GetLocalAppDataPath();
            // first run, populate default values
            if (!File.Exists(path))
            {
                CyvoToViewModel vm = new CyvoToViewModel()
                {
                    Websites = new ObservableCollection<Website>
					{
						new Website(){ Uri = "www.portal.example", Selected = true },
						new Website(){ Uri = "sandbox.portal.example"}
					},
				};
                vm.Version = PackageVersion;
                // The defaults must be written before the read below, which always reads the file back.
                StoreViewModel(vm);
			}
			string jsonString = File.ReadAllText(path);
            CyvoToViewModel viewModel = JsonConvert.DeserializeObject<CyvoToViewModel>(jsonString);
            // Any version saved in the file is overwritten, so callers always see the version of
            // the running package.
            viewModel.Version = PackageVersion;
            return viewModel;
		}

        public void StoreViewModel(CyvoToViewModel viewmodel)
        {
            string jsonString = JsonConvert.SerializeObject(viewmodel);
            // The whole file is replaced on each call, and the directory is created on demand by
            // the path helper.
            File.WriteAllText(FileSystemHelper.GetLocalAppDataPath(), jsonString);
        }
	}
}
