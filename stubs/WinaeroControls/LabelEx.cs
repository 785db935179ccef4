// Stand-in for the maker's control library: a plain Label with the properties AddDialog sets.
using System.Windows.Forms;

namespace WinaeroControls
{
	/// <summary>
	/// A Label that carries the ID its text is translated under.
	/// </summary>
	public class LabelEx : Label
	{
		public bool Translated { get; set; }

		public string TranslatorID { get; set; }
	}
}
