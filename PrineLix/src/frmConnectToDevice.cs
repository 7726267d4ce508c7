/*
 * Runs a connect dialog that checks the typed address and port, sends a device scan through the
 * assigned IP server, and resends it once per second from a pool-thread timer. It stops when the
 * server raises newDevice, which closes the form, or after ten ticks, which re-enables the
 * controls. The fields ip, scanning and count are shared by the UI thread, the timer thread and
 * the server callback. Connect does nothing until both IPServer and DeviceManager are set. The
 * unconfigured-device path, whose controls start hidden, adds a device through the manager instead
 * of scanning.
 */
using CalmeVan;
using CalmeVan.Delegates;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace PrineLix
{
	/// <summary>
	/// Summary description for frmConnectToDevice.
	/// </summary>
	public class frmConnectToDevice : Form
	{
		/// <summary>
		/// Number of one-second timer ticks to wait for a reply before giving up; also the progress
		/// bar maximum.
		/// </summary>
		private const int timeout = 10;
		/// <summary>
		/// System.Timers.Timer fires on a pool thread, so its handler must marshal every UI change
		/// through BeginInvoke.
		/// </summary>
		private readonly Timer tmr = new Timer(1000.0);
		/// <summary>
		/// Ticks since the last Connect click; read on the UI thread by _updateProgressBar to set
		/// the bar.
		/// </summary>
		private int count;
		private RadioButton rbExistingDevice;
		private RadioButton rbUnconfiguredDevice;
		private ComboBox cmbType;
		private TextBox txtIP;
		private ProgressBar progressBar1;
		private StatusBar statusBar1;
		private Label label1;
		private Label label2;
		private Button btnConnect;
		private DalvitraIPServer _ipServer;
		private DalvitraDeviceManager _devManager;
		/// <summary>
		/// Null until a Connect click parses the address; it gates both the timer's rescans and
		/// whether a newDevice reply is accepted.
		/// </summary>
		private IPAddress ip;
		/// <summary>
		/// Set by Connect and cleared by the newDevice handler; ticks do nothing while it is false.
		/// </summary>
		private bool scanning;

		private CheckBox checkBox1;
		private TextBox txtGetParam;
		private Label lblGetParam;
		private readonly DelegateProcNewDev newDevDelegate;
		private Label label3;
		private readonly System.ComponentModel.Container components = null;

		public frmConnectToDevice()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The Advanced port box starts at the default server port, so a plain Connect scans
			// that port.
			txtGetParam.Text = CalmeVanConstants.SERVER_PORT.ToString();
			tmr.Elapsed += tmr_Elapsed;
			// Held in a field so the same delegate instance can be removed from the old server in
			// the IPServer setter.
			newDevDelegate = _ipServer_newDevice;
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
				// Going through the setter unhooks newDevice, so a disposed form no longer
				// receives device callbacks.
				IPServer = null;
				tmr.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.rbExistingDevice = new System.Windows.Forms.RadioButton();
            this.rbUnconfiguredDevice = new System.Windows.Forms.RadioButton();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lblGetParam = new System.Windows.Forms.Label();
            this.txtGetParam = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbExistingDevice
            // 
            this.rbExistingDevice.Checked = true;
            this.rbExistingDevice.Location = new System.Drawing.Point(19, 18);
            this.rbExistingDevice.Name = "rbExistingDevice";
            this.rbExistingDevice.Size = new System.Drawing.Size(282, 35);
            this.rbExistingDevice.TabIndex = 0;
            this.rbExistingDevice.TabStop = true;
            this.rbExistingDevice.Text = "Connect to Existing Device";
            this.rbExistingDevice.Visible = false;
            this.rbExistingDevice.CheckedChanged += new System.EventHandler(this.rbConnectExistingDevice_CheckChanged);
            // 
            // rbUnconfiguredDevice
            // 
            this.rbUnconfiguredDevice.Location = new System.Drawing.Point(19, 53);
            this.rbUnconfiguredDevice.Name = "rbUnconfiguredDevice";
            this.rbUnconfiguredDevice.Size = new System.Drawing.Size(282, 35);
            this.rbUnconfiguredDevice.TabIndex = 1;
            this.rbUnconfiguredDevice.Text = "Add New Unconfigured Device";
            this.rbUnconfiguredDevice.Visible = false;
            // 
            // cmbType
            // 
            this.cmbType.Enabled = false;
            this.cmbType.Items.AddRange(new object[] {
            "T Series Amplifier"});
            this.cmbType.Location = new System.Drawing.Point(325, 175);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(166, 28);
            this.cmbType.TabIndex = 2;
            this.cmbType.Visible = false;
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(325, 101);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(166, 26);
            this.txtIP.TabIndex = 3;
            this.txtIP.Text = "192.168.0.100";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(166, 240);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(325, 35);
            this.progressBar1.TabIndex = 4;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 472);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(561, 23);
            this.statusBar1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(67, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 50);
            this.label1.TabIndex = 6;
            this.label1.Text = "Device IP Address\r\nRouter Public IP Address*";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(67, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "Device Type";
            this.label2.Visible = false;
            // 
            // btnConnect
            // 
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnConnect.Location = new System.Drawing.Point(19, 240);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(138, 35);
            this.btnConnect.TabIndex = 8;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Clicked);
            // 
            // checkBox1
            // 
            this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBox1.Location = new System.Drawing.Point(19, 301);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(138, 35);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "Advanced";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblGetParam
            // 
            this.lblGetParam.Location = new System.Drawing.Point(67, 362);
            this.lblGetParam.Name = "lblGetParam";
            this.lblGetParam.Size = new System.Drawing.Size(248, 53);
            this.lblGetParam.TabIndex = 10;
            this.lblGetParam.Text = "Device IP Port Number\r\nRouter External Port Number*";
            this.lblGetParam.Visible = false;
            // 
            // txtGetParam
            // 
            this.txtGetParam.Location = new System.Drawing.Point(325, 358);
            this.txtGetParam.Name = "txtGetParam";
            this.txtGetParam.Size = new System.Drawing.Size(166, 26);
            this.txtGetParam.TabIndex = 14;
            this.txtGetParam.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(67, 450);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(424, 24);
            this.label3.TabIndex = 15;
            this.label3.Text = "* When connecting through remote router.";
            // 
            // frmConnectToDevice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.ClientSize = new System.Drawing.Size(561, 495);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtGetParam);
            this.Controls.Add(this.lblGetParam);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.rbUnconfiguredDevice);
            this.Controls.Add(this.rbExistingDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmConnectToDevice";
            this.Text = "Connect To Device";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConnectToDevice_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		public DalvitraDeviceManager DeviceManager
		{
			get => _devManager;
            set
			{
				lock (this)
				{
					_devManager = value;
				}
			}
		}

		public DalvitraIPServer IPServer
		{
			get => _ipServer;
            set
			{
				// Detach from the previous server before replacing it, otherwise both servers
				// would raise into this form.
				if (_ipServer != null)
				{
					_ipServer.newDevice -= newDevDelegate;
				}
				lock (this)
				{
					_ipServer = value;
				}
				if (_ipServer != null)
				{
					_ipServer.newDevice += newDevDelegate;
				}
			}
		}

		#region GUI Callbacks

		private void rbConnectExistingDevice_CheckChanged(object sender, EventArgs e)
		{
			// Only one input is enabled at a time: the IP box for an existing device, the type
			// list for an unconfigured one.
			txtIP.Enabled = rbExistingDevice.Checked;
			cmbType.Enabled = rbUnconfiguredDevice.Checked;
		}

		/// <summary>
		/// Does nothing unless both IPServer and DeviceManager have been assigned.
		/// </summary>
		private void btnConnect_Clicked(object sender, EventArgs e)
		{
			if (_ipServer != null && _devManager != null)
			{
				if (rbExistingDevice.Checked)
				{
					try
					{
						// IPAddress.Parse throws FormatException on bad text, which the catch
						// below turns into a message; a bad port is reported before any control
						// is disabled.
						int port;
						// Rejects text that is not a number and ports outside 0 to 65535, so "abc"
						// and "70000" both stop here with every control still enabled.
						if (!int.TryParse(txtGetParam.Text, out port) || port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort)
						{
							MessageBox.Show($"Port must be a number from {IPEndPoint.MinPort} to {IPEndPoint.MaxPort}");
							return;
						}
						ip = IPAddress.Parse(txtIP.Text);
						btnConnect.Enabled = false;
						txtIP.Enabled = false;
						cmbType.Enabled = false;
						rbExistingDevice.Enabled = false;
						rbUnconfiguredDevice.Enabled = false;
						// Reset before the timer starts so each attempt gets the full ten ticks.
						count = 0;
						// With the range 0 to timeout, Value equal to count fills the bar exactly
						// on the tick that reports failure.
						progressBar1.Maximum = timeout;
						progressBar1.Minimum = 0;
						progressBar1.Value = 0;
						scanning = true;
						// First scan is sent at once; the timer sends the repeats, one per second.
						_ipServer.Server_ScanForDevices(ip, port);
						tmr.Start();
					}
					catch (FormatException)
					{
						MessageBox.Show("IP Address must be in the form xxx.xxx.xxx.xxx");
					}
				}
				else
				{
					if (cmbType.SelectedIndex >= 0)
					{
						// Index 0, the only listed type, is the only case; other indices still
						// close the form.
						switch (cmbType.SelectedIndex)
						{
							case 0:
								_devManager.addUnconfiguredEthDevice(2);
								break;
						}
						Close();
						// Dispose follows Close because a modeless form's Close may not dispose it
						// on its own.
						Dispose();
					}
					else
					{
						MessageBox.Show("Please Select a Device Type");
					}
				}
			}
		}

		/// <summary>
		/// Raised by the server, possibly off the UI thread, hence the BeginInvoke; any reply
		/// counts once an address has been entered.
		/// </summary>
		private void _ipServer_newDevice(string mac, int type, List<byte[]> options, IPAddress destIP, int serverPort)
		{
			if (ip != null)
			{
				// Cleared first so a tick already in flight does not count on or rescan after
				// success.
				scanning = false;
				tmr.Stop();
				BeginInvoke(new delegateUIEvent(_foundDevice));
			}
		}

		#endregion GUI Callbacks

		private void tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (scanning)
			{
				count++;
				// Each UI update goes through BeginInvoke because this handler runs on a pool
				// thread.
				progressBar1.BeginInvoke(new delegateUIEvent(_updateProgressBar));
				// With timeout 10 the scan is sent at tick 0 and ticks 1 to 9, and tick 10 reports
				// failure.
				if (count >= timeout)
				{
					tmr.Stop();
					txtIP.BeginInvoke(new delegateUIEvent(_connectFailed));
				}
				else
				{
					if (ip != null)
					{
						// The port text is parsed again on each tick rather than reused from
						// Connect.
						_ipServer.Server_ScanForDevices(ip, int.Parse(txtGetParam.Text));
					}
				}
			}
		}

		private void _updateProgressBar()
		{
			progressBar1.Value = count;
		}

		private void _connectFailed()
		{
			MessageBox.Show("Unable to find a device at the specified IP address.");
			btnConnect.Enabled = true;
			// Restores the enabled states from whichever mode is checked, as the radio handler
			// does.
			txtIP.Enabled = rbExistingDevice.Checked;
			cmbType.Enabled = rbUnconfiguredDevice.Checked;
			rbExistingDevice.Enabled = true;
			rbUnconfiguredDevice.Enabled = true;
		}

		private void _foundDevice()
		{
			MessageBox.Show("Found Device");
			Close();
			Dispose();
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// Advanced shows or hides the port label and box together; the port is read whether or
			// not they are visible.
			lblGetParam.Visible = checkBox1.Checked;
			txtGetParam.Visible = checkBox1.Checked;
		}

		private void frmConnectToDevice_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Stops the ticks so none fire after the form has closed.
			tmr?.Stop();
		}
	}
}
