// Stand-in for the maker's control library: a plain Button with the properties AddDialog sets.
using System.Windows.Forms;

namespace WinaeroControls
{
	/// <summary>
	/// A Button that carries the ID its text is translated under; the elevation icon is not drawn.
	/// </summary>
	public class ButtonEx : Button
	{
		public bool Translated { get; set; }

		public string TranslatorID { get; set; }

		public bool UseElevationIcon { get; set; }
	}
}
