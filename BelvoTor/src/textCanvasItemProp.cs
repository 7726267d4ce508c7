using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTor
{
    /// <summary>
    /// Edits a text label's text, font and colours. OK applies them to the item; Cancel leaves it
    /// as it was.
    /// </summary>
    public class textCanvasItemProp : Form
    {
        private textCanvasItem _ci;
        private Font _font;
        private TextBox txtText;
        private Button btnFont, btnForeColor, btnBackColor, btnOk, btnCancel;

        public textCanvasItemProp()
        {
            InitializeComponent();
        }

        public textCanvasItem CanvasItem
        {
            get { return _ci; }
            set
            {
                _ci = value;
                if (_ci != null)
                {
                    txtText.Text = _ci.text;
                    _font = _ci.Font;
                    btnForeColor.BackColor = _ci.ForeColor;
                    btnBackColor.BackColor = _ci.BackColor;
                }
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog fd = new FontDialog())
            {
                fd.Font = _font;
                if (fd.ShowDialog() == DialogResult.OK)
                    _font = fd.Font;
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            using (ColorDialog cd = new ColorDialog())
            {
                cd.Color = b.BackColor;
                if (cd.ShowDialog() == DialogResult.OK)
                    b.BackColor = cd.Color;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_ci != null)
            {
                _ci.Font = _font;
                _ci.ForeColor = btnForeColor.BackColor;
                _ci.BackColor = btnBackColor.BackColor;
                // Set last, since the item sizes itself to the text in its current font.
                _ci.text = txtText.Text;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            txtText = new TextBox();
            btnFont = new Button();
            btnForeColor = new Button();
            btnBackColor = new Button();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            txtText.Location = new Point(12, 12);
            txtText.Multiline = true;
            txtText.Size = new Size(300, 60);
            btnFont.Location = new Point(12, 80);
            btnFont.Size = new Size(90, 23);
            btnFont.Text = "Font...";
            btnFont.Click += btnFont_Click;
            btnForeColor.Location = new Point(117, 80);
            btnForeColor.Size = new Size(90, 23);
            btnForeColor.Text = "Text Colour";
            btnForeColor.Click += btnColor_Click;
            btnBackColor.Location = new Point(222, 80);
            btnBackColor.Size = new Size(90, 23);
            btnBackColor.Text = "Background";
            btnBackColor.Click += btnColor_Click;
            btnOk.Location = new Point(156, 115);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Location = new Point(237, 115);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(324, 150);
            Controls.AddRange(new Control[] { txtText, btnFont, btnForeColor, btnBackColor, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Text Properties";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
