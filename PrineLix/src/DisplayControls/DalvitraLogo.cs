using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// The maker's logo, scaled to the control.
	/// </summary>
	public class DalvitraLogo : UserControl
	{
		public DalvitraLogo()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			this.Size = new Size(127, 24);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(ImageLibrary.Images.getDalvitraBlackLogoSmall(), this.ClientRectangle);
		}
	}
}
