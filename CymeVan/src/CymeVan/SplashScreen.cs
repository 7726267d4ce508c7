using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace CymeVan {
    /// <summary>
    /// A splash screen form intended to show key details about the application while it is loading.
    /// </summary>
    /// <remarks>
    /// This splash screen form provides a simple static image with some version and copyright information.
    /// It is run in a separate thread to allow display while the main application form is initialized.
    /// Usage is:
    /// <code>
    ///    // to show the splash screen
    ///    SplashScreen.ShowSplashScreen();
    ///    
    ///    // initialize the rest of the application
    ///    
    ///    // close the splash screen
    ///    SplashScreen.CloseForm();
    /// </code>
    ///
    /// Optionally, keystrokes or mouse events can close the splash screen.  Comment out the appropriate event handler to
    /// avoid this, or exercise finer control over when the splash screen is dismissed by adding the calls to close it to
    /// your own event handling section of the code.
    /// </remarks>
    internal class SplashScreen : Form {
        /// <summary>
        /// A reference to the splash screen form itself.  Set to null whenever the screen is closed.
        /// </summary>
        static SplashScreen splashForm = null;
        /// <summary>
        /// Reference to the thread in which the splash screen form runs.
        /// </summary>
        static Thread splashThread = null;
        /// <summary>
        /// A reference to the bitmap image used as the static splash screen background.  Used every time a new SplashScreen
        /// form is obtained.
        /// </summary>
        static Image backgroundBitmap = ImageLibrary.Images.getBitmap("Misc.splash.png");

        /// <summary>
        /// A string that can be passed to the splash screen to show an arbitrary message.
        /// </summary>
        string statusMessage;

        private System.Windows.Forms.Label softwareVersionLabel;
        private System.Windows.Forms.Label informationalTextLabel;
        private System.Windows.Forms.Label copyrightNoticeLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Public constructor.  Auto-initializes controls using the UI designer and then attempts to establish
        /// the background bitmap.
        /// </summary>
        public SplashScreen() {
            InitializeComponent();

            // Without a bitmap, the DimGray 700 x 300 designer layout is kept.
            if (backgroundBitmap != null) {
                BackgroundImage = backgroundBitmap;
                ClientSize = this.BackgroundImage.Size;   // form is set to clip children to avoid flicker; make sure the parent
                                                          // form is big enough to cover the static image entirely.
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.softwareVersionLabel = new System.Windows.Forms.Label();
            this.informationalTextLabel = new System.Windows.Forms.Label();
            this.copyrightNoticeLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // softwareVersionLabel
            // 
            this.softwareVersionLabel.AutoSize = true;
            this.softwareVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.softwareVersionLabel.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softwareVersionLabel.Location = new System.Drawing.Point(17, 14);
            this.softwareVersionLabel.Name = "softwareVersionLabel";
            this.softwareVersionLabel.Size = new System.Drawing.Size(0, 56);
            this.softwareVersionLabel.TabIndex = 0;
            // 
            // informationalTextLabel
            // 
            this.informationalTextLabel.AutoSize = true;
            this.informationalTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.informationalTextLabel.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.informationalTextLabel.Location = new System.Drawing.Point(21, 118);
            this.informationalTextLabel.Name = "informationalTextLabel";
            this.informationalTextLabel.Size = new System.Drawing.Size(0, 32);
            this.informationalTextLabel.TabIndex = 2;
            // 
            // copyrightNoticeLabel
            // 
            this.copyrightNoticeLabel.AutoSize = true;
            this.copyrightNoticeLabel.BackColor = System.Drawing.Color.Transparent;
            this.copyrightNoticeLabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyrightNoticeLabel.Location = new System.Drawing.Point(23, 70);
            this.copyrightNoticeLabel.Name = "copyrightNoticeLabel";
            this.copyrightNoticeLabel.Size = new System.Drawing.Size(0, 22);
            this.copyrightNoticeLabel.TabIndex = 3;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(5, 276);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(5);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(690, 19);
            this.statusLabel.TabIndex = 4;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(700, 300);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.copyrightNoticeLabel);
            this.Controls.Add(this.informationalTextLabel);
            this.Controls.Add(this.softwareVersionLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.TopMost = true;

            this.Click += new System.EventHandler(this.SplashScreen_Click);
            this.KeyUp += new KeyEventHandler(this.OnKeyUp);

            this.ResumeLayout(false);
            this.PerformLayout();

            Loader.ResourceLoader.load_resources(this);
        }

        /// <summary>
        /// Handles creation of the splash screen form in a separate thread.
        /// </summary>
        /// <remarks>
        /// Since GUI controls are all tied to the thread within which they are created, the splash screen's
        /// functionality does not function as expected when it is instantiated from the main thread.
        /// The result is that calls to show and close the form on the main thread are handled as events
        /// integrated into the message stack to which the splash screen window delegates control.
        /// </remarks>
        public static void ShowSplashScreen(string initialMessage = null) {
            // Make sure it's only launched once.
            if (splashForm != null)
                return;

            // create a thread to host the form

            splashThread = new Thread(new ThreadStart(ShowForm));
            // A background thread does not keep the process alive if the application exits without
            // calling CloseForm.
            splashThread.IsBackground = true;
            splashThread.Start();

            // Blocks the caller, polling every 50 ms, until the splash thread has assigned the
            // form and created its window handle. SetStatus and CloseForm rely on InvokeRequired,
            // which is only meaningful once a handle exists.
            while (splashForm == null || !splashForm.IsHandleCreated)
                Thread.Sleep(50);

            // Runs through Invoke, because the caller is not the splash thread. A null message is
            // allowed.
            SetStatus(initialMessage);
        }

        private delegate void delegateSetString(string message);

        /// <summary>
        /// Creates the splash form instance and begins an instance of the application within which it will reside.
        /// </summary>
        /// <remarks>
        /// Runs in the separate thread from where the splash screen will remain active.  At the end of the calling
        /// thread, this runs the instance of the form that will be closed by events on the main application thread.
        /// </remarks>
        static void ShowForm()  // private, thread entry point
        {
            Color Bk = Color.White;
            splashForm = new SplashScreen();

            splashForm.BackgroundImage = backgroundBitmap;
            splashForm.softwareVersionLabel.ForeColor = Bk;
            splashForm.copyrightNoticeLabel.ForeColor = Bk;
            splashForm.informationalTextLabel.ForeColor = Bk;
            splashForm.copyrightNoticeLabel.ForeColor = Bk;
            splashForm.statusLabel.ForeColor = Bk;

            string s = string.Format("", CymeVan.applicationVersion);

            // CreateGraphics forces the window handle to exist here, before Application.Run. The
            // wait in ShowSplashScreen can therefore end early, and a cross-thread Invoke then
            // blocks until this thread's message loop starts.
            using (Graphics gx = splashForm.CreateGraphics()) {
                var sDim = gx.MeasureString(s, splashForm.softwareVersionLabel.Font);
                // Shrinks the version font one point at a time until the text fits within the form
                // width less 64 pixels. At the designer width of 700 the limit is 636 pixels,
                // starting from the 36 pt designer font.
                while (sDim.Width > (splashForm.Width - 64)) {
                    splashForm.softwareVersionLabel.Font = new Font(splashForm.softwareVersionLabel.Font.Name, splashForm.softwareVersionLabel.Font.Size - 1.0f);
                    sDim = gx.MeasureString(s, splashForm.softwareVersionLabel.Font);
                }
            }
            splashForm.softwareVersionLabel.Text = s;
            splashForm.copyrightNoticeLabel.Text = string.Concat("                                                                                                                                                                                                            ", CymeVan.applicationBuildDateTime.Year, "");

            splashForm.ShowInTaskbar = false;
            splashForm.TopMost = true;
            splashForm.DoubleBuffered = true;

            // Gives this thread its own message loop, so the form stays responsive while the main
            // thread loads. The thread ends when the form closes.
            Application.Run(splashForm);            // starts the ol' message processor for this thread...and never returns until the form is destroyed at the end...
        }

        /// <summary>
        /// Closes the SplashScreen window when called.  Can be used by events in the calling thread to close
        /// the splash screen before the form closes of its own accord.
        /// </summary>
        public static void CloseForm() {
            if (splashForm != null && !splashForm.IsDisposed) {
                // Invoke is synchronous. The re-entrant call runs on the splash thread and takes
                // the else branch, so the form is closed and the statics are cleared before the
                // caller continues.
                if (splashForm.InvokeRequired) {
                    // the form is being closed on a different thread - kick this back as an event on the UI thread (where it
                    // must run).
                    splashForm.Invoke(new CalmeVan.Delegates.delegateUIEvent(CloseForm));
                    return;
                } else {
                    splashForm.Close();

                    splashThread = null;
                    // Clearing the reference lets ShowSplashScreen launch a new splash screen
                    // later.
                    splashForm = null;
                }
            }
        }

        /// <summary>
        /// Allows the running instance of the Splash Screen to show an arbitrary status message.
        /// </summary>
        /// <param name="newStatus">
        /// A string to be shown as a message on the splash screen overlay. May be empty or null.
        /// </param>
        public static void SetStatus(string newStatus) {
            if (splashForm != null && !splashForm.IsDisposed) {
                if (splashForm.InvokeRequired) {
                    // the status is being set on a different thread - kick this back as an event on the UI thread (where it
                    // must run).
                    splashForm.Invoke(new delegateSetString(SetStatus), newStatus);
                    return;
                } else {
                    // The stored message and the label text are kept identical.
                    splashForm.statusMessage =
                       splashForm.statusLabel.Text =
                           newStatus;
                }
            }
        }

        /// <summary>
        /// Event handler that runs when the mouse is clicked on the SplashScreen form.
        /// </summary>
        /// <param name="sender">Event originator - should be the SplashScreen form.</param>
        /// <param name="e">Mouse information that should be irrelevant for this event.</param>
        private void SplashScreen_Click(object sender, EventArgs e) {
            // Runs on the splash thread, so CloseForm closes directly without Invoke.
            CloseForm();
        }

        private void OnKeyUp(object sender, KeyEventArgs e) {
            // Only Return, Escape and Space close the form. All other keys are ignored.
            switch (e.KeyCode) {
                case Keys.Return:
                case Keys.Escape:
                case Keys.Space:
                    CloseForm();
                    break;
            }
        }
    }
}
