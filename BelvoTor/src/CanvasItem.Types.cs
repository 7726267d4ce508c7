/*
 * Line weights numbered 1 to 4, how much device state a save writes, and a callback that takes one
 * CanvasItem.
 */
using System.Windows.Forms;

namespace BelvoTor
{
    public enum CanvasLineWeight
    {
        Small = 1,
        Medium = 2,
        Large = 3,
        XLarge = 4
    }

    public enum canvasDeviceSaveType
    {
        DONOT_SAVEDEVICE,
        SAVE_DEVICE,
        SAVE_DEVICE_AND_PRESETS
    }

    public delegate void delegateCanvasItemEvent(CanvasItem ci);
}
