/*
 * Fills the About window from the entry assembly that Misc.EntryAssembly returns, with the window
 * title built from Misc.ProductName, so the dialog describes whichever program hosts it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CyvaRia
{
    /// <summary>
    /// Shows the running program's product name, version, copyright and description
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            var assembly = Misc.EntryAssembly;
            Text = "About " + Misc.ProductName;
            productName.Text = Misc.ProductName;
            version.Text = "Version " + assembly.GetName().Version;
            // The ?. leaves the text null when the assembly has no such attribute, and the label
            // then shows nothing.
            copyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute)))?.Copyright;
            description.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute)))?.Description;
        }
    }
}
