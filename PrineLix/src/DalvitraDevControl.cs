/*
 * Provides a base device window: a form with a tab control and a menu strip whose contents are
 * rebuilt each time a device is assigned through the device property. Assigning a device unhooks
 * handlers from any previous one, picks the starting tab (forcing the properties tab for IP-only
 * users), subscribes to disposal and access changes, and fills the option and preset menus from
 * virtual hooks that subclasses override. A clipboard class keeps a memory stream behind a
 * cooperative lock flag plus two strings, and the first instance built becomes a shared static
 * one. ThemedControl paints a vertical white-to-whitesmoke gradient, and the form reinitializes
 * such controls when their tab is selected if they ask for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalmeVan;
using ImageLibrary;
namespace PrineLix
{
	public class DalvitraDevControl : Form
	{
		protected clipboard _clipboard = null;
		/// <summary>
		/// Backing field for the device property; the setter is the only shown code that assigns
		/// it, so handler wiring stays paired with it.
		/// </summary>
		protected DalvitraDevice at = null;
		protected TabControl tabDeviceControl;
		protected TabPage tabControlSurface;
		protected internal MenuStrip mnuDev;
		protected internal ToolStripMenuItem mnuOptions;
		protected internal ToolStripMenuItem mnuPresetOptions;
		private readonly System.ComponentModel.Container components;

		protected DalvitraDevControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon = Images.getDalvitraIcon();
			{
				// InitializeComponent has already hooked DalvitraDevice_SelectedIndexChange, so
				// both handlers run on every tab change in subscription order: first the index is
				// stored on the device, then themed controls are refreshed.
				tabDeviceControl.SelectedIndexChanged += new EventHandler(TabDeviceControl_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Empty override, so calls through the legacy Scale(float, float) path leave the form and
		/// its children at their designed size.
		/// </summary>
		protected override void ScaleCore(float x, float y) {}

		protected virtual void init()
		{}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
				// Goes through the property setter, so the old device's onDisposing and
				// AccessChange handlers are removed and the device no longer references this form.
				device = null;
			}
			catch (InvalidOperationException)
			{
			}
			catch (Exception)
			{
			}
		}

		#region " Windows Form Designer generated code "
		//Required by the Windows Form Designer
		private void InitializeComponent()
		{
			tabDeviceControl = new TabControl();
			tabControlSurface = new TabPage();
			mnuDev = new MenuStrip();
			mnuOptions = new ToolStripMenuItem();
			mnuPresetOptions = new ToolStripMenuItem();
			this.tabDeviceControl.SuspendLayout();
			this.mnuDev.SuspendLayout();
			this.SuspendLayout();
			//
			// tabDeviceControl
			//
			tabDeviceControl.Controls.Add(tabControlSurface);
			tabDeviceControl.Dock = DockStyle.Fill;
			tabDeviceControl.HotTrack = true;
			tabDeviceControl.Location = new Point(0, 33);
			tabDeviceControl.Name = "tabDeviceControl";
			tabDeviceControl.Padding = new Point(6, 4);
			tabDeviceControl.SelectedIndex = 0;
			tabDeviceControl.Size = new Size(680, 517);
			tabDeviceControl.TabIndex = 0;
			tabDeviceControl.SelectedIndexChanged += new EventHandler(DalvitraDevice_SelectedIndexChange);
			//
			// tabControlSurface
			//
			tabControlSurface.BackColor = Color.Transparent;
			tabControlSurface.Location = new Point(4, 31);
			tabControlSurface.Name = "tabControlSurface";
			tabControlSurface.Size = new Size(672, 482);
			tabControlSurface.TabIndex = 0;
			tabControlSurface.Text = "Control Surface";
			//
			// mnuDev
			//
			mnuDev.ImageScalingSize = new Size(24, 24);
			mnuDev.Items.AddRange(new ToolStripItem[]{mnuOptions, mnuPresetOptions});
			mnuDev.Location = new Point(0, 0);
			mnuDev.Name = "mnuDev";
			mnuDev.Size = new Size(680, 33);
			mnuDev.TabIndex = 1;
			mnuDev.Text = "menuStrip1";
			//
			// mnuOptions
			//
			mnuOptions.Name = "mnuOptions";
			mnuOptions.Size = new Size(145, 29);
			mnuOptions.Text = "Device Options";
			//
			// mnuPresetOptions
			//
			mnuPresetOptions.Name = "mnuPresetOptions";
			mnuPresetOptions.Size = new Size(141, 29);
			mnuPresetOptions.Text = "Preset Options";
			//
			// DSPDevControl
			//
			AutoScaleBaseSize = new Size(8, 19);
			BackColor = SystemColors.ControlLight;
			ClientSize = new Size(680, 550);
			Controls.Add(tabDeviceControl);
			Controls.Add(mnuDev);
			Name = "DSPDevControl";
			this.tabDeviceControl.ResumeLayout(false);
			this.mnuDev.ResumeLayout(false);
			this.mnuDev.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The title update is deferred until a window handle exists, because a device may be
			// assigned before the form is shown.
			if (at != null)
			{
				at.updateCntrlTitle();
			}
		}

		private void TabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only direct children of the selected page are checked; a ThemedControl nested inside
			// another container is not reinitialized here.
			foreach (Control tabControl in (sender as TabControl).SelectedTab.Controls)
			{
				var themedControl = tabControl as ThemedControl;
				if (themedControl != null && themedControl.ReinitializeOnShow()) themedControl.initDisplay();
			}
		}

		public virtual void setMdiParent(Form _mdiParent)
		{
			MdiParent = _mdiParent;
		}

		
		public virtual DalvitraDevice device
		{
			get
			{
				return at;
			}
			set
			{
				// Unhooking before replacing keeps reassignment from stacking duplicate handlers
				// on a device.
				if (at != null)
				{
					at.onDisposing -= myDevice_onDisposing;
					at.deviceAccess.AccessChange -= onAccessChange;
				}
				at = value;
				if (at != null)
				{
					// This runs before the event hookups so the restricted tab is picked first.
					// Setting SelectedIndex raises DalvitraDevice_SelectedIndexChange, which writes
					// the index back to at.tabPage.
					tabDeviceControl.SelectedIndex = restrictedUserTabPage();
					at.onDisposing += myDevice_onDisposing;
					at.deviceAccess.AccessChange += onAccessChange;
					// Called once right away so the form reflects the current access level without
					// waiting for the next change event.
					onAccessChange();
					ToolStripMenuItem manualMenuItem = getManualCommand();
					if (manualMenuItem != null)
						mnuDev.Items.Add(manualMenuItem);
					// The options menu is rebuilt from scratch each time, so items from a previous
					// device do not remain.
					mnuOptions.DropDownItems.Clear();
					List<ToolStripItem> commandItems = getMenuCommands;
					if (commandItems != null)
					{
						foreach (ToolStripItem commandItem in commandItems)
						{
							mnuOptions.DropDownItems.Add(commandItem);
						}
					}
					// When presets are unsupported the preset menu is both emptied and hidden, so
					// stale preset items cannot be reached.
					if (at.presetSupported)
					{
						updatePresetCommands();
						mnuPresetOptions.Visible = true;
					}
					else
					{
						mnuPresetOptions.DropDownItems.Clear();
						mnuPresetOptions.Visible = false;
					}
				}
			}
		}

		public virtual void updatePresetCommands()
		{}

		public virtual List<ToolStripItem> getMenuCommands
		{
			get { return null; }
		}

		public virtual ToolStripMenuItem getManualCommand()
		{
			return null;
		}

		protected virtual void onAccessChange()
		{}

		protected void DalvitraDevice_SelectedIndexChange(object sender, EventArgs e)
		{
			// Stores the chosen tab on the device so it can be restored when the device is
			// assigned to a form again; ignored while no device is set.
			if (at != null)
				at.tabPage = tabDeviceControl.SelectedIndex;
		}

		protected void _securityFailure()
		{
			// Invoke runs the alert on the thread owning the tab page, so this may be called from
			// a worker thread; the caller blocks until the message box is dismissed.
			tabControlSurface.Invoke(new CalmeVan.Delegates.delegateUIEvent(_securityFailureAlert));
		}

		protected void _securityFailureAlert()
		{
			MessageBox.Show("The device refused the current security settings.  Please Log in again", "Security Failure", MessageBoxButtons.OK);
		}

		public virtual clipboard Clipboard
		{
			get
			{
				return _clipboard;
			}
			set
			{
				_clipboard = value;
			}
		}

		protected void myDevice_onDisposing()
		{
			// Hides rather than closes the form when its device is disposed.
			Visible = false;
		}

		/// <summary>
		/// For IP-only users, any remembered tab other than properties or security is replaced with
		/// the properties tab index, and that index is also written back to the device. For
		/// example, a remembered index of 0 (Control Surface) becomes the index of the page keyed
		/// "tabProperties".
		/// </summary>
		int restrictedUserTabPage()
		{
			if (at.loggedInUser.securityLevel == CalmeVanConstants.SECURITYSTATUS.IP_ONLY)
			{
				var tabProperties = tabDeviceControl.TabPages["tabProperties"];
				var tabSecurity = tabDeviceControl.TabPages["tabSecurity"];
				var tabPage = tabDeviceControl.TabPages[at.tabPage];
				if (tabPage != tabProperties && tabPage != tabSecurity)
					at.tabPage = tabDeviceControl.TabPages.IndexOf(tabProperties);
			}
			return at.tabPage;
		}
	}

	#region ClipBoard
	/// <summary>
	/// The clipboard class to span all components allowing for a transfer of
	/// settings.
	/// </summary>
	public class clipboard
	{
		/// <summary>
		/// A plain flag rather than a held monitor: lock(this) only makes each check-and-set
		/// atomic, and nothing ties the flag to the caller that set it.
		/// </summary>
		private bool locked = false;
		/// <summary>
		/// The initial capacity is 3000 bytes; the stream grows as needed.
		/// </summary>
		private readonly MemoryStream _clipboard = new MemoryStream(3000);
		private string _clipboardString = "";
		private string _clipboardString2 = "";
		/// <summary>
		/// Set by the first constructed instance only; later instances do not replace it.
		/// </summary>
		public static clipboard SoftwareClipboard = null;
		

		/// <summary>
		/// Constructor.
		/// </summary>
		public clipboard()
		{
			if (SoftwareClipboard == null)
				SoftwareClipboard = this;
		}

		/// <summary>
		/// Acquires the single access lock to the clipboard stream.
		/// </summary>
		/// <returns> True if a lock has been aquired</returns>
		public bool acquireLock()
		{
			// Returns true only to the caller that turns the flag from false to true; further
			// calls return false until releaseLock runs.
			bool ret = false;
			lock (this)
			{
				if (!locked)
				{
					locked = true;
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// release a held access lock.
		/// </summary>
		/// <returns> true if the lock is released.</returns>
		public bool releaseLock()
		{
			// Any caller can release, not only the one that acquired; returns false if the flag
			// was already clear.
			bool ret = false;
			lock (this)
			{
				if (locked)
				{
					locked = false;
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Retrieves the clipboard stream if a lock has been held, otherwise returns null;
		/// </summary>
		public Stream clipboardStream()
		{
			if (!locked)
				return null;
			// Rewinds on every call, so readers start from the beginning of whatever was last
			// written.
			_clipboard.Position = 0;
			return _clipboard;
		}

		/// <summary>
		/// Clears all data from the clipboard stream.
		/// </summary>
		/// <returns>cleared stream.</returns>
		public Stream newClipboardStream()
		{
			var ret = clipboardStream();
			// Truncates to zero length when locked; when unlocked, returns null and nothing is
			// cleared.
			ret?.SetLength(0);
			return ret;
		}

		/// <summary>
		/// Accessor for a string based clipoard value.
		/// </summary>
		public string ClipboardString
		{
			get
			{
				// The string values are not guarded by the lock flag.
				return _clipboardString;
			}
			set
			{
				_clipboardString = value;
			}
		}

		/// <summary>
		/// Accessor for a secondary string based clipboard value.
		/// </summary>
		public string ClipboardString2
		{
			get
			{
				return _clipboardString2;
			}
			set
			{
				_clipboardString2 = value;
			}
		}
	
	}

	#endregion

	public class ThemedControl : UserControl
	{
		private readonly Color _color1 = Color.White;
		private readonly Color _color2 = Color.WhiteSmoke;
		public virtual void initDisplay()
		{
		}

		/// <summary>
		/// Defaults to false, so the form calls initDisplay on tab selection only for subclasses
		/// that override this.
		/// </summary>
		public virtual bool ReinitializeOnShow()
		{
			return false;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The gradient spans the whole control height, so a resize needs a full repaint, not
			// just the newly exposed strip.
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			var x = (int)e.Graphics.VisibleClipBounds.Left;
			var y = (int)e.Graphics.VisibleClipBounds.Top;
			var width = (int)e.Graphics.VisibleClipBounds.Width;
			var height = (int)e.Graphics.VisibleClipBounds.Height;
			// On a partial repaint, the innermost child whose bounds fully contain the clip
			// rectangle is filled first; the whole control is then filled regardless, clipped by
			// the Graphics.
			if (x != 0 || y != 0 || width != Width || height != Height)
				PaintChildrenBackground(e.Graphics, this, new Rectangle(x, y, width, height), 0, 0);
			ThemedPaintBackground(e.Graphics, 0, 0, Width, Height, 0, 0);
		}

		private bool PaintChildrenBackground(Graphics graphics, Control control, Rectangle rect, int ofx, int ofy)
		{
			foreach (Control child in control.Controls)
			{
				Rectangle childRect = new Rectangle(child.Location, child.Size);
				if (childRect.Contains(rect))
				{
					var rectAdj = rect;
					rectAdj.Offset(-child.Left, -child.Top);
					if (PaintChildrenBackground(graphics, child, rectAdj, ofx + child.Left, ofy + child.Top))
						return true;
					ThemedPaintBackground(graphics, child.Left, child.Top, child.Width, child.Height, ofx, ofy);
					// Returns true after the first containing child is handled, so sibling
					// children are not searched further.
					return true;
				}
			}
			return false;
		}

		protected void ThemedPaintBackground(Graphics graphics, int ox, int oy, int dx, int dy, int ofx, int ofy)
		{
			if (Width > 0 && Height > 0)
				using (var gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Width, Height), _color1, _color2, 90.0f))
				{
					if (gradientBrush != null)
						graphics.FillRectangle(gradientBrush, ox - ofx, oy - ofy, dx, dy);
				}
		}

		protected void ThemedPaintBackground(Graphics graphics, int _Width, int _Height, int startX, int startY)
		{
			// Unlike the other overload, the gradient is sized to the passed width and height;
			// zero or negative sizes draw nothing, which also avoids building a brush over an
			// empty rectangle.
			if (_Width > 0 && _Height > 0)
				using (var gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, _Width, _Height), _color1, _color2, 90.0f))
				{
					if (gradientBrush != null)
						graphics.FillRectangle(gradientBrush, startX, startY, _Width, _Height);
				}
		}
	}
}
