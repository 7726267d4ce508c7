namespace CymeVan
{
    partial class frmWR5FlashDevSelect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbDev = new System.Windows.Forms.ComboBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbWR5s = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbDev
            // 
            this.cmbDev.FormattingEnabled = true;
            this.cmbDev.Location = new System.Drawing.Point(38, 55);
            this.cmbDev.Name = "cmbDev";
            this.cmbDev.Size = new System.Drawing.Size(189, 21);
            this.cmbDev.TabIndex = 0;
            this.cmbDev.SelectedIndexChanged += new System.EventHandler(this.cmbDev_SelectedIndexChanged);
            // 
            // btnGo
            // 
            this.btnGo.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.btnGo.Location = new System.Drawing.Point(38, 116);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(105, 46);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "运行 WR5 闪存编程器";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // button2
            // 
            this.button2.ForeColor = System.Drawing.Color.Firebrick;
            this.button2.Location = new System.Drawing.Point(149, 116);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(94, 46);
            this.button2.TabIndex = 2;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(35, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "请选择连接WR5的设备 ";
            // 
            // cmbWR5s
            // 
            this.cmbWR5s.FormattingEnabled = true;
            this.cmbWR5s.Location = new System.Drawing.Point(38, 82);
            this.cmbWR5s.Name = "cmbWR5s";
            this.cmbWR5s.Size = new System.Drawing.Size(189, 21);
            this.cmbWR5s.TabIndex = 4;
            // 
            // frmWR5FlashDevSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 189);
            this.Controls.Add(this.cmbWR5s);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.cmbDev);
            this.Name = "frmWR5FlashDevSelect";
            this.Text = "WR5 主机选择";
            this.ResumeLayout(false);
            Loader.ResourceLoader.load_resources(this);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbDev;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbWR5s;

    }
}
