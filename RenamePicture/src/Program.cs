using System;
using System.Windows.Forms;
using CyvaRia;

namespace RenamePicture
{
	static class Program
	{
		/// <summary>The main entry point for the application.</summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before the first window is created, so it precedes Application.Run.
			Application.SetCompatibleTextRenderingDefault(false);
			Alerts.MsgBox = ShowMessage;
			Application.Run(new MainForm());
		}

		/// <summary>Shows an Alerts message; a QUESTION asks Yes/No and returns true for Yes.</summary>
		static bool ShowMessage(string text, string caption, AlertTypes type)
		{
			switch (type)
			{
				case AlertTypes.QUESTION:
					return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
				case AlertTypes.ERROR:
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case AlertTypes.WARNING:
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				default:
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
			}
			return true;
		}
	}
}
