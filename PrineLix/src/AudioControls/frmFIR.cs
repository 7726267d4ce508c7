/*
 * Shows and edits one FIR filter function in a small dialog: the filter's source file, sample
 * rate, tap count and bypass state, a button to pick a new file, and a right-click menu for
 * bypass, copy and paste through the software clipboard. The FirFunc and Access setters detach
 * from any previous object, subscribe to the new one's change events, and each event refreshes
 * either the labels or the file button's enabled state. Both refresh methods do nothing until the
 * window handle exists, and they re-post themselves with BeginInvoke when called off the UI
 * thread. OnHandleCreated runs them again, so values assigned before the form is shown still
 * appear. Closing writes the form's position back into the filter, and the FirFunc setter reuses
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using ImageLibrary;

namespace PrineLix.AudioControls {
	/// <summary>
	/// Summary description for frmFIR.
	/// </summary>
	public partial class frmFIR : Form {
		#region private fields
		private firFunc _firFunc;
		#endregion

		#region private delegates
		/// <summary>
		/// Cached once so SomethingChanged can re-post itself through BeginInvoke without building
		/// a new delegate on each call.
		/// </summary>
		private readonly delegateUIEvent onSomethingChanged;
		#endregion

		#region private constructor chain
		public frmFIR() {
            //
            // Required for Windows Form Designer support
            //

			InitializeComponent();
            this.BackgroundImage = Images.getGrayBackground();

			onSomethingChanged = SomethingChanged;
            // Only controls present at construction are hooked, so Escape closes the form from any
            // of them.
            foreach (Control c in this.Controls) {
				c.KeyDown += KeyDownEscapeHandler;
            }

            this.Icon = Images.getDalvitraIcon();

            HelpProvider hlpPrvdr = new HelpProvider();
            hlpPrvdr.HelpNamespace = "PSSNEHelp.chm";

            hlpPrvdr.SetHelpKeyword(this, "DSP Func: FIR");
            hlpPrvdr.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hlpPrvdr.SetShowHelp(this, true);

            // Each top-level control opens the same keyword-index entry on F1 as the form does.
            for (int i = 0; i < this.Controls.Count; i++ ) {
                hlpPrvdr.SetHelpKeyword(this.Controls[i], "DSP Func: FIR");
                hlpPrvdr.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                hlpPrvdr.SetShowHelp(this.Controls[i], true);
            }
        }

		private void KeyDownEscapeHandler(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}
		#endregion

		#region firFunc property
		public firFunc FirFunc {
			get { return _firFunc; }
			set {
				// Unsubscribing first stops a filter that was replaced from still updating this
				// form.
				if (_firFunc != null) {
					_firFunc.onChange -= SomethingChanged;
                    _firFunc.onBypassChange -= SomethingChanged;
				}
				_firFunc = value;
				if (_firFunc != null) {
                    // A saved position is used only if it is non-empty and lies inside the screen
                    // working area; otherwise the default start position stays.
                    if (!_firFunc.ctrlLocation.IsEmpty) {
                        if (Screen.GetWorkingArea(this).Contains(_firFunc.ctrlLocation)) {
                            StartPosition = FormStartPosition.Manual;
                            Location = _firFunc.ctrlLocation;
                        }
                    }
					_firFunc.onChange += SomethingChanged;
                    _firFunc.onBypassChange += SomethingChanged;
				}
				// Before the handle exists this call returns at once, and OnHandleCreated repeats
				// it.
				SomethingChanged();
				onAccessChange();
			}
		}

		private void SomethingChanged() {
			// Guards against events that arrive before the form is shown, after it is closed, or
			// with no filter assigned.
			if (!IsHandleCreated || IsDisposed || _firFunc == null) return;
			if (InvokeRequired) {
				BeginInvoke(onSomethingChanged);
				return;
			}
			string s = _firFunc.Source;
			// An empty source string shows an explanatory text instead of a blank label.
			filenameLabel.Text = s == string.Empty ? "(FIR source filename not available)" : s;
			// The rate in Hz is converted to kHz and truncated, so 44100 shows as 44kHz and 48000
			// as 48kHz.
			sampleRateLabel.Text = string.Format("{0:D}kHz", (int) (_firFunc.SampleRate / 1000.0));
	        numberOfTapsLabel.Text = _firFunc.Taps.ToString();
            btnBypass.Checked = _firFunc.Bypass;
		}

		protected override void OnClosing(CancelEventArgs e) {
            if (_firFunc != null) {
                // Saved so the next form given this filter opens at the same place.
                _firFunc.ctrlLocation = this.Location;
            }
			base.OnClosing(e);
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			SomethingChanged();
			onAccessChange();
		}
		#endregion

		private void selectFileButton_Click(object sender, EventArgs e) {
			_firFunc.SelectFile(false);
		}

        #region editing logic

        private deviceAccess _access;
        private DalvitraDevice _dev;

        #region access property
        /// <summary>
        /// The current access state is applied at once, before subscribing, so the button reflects
        /// it immediately.
        /// </summary>
        public deviceAccess Access {
            get { return _access; }
            set {
                if (_access != null) {
                    _access.AccessChange -= onAccessChange;
                }
                _access = value;
                if (_access != null) {
                    onAccessChange();
                    _access.AccessChange += onAccessChange;
                }
            }
        }

        private void onAccessChange() {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _access == null || _firFunc == null) return;
            if (this.InvokeRequired) {
                this.BeginInvoke(new delegateUIEvent(onAccessChange));
                return;
            }
            // Only channel-control rights for this filter's channel type enable file selection;
            // the other fields are display-only.
            bool ctrlEnable = _access.Chan_Control(_firFunc.ChannelType);
            selectFileButton.Enabled = ctrlEnable;
        }
        #endregion

        #region context menu handling
        protected override void OnMouseUp(MouseEventArgs e) {
            // Fires only for right-clicks on the form's own surface, not on its child controls,
            // and only when a clipboard exists.
            if (e.Button == MouseButtons.Right && _access != null && _firFunc != null && clipboard.SoftwareClipboard != null) {
                // Any one of these four rights is enough to show the menu.
                if (_access.Audio_Only_Access || _access.Full_Access
                    || _access.Audio_Parameter_Access || _access.Chan_Control(_firFunc.ChannelType)) {
                    ContextMenuStrip ctxMenu = new ContextMenuStrip();
                    ToolStripMenuItem cutItem, pasteItem;
                    if (_firFunc.SupportsBypass) {
                        ToolStripMenuItem Bypass = new ToolStripMenuItem("Bypass", null, onBypassClick);
                        Bypass.Checked = _firFunc.Bypass;
                        ctxMenu.Items.Add(Bypass);
                    }
                    cutItem = new ToolStripMenuItem("Copy Function", null, onCopyClick);
                    pasteItem = new ToolStripMenuItem("Paste Function", null, onPasteClick);
                    ctxMenu.Items.Add(cutItem);
                    // Paste appears only when the clipboard holds a DSP function whose stored type
                    // name, written by onCopyClick, the filter accepts.
                    if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function"
                        && _firFunc.compatibleWithType(clipboard.SoftwareClipboard.ClipboardString2)) {
                        ctxMenu.Items.Add(pasteItem);
                    }
                    ctxMenu.Show(this.PointToScreen(new Point(e.X, e.Y)));
                }
            }
        }

        private void onBypassClick(object sender, EventArgs e) {
            if (_firFunc != null) {
                _firFunc.Bypass = !_firFunc.Bypass;
            }
        }

        private void onCopyClick(object sender, EventArgs e) {
            if (_firFunc != null && clipboard.SoftwareClipboard != null) {
                // The lock is held while the stream is written and both tags are set, so the
                // content and its type name change together.
                clipboard.SoftwareClipboard.acquireLock();
                _firFunc.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _firFunc.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        private void onPasteClick(object sender, EventArgs e) {
            if (_firFunc != null && clipboard.SoftwareClipboard != null) {
                clipboard.SoftwareClipboard.acquireLock();
                try {
                    _firFunc.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                } finally {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        #endregion


        #endregion

        private void btnBypass_CheckedChanged(object sender, EventArgs e) {
            // Pushes the button's state into the filter, then redraws all fields from the filter.
            _firFunc.Bypass = btnBypass.Checked;
            SomethingChanged();
        }
	}
}
