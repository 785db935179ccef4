using System;
using System.Windows.Forms;

namespace IESearchCustomizer
{
	static class Program
	{
		/// <summary>
		/// Shows the dialog modally: its buttons close it through DialogResult, which only the modal loop acts on.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			using (AddDialog dialog = new AddDialog())
			{
				dialog.ShowDialog();
			}
		}
	}
}
