/*
 * One website entry: its address text and whether it is marked selected.
 */
namespace CyvoTo
{
	public class Website
	{
		public string Uri { get; set; }
		public bool Selected { get; set; }
	}
}
