/*
 * State passed to and from the data store: the websites with their selection flags, plus a
 * version.
 */
using System;
using System.Collections.ObjectModel;

namespace CyvoTo
{
	public class CyvoToViewModel
	{
		public ObservableCollection<Website> Websites { get; set; }
		public Version Version { get; set; }
	}
}
