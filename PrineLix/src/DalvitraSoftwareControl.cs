/*
 * Abstract UserControl base whose constructor, inside a suspended layout, turns on auto-scrolling
 * and sets an 800 by 528 size; Dispose releases the designer container when present, then the
 * base.
 */
using GalraZo;
using CalmeVan;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineLix
{
    public abstract class DalvitraSoftwareControl : UserControl
	{
		private readonly Container components = null;

		protected DalvitraSoftwareControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScroll = true;
			this.Name = "DSPSoftwareControl";
			this.Size = new System.Drawing.Size(800, 528);
			this.ResumeLayout(false);

		}
    }
}
