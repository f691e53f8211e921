namespace PelmeZo
{
	/// <summary>
	/// One headline of the news list; Version is the language it is written in.
	/// </summary>
	public class News
	{
		public string Title { get; set; }

		public string Url { get; set; }

		public string Version { get; set; }
	}
}
