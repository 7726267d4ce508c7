/*
 * A fixed-size dialog in which the user picks a link group from a combo box. Clicking Link passes
 * the picked index to onLinkClick and then closes the dialog. The LinkManager setter fills the
 * list from the manager's groups, so it must be called after the constructor has run
 * InitializeComponent. selectedLinkGroup returns the same index, so a caller can read it instead
 * of handling the event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineLix.AudioControls
{
	public class frmLinkChanDialog : Form
	{
        private CalmeVan.Dalvitra_Devices.DalvitraLinkManager _linkManager;

		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.Button btnLink;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
		private Label label2;
		private Label label3;

        /// <summary>
        /// Handlers receive the combo box index, which is a position in the link manager's group
        /// list, not a group object.
        /// </summary>
        public event CalmeVan.Delegates.delegateChanUIEvent onLinkClick;

		public frmLinkChanDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				components?.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.btnLink = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.SuspendLayout();
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.Location = new System.Drawing.Point(96, 96);
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.Size = new System.Drawing.Size(120, 21);
			this.cmbLinkGroup.TabIndex = 0;
			this.cmbLinkGroup.Text = "comboBox1";
			// 
			// btnLink
			// 
			this.btnLink.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnLink.Location = new System.Drawing.Point(16, 128);
			this.btnLink.Name = "btnLink";
			this.btnLink.Size = new System.Drawing.Size(88, 24);
			this.btnLink.TabIndex = 1;
			this.btnLink.Text = "Link";
			this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(128, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 56);
			this.label1.TabIndex = 3;
			this.label1.Text = "Copying and linking channels will copy all settings to the destination channel an"
				+"d set all link groups to the selected link group.";
            // 
            // label2
            // 
            this.label2.Location = new Point(16, 99);
			this.label2.Name = "label2";
			this.label2.Size = new Size(72, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Link Group";
			// 
			// label3
			// 
			this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new Point(16, 8);
			this.label3.Name = "label3";
			this.label3.Size = new Size(200, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Copy And Link Channel";
            // 
            // frmLinkChanDialog
            // 
            this.AcceptButton = this.btnLink;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(234, 168);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnLink);
			this.Controls.Add(this.cmbLinkGroup);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLinkChanDialog";
			this.Text = "Copy And Link";
            this.ResumeLayout(false);
		}
		#endregion

		private void btnLink_Click(object sender, EventArgs e)
		{
			// The index is -1 if nothing is selected, for example when LinkManager was never set.
			onLinkClick?.Invoke(this.cmbLinkGroup.SelectedIndex);
			// The button's DialogResult is OK, so closing ends a modal ShowDialog with OK.
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        public CalmeVan.Dalvitra_Devices.DalvitraLinkManager LinkManager
        {
            get
            {
                return this._linkManager;
            }
            set
            {
                this._linkManager = value;
                if (this._linkManager != null)
                {
                    // Item positions match getLinkGroup indices, which is what lets the selected
                    // index stand for a group.
                    for (int i = 0; i < this._linkManager.NumberLinkGroups; i++)
                    {
                        this.cmbLinkGroup.Items.Add(this._linkManager.getLinkGroup(i).Name);
                    }
                    // The list is not cleared first, so each assignment appends another set of
                    // names. With zero groups, setting index 0 throws ArgumentOutOfRangeException.
                    cmbLinkGroup.SelectedIndex = 0;
                }
            }
        }

        public int selectedLinkGroup
        {
            get
            {
                return cmbLinkGroup.SelectedIndex;
            }
        }
    }
}
