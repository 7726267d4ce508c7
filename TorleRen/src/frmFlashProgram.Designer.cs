namespace TorleRen
{
	partial class frmFlashProgram : System.Windows.Forms.Form
	{
		private flashProgrammerCtrl flashProgrammerCtrl1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.flashProgrammerCtrl1 = new TorleRen.flashProgrammerCtrl();
			this.SuspendLayout();
			// 
			// flashProgrammerCtrl1
			// 
			this.flashProgrammerCtrl1.deviceIP = "255.255.255.255";
			this.flashProgrammerCtrl1.devicePort = "3100";
			this.flashProgrammerCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashProgrammerCtrl1.Location = new System.Drawing.Point(0, 0);
			this.flashProgrammerCtrl1.macAddress = "00-14-AA-00-00-10";
			this.flashProgrammerCtrl1.Name = "flashProgrammerCtrl1";
			this.flashProgrammerCtrl1.serverMac = new byte[] {
																(byte)65,
																(byte)78,
																(byte)89,
																(byte)77,
																(byte)65,
																(byte)67};
			this.flashProgrammerCtrl1.serverPort = "0";
			this.flashProgrammerCtrl1.Size = new System.Drawing.Size(400, 456);
			this.flashProgrammerCtrl1.TabIndex = 0;
			// 
			// frmFlashProgram
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 456);
			this.Controls.Add(this.flashProgrammerCtrl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmFlashProgram";
			this.Text = "Flash Programmer";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
