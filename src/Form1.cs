namespace IESearchCustomizer
{
	/// <summary>
	/// Holds the search that AddDialog shows and, when closed with Add, writes back.
	/// </summary>
	public class Form1
	{
		public static string SearchName;
		public static string SearchAlias;
		public static string SearchURL;
	}
}
