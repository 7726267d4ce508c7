/*
 * Provides the control window for one Dalvitra device: it adds Security and Network Properties
 * tabs, builds the preset menu, and enables or disables commands from the device's access rights.
 * Assigning the device property does most of the wiring. It subscribes to access changes, restores
 * the saved window position, size and tab, and removes the extra tabs when the device is not an
 * Ethernet device. onAccessChange is where flash, link and menu-item enabled states are
 * re-evaluated; updatePresetCommands rebuilds the preset menu and then calls it. The preset name,
 * save and recall windows are kept in fields and reused until disposed. Bulk preset save and load
 * run on the thread pool and report progress to a status window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PrineLix.Preset;
using TorleRen;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.ProteaConverters;
using CalmeVan.Delegates;
using ImageLibrary;

namespace PrineLix
{
	public class DalvitraDeviceControl : DalvitraDevControl
	{
		/// <summary>
		/// Used only by the bulk save-all and load-all handlers, where it is called from a
		/// thread-pool task.
		/// </summary>
		readonly IBulkParameterService bulkParameterService;
		/// <summary>
		/// Only the first constructor assigns this; a control built with the second one passes null
		/// to the bulk service.
		/// </summary>
		readonly DalvitraSubPresetServer subPresetServer;

		protected TabPage tabProperties;
		protected TabPage tabSecurity;

		protected DeviceProperties deviceProperties;
		protected DeviceSecurity deviceSecurity;

		protected ToolStripMenuItem flashProg;
		protected ToolStripMenuItem LinkConfig;

		/// <summary>
		/// Reused between clicks and recreated only once the previous window is disposed or
		/// disposing.
		/// </summary>
		frmLinkConfig frmLink;

		/// <summary>
		/// Each preset window is created on first use, recreated after the user closes it, and
		/// closed in Dispose if still alive.
		/// </summary>
		protected Form _presetNameForm;
		protected Form _presetRecallForm;
		protected Form _presetSaveForm;

		/// <summary>
		/// No device is assigned here, so the device setter's tab and position logic runs only when
		/// a caller later sets device.
		/// </summary>
		public DalvitraDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService)
		{
			this.bulkParameterService = bulkParameterService;
			this.subPresetServer = subPresetServer;
			InitializeComponent();
			init();
		}

		/// <summary>
		/// InitializeComponent must run before the device is assigned, because the device setter
		/// uses deviceProperties, deviceSecurity and their tab pages.
		/// </summary>
		public DalvitraDeviceControl(DalvitraDevice device, IBulkParameterService bulkParameterService)
		{
			this.bulkParameterService = bulkParameterService;
			InitializeComponent();
			this.device = device;
			init();
		}

		/// <summary>
		/// The null checks mean repeated calls keep the same menu item instances. The Security and
		/// Properties pages are appended after any tabs the base added. Image indexes 0, 1 and 2
		/// select icons from the shared standard image list.
		/// </summary>
		protected override void init()
		{
			base.init();
			// Init context Menus
			if (flashProg == null)
				flashProg = new ToolStripMenuItem("Flash Reprogram", null, onReprogram);
			if (LinkConfig == null)
				LinkConfig = new ToolStripMenuItem("Link Configuration", null, onLinkClick);
			
			if (tabDeviceControl != null)
				tabDeviceControl.ImageList = Images.Standard_ImageList;
			if (tabControlSurface != null)
				tabControlSurface.ImageIndex = 0;
			if (tabSecurity != null)
			{
				tabSecurity.ImageIndex = 1;
				tabDeviceControl.TabPages.Add(tabSecurity);
			}
			if (tabProperties != null)
			{
				tabProperties.ImageIndex = 2;
				tabDeviceControl.TabPages.Add(tabProperties);
			}
		}

		/// <summary>
		/// Any exception from closing the preset windows or from the base Dispose is swallowed, so
		/// disposal never throws to the caller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Make sure we're totally cleaned up.
					device = null;
					// Only windows that still exist are closed; closing a disposed form would
					// raise ObjectDisposedException.
					if ((_presetNameForm != null) && !_presetNameForm.IsDisposed)
						_presetNameForm.Close();
					if ((_presetRecallForm != null) && !_presetRecallForm.IsDisposed)
						_presetRecallForm.Close();
					if ((_presetSaveForm != null) && !_presetSaveForm.IsDisposed)
						_presetSaveForm.Close();
				}
				base.Dispose(disposing);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabProperties = new System.Windows.Forms.TabPage();
			this.deviceProperties = new DeviceProperties();
			this.tabSecurity = new System.Windows.Forms.TabPage();
			this.deviceSecurity = new DeviceSecurity();
			this.tabDeviceControl.SuspendLayout();
			this.tabProperties.SuspendLayout();
			this.tabSecurity.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabDeviceControl
			// 
			this.tabDeviceControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabDeviceControl_Selecting);
			// 
			// tabProperties
			// 
			this.tabProperties.AutoScroll = true;
			this.tabProperties.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabProperties.BackColor = System.Drawing.Color.Transparent;
			this.tabProperties.Controls.Add(this.deviceProperties);
			this.tabProperties.Location = new System.Drawing.Point(4, 27);
			this.tabProperties.Name = "tabProperties";
			this.tabProperties.Size = new System.Drawing.Size(536, 457);
			this.tabProperties.TabIndex = 2;
			this.tabProperties.Text = "Network Properties";
			// 
			// deviceProperties
			// 
			this.deviceProperties.BackColor = System.Drawing.SystemColors.ControlLight;
			this.deviceProperties.device = null;
			this.deviceProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceProperties.Location = new System.Drawing.Point(0, 0);
			this.deviceProperties.Name = "deviceProperties";
			this.deviceProperties.Size = new System.Drawing.Size(550, 440);
			this.deviceProperties.TabIndex = 0;
			// 
			// tabSecurity
			// 
			this.tabSecurity.AutoScroll = true;
			this.tabSecurity.AutoScrollMinSize = new System.Drawing.Size(536, 460);
			this.tabSecurity.BackColor = System.Drawing.Color.Transparent;
			this.tabSecurity.Controls.Add(this.deviceSecurity);
			this.tabSecurity.Location = new System.Drawing.Point(4, 27);
			this.tabSecurity.Name = "tabSecurity";
			this.tabSecurity.Size = new System.Drawing.Size(536, 457);
			this.tabSecurity.TabIndex = 3;
			this.tabSecurity.Text = "Security";
			// 
			// deviceSecurity
			// 
			this.deviceSecurity.AutoScroll = true;
			this.deviceSecurity.Clipboard = null;
			this.deviceSecurity.device = null;
			this.deviceSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceSecurity.Location = new System.Drawing.Point(0, 0);
			this.deviceSecurity.Name = "deviceSecurity";
			this.deviceSecurity.Size = new System.Drawing.Size(536, 460);
			this.deviceSecurity.TabIndex = 0;
			// 
			// DSPDeviceControl
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(680, 550);
			this.Name = "DSPDeviceControl";
			this.tabDeviceControl.ResumeLayout(false);
			this.tabProperties.ResumeLayout(false);
			this.tabSecurity.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The setter unhooks the old device before replacing it, adjusts the tabs for the new one,
		/// restores window geometry, hooks the new device, and only then passes it on to the base.
		/// </summary>
		public override DalvitraDevice device
		{
			get
			{
				return at;
			}
			set
			{
				// Without this, the previous device would keep calling onAccessChange on this
				// window after it had been swapped out.
				if (at != null)
					at.deviceAccess.AccessChange -= onAccessChange;
				at = value;
				// DSPDevices don't have network properties entries.
				if (at is DalvitraEthDevice)
				{
					deviceProperties.device = (DalvitraEthDevice) at;
					deviceSecurity.device = at;
				}
				else
				{
					// Any device that is not a DalvitraEthDevice, including null, loses both tabs,
					// and their controls are disposed.
					tabDeviceControl.TabPages.Remove(tabProperties);
					tabDeviceControl.TabPages.Remove(tabSecurity);
					deviceProperties.Dispose();
					deviceSecurity.Dispose();
				}
				if (at != null)
				{
					// An empty saved location falls back to default bounds. A location whose
					// top-left point is outside this screen's working area, for example (-2000,
					// 50) on a single monitor, falls back to the default location only.
					if (!at.ctrlLocation.IsEmpty)
					{
						// But are the coordinates legit?
						if (Screen.GetWorkingArea(this).Contains(at.ctrlLocation))
						{
							StartPosition = FormStartPosition.Manual;
							Location = at.ctrlLocation;
						}
						else
							StartPosition = FormStartPosition.WindowsDefaultLocation;
					}
					else
						StartPosition = FormStartPosition.WindowsDefaultBounds;
					// Saved sizes of 160 pixels wide or less, or 30 pixels high or less, are
					// ignored. For example, 150x400 keeps the current size.
					if (!at.ctrlSize.IsEmpty && (at.ctrlSize.Height > 30) && (at.ctrlSize.Width > 160))
						Size = at.ctrlSize;
					// Reopens the tab that was saved for this device.
					tabDeviceControl.SelectedIndex = at.tabPage;
					at.onDisposing += myDevice_onDisposing;
					at.deviceAccess.AccessChange += onAccessChange;
					// This does nothing until the window handle exists; OnHandleCreated runs it
					// again at that point.
					onAccessChange();
				}
				
				base.device = at;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			onAccessChange();
		}

		/// <summary>
		/// Saves geometry and window state onto the device, so the next device assignment can
		/// restore them.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (at != null)
			{
				device.ctrlLocation = Location;
				device.ctrlSize = Size;
				device.ctrlState = WindowState;
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Any single one of these six rights is enough to recall a preset.
		/// </summary>
		private bool hasPresetRecallAccess()
		{
			return at.deviceAccess.Full_Access || at.deviceAccess.Audio_Only_Access
				   || at.deviceAccess.Audio_Parameter_Access || at.deviceAccess.Input_Chan_Control
				   || at.deviceAccess.Output_Chan_Control || at.deviceAccess.Recall_Access;
		}

		private bool hasPresetRecallAccess_andOnline()
		{
			return hasPresetRecallAccess() && !at.deviceAccess.Offline;
		}

		private bool hasAudioOnlyAccess()
		{
			return at.deviceAccess.Audio_Only_Access;
		}

		private bool hasAudioOnlyAccess_andOnline()
		{
			return hasAudioOnlyAccess() && !at.deviceAccess.Offline;
		}

		/// <summary>
		/// The menu is rebuilt from scratch on every call. Each item carries a predicate, and the
		/// predicates are evaluated by CheckAllPredicates through the onAccessChange call at the
		/// end. Saving to a file is always allowed. Sub-preset items appear only when the device
		/// supports sub-presets and has DSP.
		/// </summary>
		public override void updatePresetCommands()
		{
			if (mnuPresetOptions == null)
			{
				return;
			}

			var saveCommands = new PredicatedMenuItemGroup("Save Preset");
			var recallCommands = new PredicatedMenuItemGroup("Recall Preset");
			var utilityCommands = new PredicatedMenuItemGroup("Utility Functions");
			var global = new PredicatedMenuItemGroup("All Presets");

			saveCommands.Add(new PredicatedMenuItem("Save preset to file", onSaveToDisk,
				() => { return true; }));
			saveCommands.Add(new PredicatedMenuItem("Save preset to device", onPresetSaveProtea,
				hasAudioOnlyAccess_andOnline));

			if (at.subPresetSupported && at.hasDSP())
			{
				saveCommands.Add(new PredicatedMenuItem("Save sub-preset to file", onSaveSubPresetDisk,
					() => { return true; }));
				saveCommands.Add(new PredicatedMenuItem("Save sub-preset to device", onSaveSubPreset,
					hasAudioOnlyAccess_andOnline));
			}

			// For example, this yields "Recall (sub-)preset from file" on sub-preset devices and
			// "Recall preset from file" otherwise.
			var btnSubPresetLabel = (at.subPresetSupported && at.hasDSP() ? "(sub-)" : "");
			recallCommands.Add(new PredicatedMenuItem("Recall " + btnSubPresetLabel + "preset from file",
				onRecallFromDisk, hasAudioOnlyAccess));
			recallCommands.Add(new PredicatedMenuItem("Recall " + btnSubPresetLabel + "preset from device",
				onPresetRecallProtea, hasPresetRecallAccess_andOnline));

			utilityCommands.Add(new PredicatedMenuItem("Enter/Edit preset name", onNamePreset, hasAudioOnlyAccess));
			if (at.hasDSP())
			{
				utilityCommands.Add(new PredicatedMenuItem("Clear all DSP functions", onClearPreset, hasAudioOnlyAccess));
			}

			if (at.subPresetSupported && at.hasDSP())
			{
				utilityCommands.Add(new PredicatedMenuItem("Clear sub-preset selection", onClearSubPresetSelection,
					hasAudioOnlyAccess));
				utilityCommands.Add(new PredicatedMenuItem("Generate sub-preset report", onSubPresetReportClick,
					hasPresetRecallAccess_andOnline));
			}

			global.Add(new PredicatedMenuItem("Save all presets from device to file", onSaveAllToDisk,
				hasAudioOnlyAccess_andOnline));
			global.Add(new PredicatedMenuItem("Load all presets from disk to device", onLoadAllFromDisk,
				hasAudioOnlyAccess_andOnline));

			// add in all those commands we just made above.
			mnuPresetOptions.DropDownItems.Clear();
			mnuPresetOptions.DropDownItems.AddRange(saveCommands.Items());
			mnuPresetOptions.DropDownItems.Add(new ToolStripSeparator());
			mnuPresetOptions.DropDownItems.AddRange(recallCommands.Items());
			mnuPresetOptions.DropDownItems.Add(new ToolStripSeparator());
			mnuPresetOptions.DropDownItems.AddRange(utilityCommands.Items());
			mnuPresetOptions.DropDownItems.Add(new ToolStripSeparator());
			mnuPresetOptions.DropDownItems.AddRange(global.Items());

			// now that everything has been added to the list, check preconditions on all of them
			onAccessChange();
		}

		/// <summary>
		/// Only Ethernet devices get context items. Flash reprogramming is offered in the
		/// CONNECTED, MISCONFIGURED and OFFLINE states, and link configuration is offered only when
		/// the device implements ILinking. Any other device gets an empty list.
		/// </summary>
		public override List<ToolStripItem> getMenuCommands
		{
			get
			{
				var ctxItems = new List<ToolStripItem>();
				if (at is DalvitraEthDevice)
				{
					switch (at.deviceAccess.status)
					{
						case CalmeVanConstants.STATUSTYPES.CONNECTED:
						case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
						case CalmeVanConstants.STATUSTYPES.OFFLINE:
							ctxItems.Add(flashProg);
							break;
					}
					if (at is ILinking)
					{
						ctxItems.Add(LinkConfig);
					}
				}
				return ctxItems;
			}
		}
		
		/// <summary>
		/// .pcc and .pmc files are handed to their converters and the method returns. Any other
		/// extension, .pne included, is loaded through LoadConfigFromStream.
		/// </summary>
		protected void onRecallFromDisk(object sender, EventArgs e)
		{
			if (at != null)
			{
				var loadFileDialog = new OpenFileDialog
				{
					DefaultExt = "*.pne",
					Filter =
						"All Supported Types|*.pne;*.pcc;*.pmc|DSP (*.pne)|*.pne" +
						"|4.24C Preset (*.pcc)|*.pcc|24.24M Preset (*.pmc)|*.pmc",
					Title = "Load DSP File"
				};

				loadFileDialog.ShowDialog();
				// FileName stays empty when the dialog is cancelled.
				if (loadFileDialog.FileName != "")
				{
					var ext = Path.GetExtension(loadFileDialog.FileName);

					switch (ext)
					{
						case ".pcc":
							C424Convert.load424CPreset(loadFileDialog.FileName, device);
							return;
						case ".pmc":
							M2424Convert.load2424MPreset(loadFileDialog.FileName, device);
							return;
						default:
							// The mute prompt is asked only for a connected Ethernet device whose
							// DeviceType is not 9. Cancel aborts the load, and Yes or No passes
							// true or false to sendMuteAllMsg.
							if (!(device.Status == CalmeVanConstants.STATUSTYPES.CONNECTED) || at.DeviceType == 9 ||
								!(at is DalvitraEthDevice))
								break;
							var ans = MessageBox.Show("Mute Outputs?", "Mute Outputs?", MessageBoxButtons.YesNoCancel);
							if (ans == DialogResult.Cancel)
							{
								return;
							}
							((DalvitraEthDevice) at).sendMuteAllMsg(ans == DialogResult.Yes);
							break;
					}

					using (new WaitCursor())
					{
						// The working preset name comes from the file name, e.g. "Hall A.pne"
						// becomes "Hall A". It is set before loading and the stream is closed
						// afterwards.
						var loadFile = loadFileDialog.OpenFile();
						device.workingPresetName = Path.GetFileNameWithoutExtension(loadFileDialog.FileName);
						at.LoadConfigFromStream(loadFile, true);
						loadFile.Close();
					}
				}
			}
		}

		/// <summary>
		/// The sub-preset selection is cleared before the channels are reset.
		/// </summary>
		private void onClearPreset(object sender, EventArgs e)
		{
			if (MessageBox.Show(
				"Are you sure you wish to clear all DSP functions?\n\nWARNING: Clearing the DSP functions will NOT clear routing,\nwhich could allow very loud audio to reach speakers.",
				"Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				onClearSubPresetSelection(null, null);
				ClearPresets();
			}
		}

		/// <summary>
		/// Inputs are cleared first, then outputs. Output channel numbers are offset by the DSP's
		/// input count, so with 8 inputs, output 0 is passed as 8 to translateHostChannelNumber.
		/// Bypass is always false here.
		/// </summary>
		private void ClearPresets()
		{
			// Clear all the input channels first
			for (var channel = 0; channel < at.numberInputChannels(); channel++)
			{
				var dsp = at.getDSPFromInChan(channel);
				clearPreset(dsp, channel, 0, false);
			}

			// End of the input channels - now to the outputs
			var numOfOutputChannels = at.numberOutputChannels();
			for (var channel = 0; channel < numOfOutputChannels; channel++)
			{
				var dsp = at.getDSPFromOutChan(channel);
				clearPreset(dsp, channel, dsp.NUMBER_OF_INPUT_CHANNELS, false);
			}

			AdditionalDeviceSpecificClearPresetBehavior(at);
		}

		/// <summary>
		/// Subclasses can extend this; it runs after every input and output channel has been
		/// cleared.
		/// </summary>
		protected virtual void AdditionalDeviceSpecificClearPresetBehavior(DalvitraDevice device)
		{
		}

		/// <summary>
		/// The combined channel number is translated to the DSP's host channel before clearing.
		/// </summary>
		private void clearPreset(DalvitraDSP dsp, int channel, int outputOffset, bool bypass)
		{
			var hostChan = dsp.translateHostChannelNumber(channel + outputOffset);
			dsp.clearChannel(hostChan, bypass);
		}


		#region Protea Events

		/// <summary>
		/// Writes the full device configuration to the chosen file, encoded as UTF-8.
		/// </summary>
		protected void onSaveToDisk(object sender, EventArgs e)
		{
			if (at != null)
			{
				var saveFileDialog = new SaveFileDialog
				{
					AddExtension = true,
					CheckPathExists = true,
					DefaultExt = "*.pne",
					Filter = "DSP Device (*.pne)|*.pne",
					Title = "Save DSP File",
					OverwritePrompt = true
				};
				saveFileDialog.ShowDialog();

				if (saveFileDialog.FileName != "")
				{
					var s = saveFileDialog.OpenFile();
					at.CopyToStream(s, new UTF8Encoding());
					s.Close();
				}
			}
		}

		protected void onNamePreset(object sender, EventArgs e)
		{
			if (_presetNameForm == null) _presetNameForm = new frmPresetName();
			if (_presetNameForm.IsDisposed) _presetNameForm = new frmPresetName();
			((frmPresetName) _presetNameForm).Device = this.at;
			_presetNameForm.Show();
		}

		/// <summary>
		/// Shares _presetSaveForm with onSaveSubPreset; only the StartAsSubPreset flag differs.
		/// </summary>
		protected void onPresetSaveProtea(object sender, EventArgs e)
		{
			if (_presetSaveForm == null) _presetSaveForm = new frmPresetSave();
			if (_presetSaveForm.IsDisposed) _presetSaveForm = new frmPresetSave();
			((frmPresetSave) _presetSaveForm).Device = this.at;
			((frmPresetSave) _presetSaveForm).StartAsSubPreset = false;
			_presetSaveForm.Show();
		}

		protected void onSaveSubPreset(object sender, EventArgs e)
		{
			if (_presetSaveForm == null) _presetSaveForm = new frmPresetSave();
			if (_presetSaveForm.IsDisposed) _presetSaveForm = new frmPresetSave();
			((frmPresetSave) _presetSaveForm).Device = this.at;
			((frmPresetSave) _presetSaveForm).StartAsSubPreset = true;
			_presetSaveForm.Show();
		}

		/// <summary>
		/// Same dialog flow as onSaveToDisk, but writes only the sub-preset data through
		/// SaveSubPresetToStream.
		/// </summary>
		protected void onSaveSubPresetDisk(object sender, EventArgs e)
		{
			if (this.at != null)
			{
				var saveFileDialog = new SaveFileDialog
				{
					AddExtension = true,
					CheckPathExists = true,
					DefaultExt = "*.pne",
					Filter = "DSP Device (*.pne)|*.pne",
					Title = "Save DSP Sub-Preset File",
					OverwritePrompt = true
				};
				saveFileDialog.ShowDialog();

				if (saveFileDialog.FileName != "")
				{
					var s = saveFileDialog.OpenFile();
					this.at.SaveSubPresetToStream(s, new UTF8Encoding());
					s.Close();
				}
			}
		}

		/// <summary>
		/// The Progress&lt;string&gt; is created on the UI thread, so its callbacks update the
		/// status label on that thread while BulkPresetSave runs on the thread pool. This handler
		/// has no catch.
		/// </summary>
		protected async void onSaveAllToDisk(object sender, EventArgs e)
		{
			if (this.at != null)
			{
				var saveFileDialog = new SaveFileDialog
				{
					AddExtension = true,
					CheckPathExists = true,
					DefaultExt = "*.pre",
					Filter = "DSP Presets (*.pre)|*.pre",
					Title = "Save Protea Presets to File",
					OverwritePrompt = true
				};
				saveFileDialog.ShowDialog();

				if (saveFileDialog.FileName != "")
				{
					var frmStatus = new frmPresetStatus();
					frmStatus.Show();

					var progress = new Progress<string>((s) =>
						frmStatus.LabelText = "Saving Preset " + s);

					await System.Threading.Tasks.Task.Run(() =>
						bulkParameterService.BulkPresetSave(saveFileDialog.FileName, this.device, this.subPresetServer, progress));

					frmStatus.LabelText = "Bulk Save Completed";
					System.Threading.Tasks.Task.Delay(500).Wait();
					frmStatus.Close();
				}
			}
		}

		/// <summary>
		/// Any exception from BulkPresetLoad is shown in a message box. The status window is closed
		/// whether the load succeeded or failed.
		/// </summary>
		protected async void onLoadAllFromDisk(object sender, EventArgs e)
		{
			if (this.at != null)
			{
				var loadFileDialog = new OpenFileDialog
				{
					DefaultExt = "*.pre",
					Filter = "DSP Device (*.pre)|*.pre",
					Title = "Load DSP File"
				};

				loadFileDialog.ShowDialog();

				if (loadFileDialog.FileName != "")
				{
					var frmStatus = new frmPresetStatus();
					frmStatus.Show();

					var progress = new Progress<string>((s) =>
						frmStatus.LabelText = "Loading Preset " + s);

					try
					{
						await System.Threading.Tasks.Task.Run(() =>
							bulkParameterService.BulkPresetLoad(loadFileDialog.FileName, this.at, this.subPresetServer, progress));

						frmStatus.LabelText = "Bulk Presets Loaded";
						System.Threading.Tasks.Task.Delay(500).Wait();
					}
					catch (Exception ex)
					{
						// Mono drops an exception that leaves an async void handler, so the reason
						// the load stopped (e.g. "Invalid File") is shown here.
						MessageBox.Show(ex.Message, loadFileDialog.Title);
					}
					frmStatus.Close();
				}
			}
		}

		/// <summary>
		/// Opens the shared recall window in normal recall mode for the current device.
		/// </summary>
		protected void onPresetRecallProtea(object sender, EventArgs e)
		{
			if (_presetRecallForm == null) _presetRecallForm = new frmPresetRecall();
			if (_presetRecallForm.IsDisposed) _presetRecallForm = new frmPresetRecall();
			((frmPresetRecall) _presetRecallForm).Device = this.at;
			((frmPresetRecall) _presetRecallForm).ReportOnly = false;
			_presetRecallForm.Show();
		}

		/// <summary>
		/// Behaves the same as onPresetRecallProtea.
		/// </summary>
		protected internal void onRecallSubPreset(object sender, EventArgs e)
		{
			if (_presetRecallForm == null) _presetRecallForm = new frmPresetRecall();
			if (_presetRecallForm.IsDisposed) _presetRecallForm = new frmPresetRecall();
			((frmPresetRecall) _presetRecallForm).Device = this.at;
			((frmPresetRecall) _presetRecallForm).ReportOnly = false;
			_presetRecallForm.Show();
		}

		/// <summary>
		/// Opens the same shared recall window with ReportOnly set to true, for the sub-preset
		/// report.
		/// </summary>
		protected internal void onSubPresetReportClick(object sender, EventArgs e)
		{
			if (_presetRecallForm == null) _presetRecallForm = new frmPresetRecall();
			if (_presetRecallForm.IsDisposed) _presetRecallForm = new frmPresetRecall();
			((frmPresetRecall) _presetRecallForm).Device = this.at;
			((frmPresetRecall) _presetRecallForm).ReportOnly = true;
			_presetRecallForm.Show();
		}
		
		/// <summary>
		/// Passes false to ReloadSettingsFromDevice.
		/// </summary>
		protected internal void onForceGetOptions(object sender, EventArgs e)
		{
			this.at.ReloadSettingsFromDevice(false);
		}

		/// <summary>
		/// Does nothing for devices that are not DalvitraEthDevice.
		/// </summary>
		protected void onReprogram(object sender, EventArgs e)
		{
			if (at is DalvitraEthDevice)
				((DalvitraEthDevice) at).flashReprogram();
		}
		#endregion

		protected void onClearSubPresetSelection(object sender, EventArgs e)
		{
			if (this.at != null)
				this.at.clearSubPresetSelected();
		}

		/// <summary>
		/// Calls from other threads are re-posted to the UI thread with BeginInvoke, because menu
		/// items may only be changed there. Calls are ignored while there is no device or handle,
		/// or after disposal.
		/// </summary>
		protected override void onAccessChange()
		{
			if ((at == null) || (!IsHandleCreated) || IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}
			// && binds tighter than ||, so this branch is taken for a connected or misconfigured
			// device with Full_Access, or for any offline device.
			if ((at.deviceAccess.Connected || at.deviceAccess.Misconfigured) && at.deviceAccess.Full_Access || (at.deviceAccess.Offline))
			{
				// We can reprogram a device if it's connected and we have Full_Access security
				flashProg.Enabled = !at.deviceAccess.Offline || DalvitraFlashDownloader.AdvancedFlashProgrammer;
				LinkConfig.Enabled = true;
			}
			else
			{
				flashProg.Enabled = DalvitraFlashDownloader.AdvancedFlashProgrammer;
				LinkConfig.Enabled = false;
			}

			// update our access privledges on all those menu commands we created.
			PredicatedMenuItem.CheckAllPredicates(mnuOptions.DropDownItems);
			PredicatedMenuItem.CheckAllPredicates(mnuPresetOptions.DropDownItems);
		}

		/// <summary>
		/// Each time the window is shown it gets the device's current link manager and access
		/// object.
		/// </summary>
		void onLinkClick(object sender, EventArgs e)
		{
			if (at is ILinking)
			{
				if (frmLink == null)
					frmLink = new frmLinkConfig();
				if (frmLink.IsDisposed || frmLink.Disposing)
					frmLink = new frmLinkConfig();
				frmLink.linkManager = ((ILinking) at).linkManager;
				frmLink.Access = at.deviceAccess;
				frmLink.Show();
				frmLink.BringToFront();
			}
		}

		/// <summary>
		/// The clipboard is forwarded to the security page, so both share the same instance.
		/// </summary>
		public override clipboard Clipboard
		{
			get { return base.Clipboard; }
			set
			{
				base.Clipboard = value;
				deviceSecurity.Clipboard = value;
			}
		}

		/// <summary>
		/// Only IP_ONLY users are restricted: they can select the Security and Network Properties
		/// tabs, and any other tab is cancelled with a message.
		/// </summary>
		private void tabDeviceControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Every device gives tabs for SecurityControl and GeneralPropertiesControl.
			// Control subclasses add some more, but we only allow a couple.
			// This is to keep *users* from changing stuff they shouldn't.
			// Basically, if we're not Full or Admin access, we can only get these two.
			if ((at != null) && (at.loggedInUser.securityLevel == CalmeVanConstants.SECURITYSTATUS.IP_ONLY))
			{
				// We know enough to check the logged in user's status
				if ((!Equals(e.TabPage, tabSecurity)) && (!Equals(e.TabPage, tabProperties)))
				{
					MessageBox.Show(
						"Your access level doesn't allow access to the " + e.TabPage.Text
							+ " tab.\n" + "You have access to the Security and Network Properties tabs.",
						"Access Denied");
					e.Cancel = true;
				}
			}
		}
	}
}
