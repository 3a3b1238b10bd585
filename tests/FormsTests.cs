/*
 * Drives the CyvaRia Wait and AboutBox forms directly and inspects their child controls by name.
 * Find is shared with RenamePictureTests through a static import.
 */
using System.Reflection;
using System.Windows.Forms;
using CyvaRia;
using Xunit;

namespace Tests
{
    public class FormsTests
    {
        /// <summary>
        /// Passing true searches nested containers too. A name with no match makes [0] throw, and a
        /// control of another type makes the cast throw.
        /// </summary>
        internal static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void WaitStepsToMaxAndRaisesCancel()
        {
            // With Auto off, the bar moves only on Step, and CanBeCancelled lets the cancel button
            // raise CancelRequestEvent.
            using (var wait = new Wait { CanBeCancelled = true, Auto = false, Max = 3 })
            {
                int cancels = 0;
                wait.CancelRequestEvent += () => cancels++;
                wait.Start();
                var bar = Find<ProgressBar>(wait, "progress");
                // Four steps against a Max of 3 leave the bar at 3, so stepping past the maximum
                // stops there instead of failing.
                for (int i = 0; i < 4; i++)
                    wait.Step();
                Assert.Equal(3, bar.Value);
                Assert.Equal(3, bar.Maximum);
                Find<Button>(wait, "cancel").PerformClick();
                Assert.Equal(1, cancels);
                wait.Stop();
            }
        }

        [Fact]
        public void AboutBoxShowsTheRunningProgram()
        {
            using (var about = new AboutBox())
            {
                // Under a test runner the entry assembly can be null, so the CyvaRia assembly
                // holding Misc stands in. Contains is used because the label surrounds the version
                // with other text.
                var program = Assembly.GetEntryAssembly() ?? typeof(Misc).Assembly;
                Assert.Equal(Misc.ProductName, Find<Label>(about, "productName").Text);
                Assert.Contains(program.GetName().Version.ToString(), Find<Label>(about, "version").Text);
            }
        }
    }
}
