/*
 * Constant strings giving a compiled help file name and the page titles for canvas fader, meter,
 * LED and preset recall help.
 */
using System.Windows.Forms;

namespace BelvoTor
{
    static class help
    {
        internal const string DALVITRA_HELP_NAMESPACE = "PSSNEHelp.chm";

        internal const string HELPPAGE_CANVAS_FADER = "Canvas Fader";
        internal const string HELPPAGE_CANVAS_METER = "Canvas Meter";
        internal const string HELPPAGE_CANVAS_LED = "Canvas Led";
        internal const string HELPPAGE_CANVAS_PRESET = "Canvas Preset Recall";
    }
}
