using System;
using System.Windows.Forms;

namespace SQLRemotingKonfig
{
	static class Program
	{
		/// <summary>
		/// Pokazuje okno ustawień; Zapisz i Anuluj chowają je, co kończy program.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			new FrmKonfiguracjaSQLRemoting().ShowDialog();
		}
	}
}
