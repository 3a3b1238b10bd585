using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;

namespace RenamePicture
{
	/// <summary>
	/// Chooses, out of DefaultExtensionList, the extensions of ExtensionList: the non-JPG files
	/// that are handled
	/// </summary>
	public partial class ExtensionSelector : Form
	{
		public ExtensionSelector()
		{
			InitializeComponent();
			foreach (var extension in Properties.Settings.Default.DefaultExtensionList)
				extensions.Items.Add(extension, Properties.Settings.Default.ExtensionList.Contains(extension));
		}

		private void ok_Click(object sender, EventArgs e)
		{
			var chosen = new StringCollection();
			chosen.AddRange(extensions.CheckedItems.Cast<string>().ToArray());
			Properties.Settings.Default.ExtensionList = chosen;
			Properties.Settings.Default.Save();
		}
	}
}
