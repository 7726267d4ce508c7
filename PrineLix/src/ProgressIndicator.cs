using System;
using System.Windows.Forms;

namespace PrineLix
{
	/// <summary>
	/// A small window with a progress bar over a known number of steps. It shows itself when made
	/// and closes on Done, or by itself when the timeout (ms) passes first.
	/// </summary>
	public class ProgressIndicator : Form
	{
		private readonly ProgressBar bar = new ProgressBar();
		private readonly Timer timeout = new Timer();

		public ProgressIndicator(string caption, int steps, int timeoutMs)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(300, 40);
			bar.SetBounds(10, 10, 280, 20);
			bar.Maximum = steps;
			Controls.Add(bar);
			timeout.Interval = timeoutMs;
			timeout.Tick += (s, e) => Done();
			timeout.Start();
			Show();
		}

		public void SetPosition(int pos)
		{
			if (InvokeRequired) { BeginInvoke(new Action<int>(SetPosition), pos); return; }
			if (!IsDisposed)
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, pos));
		}

		public void Done()
		{
			if (InvokeRequired) { BeginInvoke(new Action(Done)); return; }
			timeout.Stop();
			if (!IsDisposed)
				Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timeout.Dispose();
			base.Dispose(disposing);
		}
	}
}
