// Stand-in for the maker's control library: a plain GroupBox with the properties AddDialog sets.
using System.Windows.Forms;

namespace WinaeroControls
{
	/// <summary>
	/// A GroupBox that carries the ID its text is translated under.
	/// </summary>
	public class GroupBoxEx : GroupBox
	{
		public bool Translated { get; set; }

		public string TranslatorID { get; set; }
	}
}
