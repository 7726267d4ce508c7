/*
 * Draws a rectangle filled with its background colour and outlined in black as a canvas control.
 * It saves its position, background colour, line weight and size to XML and reads them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BelvoTor
{
    public class RectCanvasItem : BelvoTor.CanvasItem
    {
        #region construction / destruction / initialization

        public RectCanvasItem(float px, float py, float pwidth, float pheight)
        {
            // Position and size are truncated to whole pixels.
            Location = new Point((int)px, (int)py);
            Width = (int)pwidth;
            Height = (int)pheight;
        }

        public override string CanvasItemName => "Rect";

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing with BackColor first fills the whole control, so the background colour
            // becomes the rectangle's fill.
            e.Graphics.Clear(BackColor);
            using (Pen p = new Pen(Color.Black, (int)_lineWeight))
            {
                // The outline is always black, not ForeColor; it starts at (1,1) and shrinks by
                // weight plus 1, so Width 100 at weight 3 gives a rectangle 96 pixels wide.
                e.Graphics.DrawRectangle(p, 1, 1, Width - (int)_lineWeight - 1, Height - (int)_lineWeight - 1);
            }
            base.OnPaint(e);
        }
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("RectCanvasItem");
            // A copy omits position, and foreground colour is never saved.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            xmlOut.WriteAttributeString("BkgndColorR", BackColor.R.ToString());
            xmlOut.WriteAttributeString("BkgndColorG", BackColor.G.ToString());
            xmlOut.WriteAttributeString("BkgndColorB", BackColor.B.ToString());
            xmlOut.WriteAttributeString("LineWeight", _lineWeight.ToString());
            xmlOut.WriteAttributeString("Width", Width.ToString());
            xmlOut.WriteAttributeString("Height", Height.ToString());
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "RectCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "RectCanvasItem")
            {
                if (System.Xml.Linq.XNode.ReadFrom(xmlIn) is System.Xml.Linq.XElement element)
                {
                    SetLocationFromXElement(element);
                    SetWidthAndHeightFromXElement(element);
                    SetLineWeightFromXElement(element);

                    // Background colour changes only when a colour is read back; otherwise the
                    // current one stays.
                    System.Nullable<Color> bkgndColorRgb = GetColorRGBFromXElement(element, "BkgndColor");
                    if (bkgndColorRgb.HasValue)
                    {
                        BackColor = bkgndColorRgb.Value;
                    }
                }
                Invalidate();
            }
        }
        #endregion
    }
}
