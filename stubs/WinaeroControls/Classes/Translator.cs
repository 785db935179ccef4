// Stand-in for the maker's control library: no language data ships, so messages stay in English.
namespace WinaeroControls.Classes
{
	/// <summary>
	/// Looks up the text of a message by its ID.
	/// </summary>
	public static class Translator
	{
		/// <summary>
		/// Returns the English text it is given, for every message ID.
		/// </summary>
		public static string TranslateMessage(string id, string text)
		{
			return text;
		}
	}
}
