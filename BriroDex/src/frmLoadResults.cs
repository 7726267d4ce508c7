/*
 * Builds a plain-text report of per-channel load test outcomes and shows it in a multiline text
 * box. displayResults counts the outcomes, writes a summary block, adds one line per channel name,
 * and then replaces the box's text with the whole report.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BriroDex;

namespace BriroDex
{
	public class frmLoadResults : Form
	{
		private IContainer components;

		private TextBox textBox1;

        public frmLoadResults()
        {
            this.InitializeComponent();
        }

		/// <summary>
		/// Channel names and results are paired by index, so results needs at least as many entries
		/// as chanNames. Any result other than PASS or FAIL is counted as did-not-test; for example
		/// PASS, MISMATCH, NOLOAD gives 1 passed, 0 failed and 2 not tested.
		/// </summary>
		public void displayResults(List<string> chanNames, List<frmLoadAnalysis.loadTestResult> results)
		{
			string text = "BriroDex Results \r\n\r\n\r\n";
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i < results.Count; i++)
			{
				switch (results[i])
				{
				case frmLoadAnalysis.loadTestResult.PASS:
					num2++;
					break;
				case frmLoadAnalysis.loadTestResult.FAIL:
					num++;
					break;
				default:
					num3++;
					break;
				}
			}
			text += "Summary:\r\n";
			text = text + num2 + " Channels Passed\r\n";
			text = text + num + " Channels Failed\r\n";
			text = text + num3 + " Channels Did not Test Properly\r\n\r\n\r\n";
			for (int j = 0; j < chanNames.Count; j++)
			{
				text = text + chanNames[j] + ":  ";
				// A value outside these four cases leaves the channel name with no status text and
				// no line break.
				switch (results[j])
				{
				case frmLoadAnalysis.loadTestResult.FAIL:
					text += "FAILED\r\n";
					break;
				case frmLoadAnalysis.loadTestResult.PASS:
					text += "PASS\r\n";
					break;
				case frmLoadAnalysis.loadTestResult.MISMATCH:
					text += "MISMATCH in Settings\r\n";
					break;
				case frmLoadAnalysis.loadTestResult.NOLOAD:
					text += "No Load Detected\r\n";
					break;
				}
			}
			this.textBox1.Text = text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLoadResults));
			this.textBox1 = new TextBox();
			base.SuspendLayout();
			this.textBox1.Location = new global::System.Drawing.Point(12, 39);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new global::System.Drawing.Size(260, 213);
			this.textBox1.TabIndex = 0;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(284, 264);
			base.Controls.Add(this.textBox1);
			base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "frmLoadResults";
			this.Text = "Analysis Results";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
