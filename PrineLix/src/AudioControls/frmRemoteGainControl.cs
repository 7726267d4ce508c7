/*
 * Shows and edits one remote gain block: which of eight RD8C faders and eight rear-panel remote
 * level inputs feed it, the current attenuation of each, the summed total, its link group and its
 * sub-preset flag. The caller supplies model objects through the properties, and each setter
 * detaches handlers from the previous object, attaches them to the new one and refreshes the
 * display. Model events may arrive on another thread, so each handler returns until the window
 * handle exists and re-posts itself to the UI thread with BeginInvoke. User input flows the other
 * way: the CheckedChanged and SelectedIndexChanged handlers write straight into the remoteGainFunc
 * object. The full refresh in initDisplay runs only when the handle exists and both the gain
 * function and the link manager are set, so whichever of those arrives last triggers it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.Remotes;

using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.DisplayControls;

namespace PrineLix.AudioControls
{
    public partial class frmRemoteGainControl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Model objects supplied through the public properties. Any of them may be null, and every
        /// handler checks the ones it reads before touching controls.
        /// </summary>
        remoteGainFunc _rgain = null;
        deviceAccess _access = null;
        DalvitraLinkManager _linkManager = null;
        rd8c _rd8c = null;
        remoteLevel _remoteLevel = null;

        private System.Drawing.SolidBrush blueBrush;
        private System.Drawing.SolidBrush whiteBrush;

        public frmRemoteGainControl()
        {
            InitializeComponent();
            init();
            // nfi is a field initializer, so it already exists here. With one decimal digit, the
            // "N" format turns 12.25 into "12.3" (rounded) and 1234.5 into "1,234.5".
            nfi.NumberDecimalDigits = 1;

            // Only the form's direct children are wired. Controls inside panel1 and panel2 do not
            // get the Escape handler.
            foreach (Control c in this.Controls)
            {
                c.KeyDown += new KeyEventHandler(_KeyDown);
            }

            // This tooltip is set in code, after InitializeComponent, and applies to the link
            // group combo box.
            toolTip1.SetToolTip(cmbLinkGroup, "Link Group which this Remote Level Control is assigned to.\nWhen this is assigned to a link group, the WR5 levels among all Remote Level Controls on in the link group will match.\n(This is useful for room combining).  Also, the assignments will also be forced to match.");
            Icon = ImageLibrary.Images.getDalvitraIcon();
        }

        private void _KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape in any wired control closes the dialog.
                Close();
            }
        }

        /// <summary>
        /// Sets the background and registers the form with the help file, so F1 opens the keyword
        /// index at the remote gain entry.
        /// </summary>
        private void init()
        {
            this.BackgroundImage = ImageLibrary.Images.getGrayBackground();
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "DSP Func: Remote Gain");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (blueBrush != null)
                {
                    blueBrush.Dispose();
                    blueBrush = null;
                }
                if (whiteBrush != null)
                {
                    whiteBrush.Dispose();
                    whiteBrush = null;
                }
                // Assigning null through the properties runs their setters, which remove this
                // form's handlers from the model objects. Without this, the models would keep the
                // disposed form reachable and keep calling into it.
                remoteGainFunc = null;
                access = null;
                RD8C = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every model handler returns early until the handle exists, so this is the first point at
        /// which the controls can be filled when the models were set before the form was shown.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        public CalmeVan.Dalvitra_Devices.deviceAccess access
        {
            get { return _access; }
            // The new object's state is applied once before subscribing, so the buttons reflect
            // the current rights even if no AccessChange event ever fires.
            set
            {
                if (_access != null)
                {
                    _access.AccessChange -= onAccessChange;
                }
                _access = value;
                if (_access != null)
                {
                    onAccessChange();
                    _access.AccessChange += onAccessChange;
                }
            }
        }

        #region properties
        public remoteGainFunc remoteGainFunc
        {
            get
            {
                return _rgain;
            }

            // Handlers are removed from the old function before the field changes, so a replaced
            // block can no longer update this form.
            set
            {
                if (_rgain != null)
                {
                    _rgain.onSubPresetSelectedChange -= _gain_onSubPresetSelectedChange;
                    _rgain.linkGroupChange -= _rgain_linkGroupChange;
                    _rgain.onRD8CAssignmentChange -= _rgain_onRD8CAssignmentChange;
                    _rgain.onRemoteLevelAssignmentChange -= _rgain_onRemoteLevelAssignmentChange;
                }
                _rgain = value;
                if(_rgain != null)
                {
                    // _rgain is already assigned at this point. Setting Checked raises
                    // chkSubPreset_CheckedChanged, which writes the same value back to this
                    // object.
                    chkSubPreset.Visible = _rgain.SubPresetSupported;
                    chkSubPreset.Checked = _rgain.SubPresetSelected;
                    _rgain.onSubPresetSelectedChange += _gain_onSubPresetSelectedChange;
                    _rgain.linkGroupChange += _rgain_linkGroupChange;
                    _rgain.onRD8CAssignmentChange += _rgain_onRD8CAssignmentChange;
                    _rgain.onRemoteLevelAssignmentChange += _rgain_onRemoteLevelAssignmentChange;

                    // Panels whose controls cannot be assigned are hidden and the form is
                    // narrowed. Example: with pots not assignable, width_adjust is 180 + 8 = 188,
                    // panel2 moves to x = 211 - 188 = 23, dialog_width is 23 + 181 = 204 and the
                    // form width becomes 224. With both assignable, panel2 sits at 211 and the
                    // width is 211 + 181 + 20 = 412.
                    bool pots_assignable = true;
                    bool rd8c_assignable = true;
                    int width_adjust = 0;
                    int dialog_width = 0;

                    pots_assignable = _rgain.AssignablePots;
                    rd8c_assignable = _rgain.AssignableRD8C;

                    if(!pots_assignable)
                    {
                        width_adjust = panel1.Width + 8;
                    }

                    if (!rd8c_assignable)
                    {
                        width_adjust += panel2.Width + 8;
                    }
                    else
                    {
                        panel2.Location = new Point(211-width_adjust, panel2.Location.Y);
                    }

                    if(pots_assignable)
                    {
                        // The second check below overrides this value, because panel2 lies to the
                        // right of panel1 whenever both are shown.
                        dialog_width = panel1.Location.X + panel1.Width;

                    }

                    if(rd8c_assignable)
                    {
                        dialog_width = panel2.Location.X + panel2.Width;
                    }

                    // If neither panel is assignable, dialog_width stays 0 and the form is only 20
                    // pixels wide.
                    this.Width = dialog_width + 20;
                    panel1.Visible = pots_assignable;
                    panel2.Visible = rd8c_assignable;
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// Copies the eight remote level assignment flags, indices 0 to 7, to btnRemoteLevel1 to 8.
        /// </summary>
        void _rgain_onRemoteLevelAssignmentChange()
        {
            if(_rgain == null || !this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            // Handlers re-post themselves and run again on the UI thread. The early-return checks
            // are then repeated there, in case the form closed in between.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rgain_onRemoteLevelAssignmentChange));
                return;
            }

            // Setting Checked raises the button's CheckedChanged handler, which writes the same
            // flag back through setRemoteLevelAssignment.
            btnRemoteLevel1.Checked = _rgain.getRemoteLevelAssignment(0);
            btnRemoteLevel2.Checked = _rgain.getRemoteLevelAssignment(1);
            btnRemoteLevel3.Checked = _rgain.getRemoteLevelAssignment(2);
            btnRemoteLevel4.Checked = _rgain.getRemoteLevelAssignment(3);
            btnRemoteLevel5.Checked = _rgain.getRemoteLevelAssignment(4);
            btnRemoteLevel6.Checked = _rgain.getRemoteLevelAssignment(5);
            btnRemoteLevel7.Checked = _rgain.getRemoteLevelAssignment(6);
            btnRemoteLevel8.Checked = _rgain.getRemoteLevelAssignment(7);
        }

        public DalvitraLinkManager linkManager
        {
            get { return _linkManager; }
            // Name-change handlers are attached to each link group that exists when the manager is
            // assigned. Groups added to the manager later are not watched by this form.
            set
            {
                if(_linkManager != null)
                {
                    for(int i=0; i<_linkManager.NumberLinkGroups; ++i)
                    {
                        _linkManager.getLinkGroup(i).onNameChange -= _linkManager_onLinkNameChange;
                    }
                }
                _linkManager = value;
                if(_linkManager != null)
                {
                    // The display is refreshed before subscribing, so the combo box is filled from
                    // the new manager right away.
                    initDisplay();
                    for (int i = 0; i < _linkManager.NumberLinkGroups; ++i)
                    {
                        _linkManager.getLinkGroup(i).onNameChange += _linkManager_onLinkNameChange;
                    }
                }
            }
        }

        /// <summary>
        /// Source of the eight RD8C fader attenuations and of the fader-present flag shown by the
        /// LED.
        /// </summary>
        public rd8c RD8C
        {
            get { return _rd8c; }
            set
            {
                if(_rd8c != null)
                {
                    _rd8c.onRd8cPresentChange -= _rd8c_onRd8cPresentChange;
                    _rd8c.onRd8cAttenuationChange -= _rd8c_onRd8cAttenuationChange;
                }
                _rd8c = value;
                if(_rd8c != null)
                {
                    _rd8c.onRd8cAttenuationChange += _rd8c_onRd8cAttenuationChange;
                    _rd8c.onRd8cPresentChange += _rd8c_onRd8cPresentChange;
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// Source of the rear-panel remote level attenuations.
        /// </summary>
        public remoteLevel RemoteLevel
        {
            get { return _remoteLevel; }
            set
            {
                if(_remoteLevel != null)
                {
                    _remoteLevel.onAttenChange -= _remoteLevel_onAttenChange;
                }
                _remoteLevel = value;
                if(_remoteLevel != null)
                {
                    _remoteLevel.onAttenChange += _remoteLevel_onAttenChange;
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// Converts each rear-panel attenuation into a knob position and a text. Each knob value is
        /// the maximum (103 on knob 1) minus twice the dB value: 10 dB gives 103 - 20 = 83, and 0
        /// dB gives the full 103.
        /// </summary>
        void _remoteLevel_onAttenChange()
        {
            if(_remoteLevel == null || !this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_remoteLevel_onAttenChange));
                return;
            }

            // All eight knobs take their maximum from knobRearPanel1. The designer gives every
            // rear-panel knob the same maximum of 103.
            knobRearPanel1.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(0) * 2.0f);
            knobRearPanel2.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(1) * 2.0f);
            knobRearPanel3.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(2) * 2.0f);
            knobRearPanel4.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(3) * 2.0f);
            knobRearPanel5.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(4) * 2.0f);
            knobRearPanel6.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(5) * 2.0f);
            knobRearPanel7.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(6) * 2.0f);
            knobRearPanel8.Value = (int)(knobRearPanel1.Maximum - _remoteLevel.getAttenuationDB(7) * 2.0f);

            // Above 50 dB the input counts as muted. Otherwise the raw positive dB value is shown
            // with default float formatting, not with nfi, so 12.5 shows as "12.5 dB" in an en-US
            // culture.
            if (_remoteLevel.getAttenuationDB(0) > 50.0)
            {
                txtRearLevel1.Text = "Mute";
            }
            else
            {
                txtRearLevel1.Text = _remoteLevel.getAttenuationDB(0) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(1) > 50.0)
            {
                txtRearLevel2.Text = "Mute";
            }
            else
            {
                txtRearLevel2.Text = _remoteLevel.getAttenuationDB(1) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(2) > 50.0)
            {
                txtRearLevel3.Text = "Mute";
            }
            else
            {
                txtRearLevel3.Text = _remoteLevel.getAttenuationDB(2) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(3) > 50.0)
            {
                txtRearLevel4.Text = "Mute";
            }
            else
            {
                txtRearLevel4.Text = _remoteLevel.getAttenuationDB(3) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(4) > 50.0)
            {
                txtRearLevel5.Text = "Mute";
            }
            else
            {
                txtRearLevel5.Text = _remoteLevel.getAttenuationDB(4) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(5) > 50.0)
            {
                txtRearLevel6.Text = "Mute";
            }
            else
            {
                txtRearLevel6.Text = _remoteLevel.getAttenuationDB(5) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(6) > 50.0)
            {
                txtRearLevel7.Text = "Mute";
            }
            else
            {
                txtRearLevel7.Text = _remoteLevel.getAttenuationDB(6) + " dB";
            }
            if (_remoteLevel.getAttenuationDB(7) > 50.0)
            {
                txtRearLevel8.Text = "Mute";
            }
            else
            {
                txtRearLevel8.Text = _remoteLevel.getAttenuationDB(7) + " dB";
            }

            // The total depends on these values, so it is recomputed after every change.
            updateTotalAtten();
        }

        #endregion

        #region init
        /// <summary>
        /// Runs every refresh handler once. The link names must be loaded before
        /// _rgain_linkGroupChange, because that handler only selects an entry when the combo box
        /// already has items. onAccessChange runs last so it sets the Enabled state after the
        /// assignment buttons have been updated.
        /// </summary>
        private void initDisplay()
        {
            if (this.IsHandleCreated && _rgain != null && _linkManager != null)
            {
                _linkManager_onLinkNameChange();
                _rgain_linkGroupChange();

                _rd8c_onRd8cAttenuationChange();
                _rd8c_onRd8cPresentChange();
                _rgain_onRD8CAssignmentChange();

                _remoteLevel_onAttenChange();
                _rgain_onRemoteLevelAssignmentChange();
                onAccessChange();
            }
        }

        /// <summary>
        /// Copies the eight RD8C assignment flags to selRD8C1 to 8. Each Checked change writes the
        /// same flag back through setRD8CAssignment. The total is then recomputed, since
        /// assignments decide which faders count.
        /// </summary>
        void _rgain_onRD8CAssignmentChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || _rgain == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rgain_onRD8CAssignmentChange));
                return;
            }

            selRD8C1.Checked = _rgain.getRD8CAssignment(0);
            selRD8C2.Checked = _rgain.getRD8CAssignment(1);
            selRD8C3.Checked = _rgain.getRD8CAssignment(2);
            selRD8C4.Checked = _rgain.getRD8CAssignment(3);
            selRD8C5.Checked = _rgain.getRD8CAssignment(4);
            selRD8C6.Checked = _rgain.getRD8CAssignment(5);
            selRD8C7.Checked = _rgain.getRD8CAssignment(6);
            selRD8C8.Checked = _rgain.getRD8CAssignment(7);

            updateTotalAtten();
        }

        void _rgain_linkGroupChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || _rgain == null || _linkManager == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rgain_linkGroupChange));
                return;
            }

            // Index 0 of the combo box is "None", so link group -1 maps to index 0 and group 2
            // maps to index 3. Setting SelectedIndex raises cmbLinkGroup_SelectedIndexChanged,
            // which writes the same group back.
            if (cmbLinkGroup.Items.Count > 0)
            {
                cmbLinkGroup.SelectedIndex = _rgain.linkGroup + 1;
                linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_rgain.linkGroup));
            }
        }

        /// <summary>
        /// Rebuilds the combo box list from the link manager's group names, with "None" first, so
        /// renamed groups show their new names.
        /// </summary>
        void _linkManager_onLinkNameChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _rgain == null || _linkManager == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange));
                return;
            }

            cmbLinkGroup.Items.Clear();

            cmbLinkGroup.Items.Add("None");
            if (_linkManager != null)
            {
                for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                {
                    cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(i).Name);
                }
            }

            // If the stored group index falls outside the rebuilt list, "None" is selected instead
            // of letting SelectedIndex go out of range.
            if ((_rgain.linkGroup + 1) < cmbLinkGroup.Items.Count)
            {
                cmbLinkGroup.SelectedIndex = _rgain.linkGroup + 1;
            }
            else
            {
                cmbLinkGroup.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sums the attenuation of every assigned RD8C fader and every assigned remote level input.
        /// A muted source counts as 80 dB, so any single muted source pushes the total to "OFF".
        /// Example: fader 1 assigned at 10 dB and remote input 3 assigned at 12.5 dB give 22.5,
        /// shown as "-22.5 dB". With no source assigned the total is 0. If _rgain is null, txtTotal
        /// keeps its previous text.
        /// </summary>
        void updateTotalAtten()
        {
            float total = 0.0f;

            if (_rgain != null)
            {
                if (_rd8c != null)
                {
                    // The RD8C loop is fixed at eight faders, while the remote level loop uses the
                    // count reported by _remoteLevel.
                    for (int i = 0; i < 8; i++)
                    {
                        if (_rgain.getRD8CAssignment(i))
                        {
                            // The two sources use different mute thresholds: an RD8C fader is off
                            // at 63 dB or more, and a remote level input is muted above 50 dB.
                            if (_rd8c.RD8CAttenuationGet(i) >= 63.0)
                            {
                                total += 80.0f;
                            }
                            else
                            {
                                total += _rd8c.RD8CAttenuationGet(i);
                            }
                        }
                    }
                }
                if (_remoteLevel != null)
                {
                    for (int i = 0; i < _remoteLevel.numberOfRemoteLevels; i++)
                    {
                        if (_rgain.getRemoteLevelAssignment(i))
                        {
                            if (_remoteLevel.getAttenuationDB(i) > 50.0)
                            {
                                total += 80.0f;
                            }
                            else
                            {
                                total += _remoteLevel.getAttenuationDB(i);
                            }
                        }
                    }

                }
                if (total < 80.0)
                {
                    txtTotal.Text = ((-1.0 * total)).ToString("N", nfi) + " dB";
                }
                else
                {
                    txtTotal.Text = "OFF";
                }
            }
        }

        /// <summary>
        /// The culture is created with user overrides disabled, so the totals and fader texts use
        /// '.' as the decimal point and ',' for grouping whatever the machine's regional settings
        /// are.
        /// </summary>
        readonly System.Globalization.NumberFormatInfo nfi =
        new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// Mirrors the block's sub-preset flag into the check box. The resulting CheckedChanged
        /// writes the same value back.
        /// </summary>
        void _gain_onSubPresetSelectedChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || _rgain == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange));
                return;
            }

            chkSubPreset.Checked = _rgain.SubPresetSelected;
        }

        /// <summary>
        /// Only the per-channel control right decides whether the 16 assignment buttons can be
        /// clicked. The knobs are read-only in the designer and are not affected.
        /// </summary>
        private void onAccessChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _access == null || _rgain == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(onAccessChange));
                return;
            }

            bool fullControl = _access.Chan_Control(_rgain.ChannelType);

            btnRemoteLevel1.Enabled = fullControl;
            btnRemoteLevel2.Enabled = fullControl;
            btnRemoteLevel3.Enabled = fullControl;
            btnRemoteLevel4.Enabled = fullControl;
            btnRemoteLevel5.Enabled = fullControl;
            btnRemoteLevel6.Enabled = fullControl;
            btnRemoteLevel7.Enabled = fullControl;
            btnRemoteLevel8.Enabled = fullControl;

            selRD8C1.Enabled = fullControl;
            selRD8C2.Enabled = fullControl;
            selRD8C3.Enabled = fullControl;
            selRD8C4.Enabled = fullControl;
            selRD8C5.Enabled = fullControl;
            selRD8C6.Enabled = fullControl;
            selRD8C7.Enabled = fullControl;
            selRD8C8.Enabled = fullControl;
        }

        void _rd8c_onRd8cPresentChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || _rd8c == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rd8c_onRd8cPresentChange));
                return;
            }


            // The LED shows state 1 when an RD8C is reported present and state 0 otherwise.
            ledRD8CActive1.Active = _rd8c.RD8CPresent ? 1 : 0;
        }

        /// <summary>
        /// Shows one RD8C fader's attenuation: below 63 dB the text is negated with one decimal and
        /// the knob is 127 minus twice the dB value (20 dB gives "-20.0 dB" and 87). At 63 dB or
        /// more the text reads "OFF" and the knob goes to 0. The caller must ensure _rd8c is not
        /// null.
        /// </summary>
        private void UpdateAttenuationDisplayHelper(int n, TextBox tb, KnobControl kc)
        {
            float tmpVolume = _rd8c.RD8CAttenuationGet(n);
            if (tmpVolume < 63.0)
            {
                tb.Text = (-1.0 * tmpVolume).ToString("N", nfi) + " dB";
                kc.Value = (int)(kc.Maximum - tmpVolume * 2.0);
            }
            else
            {
                tb.Text = "OFF";
                kc.Value = 0;
            }
        }

        /// <summary>
        /// Indices 0 to 7 map to the fader rows 1 to 8 in panel2. The total is recomputed because
        /// assigned faders feed it.
        /// </summary>
        void _rd8c_onRd8cAttenuationChange()
        {
            if(!this.IsHandleCreated || this.IsDisposed || _rd8c == null)
            {
                return;
            }

            if(this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rd8c_onRd8cAttenuationChange));
                return;
            }


            UpdateAttenuationDisplayHelper(0, txtRD8C1, knobRD8C1);
            UpdateAttenuationDisplayHelper(1, txtRD8C2, knobRD8C2);
            UpdateAttenuationDisplayHelper(2, txtRD8C3, knobRD8C3);
            UpdateAttenuationDisplayHelper(3, txtRD8C4, knobRD8C4);
            UpdateAttenuationDisplayHelper(4, txtRD8C5, knobRD8C5);
            UpdateAttenuationDisplayHelper(5, txtRD8C6, knobRD8C6);
            UpdateAttenuationDisplayHelper(6, txtRD8C7, knobRD8C7);
            UpdateAttenuationDisplayHelper(7, txtRD8C8, knobRD8C8);
            updateTotalAtten();
        }

        void _setTotalAtten()
        {
            if(_rgain == null)
            {
                return;
            }

        }
        #endregion

        /// <summary>
        /// User clicks on the check box write straight into the block. Programmatic updates reach
        /// here too, but they write the value the block already holds.
        /// </summary>
        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            if(_rgain != null)
            {
                _rgain.SubPresetSelected = chkSubPreset.Checked;
            }
        }

        #region onMouseUp
        /// <summary>
        /// A right click opens a context menu only when an access object, a gain block and the
        /// shared software clipboard all exist, and the user has one of the listed rights. The
        /// Bypass and sub-preset items appear only when the block supports them.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (_access != null) && (_rgain != null) && (clipboard.SoftwareClipboard != null))
            {
                if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_rgain.ChannelType))
                {
                    ContextMenuStrip cm = new ContextMenuStrip();
                    if (_rgain.SupportsBypass)
                    {
                        ToolStripMenuItem tsiBypass = new ToolStripMenuItem("Bypass", null, onBypassClick);
                        tsiBypass.Checked = _rgain.Bypass;
                        cm.Items.Add(tsiBypass);
                    }
                    if (_rgain.SubPresetSupported)
                    {
                        ToolStripMenuItem tsiSubPreset = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
                        tsiSubPreset.Checked = _rgain.SubPresetSelected;

                        ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();

                        cm.Items.Add(tsiSubPreset);
                        cm.Items.Add(toolStripSeparator1);
                    }

                    ToolStripMenuItem tsiCopy = new ToolStripMenuItem("Copy Function", null, onCopyClick);
                    ToolStripMenuItem tsiPaste = new ToolStripMenuItem("Paste Function", null, onPasteClick);

                    cm.Items.Add(tsiCopy);

                    // Paste is offered only when the clipboard holds a DSP function whose type
                    // string equals this block's type, so a different kind of function cannot be
                    // loaded into this block.
                    if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
                    {
                        if (clipboard.SoftwareClipboard.ClipboardString2 == _rgain.type.ToString())
                        {
                            cm.Items.Add(tsiPaste);
                        }
                    }

                    cm.Show(this.PointToScreen(new Point(e.X, e.Y)));
                }
            }
        }

        /// <summary>
        /// Menu handlers flip the block's flag. Any display change comes back through the block's
        /// own events.
        /// </summary>
        private void onBypassClick(System.Object sender, System.EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.Bypass = !_rgain.Bypass;
            }
        }

        private void onSubPreAddClick(System.Object sender, System.EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.SubPresetSelected = !_rgain.SubPresetSelected;
            }
        }

        /// <summary>
        /// The clipboard lock is held while the block is serialized as UTF-8 and the two marker
        /// strings are set. A paste therefore sees the data and its type marker together.
        /// </summary>
        private void onCopyClick(System.Object sender, System.EventArgs e)
        {
            if ((_rgain != null) && (clipboard.SoftwareClipboard != null))
            {
                clipboard.SoftwareClipboard.acquireLock();
                _rgain.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _rgain.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        private void onPasteClick(System.Object sender, System.EventArgs e)
        {
            if ((_rgain != null) && (clipboard.SoftwareClipboard != null))
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    // The lock is held while the stream is read.
                    _rgain.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps the combo box index back to a link group: index 0 ("None") stores -1, and index n
        /// stores group n - 1.
        /// </summary>
        private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_rgain != null)
            {
                _rgain.linkGroup = cmbLinkGroup.SelectedIndex - 1;
            }
        }

        #region RD8CChecks
        /// <summary>
        /// Each RD8C button writes its own fader index, 0 to 7, into the block's assignment table,
        /// which changes what updateTotalAtten sums.
        /// </summary>
        private void selRD8C1_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(0, (selRD8C1.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C2_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(1, (selRD8C2.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C3_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(2, (selRD8C3.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C4_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(3, (selRD8C4.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C5_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(4, (selRD8C5.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C6_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(5, (selRD8C6.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C7_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(6, (selRD8C7.CheckState == CheckState.Checked));
            }
        }

        private void selRD8C8_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRD8CAssignment(7, (selRD8C8.CheckState == CheckState.Checked));
            }
        }
        #endregion
        #region remoteLevelAssign
        /// <summary>
        /// Each remote level button writes its own input index, 0 to 7, into the block's remote
        /// level assignment table.
        /// </summary>
        private void btnRemoteLevel1_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(0, btnRemoteLevel1.Checked);
            }
        }

        private void btnRemoteLevel2_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(1, btnRemoteLevel2.Checked);
            }
        }

        private void btnRemoteLevel3_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(2, btnRemoteLevel3.Checked);
            }
        }

        private void btnRemoteLevel4_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(3, btnRemoteLevel4.Checked);
            }
        }

        private void btnRemoteLevel5_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(4, btnRemoteLevel5.Checked);
            }
        }

        private void btnRemoteLevel6_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(5, btnRemoteLevel6.Checked);
            }
        }

        private void btnRemoteLevel7_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(6, btnRemoteLevel7.Checked);
            }
        }

        private void btnRemoteLevel8_CheckedChanged(object sender, EventArgs e)
        {
            if (_rgain != null)
            {
                _rgain.setRemoteLevelAssignment(7, btnRemoteLevel8.Checked);
            }
        }
        #endregion

    }
}
