/*
 * Shows a device's user accounts and login controls as a WinForms control. Seven rows of name,
 * password and access-level fields are filled from the device: rows 0 to 4 are ordinary users, row
 * 5 is the admin user and row 6 is the default user. Setting the device, or creating the handle
 * later, builds the access-level list from the device's enabled features, loads the rows and
 * subscribes to user, access and disposal events, which are handed to the UI thread. Focusing any
 * row field starts an edit session that snapshots the rows so they can be reset or saved, and a
 * user change arriving from the device ends that session. The login box checks the entered
 * credentials against the row fields and sets the device's logged-in user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using CalmeVan;
using CalmeVan.Users;
using CalmeVan.Delegates;

namespace PrineLix
{
    public class DeviceSecurity : ThemedControl
    {
        /// <summary>
        /// Row 5 of the grid is the device's admin user rather than an entry from the ordinary user
        /// list; getUser routes this index to getAdminUser.
        /// </summary>
        private const int ADMIN_USER_INDEX = 5;
        /// <summary>
        /// Row 6 of the grid is the device's default user; getUser routes this index to
        /// getDefaultUser.
        /// </summary>
        private const int DEFAULT_USER_INDEX = 6;

        private DalvitraDevice myDevice;
        /// <summary>
        /// These three arrays are filled by InitComponents and share one index per row, so element
        /// i of each belongs to the same user.
        /// </summary>
        private TextBox[] txtUserName;
        private TextBox[] txtUserPW;
        private ComboBox[] cmbUserSecLevel;
        private GroupBox gbSecuritySettings;
        private GroupBox gbCurSecurity;
        private Label lblSecLevelLabel;
        private CheckBox cksaveUser;
        private Label lblCurUserLabel;
        private TextBox txtEnterUser;
        private TextBox txtLoggedInUser;
        private TextBox txtEnterPW;
        private Button btnLogIn;
        private TextBox txtSecLevel;
        private Label label7;
        private Label passwordLabel;
        private Label label10;
        private Label label11;
        private Label label12;

        /// <summary>
        /// Display names of the access levels the device allows, in the order they are registered;
        /// position in this list equals the combo box item index.
        /// </summary>
        private readonly List<string> securityLevels = new List<string>();
        /// <summary>
        /// Maps an access level to its combo box index; refreshDisplay and userChangeCommon look up
        /// the index to select from a user's level.
        /// </summary>
        private readonly Dictionary<CalmeVanConstants.SECURITYSTATUS, int> mapSecurityToIndex =
            new Dictionary<CalmeVanConstants.SECURITYSTATUS, int>();
        /// <summary>
        /// Reverse of mapSecurityToIndex, used when saving to turn the selected combo index back
        /// into a level.
        /// </summary>
        private readonly Dictionary<int, CalmeVanConstants.SECURITYSTATUS> mapIndexToSecurity =
            new Dictionary<int, CalmeVanConstants.SECURITYSTATUS>();

        private clipboard _clipboard;

        private System.ComponentModel.IContainer components;

        private ToolTip toolTip1;
        private HelpProvider helpProvider1;
        private TextBox txtUserPasswordControl1;
        private TextBox txtUserNameControl1;
        private ComboBox cmbUserSecurityLevelControl1;
        private ComboBox cmbUserSecurityLevelControl7;
        private TextBox txtUserPasswordControl7;
        private TextBox txtUserNameControl7;
        private ComboBox cmbUserSecurityLevelControl6;
        private TextBox txtUserPasswordControl6;
        private TextBox txtUserNameControl6;
        private ComboBox cmbUserSecurityLevelControl5;
        private TextBox txtUserPasswordControl5;
        private TextBox txtUserNameControl5;
        private ComboBox cmbUserSecurityLevelControl4;
        private TextBox txtUserPasswordControl4;
        private TextBox txtUserNameControl4;
        private ComboBox cmbUserSecurityLevelControl3;
        private TextBox txtUserPasswordControl3;
        private TextBox txtUserNameControl3;
        private ComboBox cmbUserSecurityLevelControl2;
        private TextBox txtUserPasswordControl2;
        private TextBox txtUserNameControl2;
        private CheckBox showPasswords;

        private Button resetChangesButton;
        private Button saveChangesButton;

        /// <summary>
        /// Backing field for EditingSecurity; btnLogIn_Click reads it directly to refuse a login
        /// while rows are being edited.
        /// </summary>
        private bool editingSecurity;

        private GroupBox groupBox1;
        private RadioButton loginUserButton;
        private RadioButton loginAdminButton;
        private RadioButton loginDefaultButton;

        /// <summary>
        /// Snapshot of the row fields taken when an edit session starts; all three are null when no
        /// snapshot is held.
        /// </summary>
        private string[] capturedUserName;
        private string[] capturedPassword;
        private int[] capturedAccessLevel;

        public DeviceSecurity()
        {
            // InitializeComponent must run first because InitComponents builds its arrays from the
            // controls it creates; in the other order the arrays would hold nulls.
            InitializeComponent();
            InitComponents();
            gbSecuritySettings.MouseDown += new MouseEventHandler(gbSecuritySettings_MouseDown);
        }

        public DeviceSecurity(DalvitraDevice dev)
        {
            InitializeComponent();
            InitComponents();
            gbSecuritySettings.MouseDown += new MouseEventHandler(gbSecuritySettings_MouseDown);

            // Going through the device property unhooks any previous device and, once the handle
            // exists, runs initDisplay.
            device = dev; // this will handle the rest.
        }

        /// <summary>
        /// Groups the designer-created row controls into arrays, caps each grid name and password
        /// at 8 characters, and attaches the "Security" help keyword to this control and its direct
        /// children.
        /// </summary>
        protected void InitComponents()
        {
            txtUserName = new TextBox[] { 
                txtUserNameControl1,
                txtUserNameControl2,
                txtUserNameControl3,
                txtUserNameControl4,
                txtUserNameControl5,
                txtUserNameControl6,
                txtUserNameControl7
            };

            txtUserPW = new TextBox[] { 
                txtUserPasswordControl1,
                txtUserPasswordControl2,
                txtUserPasswordControl3,
                txtUserPasswordControl4,
                txtUserPasswordControl5,
                txtUserPasswordControl6,
                txtUserPasswordControl7
            };

            cmbUserSecLevel = new ComboBox[] { 
                cmbUserSecurityLevelControl1,
                cmbUserSecurityLevelControl2,
                cmbUserSecurityLevelControl3,
                cmbUserSecurityLevelControl4,
                cmbUserSecurityLevelControl5,
                cmbUserSecurityLevelControl6,
                cmbUserSecurityLevelControl7
            };

            for (int i = 0; i < 7; i++)
            {
                txtUserName[i].MaxLength = 8;
                txtUserPW[i].MaxLength = 8;
            }

            helpProvider1.SetHelpKeyword(this, "Security");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);

            // Only the top-level children are covered here (the three group boxes), not the
            // controls nested inside them.
            for (int i = 0; i < Controls.Count; i++)
            {
                helpProvider1.SetHelpKeyword(Controls[i], "Security");
                helpProvider1.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
                helpProvider1.SetShowHelp(Controls[i], true);
            }
        }

        /// <summary>
        /// Registers a level only when valid is true, giving it the next free index. For example,
        /// with IP Only disabled and Audio Only enabled, Full Access gets 0 and Audio Only Access
        /// gets 1. Registering the same level twice would make Dictionary.Add throw.
        /// </summary>
        private void SecurityLevel(bool valid, CalmeVanConstants.SECURITYSTATUS level, string levelName)
        {
            if (valid)
            {
                int index = securityLevels.Count;
                securityLevels.Add(levelName);
                mapSecurityToIndex.Add(level, index);
                mapIndexToSecurity.Add(index, level);
            }
        }

        protected void initSecuityLevels()
        {
            // Without a device the feature flags cannot be read, so the lists are left as they
            // are.
            if (myDevice == null) return;

            // Everything is cleared first so a repeated call rebuilds the lists from scratch
            // rather than adding duplicate dictionary keys.
            securityLevels.Clear();
            mapSecurityToIndex.Clear();
            mapIndexToSecurity.Clear();
            for (int i = 0; i < 7; i++)
                cmbUserSecLevel[i].Items.Clear();

            // Full Access and View Only are always offered; the levels in between appear only when
            // the device reports that feature as enabled.
            SecurityLevel(true, CalmeVanConstants.SECURITYSTATUS.FULL, "Full Access");
            SecurityLevel(myDevice.securityIPOnlyEnabled, CalmeVanConstants.SECURITYSTATUS.IP_ONLY, "IP Only Access");
            SecurityLevel(myDevice.securityAudioOnlyEnabled, CalmeVanConstants.SECURITYSTATUS.AUDIO_ONLY, "Audio Only Access");
            SecurityLevel(myDevice.securityAudioParamChangeEnabled, CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY, "Audio Parameter Access");
            SecurityLevel(myDevice.securityLevelChangeEnabled, CalmeVanConstants.SECURITYSTATUS.AUDIO_LEVEL_CONTROL, "Level / Mute Access");
            SecurityLevel(myDevice.securityPresetRecallChangeEnabled, CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL, "Preset Recall Access");
            SecurityLevel(myDevice.securityInputDSPOnlyEnabled, CalmeVanConstants.SECURITYSTATUS.INPUT_CHAN_ONLY, "DSP Input Channels Access");
            SecurityLevel(myDevice.securityOutputDSPOnlyEnabled, CalmeVanConstants.SECURITYSTATUS.OUTPUT_CHAN_ONLY, "DSP Output Channels Access");
            SecurityLevel(true, CalmeVanConstants.SECURITYSTATUS.NO_ACCESS, "View Only");

            for (int i = 0; i < 7; i++)
                cmbUserSecLevel[i].Items.AddRange(securityLevels.ToArray());

            // The combo boxes must already hold their items before refreshDisplay sets
            // SelectedIndex on them.
            refreshDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the device reference here stops later event callbacks from reaching a
                // device through this control; components holds the tooltip.
                myDevice = null;
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns a grid row number into the matching device user, so the grid can treat the admin
        /// and default users as rows 5 and 6.
        /// </summary>
        private DalvitraUser getUser(int i)
        {
            switch (i)
            {
                case ADMIN_USER_INDEX:
                    return myDevice.getAdminUser();

                case DEFAULT_USER_INDEX:
                    return myDevice.getDefaultUser();

                default:
                    return myDevice.getUser(i);
            }
        }

        /// <summary>
        /// Copies each user's name, password and level into its row. A user whose level is not
        /// among the registered levels makes the dictionary lookup throw KeyNotFoundException.
        /// </summary>
        private void refreshDisplay()
        {
            if (myDevice != null)
            {
                for (int i = 0; i < 7; i++)
                {
                    DalvitraUser user = getUser(i);
                    txtUserName[i].Text = user.name;
                    txtUserPW[i].Text = user.pw;
                    cmbUserSecLevel[i].SelectedIndex = mapSecurityToIndex[user.securityLevel];
                }
                // The logged-in user line is refreshed only when the device has one; otherwise the
                // previous text stays.
                if (myDevice.loggedInUser != null) {
                    txtLoggedInUser.Text = myDevice.loggedInUser.name;
                    cksaveUser.Checked = myDevice.deviceAccess.loggedInUser.RemeberMe;
                }                
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbCurSecurity = new System.Windows.Forms.GroupBox();
            this.txtSecLevel = new System.Windows.Forms.TextBox();
            this.txtLoggedInUser = new System.Windows.Forms.TextBox();
            this.cksaveUser = new System.Windows.Forms.CheckBox();
            this.lblSecLevelLabel = new System.Windows.Forms.Label();
            this.lblCurUserLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEnterUser = new System.Windows.Forms.TextBox();
            this.txtEnterPW = new System.Windows.Forms.TextBox();
            this.btnLogIn = new System.Windows.Forms.Button();
            this.gbSecuritySettings = new System.Windows.Forms.GroupBox();
            this.resetChangesButton = new System.Windows.Forms.Button();
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.showPasswords = new System.Windows.Forms.CheckBox();
            this.cmbUserSecurityLevelControl7 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl7 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl7 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl6 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl6 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtUserNameControl6 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl5 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl5 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl5 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl4 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl4 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl4 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl3 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl3 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl3 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl2 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl2 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl2 = new System.Windows.Forms.TextBox();
            this.cmbUserSecurityLevelControl1 = new System.Windows.Forms.ComboBox();
            this.txtUserPasswordControl1 = new System.Windows.Forms.TextBox();
            this.txtUserNameControl1 = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.loginUserButton = new System.Windows.Forms.RadioButton();
            this.loginAdminButton = new System.Windows.Forms.RadioButton();
            this.loginDefaultButton = new System.Windows.Forms.RadioButton();
            this.gbCurSecurity.SuspendLayout();
            this.gbSecuritySettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCurSecurity
            // 
            this.gbCurSecurity.BackColor = System.Drawing.Color.Transparent;
            this.gbCurSecurity.Controls.Add(this.txtSecLevel);
            this.gbCurSecurity.Controls.Add(this.txtLoggedInUser);
            this.gbCurSecurity.Controls.Add(this.cksaveUser);
            this.gbCurSecurity.Controls.Add(this.lblSecLevelLabel);
            this.gbCurSecurity.Controls.Add(this.lblCurUserLabel);
            this.gbCurSecurity.Location = new System.Drawing.Point(29, 12);
            this.gbCurSecurity.Name = "gbCurSecurity";
            this.gbCurSecurity.Size = new System.Drawing.Size(224, 117);
            this.gbCurSecurity.TabIndex = 38;
            this.gbCurSecurity.TabStop = false;
            this.gbCurSecurity.Text = "Current User";
            // 
            // txtSecLevel
            // 
            this.txtSecLevel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtSecLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSecLevel.Enabled = false;
            this.txtSecLevel.Location = new System.Drawing.Point(96, 51);
            this.txtSecLevel.Name = "txtSecLevel";
            this.txtSecLevel.Size = new System.Drawing.Size(107, 13);
            this.txtSecLevel.TabIndex = 43;
            this.toolTip1.SetToolTip(this.txtSecLevel, "Current Security Access Level");
            // 
            // txtLoggedInUser
            // 
            this.txtLoggedInUser.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtLoggedInUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoggedInUser.Enabled = false;
            this.txtLoggedInUser.Location = new System.Drawing.Point(96, 22);
            this.txtLoggedInUser.Name = "txtLoggedInUser";
            this.txtLoggedInUser.Size = new System.Drawing.Size(107, 13);
            this.txtLoggedInUser.TabIndex = 41;
            this.toolTip1.SetToolTip(this.txtLoggedInUser, "Currently Logged in User");
            // 
            // cksaveUser
            // 
            this.cksaveUser.BackColor = System.Drawing.Color.Transparent;
            this.cksaveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cksaveUser.Location = new System.Drawing.Point(96, 77);
            this.cksaveUser.Name = "cksaveUser";
            this.cksaveUser.Size = new System.Drawing.Size(123, 32);
            this.cksaveUser.TabIndex = 0;
            this.cksaveUser.Text = "Automatically log\r\nin as current user";
            this.toolTip1.SetToolTip(this.cksaveUser, "Always login with the current User Name and Password");
            this.cksaveUser.UseVisualStyleBackColor = false;
            this.cksaveUser.CheckedChanged += new System.EventHandler(this.chkremeberMe_onCheckChanged);
            // 
            // lblSecLevelLabel
            // 
            this.lblSecLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblSecLevelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSecLevelLabel.Location = new System.Drawing.Point(2, 49);
            this.lblSecLevelLabel.Name = "lblSecLevelLabel";
            this.lblSecLevelLabel.Size = new System.Drawing.Size(88, 16);
            this.lblSecLevelLabel.TabIndex = 15;
            this.lblSecLevelLabel.Text = "Access Level:";
            this.lblSecLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurUserLabel
            // 
            this.lblCurUserLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblCurUserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCurUserLabel.Location = new System.Drawing.Point(2, 20);
            this.lblCurUserLabel.Name = "lblCurUserLabel";
            this.lblCurUserLabel.Size = new System.Drawing.Size(88, 16);
            this.lblCurUserLabel.TabIndex = 36;
            this.lblCurUserLabel.Text = "User Name:";
            this.lblCurUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // passwordLabel
            // 
            this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this.passwordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.passwordLabel.Location = new System.Drawing.Point(126, 22);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(64, 16);
            this.passwordLabel.TabIndex = 45;
            this.passwordLabel.Text = "Password";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(38, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 16);
            this.label7.TabIndex = 44;
            this.label7.Text = "User Name";
            // 
            // txtEnterUser
            // 
            this.txtEnterUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEnterUser.Location = new System.Drawing.Point(41, 44);
            this.txtEnterUser.MaxLength = 8;
            this.txtEnterUser.Name = "txtEnterUser";
            this.txtEnterUser.Size = new System.Drawing.Size(72, 21);
            this.txtEnterUser.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtEnterUser, "Enter User name to log in as");
            this.txtEnterUser.Enter += new System.EventHandler(this.txtEnterUser_Enter);
            // 
            // txtEnterPW
            // 
            this.txtEnterPW.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEnterPW.Location = new System.Drawing.Point(129, 44);
            this.txtEnterPW.MaxLength = 8;
            this.txtEnterPW.Name = "txtEnterPW";
            this.txtEnterPW.Size = new System.Drawing.Size(72, 21);
            this.txtEnterPW.TabIndex = 2;
            this.txtEnterPW.PasswordChar = '*';
            this.toolTip1.SetToolTip(this.txtEnterPW, "Enter Password for User");
            // 
            // btnLogIn
            // 
            this.btnLogIn.BackColor = System.Drawing.Color.Transparent;
            this.btnLogIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogIn.Location = new System.Drawing.Point(213, 44);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new System.Drawing.Size(64, 21);
            this.btnLogIn.TabIndex = 3;
            this.btnLogIn.Text = "Log In";
            this.toolTip1.SetToolTip(this.btnLogIn, "Login as the specified User");
            this.btnLogIn.UseVisualStyleBackColor = false;
            this.btnLogIn.Click += new System.EventHandler(this.btnLogIn_Click);
            // 
            // gbSecuritySettings
            // 
            this.gbSecuritySettings.BackColor = System.Drawing.Color.Transparent;
            this.gbSecuritySettings.Controls.Add(this.resetChangesButton);
            this.gbSecuritySettings.Controls.Add(this.saveChangesButton);
            this.gbSecuritySettings.Controls.Add(this.showPasswords);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl7);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl7);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl7);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl6);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl6);
            this.gbSecuritySettings.Controls.Add(this.label12);
            this.gbSecuritySettings.Controls.Add(this.label11);
            this.gbSecuritySettings.Controls.Add(this.label10);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl6);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl5);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl5);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl5);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl4);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl4);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl4);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl3);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl3);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl3);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl2);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl2);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl2);
            this.gbSecuritySettings.Controls.Add(this.cmbUserSecurityLevelControl1);
            this.gbSecuritySettings.Controls.Add(this.txtUserPasswordControl1);
            this.gbSecuritySettings.Controls.Add(this.txtUserNameControl1);
            this.gbSecuritySettings.Location = new System.Drawing.Point(29, 135);
            this.gbSecuritySettings.Name = "gbSecuritySettings";
            this.gbSecuritySettings.Size = new System.Drawing.Size(529, 302);
            this.gbSecuritySettings.TabIndex = 37;
            this.gbSecuritySettings.TabStop = false;
            this.gbSecuritySettings.Text = "Device Users";
            // 
            // resetChangesButton
            // 
            this.resetChangesButton.BackColor = System.Drawing.Color.Transparent;
            this.resetChangesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resetChangesButton.Location = new System.Drawing.Point(323, 265);
            this.resetChangesButton.Name = "resetChangesButton";
            this.resetChangesButton.Size = new System.Drawing.Size(112, 24);
            this.resetChangesButton.TabIndex = 40;
            this.resetChangesButton.Text = "Reset Changes";
            this.toolTip1.SetToolTip(this.resetChangesButton, "Login as the specified User");
            this.resetChangesButton.UseVisualStyleBackColor = false;
            this.resetChangesButton.Click += new System.EventHandler(this.resetChangesButton_Click);
            // 
            // saveChangesButton
            // 
            this.saveChangesButton.BackColor = System.Drawing.Color.Transparent;
            this.saveChangesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.saveChangesButton.Location = new System.Drawing.Point(323, 235);
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.Size = new System.Drawing.Size(112, 24);
            this.saveChangesButton.TabIndex = 39;
            this.saveChangesButton.Text = "Save Changes";
            this.toolTip1.SetToolTip(this.saveChangesButton, "Login as the specified User");
            this.saveChangesButton.UseVisualStyleBackColor = false;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // showPasswords
            // 
            this.showPasswords.AutoSize = false;
            this.showPasswords.Location = new System.Drawing.Point(181, 240);
            this.showPasswords.Name = "showPasswords";
            this.showPasswords.Size = new System.Drawing.Size(106, 17);
            this.showPasswords.TabIndex = 21;
            this.showPasswords.Text = "Show passwords";
            this.showPasswords.UseVisualStyleBackColor = true;
            this.showPasswords.CheckedChanged += new System.EventHandler(this.showPasswords_CheckedChanged);
            // 
            // cmbUserSecurityLevelControl7
            // 
            this.cmbUserSecurityLevelControl7.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl7.Location = new System.Drawing.Point(323, 204);
            this.cmbUserSecurityLevelControl7.Name = "cmbUserSecurityLevelControl7";
            this.cmbUserSecurityLevelControl7.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl7.TabIndex = 20;
            this.cmbUserSecurityLevelControl7.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl7
            // 
            this.txtUserPasswordControl7.Enabled = false;
            this.txtUserPasswordControl7.Location = new System.Drawing.Point(181, 205);
            this.txtUserPasswordControl7.Name = "txtUserPasswordControl7";
            this.txtUserPasswordControl7.PasswordChar = '*';
            this.txtUserPasswordControl7.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl7.TabIndex = 19;
            this.txtUserPasswordControl7.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl7
            // 
            this.txtUserNameControl7.Enabled = false;
            this.txtUserNameControl7.Location = new System.Drawing.Point(37, 205);
            this.txtUserNameControl7.Name = "txtUserNameControl7";
            this.txtUserNameControl7.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl7.TabIndex = 18;
            this.txtUserNameControl7.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl6
            // 
            this.cmbUserSecurityLevelControl6.Enabled = false;
            this.cmbUserSecurityLevelControl6.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl6.Location = new System.Drawing.Point(323, 178);
            this.cmbUserSecurityLevelControl6.Name = "cmbUserSecurityLevelControl6";
            this.cmbUserSecurityLevelControl6.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl6.TabIndex = 17;
            this.cmbUserSecurityLevelControl6.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl6
            // 
            this.txtUserPasswordControl6.Location = new System.Drawing.Point(181, 179);
            this.txtUserPasswordControl6.Name = "txtUserPasswordControl6";
            this.txtUserPasswordControl6.PasswordChar = '*';
            this.txtUserPasswordControl6.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl6.TabIndex = 16;
            this.txtUserPasswordControl6.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.Location = new System.Drawing.Point(320, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 16);
            this.label12.TabIndex = 2;
            this.label12.Text = "Access Level";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.Location = new System.Drawing.Point(178, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 16);
            this.label11.TabIndex = 1;
            this.label11.Text = "Password";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(34, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "User Name";
            // 
            // txtUserNameControl6
            // 
            this.txtUserNameControl6.Enabled = false;
            this.txtUserNameControl6.Location = new System.Drawing.Point(37, 179);
            this.txtUserNameControl6.Name = "txtUserNameControl6";
            this.txtUserNameControl6.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl6.TabIndex = 15;
            this.txtUserNameControl6.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl5
            // 
            this.cmbUserSecurityLevelControl5.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl5.Location = new System.Drawing.Point(323, 152);
            this.cmbUserSecurityLevelControl5.Name = "cmbUserSecurityLevelControl5";
            this.cmbUserSecurityLevelControl5.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl5.TabIndex = 14;
            this.cmbUserSecurityLevelControl5.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl5
            // 
            this.txtUserPasswordControl5.Location = new System.Drawing.Point(181, 153);
            this.txtUserPasswordControl5.Name = "txtUserPasswordControl5";
            this.txtUserPasswordControl5.PasswordChar = '*';
            this.txtUserPasswordControl5.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl5.TabIndex = 13;
            this.txtUserPasswordControl5.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl5
            // 
            this.txtUserNameControl5.Location = new System.Drawing.Point(37, 153);
            this.txtUserNameControl5.Name = "txtUserNameControl5";
            this.txtUserNameControl5.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl5.TabIndex = 12;
            this.txtUserNameControl5.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl4
            // 
            this.cmbUserSecurityLevelControl4.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl4.Location = new System.Drawing.Point(323, 126);
            this.cmbUserSecurityLevelControl4.Name = "cmbUserSecurityLevelControl4";
            this.cmbUserSecurityLevelControl4.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl4.TabIndex = 11;
            this.cmbUserSecurityLevelControl4.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl4
            // 
            this.txtUserPasswordControl4.Location = new System.Drawing.Point(181, 127);
            this.txtUserPasswordControl4.Name = "txtUserPasswordControl4";
            this.txtUserPasswordControl4.PasswordChar = '*';
            this.txtUserPasswordControl4.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl4.TabIndex = 10;
            this.txtUserPasswordControl4.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl4
            // 
            this.txtUserNameControl4.Location = new System.Drawing.Point(37, 127);
            this.txtUserNameControl4.Name = "txtUserNameControl4";
            this.txtUserNameControl4.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl4.TabIndex = 9;
            this.txtUserNameControl4.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl3
            // 
            this.cmbUserSecurityLevelControl3.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl3.Location = new System.Drawing.Point(323, 100);
            this.cmbUserSecurityLevelControl3.Name = "cmbUserSecurityLevelControl3";
            this.cmbUserSecurityLevelControl3.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl3.TabIndex = 8;
            this.cmbUserSecurityLevelControl3.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl3
            // 
            this.txtUserPasswordControl3.Location = new System.Drawing.Point(181, 101);
            this.txtUserPasswordControl3.Name = "txtUserPasswordControl3";
            this.txtUserPasswordControl3.PasswordChar = '*';
            this.txtUserPasswordControl3.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl3.TabIndex = 7;
            this.txtUserPasswordControl3.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl3
            // 
            this.txtUserNameControl3.Location = new System.Drawing.Point(37, 101);
            this.txtUserNameControl3.Name = "txtUserNameControl3";
            this.txtUserNameControl3.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl3.TabIndex = 6;
            this.txtUserNameControl3.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl2
            // 
            this.cmbUserSecurityLevelControl2.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl2.Location = new System.Drawing.Point(323, 74);
            this.cmbUserSecurityLevelControl2.Name = "cmbUserSecurityLevelControl2";
            this.cmbUserSecurityLevelControl2.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl2.TabIndex = 5;
            this.cmbUserSecurityLevelControl2.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl2
            // 
            this.txtUserPasswordControl2.Location = new System.Drawing.Point(181, 75);
            this.txtUserPasswordControl2.Name = "txtUserPasswordControl2";
            this.txtUserPasswordControl2.PasswordChar = '*';
            this.txtUserPasswordControl2.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl2.TabIndex = 4;
            this.txtUserPasswordControl2.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl2
            // 
            this.txtUserNameControl2.Location = new System.Drawing.Point(37, 75);
            this.txtUserNameControl2.Name = "txtUserNameControl2";
            this.txtUserNameControl2.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl2.TabIndex = 3;
            this.txtUserNameControl2.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // cmbUserSecurityLevelControl1
            // 
            this.cmbUserSecurityLevelControl1.FormattingEnabled = true;
            this.cmbUserSecurityLevelControl1.Location = new System.Drawing.Point(323, 48);
            this.cmbUserSecurityLevelControl1.Name = "cmbUserSecurityLevelControl1";
            this.cmbUserSecurityLevelControl1.Size = new System.Drawing.Size(179, 21);
            this.cmbUserSecurityLevelControl1.TabIndex = 2;
            this.cmbUserSecurityLevelControl1.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserPasswordControl1
            // 
            this.txtUserPasswordControl1.Location = new System.Drawing.Point(181, 49);
            this.txtUserPasswordControl1.Name = "txtUserPasswordControl1";
            this.txtUserPasswordControl1.PasswordChar = '*';
            this.txtUserPasswordControl1.Size = new System.Drawing.Size(100, 20);
            this.txtUserPasswordControl1.TabIndex = 1;
            this.txtUserPasswordControl1.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // txtUserNameControl1
            // 
            this.txtUserNameControl1.Location = new System.Drawing.Point(37, 49);
            this.txtUserNameControl1.Name = "txtUserNameControl1";
            this.txtUserNameControl1.Size = new System.Drawing.Size(100, 20);
            this.txtUserNameControl1.TabIndex = 0;
            this.txtUserNameControl1.Enter += new System.EventHandler(this.Editing_Enter);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.txtEnterUser);
            this.groupBox1.Controls.Add(this.loginUserButton);
            this.groupBox1.Controls.Add(this.loginAdminButton);
            this.groupBox1.Controls.Add(this.loginDefaultButton);
            this.groupBox1.Controls.Add(this.btnLogIn);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.passwordLabel);
            this.groupBox1.Controls.Add(this.txtEnterPW);
            this.groupBox1.Location = new System.Drawing.Point(259, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 117);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log In";
            // 
            // loginUserButton
            // 
            this.loginUserButton.AutoSize = false;
            this.loginUserButton.Location = new System.Drawing.Point(21, 44);
            this.loginUserButton.Name = "loginUserButton";
            this.loginUserButton.Size = new System.Drawing.Size(28, 17);
            this.loginUserButton.TabIndex = 48;
            this.loginUserButton.Text = " ";
            this.loginUserButton.UseVisualStyleBackColor = true;
            this.loginUserButton.CheckedChanged += new System.EventHandler(this.loginUserButton_CheckedChanged);
            // 
            // loginAdminButton
            // 
            this.loginAdminButton.AutoSize = false;
            this.loginAdminButton.Location = new System.Drawing.Point(21, 67);
            this.loginAdminButton.Name = "loginAdminButton";
            this.loginAdminButton.Size = new System.Drawing.Size(53, 17);
            this.loginAdminButton.TabIndex = 47;
            this.loginAdminButton.Text = "admin";
            this.loginAdminButton.UseVisualStyleBackColor = true;
            this.loginAdminButton.CheckedChanged += new System.EventHandler(this.loginAdminButton_CheckedChanged);
            // 
            // loginDefaultButton
            // 
            this.loginDefaultButton.AutoSize = false;
            this.loginDefaultButton.Location = new System.Drawing.Point(21, 90);
            this.loginDefaultButton.Name = "loginDefaultButton";
            this.loginDefaultButton.Size = new System.Drawing.Size(57, 17);
            this.loginDefaultButton.TabIndex = 46;
            this.loginDefaultButton.Text = "default";
            this.loginDefaultButton.UseVisualStyleBackColor = true;
            this.loginDefaultButton.CheckedChanged += new System.EventHandler(this.loginDefaultButton_CheckedChanged);
            // 
            // DeviceSecurity
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbCurSecurity);
            this.Controls.Add(this.gbSecuritySettings);
            this.Name = "DeviceSecurity";
            this.Size = new System.Drawing.Size(576, 459);
            this.gbCurSecurity.ResumeLayout(false);
            this.gbCurSecurity.PerformLayout();
            this.gbSecuritySettings.ResumeLayout(false);
            this.gbSecuritySettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// When the device was set before the handle existed, the device setter skipped
        /// initDisplay, so it runs here instead.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (myDevice != null)
            {
                initDisplay();
            }
        }

        /// <summary>
        /// Turning editing on snapshots the rows once, on the change from false to true, and shows
        /// the Save and Reset buttons; turning it off hides them but leaves any snapshot in place
        /// for restoreSecurity or the caller to clear.
        /// </summary>
        private bool EditingSecurity
        {
            get { return editingSecurity; }
            set
            {
                if (value && !editingSecurity)
                    captureSecurity();  // Save off the current values.  This preserves screen updates from other parts of the ui like cut and paste

                saveChangesButton.Visible = value;
                resetChangesButton.Visible = value;

                editingSecurity = value;
            }
        }

        /// <summary>
        /// Shared clipboard object used by the right-click copy and paste menu; the menu appears
        /// only when this is set.
        /// </summary>
        public clipboard Clipboard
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

        /// <summary>
        /// Assigning a device first removes the handlers that initDisplay attached to the old
        /// device, so a replaced device no longer updates this control.
        /// </summary>
        public DalvitraDevice device
        {
            get
            {
                return myDevice;
            }

            set
            {
                if (myDevice != null)
                {
                    myDevice.getAdminUser().UserChange -= new delegateUserUIEvent(Admin_UpdateUI);
                    myDevice.getDefaultUser().UserChange -= new delegateUserUIEvent(Default_UpdateUI);
                    myDevice.onDisposing -= new delegateUIEvent(myDevice_onDeviceDisposing);
                    myDevice.deviceAccess.AccessChange -= new delegateUIEvent(security_onAccessChange);
                    for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
                    {
                        myDevice.getUser(i).UserChange -= new delegateUserUIEvent(User_UpdateUI);
                    }
                }

                myDevice = value;

                // If the handle is not yet created, setup waits for OnHandleCreated.
                if (myDevice != null && IsHandleCreated)
                {
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// Resets the login box and edit state, builds the level list, applies the current access
        /// state and then subscribes to the device events. The handlers added here are the same set
        /// the device setter removes.
        /// </summary>
        public override void initDisplay()
        {
            if (myDevice != null && IsHandleCreated)
            {
				EditingSecurity = false;
                loginDefaultButton.Checked = true;

                initSecuityLevels();
                _onAccessChange(null, null);

                myDevice.getAdminUser().UserChange += new delegateUserUIEvent(Admin_UpdateUI);
                myDevice.getDefaultUser().UserChange += new delegateUserUIEvent(Default_UpdateUI);
                myDevice.deviceAccess.AccessChange += new delegateUIEvent(security_onAccessChange);
                myDevice.onDisposing += new delegateUIEvent(myDevice_onDeviceDisposing);
                for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
                {
                    myDevice.getUser(i).UserChange += new delegateUserUIEvent(User_UpdateUI);
                }
            }
        }

        /// <summary>
        /// Access changes can arrive off the UI thread, so the refresh is queued with BeginInvoke
        /// and skipped once the control is being disposed or before the password box has a handle.
        /// </summary>
        private void security_onAccessChange()
        {
            if (!Disposing && !IsDisposed && txtEnterPW.IsHandleCreated)
            {
                txtEnterPW.BeginInvoke(new EventHandler(_onAccessChange));
            }
        }

        /// <summary>
        /// A PasswordChar of '\0' shows the text plainly, while '*' masks every character.
        /// </summary>
        private void protectPasswordFields()
        {
            for (int i = 0; i < 7; i++)
            {
                txtUserPW[i].PasswordChar = showPasswords.Checked ? '\0' : '*';
            }
        }

        /// <summary>
        /// Applies the device's current access state. Row fields are editable only with
        /// Full_Access, the login controls need the device Connected or Misconfigured, and the
        /// show-passwords box is offered only to a logged-in user with FULL level.
        /// </summary>
        private void _onAccessChange(object sender, EventArgs e)
        {
            if (myDevice != null)
            {
                for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
                {
                    txtUserPW[i].Enabled = myDevice.deviceAccess.Full_Access;
                    txtUserName[i].Enabled = myDevice.deviceAccess.Full_Access;
                    cmbUserSecLevel[i].Enabled = myDevice.deviceAccess.Full_Access;
                }
                txtUserPW[ADMIN_USER_INDEX].Enabled = myDevice.deviceAccess.Full_Access;
                cmbUserSecLevel[DEFAULT_USER_INDEX].Enabled = myDevice.deviceAccess.Full_Access;

                txtEnterUser.Enabled = myDevice.deviceAccess.Connected || myDevice.deviceAccess.Misconfigured;
                txtEnterPW.Enabled = myDevice.deviceAccess.Connected || myDevice.deviceAccess.Misconfigured;
                btnLogIn.Enabled = myDevice.deviceAccess.Connected || myDevice.deviceAccess.Misconfigured;
                cksaveUser.Enabled = myDevice.deviceAccess.Connected || myDevice.deviceAccess.Misconfigured;
                showPasswords.Visible = (myDevice.loggedInUser.securityLevel == CalmeVanConstants.SECURITYSTATUS.FULL);
                // Unchecking on every access change masks the passwords again after a login or
                // access change.
                showPasswords.Checked = false;

                protectPasswordFields();

                // When offline there is no device login, so the labels show "None" and "Design
                // Mode".
                if (myDevice.deviceAccess.Offline)
                {
                    txtLoggedInUser.Text = "None";
                    txtSecLevel.Text = "Design Mode";
				}
                else
                {
                    if (myDevice.loggedInUser != null)
                    {
                        txtLoggedInUser.Text = myDevice.loggedInUser.name;
                        // The level text comes from the same index map as the combo boxes, so the
                        // wording matches the grid.
                        txtSecLevel.Text = securityLevels[mapSecurityToIndex[myDevice.loggedInUser.securityLevel]];
                    }
                }
            }
        }

        /// <summary>
        /// Ends any edit session without restoring it, discards the snapshot, tells the user, then
        /// copies only the requested fields from the device into that row.
        /// </summary>
        private void userChangeCommon(int userNum, bool updateName, bool updatePassword, bool updateSecurityLevel)
        {
            if (EditingSecurity)
            {
                EditingSecurity = false;
                capturedUserName = null;
                capturedPassword = null;
                capturedAccessLevel = null;
                System.Windows.Forms.MessageBox.Show(
                    "Aborting edits as security has been changed from elsewhere on network.",
                    "Security Change From Network",
                    System.Windows.Forms.MessageBoxButtons.OK
                );
            }

            DalvitraUser u = getUser(userNum);

            if (updateName)
                txtUserName[userNum].Text = u.name;

            if (updatePassword)
                txtUserPW[userNum].Text = u.pw;

            // SelectedIndex is set only when it differs, so an unchanged level does not raise
            // another selection change on the combo box.
            if (updateSecurityLevel && cmbUserSecLevel[userNum].SelectedIndex != mapSecurityToIndex[u.securityLevel])
                cmbUserSecLevel[userNum].SelectedIndex = mapSecurityToIndex[u.securityLevel];
        }

        private void userChanged(int userNum)
        {
            userChangeCommon(userNum, true, true, true);
        }

        /// <summary>
        /// For the admin row only the password is refreshed, matching the field the grid lets you
        /// edit there.
        /// </summary>
        private void adminUserChanged()
        {
            userChangeCommon(ADMIN_USER_INDEX, false, true, false);
        }

        /// <summary>
        /// For the default row only the access level is refreshed, matching the field the grid lets
        /// you edit there.
        /// </summary>
        private void defaultUserChanged()
        {
            userChangeCommon(DEFAULT_USER_INDEX, false, false, true);
        }

        /// <summary>
        /// These handlers use Invoke, which waits, to run the row update on the UI thread that owns
        /// the grid controls.
        /// </summary>
        private void User_UpdateUI(int userNum) { if (IsHandleCreated) txtUserName[0].Invoke(new delegateUserUIEvent(userChanged), new object[] { userNum }); }
        private void Admin_UpdateUI(int userNum) { if (IsHandleCreated) txtUserName[0].Invoke(new delegateUIEvent(adminUserChanged)); }
        private void Default_UpdateUI(int userNum) { if (IsHandleCreated) txtUserName[0].Invoke(new delegateUIEvent(defaultUserChanged)); }

        /// <summary>
        /// When the device goes away this control hides and disposes itself, since it has nothing
        /// left to show.
        /// </summary>
        private void myDevice_onDeviceDisposing()
        {
            if (IsHandleCreated)
            {
                Visible = false;
                Dispose(true);
            }
        }

        private void chkremeberMe_onCheckChanged(object sender, EventArgs e)
        {
            myDevice.deviceAccess.loggedInUser.RemeberMe = cksaveUser.Checked;
        }

        /// <summary>
        /// Right-clicking the users group offers copy, and also paste when the clipboard's tag is
        /// "Security". The mouse position is relative to the group box, so the group box location
        /// is added before converting to screen coordinates.
        /// </summary>
        private void gbSecuritySettings_MouseDown(object sender, MouseEventArgs e)
        {
            if (_clipboard != null && e.Button == MouseButtons.Right)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                ToolStripMenuItem copyContext = new ToolStripMenuItem("copy", null, new EventHandler(onCopyClick));
                menu.Items.Add(copyContext);
                if (_clipboard.ClipboardString == "Security")
                {
                    ToolStripMenuItem pasteContext = new ToolStripMenuItem("paste", null, new EventHandler(onPasteClick));
                    menu.Items.Add(pasteContext);
                }

                menu.Show(PointToScreen(new Point(e.X + gbSecuritySettings.Location.X, e.Y + gbSecuritySettings.Location.Y)));
            }
        }

        /// <summary>
        /// Writes the device configuration into a fresh clipboard stream and tags it "Security"
        /// under the clipboard lock, so paste is offered later only for matching content.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e)
        {
            if (_clipboard != null && device != null)
            {
                _clipboard.acquireLock();
                device.CopyToStream(_clipboard.newClipboardStream(), new UTF8Encoding(), 3);
                _clipboard.ClipboardString = "Security";
                _clipboard.ClipboardString2 = "";
                _clipboard.releaseLock();
            }
        }

        /// <summary>
        /// The finally block releases the clipboard lock even if loading the configuration throws.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e)
        {
            if (_clipboard != null && device != null)
            {
                _clipboard.acquireLock();
                try
                {
                    device.LoadConfigFromStream(_clipboard.clipboardStream(), true);
                }
                finally
                {
                    _clipboard.releaseLock();
                }
            }
        }

        private void showPasswords_CheckedChanged(object sender, EventArgs e)
        {
            protectPasswordFields();
        }

        /// <summary>
        /// Keeps an existing snapshot rather than overwriting it, so the values from before the
        /// first edit are the ones Reset brings back.
        /// </summary>
        private void captureSecurity()
        {
            if (capturedUserName != null &&
                capturedPassword != null ||
                capturedAccessLevel != null)
            {
                return;
            }

            capturedUserName = new string[7];
            capturedPassword = new string[7];
            capturedAccessLevel = new int[7];

            for (int i = 0; i < 7; i++)
            {
                capturedUserName[i] = txtUserName[i].Text;
                capturedPassword[i] = txtUserPW[i].Text;
                capturedAccessLevel[i] = cmbUserSecLevel[i].SelectedIndex;
            }
        }

        /// <summary>
        /// Puts the snapshot back into every row and then discards it. Without a snapshot it does
        /// nothing.
        /// </summary>
        private void restoreSecurity()
        {
            if (capturedUserName == null ||
                capturedPassword == null ||
                capturedAccessLevel == null)
            {
                return;     // Nothing captured.
            }

            EditingSecurity = false;

            for (int i = 0; i < 7; i++)
            {
                txtUserName[i].Text = capturedUserName[i];
                txtUserPW[i].Text = capturedPassword[i];
                cmbUserSecLevel[i].SelectedIndex = capturedAccessLevel[i];
            }

            capturedUserName = null;
            capturedPassword = null;
            capturedAccessLevel = null;
        }

        private void sendSecuritySettings()
        {
            for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
            {
                string name = txtUserName[i].Text;
                string pw = txtUserPW[i].Text;
                CalmeVanConstants.SECURITYSTATUS secLev = mapIndexToSecurity[cmbUserSecLevel[i].SelectedIndex];

                DalvitraUser u = getUser(i);
                if (name != u.name)
                {
                    u.name = name;
                }
                if (pw != u.pw)
                {
                    u.pw = pw;
                }
                if (secLev != u.securityLevel)
                {
                    u.securityLevel = secLev;
                }
            }
        }

        /// <summary>
        /// Shared Enter handler for every row field; focusing any of them starts an edit session
        /// and takes the snapshot.
        /// </summary>
        private void Editing_Enter(object sender, EventArgs e)
        {
            EditingSecurity = true;
        }

        private void resetChangesButton_Click(object sender, EventArgs e)
        {
            // Simple reset, just put back the captured password and security level.
            EditingSecurity = false;
            restoreSecurity();
        }

        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            // Now solicit new input we don't blow out as easily with device refreshes.
            EditingSecurity = false;
            // The snapshot is dropped because the edited values become the new baseline.
            capturedUserName = null;
            capturedPassword = null;
            capturedAccessLevel = null;

            // this is more than is required.  It checks and sets only dirty data.
            for (int i = 0; i < 7; i++)
            {
                string name = txtUserName[i].Text;
                string pw = txtUserPW[i].Text;
                int selectedIndex = cmbUserSecLevel[i].SelectedIndex;
                CalmeVanConstants.SECURITYSTATUS secLev = mapIndexToSecurity[selectedIndex];

                DalvitraUser u = getUser(i);
                // All three fields are written together when any one differs from the device user,
                // so a row that matches the device is left untouched.
                if (name != u.name || pw != u.pw || secLev != u.securityLevel)
                {
                    u.name = name;
                    u.pw = pw;
                    u.securityLevel = secLev;
                }
            }
        }

        /// <summary>
        /// Lines up the password box and Log In button with the chosen radio button. For example,
        /// choosing admin at Y 67 moves both to Y 67, and choosing default hides the password box.
        /// </summary>
        private void trackRowPosition(RadioButton rb, bool acceptsPassword)
        {
            passwordLabel.Visible = acceptsPassword;
            txtEnterPW.Visible = acceptsPassword;

            int rbPos = rb.Location.Y;
            txtEnterPW.Location = new Point(txtEnterPW.Location.X, rbPos);
            btnLogIn.Location = new Point(btnLogIn.Location.X, rbPos);
        }

        private void loginUserButton_CheckedChanged(object sender, EventArgs e)
        {
            trackRowPosition((RadioButton)sender, true);
        }

        private void loginAdminButton_CheckedChanged(object sender, EventArgs e)
        {
            trackRowPosition((RadioButton)sender, true);
        }

        private void loginDefaultButton_CheckedChanged(object sender, EventArgs e)
        {
            trackRowPosition((RadioButton)sender, false);
        }

        /// <summary>
        /// Returns the matching user, or null. Admin needs only the password, default needs
        /// nothing, and the user option scans the rows for a name and password pair; the first
        /// matching row wins. The check compares against the grid fields, not the device directly.
        /// </summary>
        private DalvitraUser validateUserLogin()
        {
            DalvitraUser user = null;
            if (loginAdminButton.Checked)
            {
                if (txtEnterPW.Text == txtUserPW[ADMIN_USER_INDEX].Text)
                {
                    user = getUser(ADMIN_USER_INDEX);
                }
            }
            else if (loginDefaultButton.Checked)
            {
                user = getUser(DEFAULT_USER_INDEX);
            }
            else if (loginUserButton.Checked)
            {
                for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
                {
                    if (txtUserName[i].Text == txtEnterUser.Text && txtUserPW[i].Text == txtEnterPW.Text)
                    {
                        user = getUser(i);
                        break;
                    }
                }
            }

            return user;
        }

        private void btnLogIn_Click(object sender, EventArgs e)
        {
            // Because login compares against the grid fields, it is refused while those fields may
            // hold unsaved edits.
            if (editingSecurity)
            {
                System.Windows.Forms.MessageBox.Show(
                    "You are currently editing security settings.  Please save or\nreset these changes before trying to log in.",
                    "User Log In Failed",
                    System.Windows.Forms.MessageBoxButtons.OK
                );
                return;
            }

            DalvitraUser u = validateUserLogin();
            if (u != null)
            {
                myDevice.loggedInUser = u;
                System.Windows.Forms.MessageBox.Show(
                    "User: " + u.name + " has been logged in.\n" +
                    "This user will be used for all changes to this device from this PC.",
                    "User Logged In",
                    System.Windows.Forms.MessageBoxButtons.OK
                );
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    "User Log In failed, no matching username/password found.",
                    "User Log In Failed",
                    System.Windows.Forms.MessageBoxButtons.OK
                );
            }

            // Both entry fields are cleared after every attempt, whether it succeeded or failed.
            txtEnterPW.Text = "";
            txtEnterUser.Text = "";
        }

        /// <summary>
        /// Focusing the user name box selects the ordinary-user login option, which also moves the
        /// password box and button to that row.
        /// </summary>
        private void txtEnterUser_Enter(object sender, EventArgs e)
        {
            loginUserButton.Checked = true;
        }
    }
}
