using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTor
{
    /// <summary>
    /// Renames a canvas page: OK sets the page's tab text.
    /// </summary>
    public class TabName : Form
    {
        private TabPage _page;
        private TextBox txtName;
        private Button btnOk, btnCancel;

        public TabName()
        {
            InitializeComponent();
        }

        public TabPage Page
        {
            get { return _page; }
            set
            {
                _page = value;
                txtName.Text = _page == null ? "" : _page.Text;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_page != null && txtName.Text.Trim() != "")
                _page.Text = txtName.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            txtName.Location = new Point(12, 12);
            txtName.Size = new Size(240, 20);
            btnOk.Location = new Point(96, 42);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Location = new Point(177, 42);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(264, 76);
            Controls.AddRange(new Control[] { txtName, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Page Name";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
