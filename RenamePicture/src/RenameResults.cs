using System.Windows.Forms;

namespace RenamePicture
{
	/// <summary>
	/// Shows the totals of a run and the error of each file that failed
	/// </summary>
	public partial class RenameResults : Form
	{
		public RenameResults(string totalResult, string errorLog)
		{
			InitializeComponent();
			total.Text = totalResult;
			errors.Text = errorLog;
		}
	}
}
