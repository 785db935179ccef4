// Stand-in for the maker's control library: a plain Form with the property AddDialog sets.
using System.Windows.Forms;

namespace WinaeroControls
{
	/// <summary>
	/// A Form that carries the ID its text is translated under.
	/// </summary>
	public class FormEx : Form
	{
		public string TranslatorID { get; set; }
	}
}
