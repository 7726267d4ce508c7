using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    /// <summary>
    /// Small window showing the progress of a bulk preset save or load.
    /// </summary>
    public class frmPresetStatus : Form
    {
        private readonly Label _label;

        public frmPresetStatus()
        {
            _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(_label);
            Text = "Preset Status";
            ClientSize = new Size(300, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        /// <summary>
        /// The status line; may be set from any thread.
        /// </summary>
        public string LabelText
        {
            get { return _label.Text; }
            set
            {
                if (InvokeRequired)
                    BeginInvoke(new MethodInvoker(() => _label.Text = value));
                else
                    _label.Text = value;
            }
        }

        /// <summary>
        /// Closes the window from any thread.
        /// </summary>
        public void closeWindow()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
