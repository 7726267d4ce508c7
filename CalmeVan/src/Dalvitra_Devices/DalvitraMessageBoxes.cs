using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Questions asked before a change the user may not expect.
    /// </summary>
    public static class DalvitraMessageBoxes
    {
        /// <summary>
        /// Asked before the DSP mixer is turned off; Yes goes ahead.
        /// </summary>
        public static DialogResult MixerDisabledMessage()
        {
            return MessageBox.Show("The mixer will be disabled on the device.\n\nDo you wish to continue?",
                "Disable Mixer", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
    }
}
