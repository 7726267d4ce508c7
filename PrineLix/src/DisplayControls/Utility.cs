using System;
using System.Drawing;

namespace PrineLix.DisplayControls
{
    /// <summary>
    /// Colour shading helpers and a strict point-in-rectangle test for the display controls.
    /// </summary>
    public static class Utility
    {
        static public Color getDarkColor(Color c, byte delta)
        {
            byte r = 0;
            byte g = 0;
            byte b = 0;

            // Channels at or below delta become 0 instead of wrapping around.
            if (c.R > delta)
                r = (byte)(c.R - delta);
            if (c.G > delta)
                g = (byte)(c.G - delta);
            if (c.B > delta)
                b = (byte)(c.B - delta);

            // The three-argument FromArgb gives an opaque colour, so any alpha in c is dropped.
            return Color.FromArgb(r, g, b);
        }
        static public Color getLightColor(Color c, byte delta)
        {
            byte r = 255;
            byte g = 255;
            byte b = 255;

            // Sums of 255 or more clamp to 255: R 250 with delta 20 gives 255.
            if (c.R + delta < 255)
                r = (byte)(c.R + delta);
            if (c.G + delta < 255)
                g = (byte)(c.G + delta);
            if (c.B + delta < 255)
                b = (byte)(c.B + delta);


            return Color.FromArgb(r, g, b);
        }

        static public Boolean isPointinRectangle(Point p, Rectangle r)
        {
            // All comparisons are strict, so points on any edge return false.
            return (p.X > r.X) && (p.X < (r.X + r.Width)) && (p.Y > r.Y) && (p.Y < (r.Y + r.Height));
        }
    }
}
