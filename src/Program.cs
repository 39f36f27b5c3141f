/*
 * Loads the saved websites and, when given exactly one argument, re-selects by it and saves; then
 * prints the version and every website, starring the selected ones.
 */
using CyvoTo.Helpers;
using System;

namespace CyvoTo
{
	public class Program
	{
		public static void Main(string[] args)
		{
			CyvoToDataStore dataStore = new CyvoToDataStore();
			CyvoToViewModel viewModel = dataStore.ReadViewModel();
			if (args.Length == 1)
			{
				foreach (Website website in viewModel.Websites)
				{
					// The match is exact and case-sensitive, so an argument matching no website
					// leaves none selected.
					website.Selected = website.Uri == args[0];
				}
				dataStore.StoreViewModel(viewModel);
			}
			Console.WriteLine($"CyvoTo {viewModel.Version}");
			foreach (Website website in viewModel.Websites)
			{
				Console.WriteLine((website.Selected ? "* " : "  ") + website.Uri);
			}
		}
	}
}
