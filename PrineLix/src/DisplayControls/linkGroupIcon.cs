using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Small box showing a link group's colour and number; blank when no group is shown.
	/// </summary>
	public class linkGroupIcon : UserControl
	{
		private linkGroup _group;

		public linkGroupIcon()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.Size = new Size(16, 14);
		}

		/// <summary>
		/// Shows the given group (null shows none) and follows its colour and name changes.
		/// </summary>
		public void showLinkGroup(linkGroup group)
		{
			if (_group != null)
			{
				_group.onColorChange -= repaint;
				_group.onNameChange -= repaint;
			}
			_group = group;
			if (_group != null)
			{
				_group.onColorChange += repaint;
				_group.onNameChange += repaint;
			}
			Invalidate();
		}

		private void repaint()
		{
			if (IsHandleCreated && !IsDisposed) BeginInvoke(new MethodInvoker(Invalidate));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(this.BackColor);
			if (_group != null)
			{
				ImageLibrary.Images.drawLinkGroupImage(e.Graphics, _group.color, _group.Group, 0, 0, Width - 1, Height - 1);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) showLinkGroup(null);
			base.Dispose(disposing);
		}
	}
}
