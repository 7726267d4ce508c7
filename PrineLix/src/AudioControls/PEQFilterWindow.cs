using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Plots one peqfilter's response on the same log-frequency / dB grid as PEQWindow (0 dB one
	/// third down, +20 dB at the top, -40 dB at the bottom). It repaints when the filter changes.
	/// </summary>
	public class PEQFilterWindow : UserControl
	{
		private const double DB_RANGE = 60;
		private const double POS_RANGE = 20;
		private peqfilter _peq;
		private int _skip = 2;

		public PEQFilterWindow()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Pixels skipped between plotted samples.
		/// </summary>
		public int skip
		{
			get { return _skip; }
			set { _skip = Math.Max(0, value); Invalidate(); }
		}

		public peqfilter peq
		{
			get { return _peq; }
			set
			{
				if (_peq != null)
				{
					_peq.onBypassChange -= Repaint;
					_peq.onTypeChange -= Repaint;
					_peq.onFreqChange -= Repaint;
					_peq.onLevelChange -= Repaint;
					_peq.onQChange -= Repaint;
					_peq.onSamplingFreqChange -= Repaint;
				}
				_peq = value;
				if (_peq != null)
				{
					_peq.onBypassChange += Repaint;
					_peq.onTypeChange += Repaint;
					_peq.onFreqChange += Repaint;
					_peq.onLevelChange += Repaint;
					_peq.onQChange += Repaint;
					_peq.onSamplingFreqChange += Repaint;
				}
				Invalidate();
			}
		}

		private void Repaint()
		{
			if (IsHandleCreated && !IsDisposed) BeginInvoke(new MethodInvoker(Invalidate));
		}

		/// <summary>
		/// The y for a level in dB.
		/// </summary>
		internal float dBToY(double dB)
		{
			return (float)(Height / (DB_RANGE / POS_RANGE) - dB * Height / DB_RANGE);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Enabled ? Color.Black : Color.DimGray);
			if (Width < 2 || Height < 2) return;
			float startFreq = _peq != null ? _peq.FilterStartingFreq : 20f;
			double decades = _peq != null ? _peq.FilterDecades : 3;

			using (Pen grid = new Pen(Color.Gray, 1))
			using (Pen zero = new Pen(Color.Wheat, 2))
			{
				foreach (int f in new[] { 100, 1000, 10000 })
				{
					float x = (float)(Math.Log10(f / startFreq) * Width / decades);
					g.DrawLine(grid, x, 0, x, Height);
				}
				for (int db = 20; db >= -40; db -= 10)
				{
					float y = dBToY(db);
					g.DrawLine(db == 0 ? zero : grid, 0, y, Width, y);
				}
			}
			if (_peq == null || _peq.samplingFreq <= 0) return;

			int count = (Width + _skip) / (_skip + 1);
			if (count < 2) return;
			double[] w = new double[count];
			PointF[] pts = new PointF[count];
			for (int i = 0; i < count; i++)
			{
				int x = i * (_skip + 1);
				w[i] = Math.Pow(10, x * decades / Width) * startFreq * 2 * Math.PI / _peq.samplingFreq;
				pts[i].X = x;
			}
			double[] mag = _peq.FilterBypass ? new double[count] : _peq.evaluateAtFreqs(w);
			for (int i = 0; i < count; i++)
			{
				pts[i].Y = Math.Max(-1, Math.Min(Height + 1, dBToY(mag[i])));
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen trace = new Pen(_peq.FilterBypass ? Color.LightYellow : Color.Yellow, 2))
			{
				g.DrawLines(trace, pts);
			}
		}
	}
}
