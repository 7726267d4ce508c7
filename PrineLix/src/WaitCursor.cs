/*
 * Shows the application-wide wait cursor for the life of a using block: construction turns it on
 * and Dispose turns it off. There is no nesting count, so disposing an inner instance turns the
 * cursor off while an outer one is still alive. The static setter also sends a message to the
 * active form so the cursor updates at once.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PrineLix
{
    public class WaitCursor : IDisposable
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public WaitCursor()
        {
            Enabled = true;
        }

        public void Dispose()
        {
            Enabled = false;
        }

        public static bool Enabled
        {
            get
            {
                return Application.UseWaitCursor;
            }
            set
            {
                // Repeated sets with the same value return here, so no message is sent.
                if (value == Application.UseWaitCursor) return;
                Application.UseWaitCursor = value;

                // With no active form, only the application flag changes.
                var f = Form.ActiveForm;
                if (f != null)
                {
                    // Force the cursor to change immediately
                    var _ = f.Handle;   // If the form was implicitly created, this forces it to be really created
                    SendMessage(f.Handle, 0x20, f.Handle, (IntPtr)1);
                }
            }
        }
    }
}
