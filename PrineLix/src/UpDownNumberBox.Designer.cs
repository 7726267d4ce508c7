namespace PrineLix
{
    partial class UpDownNumberBox
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpDownNumberBox));
            this.upNub = new System.Windows.Forms.PictureBox();
            this.downNub = new System.Windows.Forms.PictureBox();
            this.textBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.upNub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downNub)).BeginInit();
            this.SuspendLayout();
            // 
            // upNub
            // 
            this.upNub.ErrorImage = ((System.Drawing.Image)(resources.GetObject("upNub.ErrorImage")));
            this.upNub.Image = ((System.Drawing.Image)(resources.GetObject("upNub.Image")));
            this.upNub.Location = new System.Drawing.Point(3, 3);
            this.upNub.Name = "upNub";
            this.upNub.Size = new System.Drawing.Size(10, 10);
            this.upNub.TabIndex = 12;
            this.upNub.TabStop = false;
            // 
            // downNub
            // 
            this.downNub.Image = ((System.Drawing.Image)(resources.GetObject("downNub.Image")));
            this.downNub.Location = new System.Drawing.Point(3, 13);
            this.downNub.Name = "downNub";
            this.downNub.Size = new System.Drawing.Size(10, 10);
            this.downNub.TabIndex = 13;
            this.downNub.TabStop = false;
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Location = new System.Drawing.Point(16, 3);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(77, 20);
            this.textBox.TabIndex = 11;
            // 
            // UpDownNumberBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.downNub);
            this.Controls.Add(this.upNub);
            this.Controls.Add(this.textBox);
            this.Name = "UpDownNumberBox";
            this.Size = new System.Drawing.Size(98, 26);
            ((System.ComponentModel.ISupportInitialize)(this.upNub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downNub)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
