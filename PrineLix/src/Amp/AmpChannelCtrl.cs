/*
 * Windows Forms control that shows one amplifier channel's state and writes the user's edits back
 * to it. It covers attenuation, input, output, temperature and current meters, clip and protect
 * LEDs, mute, polarity, name, link group, and the front and rear attenuators. Setting Channel
 * detaches the old channel's events. Once a window handle exists, initDisplay pulls every value
 * into the controls and then subscribes; before that, OnHandleCreated does the binding. Each
 * channel handler can arrive on any thread: it returns when the control is disposed or has no
 * handle, and otherwise re-posts itself with BeginInvoke. LinkManager supplies the link group
 * names and colors for the combo box and the fader's offset marker.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Delegates;

namespace PrineLix.Amp
{
	/// <summary>
	/// Attenuation controls store "41 minus attenuation", so 0 marks the bottom (mute) position,
	/// and the channel stores 255 for mute.
	/// </summary>
	internal class AmpChannelCtrl : UserControl
	{
		/// <summary>
		/// Shared copy/paste store; while null, the context menu's Copy and Paste do nothing.
		/// </summary>
		protected clipboard _clipboard = null;
		protected AmpChannel _channel = null;
		protected DalvitraLinkManager _linkManager = null;
		protected Font labelFont = new Font("Arial",9, FontStyle.Bold, GraphicsUnit.Pixel);
		protected SolidBrush backgndBrush;
		protected SolidBrush blackBrush = new SolidBrush(Color.Black);
		protected Led clipLed;
		protected Led protLed;
		protected TextBox txtAttenCh1;
		protected Panel pnlMute;
		protected Label label2;
		protected Panel pnlPol;
		protected Label label11;
		protected TextBox txtChName;
		protected CheckBox chkPhase;
		protected Indicator meterOutputCh1;
		protected Indicator meterInputCh1;
		protected Indicator meterTempCh1;
		protected Indicator meterCurrentCh1;
		protected AVFader faderAttenCh1;
		protected CheckBox chkMute;
		protected Label frontAttenuatorLabel;
		protected Label label18;
		protected Label label19;
		protected Label label20;
		protected Label label21;
		protected TextBox txtTotalAtten;
		protected KnobControl knobFrontAtten;
		protected KnobControl knobRearAtten;
		protected ComboBox cmbLinkGrp;
		protected Panel panel3;
		protected TextBox txtTemp;
		/// <summary>
		/// True only while faderAttenCh1_offsetValueChanged writes offsetAtten. If the channel
		/// raises onOffsetAttenChange synchronously from that setter, the echo does not move the
		/// offset marker the user is dragging.
		/// </summary>
		protected bool _blockOffsetUpdate = false;

		public clipboard Clipboard 
		{
			get { return _clipboard; }
			set { _clipboard = value; }
		}
		
		/// <summary>
		/// Before replacing the manager, detaches the name and color handlers from every group of
		/// the old one; the new manager is wired up by initDisplayLinkMan.
		/// </summary>
		public DalvitraLinkManager LinkManager
		{
			get { return _linkManager; }
			set
			{
				if(_linkManager != null)
				{
					for(int i=0;i<_linkManager.NumberLinkGroups;++i)
					{
						_linkManager.getLinkGroup(i).onNameChange -= new delegateUIEvent(AmpChannel_onNameChange);
						_linkManager.getLinkGroup(i).onColorChange -= new delegateUIEvent(AmpChannel_onColorChange);
					}
				}
				
				_linkManager = value;
				
				if(_linkManager != null)
					initDisplayLinkMan();
			}
		}

		/// <summary>
		/// Fills the combo list, offset color and selected group from the manager, then subscribes
		/// to every group. Removing each handler before adding it keeps it single when this runs
		/// from both the setter and OnHandleCreated. Without a handle, the refresh calls return at
		/// once and only the subscriptions happen.
		/// </summary>
		private void initDisplayLinkMan()
		{
			if(_linkManager != null)
			{
				AmpChannel_onNameChange();
				AmpChannel_onColorChange();
				
				_channel_onLinkGroupChange();
	
				for(int i=0;i<_linkManager.NumberLinkGroups;++i)
				{
					_linkManager.getLinkGroup(i).onNameChange -= new delegateUIEvent(AmpChannel_onNameChange);
					_linkManager.getLinkGroup(i).onColorChange -= new delegateUIEvent(AmpChannel_onColorChange);
					_linkManager.getLinkGroup(i).onNameChange += new delegateUIEvent(AmpChannel_onNameChange);
					_linkManager.getLinkGroup(i).onColorChange += new delegateUIEvent(AmpChannel_onColorChange);
				}
			}
		}
		
		/// <summary>
		/// Holds lock(this), the same lock AmpChannel_onNameChange takes. Unsubscribes every
		/// handler initDisplay adds, so a replaced channel no longer drives this control. A new
		/// channel is shown immediately only when the handle exists; otherwise OnHandleCreated
		/// calls initDisplay.
		/// </summary>
		public AmpChannel Channel
		{
			get { return _channel; }
			set
			{
			    lock(this)
			    {
    				if(_channel != null)
    				{
    					_channel.onAttenChange -= new delegateUIEvent(_channel_onAttenChange);
    
    					_channel.onClipChange -= new delegateUIEvent(_channel_onClipChange);
    					_channel.onCurrentChange -= new delegateUIEvent(_channel_onCurrentChange);
    					_channel.onInputLevChange -= new delegateUIEvent(_channel_onInputLevChange);
    					_channel.onMuteChange -= new delegateUIEvent(_channel_onMuteChange);
    					_channel.onOutputLevChange -= new delegateUIEvent(_channel_onOutputLevChange);
    					_channel.onPhaseChange -= new delegateUIEvent(_channel_onPhaseChange);
    					_channel.onTempChange -= new delegateUIEvent(_channel_onTempChange);
    					_channel.onNameChange -= new delegateUIEvent(_channel_onNameChange);
    					if(_channel.DeviceAccess != null)
    						_channel.DeviceAccess.AccessChange -= new delegateUIEvent(_channel_onAccessChange);
    					
    					_channel.onFrontAttenChange -= new delegateUIEvent(_channel_onFrontAttenChange);
    					_channel.onRearAttenChange -= new delegateUIEvent(_channel_onRearAttenChange);
    					_channel.onOffsetAttenChange -= new delegateUIEvent(_channel_onOffsetAttenChangeStart);
    					_channel.onLinkGroupChange -= new delegateUIEvent(_channel_onLinkGroupChange);
    					
    					_channel.onPotEnableChange -= new delegateUIEvent(_channel_onpotEnableChange);
    					_channel.onProtChange -= new delegateUIEvent(_channel_onProtChange);
    				}
    				
    				_channel = value;
    				
    				if(_channel != null && IsHandleCreated)
    					initDisplay();
                }
			}
		}
		
		/// <summary>
		/// Needs a channel, a handle and DeviceAccess. It pushes each current value into the
		/// controls first and subscribes afterwards, so the display is complete before any change
		/// event arrives.
		/// </summary>
		private void initDisplay()
		{
			if(_channel != null && IsHandleCreated && _channel.DeviceAccess != null)
			{
				//attenuation
				_channel_onFrontAttenChange();
				_channel_onAttenChange();
				_channel_onAccessChange();
				_channel_onClipChange();
				_channel_onCurrentChange();
				_channel_onInputLevChange();
				_channel_onMuteChange();
				_channel_onOutputLevChange();
				_channel_onPhaseChange();
				_channel_onTempChange();
				_channel_onNameChange();
				
				_channel_onRearAttenChange();
				_channel_onLinkGroupChange();
				
				_channel_onProtChange();

				_channel_onAccessChange();

				//set current value in faderAttenCh1
				fader_onValueChanged(this,null);
				
				_channel_onOffsetAttenChangeStart();

						
				_channel.onAttenChange += new delegateUIEvent(_channel_onAttenChange);
				
				_channel.onClipChange += new delegateUIEvent(_channel_onClipChange);
				_channel.onCurrentChange += new delegateUIEvent(_channel_onCurrentChange);
				_channel.onInputLevChange += new delegateUIEvent(_channel_onInputLevChange);
				_channel.onMuteChange += new delegateUIEvent(_channel_onMuteChange);
				_channel.onOutputLevChange += new delegateUIEvent(_channel_onOutputLevChange);
				_channel.onPhaseChange += new delegateUIEvent(_channel_onPhaseChange);
				_channel.onTempChange += new delegateUIEvent(_channel_onTempChange);
				_channel.onNameChange += new delegateUIEvent(_channel_onNameChange);
				_channel.DeviceAccess.AccessChange += new delegateUIEvent(_channel_onAccessChange);

				_channel.onFrontAttenChange += new delegateUIEvent(_channel_onFrontAttenChange);
				_channel.onRearAttenChange += new delegateUIEvent(_channel_onRearAttenChange);
				
				_channel.onOffsetAttenChange += new delegateUIEvent(_channel_onOffsetAttenChangeStart);
				
				_channel.onLinkGroupChange += new delegateUIEvent(_channel_onLinkGroupChange);
				
				_channel.onPotEnableChange += new delegateUIEvent(_channel_onpotEnableChange);
				_channel.onProtChange += new delegateUIEvent(_channel_onProtChange);
			}
		}
		
		/// <summary>
		/// Level_Control gates the fader and mute. Audio_Parameter_Access gates the attenuation
		/// text, polarity and link group. The name box is also editable while the device is
		/// Unconfigured.
		/// </summary>
		private void _channel_onAccessChange()
		{
			if(IsDisposed || !IsHandleCreated || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onAccessChange));
				return;
			}
			if(_channel.DeviceAccess != null)
			{
				lock(_channel)
				{
					faderAttenCh1.Enabled = _channel.DeviceAccess.Level_Control;
					txtAttenCh1.Enabled = _channel.DeviceAccess.Audio_Parameter_Access;
					txtChName.Enabled = (_channel.DeviceAccess.Unconfigured || _channel.DeviceAccess.Audio_Parameter_Access);
					chkMute.Enabled = _channel.DeviceAccess.Level_Control;
					chkPhase.Enabled = _channel.DeviceAccess.Audio_Parameter_Access;
					cmbLinkGrp.Enabled = _channel.DeviceAccess.Audio_Parameter_Access;
				}
			}
		}
		
		private void _channel_onAttenChange()
		{
			if(IsDisposed || !IsHandleCreated || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onAttenChange));
				return;
			}
			// Atten 0..40 maps to fader 41..1; for example, Atten 10 gives 31. Any larger value,
			// such as 255, puts the fader at 0 (mute).
			if(_channel.Atten <= 40)
			{
				faderAttenCh1.Value = 41-_channel.Atten;
			}
			else
			{
				faderAttenCh1.Value = 0;
			}
			
			setTotalAtten();
		}
		
		private void _channel_onClipChange()
		{
			// The first check skips the BeginInvoke round trip when the LED already matches.
			// setTotalAtten also drives clipLed.
			if(IsDisposed || !IsHandleCreated || _channel == null || clipLed.Active == _channel.Clip)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onClipChange));
				return;
			}
			if(clipLed.Active != _channel.Clip)
				clipLed.Active = _channel.Clip;
		}
		
		private void _channel_onCurrentChange()
		{
			// Returns without marshalling when the meter already shows the scaled current.
			if(!IsHandleCreated || IsDisposed || _channel == null || meterCurrentCh1.Value == _channel.CurrentScaled)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onCurrentChange));
				return;
			}
			
			meterCurrentCh1.Value = _channel.CurrentScaled;
			
		}
		
		private void _channel_onInputLevChange()
		{
			// The input meter is offset by 20, so -20 dBu reads 0, 0 dBu reads 20 and +20 dBu
			// reads 40, its Maximum. Levels below -21 pin the meter at 0.
			if(!IsHandleCreated || IsDisposed || _channel == null || _channel.InputLeveldBu + 20 == meterInputCh1.Value ||
			   _channel.InputLeveldBu < -21 && meterInputCh1.Value == 0)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onInputLevChange));
				return;
			}
			
			if(_channel.InputLeveldBu < -21)
			{
				meterInputCh1.Value = 0;
			}
			else
			{
				meterInputCh1.Value = _channel.InputLeveldBu + 20;
			}
		}
		
		private void _channel_onMuteChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onMuteChange));
				return;
			}

			chkMute.Checked = _channel.Mute;
		}
		
		protected virtual void _channel_onOutputLevChange()
		{

			// The output meter is offset by 40, so 0 dB fills the 40-step meter and -40 dB reads
			// 0, matching the scale OnPaint draws.
			if(!IsHandleCreated || IsDisposed || _channel == null || _channel.OuputLeveldB + 40 == meterOutputCh1.Value)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onOutputLevChange));
				return;
			}

			meterOutputCh1.Value = 40 + _channel.OuputLeveldB;

		}
		
		private void _channel_onPhaseChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onPhaseChange));
				return;
			}

			chkPhase.Checked = _channel.Phase;
		}
		
		private void _channel_onTempChange()
		{
			if(IsDisposed || !IsHandleCreated || _channel == null || meterTempCh1.Value == _channel.TempScaled)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onTempChange));
				return;
			}
			
			// The temperature is truncated to whole degrees. Readings below -50 get fixed text and
			// an empty meter.
			if((int)_channel.TempDegC < -50)
			{
				txtTemp.Text = "<50°C";
				meterTempCh1.Value = 0;
			}
			else
			{
				txtTemp.Text = ((int)_channel.TempDegC) + "°C";
				meterTempCh1.Value = _channel.TempScaled;
			}
		}
		
		private void _channel_onNameChange()
		{
			if(IsDisposed || !IsHandleCreated || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onNameChange));
				return;
			}
			txtChName.Text = _channel.Name;

		}
		
		/// <summary>
		/// Inverse of _channel_onAttenChange: fader 1..41 becomes Atten 40..0, and fader 0 gives
		/// 41, which exceeds 40 and so stores 255. Writing only on a difference stops the channel
		/// event from echoing back here. The text is fader minus 41; for example, fader 31 shows
		/// "-10 dB".
		/// </summary>
		protected void fader_onValueChanged(object sender, EventArgs e)
		{
			if(_channel != null && _channel.Atten != (-faderAttenCh1.Value)+41)
			{
				if((-faderAttenCh1.Value)+41 <= 40)
				{
					_channel.Atten = (-faderAttenCh1.Value)+41;
				}
				else
				{
					_channel.Atten = 255;
				}
			}
			
	
			if(faderAttenCh1.Value > 0)
			{
				txtAttenCh1.Text = (faderAttenCh1.Value-41) + " dB";
			}
			else
			{
				txtAttenCh1.Text = "Mute";
			}
		}
		
		/// <summary>
		/// Keeps only digits, '.' and '-', parses with the current culture and truncates. For
		/// example, "-12.7 dB" becomes -12 and moves the fader to 29, whose ValueChanged writes the
		/// channel. "MUTE" in any case maps to -41. A value outside -40..0 just rewrites the text
		/// from the fader. Text with no number throws FormatException, which leaves the box as
		/// typed.
		/// </summary>
		protected void txtAtten_onLoseFocus(object sender, EventArgs e)
		{
			try
			{
				if(_channel != null)
				{
					int x;
					
					if(txtAttenCh1.Text.ToUpper() != "MUTE")
					{
						char[] a = txtAttenCh1.Text.ToCharArray();
						
						string atten = "";
						foreach(char c in a)
							if(c >= '0' && c <= '9' || c == '.' || c == '-')
								atten += c;
						
						x = (int)float.Parse(atten);
					}
					else
					{
						x = -41;
					}

					if(x != _channel.Atten*-1)
					{
						if(x <= 0 && x >= -40)
						{
							faderAttenCh1.Value = x+41;
						}
						else
						{
							fader_onValueChanged(sender,new EventArgs());
						}
					}
				}
			}
			catch(FormatException) {}
		}
		
		/// <summary>
		/// Return applies the entry the same way leaving the box does; the null EventArgs is never
		/// read.
		/// </summary>
		protected void txtAtten_onKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				txtAtten_onLoseFocus(sender,null);
		}
		
		/// <summary>
		/// Also runs when focus leaves the whole control, through channel_onLoseFocus.
		/// </summary>
		protected void txtname_onLoseFocus(object sender, EventArgs e)
		{
			if(_channel != null)
				_channel.Name = txtChName.Text;
		}

		protected void txtname_onKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				txtname_onLoseFocus(sender,new EventArgs());
		}

		
		/// <summary>
		/// Also fires when _channel_onMuteChange sets Checked, writing the same value back to the
		/// channel.
		/// </summary>
		protected void chkMute_onCheckChanged(object sender, EventArgs e)
		{
			chkMute.BackColor = ((chkMute.Checked)?(Color.Red):(Color.Gainsboro));
			if(_channel != null)
				_channel.Mute = chkMute.Checked;
		}

		/// <summary>
		/// The button face shows "-" for inverted polarity and "+" for normal.
		/// </summary>
		protected void chkPhaseOnCheckChanged(object sender, EventArgs e)
		{
			chkPhase.Text = ((chkPhase.Checked)?("-"):("+"));
			
			if(_channel != null)
				_channel.Phase = chkPhase.Checked;
		}

		protected void channel_onLoseFocus(object sender, EventArgs e)
		{
			txtname_onLoseFocus(sender,e);
		}
		
		/// <summary>
		/// Wired to MouseUp. A right click builds a new two-item menu and shows it at the pointer.
		/// </summary>
		public void amp_Channel_onMouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
    		{
				ToolStripMenuItem copy = new ToolStripMenuItem("Copy Amp Channel", null, new EventHandler(onCopy));
				ToolStripMenuItem paste = new ToolStripMenuItem("Paste Amp Channel", null, new EventHandler(onPaste));
				
				ContextMenuStrip cm = new ContextMenuStrip();
				cm.Items.Add(copy);
				cm.Items.Add(paste);
				
				cm.Show(PointToScreen(new Point(e.X,e.Y)));
			}
		}
		
		/// <summary>
		/// Saves the channel's configuration into the stream newClipboardStream returns.
		/// </summary>
		protected void onCopy(object sender, EventArgs e)
		{
			if(_clipboard != null)
			{
				// The clipboard lock keeps its stream from being swapped or read by another
				// channel while this one is saving or loading. The lock is released even when
				// an exception is thrown.
				_clipboard.acquireLock();
				try
				{
					_channel.SaveConfigToStream(_clipboard.newClipboardStream());
				}
				finally
				{
					_clipboard.releaseLock();
				}
			}
		}
		
		/// <summary>
		/// A false return from LoadConfigFromStream means the stream held no channel configuration,
		/// which gets a message box.
		/// </summary>
		protected void onPaste(object sender, EventArgs e)
		{
			if(_clipboard != null)
			{
				_clipboard.acquireLock();
				try
				{
					if(!_channel.LoadConfigFromStream(_clipboard.clipboardStream(), true))
					{
						MessageBox.Show("Clipboard does not contain amplifier channel to Copy");
					}
				}
				finally
				{
					_clipboard.releaseLock();
				}
			}
		}
		
		/// <summary>
		/// A pot enable change only affects the total attenuation text.
		/// </summary>
		protected void _channel_onpotEnableChange()
		{
			if(!IsHandleCreated || IsDisposed)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onpotEnableChange));
				return;
			}
			
			setTotalAtten();
		}
		
		protected void _channel_onFrontAttenChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onFrontAttenChange));
				return;
			}
			// The front knob runs 0..38: FrontPanelAtten 0..37 shows 38..1, and anything larger
			// shows 0.
			if(_channel.FrontPanelAtten <= 37)
			{
				knobFrontAtten.Value = 38-_channel.FrontPanelAtten;
			}
			else
			{
				knobFrontAtten.Value = 0;
			}
			
			setTotalAtten();
		}
		
		/// <summary>
		/// Same mapping as the front knob, applied to RearPanelAtten.
		/// </summary>
		protected void _channel_onRearAttenChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onRearAttenChange));
				return;
			}
			if(_channel.RearPanelAtten <= 37)
			{
				knobRearAtten.Value = 38-_channel.RearPanelAtten;
			}
			else
			{
				knobRearAtten.Value = 0;
			}
			
			setTotalAtten();
		}
		
		/// <summary>
		/// Uses the fader mapping (41 minus the value, 0 above 40) for the offset marker, but
		/// leaves the marker alone while _blockOffsetUpdate is set. The total is refreshed in both
		/// cases.
		/// </summary>
		protected void _channel_onOffsetAttenChangeStart()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onOffsetAttenChangeStart));
				return;
			}
			if(!_blockOffsetUpdate)
			{
				if(_channel.offsetAtten <= 40)
				{
					faderAttenCh1.offsetValue = 41-_channel.offsetAtten;
				}
				else
				{
					faderAttenCh1.offsetValue = 0;
				}
			}

			setTotalAtten();
		}
		
		protected void _channel_onLinkGroupChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onLinkGroupChange));
				return;
			}
			// Index 0 is "None", so group n sits at n+1 and LinkGroup -1 selects "None". Selection
			// is skipped while the list is too short. Setting SelectedIndex fires
			// cmbLinkGroup_onSelectedIndexChange, which writes LinkGroup back.
			if(cmbLinkGrp.Items.Count > _channel.LinkGroup + 1)
				cmbLinkGrp.SelectedIndex = _channel.LinkGroup + 1;
			
			// The offset marker, drawn 3 pixels in, appears only while the channel belongs to a
			// group.
			if(cmbLinkGrp.SelectedIndex != 0)
			{
				faderAttenCh1.offsetVisible = true;
				faderAttenCh1.faderLeftOffset = 3;
			}
			else
			{
				faderAttenCh1.offsetVisible = false;
				faderAttenCh1.faderLeftOffset = 0;
			}
			
			setTotalAtten();
			
			faderAttenCh1.Invalidate();
		}
		
		/// <summary>
		/// Items.Clear drops the selection, so after listing "None" and every group name in index
		/// order, the current group is selected again.
		/// </summary>
		protected void AmpChannel_onNameChange()
		{
			if(!IsHandleCreated || IsDisposed || _linkManager == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(AmpChannel_onNameChange));
				return;
			}
			lock(this)
			{
				if(!cmbLinkGrp.IsDisposed)
				{
					cmbLinkGrp.Items.Clear();
					cmbLinkGrp.Items.Add("None");
				
					for(int i=0;i<_linkManager.NumberLinkGroups;++i)
					{
						cmbLinkGrp.Items.Add(_linkManager.getLinkGroup(i).Name);
					}
					
					_channel_onLinkGroupChange();
				}
			}
		}
		
		/// <summary>
		/// Group colors 0..7 map to fixed colors; any other value leaves black. With no group, the
		/// offset color is not touched.
		/// </summary>
		private void AmpChannel_onColorChange()
		{
			if(IsDisposed || !IsHandleCreated || _linkManager == null || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(AmpChannel_onColorChange));
				return;
			}
			if(_channel.LinkGroup >= 0)
			{
				Color foreColor = Color.Black;
			 	linkGroup lg = _linkManager.getLinkGroup(_channel.LinkGroup);
			 	
			 	if(lg != null)
			 	{
				    switch((int)lg.Color)
				    {
				    	case 0:	foreColor = Color.Black;	break;
				    	case 1:	foreColor = Color.Red;	break;
				    	case 2: foreColor = Color.Blue;	break;
				    	case 3: foreColor = Color.Green;	break;
				    	case 4: foreColor = Color.Yellow;	break;
				    	case 5: foreColor = Color.Orange;	break;
				    	case 6: foreColor = Color.Purple;	break;
				    	case 7: foreColor = Color.Gray;	break;
				    }
			 	}
			 	
			    faderAttenCh1.offsetColor = foreColor;
			}
		}
		
		private void _channel_onProtChange()
		{
			if(!IsHandleCreated || IsDisposed || _channel == null)
				return;
			
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_channel_onProtChange));
				return;
			}
			protLed.Active = _channel.Protect;
		}

		/// <summary>
		/// SelectedIndex 0 ("None") stores LinkGroup -1. The offset color is refreshed for the new
		/// group.
		/// </summary>
		protected void cmbLinkGroup_onSelectedIndexChange(object sender, EventArgs e)
		{
			if(_channel != null)
			{
				_channel.LinkGroup = cmbLinkGrp.SelectedIndex-1;
				AmpChannel_onColorChange();
			}
		}
		
		/// <summary>
		/// Shows TotalAtten with one decimal in en-US format; for example, 12.5 shows "12.5 dB".
		/// Above maxTotalAtten it shows "Mute" and lights the clip LED.
		/// </summary>
		private void setTotalAtten()
		{
			if(_channel != null)
			{
				if(_channel.TotalAtten <= _channel.maxTotalAtten)
				{
					float totalAtten = _channel.TotalAtten;
					
					txtTotalAtten.Text = totalAtten.ToString("N",nfi) + " dB";
					clipLed.Active = false;
				}
				else
				{
					txtTotalAtten.Text = "Mute";
					clipLed.Active = true;
				}
			}
		}
		
		/// <summary>
		/// Same inverse mapping as fader_onValueChanged: offsetValue 0 gives 41 and so stores 255.
		/// </summary>
		protected void faderAttenCh1_offsetValueChanged(object sender, EventArgs e)
		{
			if(_channel != null && _channel.offsetAtten != (-faderAttenCh1.offsetValue)+41)
			{
				_blockOffsetUpdate = true;
				
				if((-faderAttenCh1.offsetValue)+41 <= 40)
				{
					_channel.offsetAtten = (-faderAttenCh1.offsetValue)+41;
				}
				else
				{
					_channel.offsetAtten = 255;
				}
				
				_blockOffsetUpdate = false;
			}
		}

		/// <summary>
		/// Typed text that matches an item selects that item. Otherwise the text renames the
		/// channel's current group, and that group's onNameChange rebuilds the list. With no group,
		/// the box reverts to "None".
		/// </summary>
		protected void cmbLinkGrp_onLoseFocus(object sender, EventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;
			
			if(_channel != null)
			{
				bool dontMatch = true;
				int ix = -1;
				int linkGrp = _channel.LinkGroup;
				
				foreach(object o in cmb.Items)
				{
					if(o.ToString() == cmb.Text)
					{
						ix = cmb.Items.IndexOf(cmb.Text);
						dontMatch = false;
						break;
					}
				}
				
				if(dontMatch)
				{
					if(linkGrp >= 0 && _linkManager != null)
					{
						if(LinkManager.NumberLinkGroups > linkGrp)
						{
							_linkManager.getLinkGroup(linkGrp).Name = cmb.Text;
						}
					}
					else if(linkGrp == -1)
					{
						cmb.SelectedIndex = 0;
					}
				}
				else
				{
					cmb.SelectedIndex = ix;
				}
			}
		}
		
		/// <summary>
		/// Return commits the combo text the same way leaving the box does.
		/// </summary>
		protected void cmbLinkGrp_onKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				cmbLinkGrp_onLoseFocus(sender,e);
			}
		}
		
		#region Designer generated code
		private ToolTip toolTip1;
		private IContainer components;
		
		public AmpChannelCtrl()
		{
			InitializeComponent();
			init();
		}
		
		/// <summary>
		/// Channel is set after init; if no handle exists yet, displaying is left to
		/// OnHandleCreated.
		/// </summary>
		public AmpChannelCtrl(AmpChannel channel)
		{
			InitializeComponent();
			init();
			Channel = channel;
		}
		
		/// <summary>
		/// Turns on user-painted, double-buffered drawing and sets nfi to one decimal for
		/// setTotalAtten. The two LEDs are built here and placed beside the "Clip / Mute" and
		/// "Prot" labels that OnPaint draws.
		/// </summary>
		protected virtual void init()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
			
			nfi.NumberDecimalDigits = 1;
			
			clipLed = new Led();
			clipLed.Location = new Point(126,42);
			clipLed.Height = 10;
			clipLed.Width = 10;
			Controls.Add(clipLed);

			protLed = new Led();
			protLed.Location = new Point(126,58);
			protLed.Height = 10;
			protLed.Width = 10;
			Controls.Add(protLed);
			
			protLed.Invalidate();
			clipLed.Invalidate();
		}
		
		/// <summary>
		/// Static, so every instance shares it. An en-US format ignoring user overrides gives a '.'
		/// decimal point whatever the machine culture.
		/// </summary>
		protected static NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

		/// <summary>
		/// Setting Channel and LinkManager to null runs their setters, which detach every
		/// subscribed handler. Without that, the channel and groups would keep calling into a
		/// disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Channel = null;
				LinkManager = null;
				
				if(backgndBrush != null)
					backgndBrush.Dispose();
				blackBrush.Dispose();
				labelFont.Dispose();

				if(components != null)
					components.Dispose();
			}
			
			base.Dispose(disposing);
			
			foreach(Control c in Controls)
			{
				if(c != null)
				{
					if(!c.IsDisposed)
					{
						c.Dispose();
					}

					Controls.Remove(c);
				}
			}
		}
		
		/// <summary>
		/// Performs the binding the property setters defer until a handle exists. The channel goes
		/// first because the link manager refresh reselects the channel's group.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			
			initDisplay();
			initDisplayLinkMan();
		}
		
		/// <summary>
		/// OnPaint fills the whole client area itself, so the default background erase is skipped
		/// to avoid flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			return;
		}			
		
		/// <summary>
		/// Replaces the cached brush and keeps the LEDs' background matching the control.
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			if(backgndBrush != null)
				backgndBrush.Dispose();
			
			backgndBrush = new SolidBrush(BackColor);
			
			clipLed.BackColor = BackColor;
			protLed.BackColor = BackColor;
		}
		
		/// <summary>
		/// The label y positions sit 40 pixels apart, one per 10 dB step, alongside the input (x
		/// 18) and output (x 84) meters that span y 42 to 210.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			using(Brush backgndBrush = new SolidBrush(this.BackColor))
			{
				e.Graphics.FillRectangle(backgndBrush,0,0,this.Width,this.Height);
			}
			
			e.Graphics.DrawString("Out",labelFont,blackBrush,78,210);
			
			e.Graphics.DrawString("Clip /",labelFont,blackBrush,98,36);
			e.Graphics.DrawString("Mute",labelFont,blackBrush,98,44);
			e.Graphics.DrawString("Prot",labelFont,blackBrush,98,58);
			
			e.Graphics.DrawString("In",labelFont,blackBrush,17,210);
			
			e.Graphics.DrawString("-40",labelFont,blackBrush,68,200);
			e.Graphics.DrawString("-30",labelFont,blackBrush,68,160);
			e.Graphics.DrawString("-20",labelFont,blackBrush,68,120);
			e.Graphics.DrawString("-10",labelFont,blackBrush,68,80);
			e.Graphics.DrawString("0",labelFont,blackBrush,76,40);
			e.Graphics.DrawString("dB",labelFont,blackBrush,68,48);

			e.Graphics.DrawString("-20",labelFont,blackBrush,2,200);
			e.Graphics.DrawString("-10",labelFont,blackBrush,2,160);
			e.Graphics.DrawString("0",labelFont,blackBrush,8,114);
			e.Graphics.DrawString("dBu",labelFont,blackBrush,-2,122);
			e.Graphics.DrawString("10",labelFont,blackBrush,4,80);
			e.Graphics.DrawString("20",labelFont,blackBrush,4,40);
			
			e.Graphics.DrawString("Temp",labelFont,blackBrush,96,210);
			e.Graphics.DrawString("Cur",labelFont,blackBrush,124,210);
		}
		
		//-- Main Designer Form ---------------------------
		protected virtual void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();			
			this.txtAttenCh1 = new System.Windows.Forms.TextBox();
			
			this.txtChName = new System.Windows.Forms.TextBox();
			
			this.pnlMute = new System.Windows.Forms.Panel();
			this.chkMute = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			
			this.pnlPol = new System.Windows.Forms.Panel();
			this.chkPhase = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			
			this.faderAttenCh1 = new PrineLix.DisplayControls.AVFader();
			
			this.meterInputCh1 = new PrineLix.DisplayControls.Indicator(true,false);
			this.meterOutputCh1 = new PrineLix.DisplayControls.Indicator(true,false);
			this.meterTempCh1 = new PrineLix.DisplayControls.Indicator(true,false);
			this.meterCurrentCh1 = new PrineLix.DisplayControls.Indicator(true,false);
			
			this.cmbLinkGrp = new System.Windows.Forms.ComboBox();
			
			this.txtTotalAtten = new System.Windows.Forms.TextBox();
			
			this.knobFrontAtten = new PrineLix.DisplayControls.KnobControl();
			this.knobRearAtten = new PrineLix.DisplayControls.KnobControl();
			this.frontAttenuatorLabel = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtTemp = new System.Windows.Forms.TextBox();
			this.pnlMute.SuspendLayout();
			this.pnlPol.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtAttenCh1
			// 
			this.txtAttenCh1.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.txtAttenCh1.Location = new System.Drawing.Point(24, 230);
			this.txtAttenCh1.Name = "txtAttenCh1";
			this.txtAttenCh1.Size = new System.Drawing.Size(40, 19);
			this.txtAttenCh1.TabIndex = 104;
			this.txtAttenCh1.Text = "-40.5 dB";
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip1.SetToolTip(this.txtAttenCh1, "Attenaution applied by fader to this channel.");
			this.txtAttenCh1.Leave += new System.EventHandler(this.txtAtten_onLoseFocus);
			this.txtAttenCh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAtten_onKeyDown);
			// 
			// txtChName
			// 
			this.txtChName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtChName.Location = new System.Drawing.Point(8, 4);
			this.txtChName.MaxLength = 20;
			this.txtChName.Name = "txtChName";
			this.txtChName.Size = new System.Drawing.Size(128, 21);
			this.txtChName.TabIndex = 90;
			this.txtChName.Text = "Name";
			this.toolTip1.SetToolTip(this.txtChName, "Amplifier channel name.");
			this.txtChName.Leave += new System.EventHandler(this.txtname_onLoseFocus);
			this.txtChName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtname_onKeyDown);
			// 
			// pnlMute
			// 
			this.pnlMute.BackColor = System.Drawing.Color.FromArgb(175, 175, 175);
			this.pnlMute.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlMute.Controls.Add(this.chkMute);
			this.pnlMute.Controls.Add(this.label2);
			this.pnlMute.Location = new System.Drawing.Point(106, 72);
			this.pnlMute.Name = "pnlMute";
			this.pnlMute.Size = new System.Drawing.Size(32, 35);
			this.pnlMute.TabIndex = 72;
			// 
			// chkMute
			// 
			this.chkMute.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkMute.BackColor = System.Drawing.Color.LightGray;
			this.chkMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.chkMute.Location = new System.Drawing.Point(2, 13);
			this.chkMute.Name = "chkMute";
			this.chkMute.Size = new System.Drawing.Size(22, 17);
			this.chkMute.TabIndex = 74;
			this.chkMute.Text = "M";
			this.chkMute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.chkMute, "Amplifier channel mute control; will mute amplifier channel.");
			this.chkMute.CheckedChanged += new System.EventHandler(this.chkMute_onCheckChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 75;
			this.label2.Text = "Mute";
			// 
			// pnlPol
			// 
			this.pnlPol.BackColor = System.Drawing.Color.FromArgb(175, 175, 175);
			this.pnlPol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPol.Controls.Add(this.chkPhase);
			this.pnlPol.Controls.Add(this.label11);
			this.pnlPol.Location = new System.Drawing.Point(106, 112);
			this.pnlPol.Name = "pnlPol";
			this.pnlPol.Size = new System.Drawing.Size(32, 35);
			this.pnlPol.TabIndex = 89;
			// 
			// chkPhase
			// 
			this.chkPhase.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkPhase.BackColor = System.Drawing.Color.LightGray;
			this.chkPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.chkPhase.Location = new System.Drawing.Point(2, 13);
			this.chkPhase.Name = "chkPhase";
			this.chkPhase.Size = new System.Drawing.Size(22, 17);
			this.chkPhase.TabIndex = 75;
			this.chkPhase.Text = "+";
			this.chkPhase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip1.SetToolTip(this.chkPhase, "Amplifier channel polarity control; will invert the polarity of the signal fed to" +
					" the amplifier.");
			this.chkPhase.CheckedChanged += new System.EventHandler(this.chkPhaseOnCheckChanged);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label11.Location = new System.Drawing.Point(0, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(25, 14);
			this.label11.TabIndex = 0;
			this.label11.Text = "Pol";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// faderAttenCh1
			// 
			this.faderAttenCh1.faderLeftOffset = 0;
			this.faderAttenCh1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.faderAttenCh1.GrayOnDisable = true;
			this.faderAttenCh1.LargeTickMarks = new int[] {
        31,
        41,
        1,
        21,
        11};
			this.faderAttenCh1.Location = new System.Drawing.Point(32, 30);
			this.faderAttenCh1.Maximum = 41;
			this.faderAttenCh1.Name = "faderAttenCh1";
			this.faderAttenCh1.offset = 4;
			this.faderAttenCh1.offsetColor = System.Drawing.Color.Green;
			this.faderAttenCh1.offsetVisible = false;
			this.faderAttenCh1.offsetValue = 0;
			this.faderAttenCh1.Size = new System.Drawing.Size(32, 198);
			this.faderAttenCh1.SmallTickMarks = new int[] {
        9,
        7,
        5,
        3,
        13,
        15,
        17,
        19,
        23,
        25,
        27,
        29,
        33,
        35,
        37,
        39};
			this.faderAttenCh1.TabIndex = 74;
			this.faderAttenCh1.TickColor = System.Drawing.Color.Black;
			this.toolTip1.SetToolTip(this.faderAttenCh1, "Adjust amplifier channels attenuation.");
			this.faderAttenCh1.Value = 0;
			this.faderAttenCh1.ZeroValue = 41;
			this.faderAttenCh1.ValueChanged += new System.EventHandler(this.fader_onValueChanged);
			this.faderAttenCh1.offsetValueChanged += new System.EventHandler(this.faderAttenCh1_offsetValueChanged);
			// 
			// meterInputCh1
			// 
			this.meterInputCh1.ClipColor = System.Drawing.Color.Red;
			this.meterInputCh1.Led_Height = 2;
			this.meterInputCh1.Led_Spaceing = 2;
			this.meterInputCh1.LedColor = System.Drawing.Color.GreenYellow;
			this.meterInputCh1.Location = new System.Drawing.Point(18, 42);
			this.meterInputCh1.Maximum = 40;
			this.meterInputCh1.Name = "meterInputCh1";
			this.meterInputCh1.Size = new System.Drawing.Size(12, 168);
			this.meterInputCh1.TabIndex = 75;
			this.meterInputCh1.ThresholdColor = System.Drawing.Color.Yellow;
			this.toolTip1.SetToolTip(this.meterInputCh1, "Amplifier channel input signal level.");
			this.meterInputCh1.Value = 0;
			// 
			// meterOutputCh1
			// 
			this.meterOutputCh1.ClipColor = System.Drawing.Color.Red;
			this.meterOutputCh1.Led_Height = 2;
			this.meterOutputCh1.Led_Spaceing = 2;
			this.meterOutputCh1.LedColor = System.Drawing.Color.GreenYellow;
			this.meterOutputCh1.Location = new System.Drawing.Point(84, 42);
			this.meterOutputCh1.Maximum = 40;
			this.meterOutputCh1.Name = "meterOutputCh1";
			this.meterOutputCh1.Size = new System.Drawing.Size(12, 168);
			this.meterOutputCh1.TabIndex = 76;
			this.meterOutputCh1.Threshold = 30;
			this.meterOutputCh1.ThresholdColor = System.Drawing.Color.Yellow;
			this.toolTip1.SetToolTip(this.meterOutputCh1, "Amplifier channel output signal level.");
			this.meterOutputCh1.Value = 0;
			// 
			// meterTempCh1
			// 
			this.meterTempCh1.ClipColor = System.Drawing.Color.Red;
			this.meterTempCh1.Led_Spaceing = 0;
			this.meterTempCh1.LedColor = System.Drawing.Color.GreenYellow;
			this.meterTempCh1.Location = new System.Drawing.Point(104, 164);
			this.meterTempCh1.Maximum = 40;
			this.meterTempCh1.Name = "meterTempCh1";
			this.meterTempCh1.Size = new System.Drawing.Size(12, 46);
			this.meterTempCh1.TabIndex = 77;
			this.meterTempCh1.Threshold = 30;
			this.meterTempCh1.ThresholdColor = System.Drawing.Color.Yellow;
			this.toolTip1.SetToolTip(this.meterTempCh1, "Amplifier channel temperature.");
			this.meterTempCh1.Value = 0;
			// 
			// meterCurrentCh1
			// 
			this.meterCurrentCh1.ClipColor = System.Drawing.Color.Red;
			this.meterCurrentCh1.Led_Spaceing = 0;
			this.meterCurrentCh1.LedColor = System.Drawing.Color.GreenYellow;
			this.meterCurrentCh1.Location = new System.Drawing.Point(128, 164);
			this.meterCurrentCh1.Maximum = 40;
			this.meterCurrentCh1.Name = "meterCurrentCh1";
			this.meterCurrentCh1.Size = new System.Drawing.Size(12, 46);
			this.meterCurrentCh1.TabIndex = 78;
			this.meterCurrentCh1.Threshold = 30;
			this.meterCurrentCh1.ThresholdColor = System.Drawing.Color.Yellow;
			this.toolTip1.SetToolTip(this.meterCurrentCh1, "Amplifier channel current.");
			this.meterCurrentCh1.Value = 0;
			// 
			// cmbLinkGrp
			// 
			this.cmbLinkGrp.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.cmbLinkGrp.Location = new System.Drawing.Point(16, 274);
			this.cmbLinkGrp.Name = "cmbLinkGrp";
			this.cmbLinkGrp.Size = new System.Drawing.Size(96, 20);
			this.cmbLinkGrp.TabIndex = 79;
			this.cmbLinkGrp.Text = "cmbLinkGrp";
			this.toolTip1.SetToolTip(this.cmbLinkGrp, "Link group (additional attenuation) channel is assigned to (also used for master control).");
			this.cmbLinkGrp.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_onSelectedIndexChange);
			this.cmbLinkGrp.Leave += new System.EventHandler(this.cmbLinkGrp_onLoseFocus);
			this.cmbLinkGrp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGrp_onKeyDown);
			// 
			// txtTotalAtten
			// 
			this.txtTotalAtten.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.txtTotalAtten.Location = new System.Drawing.Point(64, 368);
			this.txtTotalAtten.Name = "txtTotalAtten";
			this.txtTotalAtten.ReadOnly = true;
			this.txtTotalAtten.Size = new System.Drawing.Size(48, 19);
			this.txtTotalAtten.TabIndex = 80;
			this.txtTotalAtten.Text = " 0 dB";
			this.toolTip1.SetToolTip(this.txtTotalAtten, "Total attenuation applied to the amplifier channel.");
			// 
			// knobFrontAtten
			// 
			this.knobFrontAtten.borderWidth = ((uint)(3u));
			this.knobFrontAtten.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobFrontAtten.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.knobFrontAtten.LargeChange = 20;
			this.knobFrontAtten.Location = new System.Drawing.Point(16, 328);
			this.knobFrontAtten.Maximum = 38;
			this.knobFrontAtten.Minimum = 0;
			this.knobFrontAtten.Name = "knobFrontAtten";
			this.knobFrontAtten.readOnly = true;
			this.knobFrontAtten.ShowLargeScale = true;
			this.knobFrontAtten.ShowSmallScale = false;
			this.knobFrontAtten.Size = new System.Drawing.Size(40, 32);
			this.knobFrontAtten.SmallChange = 1;
			this.knobFrontAtten.TabIndex = 81;
			this.toolTip1.SetToolTip(this.knobFrontAtten, "Attenuation applied from the front panel.");
			this.knobFrontAtten.Value = 38;
			// 
			// knobRearAtten
			// 
			this.knobRearAtten.borderWidth = ((uint)(3u));
			this.knobRearAtten.ImeMode = System.Windows.Forms.ImeMode.On;
			this.knobRearAtten.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.knobRearAtten.LargeChange = 20;
			this.knobRearAtten.Location = new System.Drawing.Point(72, 328);
			this.knobRearAtten.Maximum = 38;
			this.knobRearAtten.Minimum = 0;
			this.knobRearAtten.Name = "knobRearAtten";
			this.knobRearAtten.readOnly = true;
			this.knobRearAtten.ShowLargeScale = true;
			this.knobRearAtten.ShowSmallScale = false;
			this.knobRearAtten.Size = new System.Drawing.Size(48, 32);
			this.knobRearAtten.SmallChange = 1;
			this.knobRearAtten.TabIndex = 82;
			this.toolTip1.SetToolTip(this.knobRearAtten, "Attenuation applied by the remote (rear) attenuation input.");
			this.knobRearAtten.Value = 38;
			// 
			// frontAttenuatorLabel
			// 
			this.frontAttenuatorLabel.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.frontAttenuatorLabel.Location = new System.Drawing.Point(16, 318);
			this.frontAttenuatorLabel.Name = "label12";
			this.frontAttenuatorLabel.Size = new System.Drawing.Size(32, 12);
			this.frontAttenuatorLabel.TabIndex = 83;
			this.frontAttenuatorLabel.Text = "Front";
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label18.Location = new System.Drawing.Point(72, 318);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(40, 10);
			this.label18.TabIndex = 84;
			this.label18.Text = "Remote";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label19.Location = new System.Drawing.Point(32, 306);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(56, 12);
			this.label19.TabIndex = 85;
			this.label19.Text = "Attenuators";
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label20.Location = new System.Drawing.Point(0, 368);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(56, 16);
			this.label20.TabIndex = 86;
			this.label20.Text = "Total Atten";
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label21.Location = new System.Drawing.Point(16, 260);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(88, 12);
			this.label21.TabIndex = 87;
			this.label21.Text = "Offset Link Group";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Location = new System.Drawing.Point(0, 298);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(135, 4);
			this.panel3.TabIndex = 88;
			// 
			// txtTemp
			// 
			this.txtTemp.Enabled = false;
			this.txtTemp.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.txtTemp.Location = new System.Drawing.Point(80, 230);
			this.txtTemp.Name = "txtTemp";
			this.txtTemp.Size = new System.Drawing.Size(56, 19);
			this.txtTemp.TabIndex = 105;
			this.toolTip1.SetToolTip(this.txtTemp, "Channel temperature.");
			// 
			// AmpChannelCtrl
			// 
			this.Controls.Add(this.txtTotalAtten);
			this.Controls.Add(this.txtTemp);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pnlMute);
			this.Controls.Add(this.knobFrontAtten);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.frontAttenuatorLabel);
			this.Controls.Add(this.knobRearAtten);
			this.Controls.Add(this.cmbLinkGrp);
			this.Controls.Add(this.meterCurrentCh1);
			this.Controls.Add(this.meterTempCh1);
			this.Controls.Add(this.meterOutputCh1);
			this.Controls.Add(this.meterInputCh1);
			this.Controls.Add(this.faderAttenCh1);
			this.Controls.Add(this.pnlPol);
			this.Controls.Add(this.txtChName);
			this.Controls.Add(this.txtAttenCh1);
			this.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "AmpChannelCtrl";
			this.Size = new System.Drawing.Size(152, 400);
			this.Leave += new System.EventHandler(this.channel_onLoseFocus);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.amp_Channel_onMouseDown);
			this.pnlMute.ResumeLayout(false);
			this.pnlPol.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
