using System;
using System.Windows.Forms;

namespace CyvaRia
{
    /// <summary>
    /// Progress window. Step advances the bar one of Max; with Auto the bar runs by itself.
    /// Start and Step let pending window messages through, so the window draws and its Cancel
    /// works while the caller's loop runs on the UI thread.
    /// </summary>
    public partial class Wait : Form
    {
        public delegate void CancelRequestDelegate();
        /// <summary>
        /// Raised when the user clicks Cancel
        /// </summary>
        public event CancelRequestDelegate CancelRequestEvent;

        public bool CanBeCancelled { get; set; }
        public bool Auto { get; set; }
        public int Max { get; set; } = 100;

        public Wait()
        {
            InitializeComponent();
        }

        public void Start()
        {
            cancel.Visible = CanBeCancelled;
            progress.Style = Auto ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            progress.Maximum = Max;
            progress.Value = 0;
            Show();
            Application.DoEvents();
        }

        public void Step()
        {
            if (progress.Value < progress.Maximum)
                progress.Value++;
            Application.DoEvents();
        }

        public void Stop()
        {
            Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            cancel.Enabled = false;
            CancelRequestEvent?.Invoke();
        }
    }
}
