/*
 * Draws a straight line as its own transparent canvas control, and saves it to and loads it from
 * XML. The constructor places and sizes the control around the two endpoints with a small margin.
 * It then stores the endpoints relative to the control's origin, and painting, hit testing, the
 * bounding box and serialisation all work from those local coordinates. Loading replaces position,
 * size, endpoints, colour and weight, then repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using PrineLix.DisplayControls;


namespace BelvoTor
{
    public class LineCanvasItem : BelvoTor.CanvasItem
    {
        /// <summary>
        /// Endpoints in the control's own client coordinates, relative to Location; isCloseToPoint
        /// adds Location back to compare them against parent coordinates.
        /// </summary>
        public float _x1; // Points that describe the line
        public float _y1;
        public float _x2;
        public float _y2;

        public LineCanvasItem(float x_1, float y_1, float x_2, float y_2)
        {
            Location = new Point((int)Math.Min(x_1, x_2), (int)Math.Min(y_1, y_2));
            // Size is the endpoint span plus 6, truncated to whole pixels: endpoints (10,20) and
            // (50,5) give Location (10,5), Width 46 and Height 21.
            Width = (int)Math.Abs(x_1 - x_2) + 6;
            Height = (int)Math.Abs(y_1 - y_2) + 6;

            // Moving the origin up and left by 3 centres the line in the extra 6 pixels; in the
            // example Location becomes (7,2) and the endpoints below become (3,18) and (43,3).
            Location = new Point(Location.X - 3, Location.Y - 3);

            // Figure out how to relocate the two points into the moved item.
            _x1 = x_1 - Location.X;
            _y1 = y_1 - Location.Y;
            _x2 = x_2 - Location.X;
            _y2 = y_2 - Location.Y;

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent; // if we are transparent it will blend in with the dock panel
            UpdateStyles();
        }

        /// <summary>
        /// Left empty, so neither the base class handling nor the Move event runs when this control
        /// is moved.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
        }

        // returns if the point given is close to the line or not
        public override bool isCloseToPoint(PointF pnt, float dist)
        {
            // Endpoints are turned back into parent coordinates, so pnt must be in the parent's
            // frame; all three points are truncated to whole pixels before the distance test.
            Point p1 = new Point(Location.X + (int)_x1, Location.Y + (int)_y1);
            Point p2 = new Point(Location.X + (int)_x2, Location.Y + (int)_y2);
            Point p3 = new Point((int)pnt.X, (int)pnt.Y);

            return Geometry.PointNearby(p1, p2, p3, dist);
        }

        public override string CanvasItemName => "Line";

        /// <summary>
        /// Given in local coordinates from the first endpoint, so Width or Height is negative when
        /// the second endpoint lies left of or above the first.
        /// </summary>
        public override Rectangle boundingBox() => new Rectangle((int)_x1, (int)_y1, (int)(_x2 - _x1), (int)(_y2 - _y1));

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // The yellow stroke is drawn first and three times as wide, so the normal line painted
            // after it sits on top of a highlight; weight 2 gives a 6-pixel highlight.
            if (isSelected())
            {
                using (Pen selectedPen = new Pen(Color.Yellow, (int)_lineWeight * 3f))
                {
                    e.Graphics.DrawLine(selectedPen, _x1, _y1, _x2, _y2);
                }
            }
            using (Pen p = new Pen(ForeColor, (int)_lineWeight))
            {
                e.Graphics.DrawLine(p, _x1, _y1, _x2, _y2);
            }
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("LineCanvasItem");
            xmlOut.WriteAttributeString("ForegndColorR", ForeColor.R.ToString());
            xmlOut.WriteAttributeString("ForegndColorG", ForeColor.G.ToString());
            xmlOut.WriteAttributeString("ForegndColorB", ForeColor.B.ToString());
            // Colour bytes and LineWeight are written with the current culture, while the
            // endpoints use the invariant culture; alpha is not stored.
            xmlOut.WriteAttributeString("LineWeight", _lineWeight.ToString());
            xmlOut.WriteAttributeString("X1", _x1.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("Y1", _y1.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("X2", _x2.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("Y2", _y2.ToString(CultureInfo.InvariantCulture));
            // A copy leaves out position, so only shape, colour and size travel with it.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            xmlOut.WriteAttributeString("Width", Width.ToString());
            xmlOut.WriteAttributeString("Height", Height.ToString());
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // Steps one node forward if the reader is not already on the element; if it still is
            // not, nothing is loaded or repainted.
            if (xmlIn.Name != "LineCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "LineCanvasItem")
            {
                if (System.Xml.Linq.XNode.ReadFrom(xmlIn) is System.Xml.Linq.XElement element)
                {
                    SetLocationFromXElement(element);
                    SetWidthAndHeightFromXElement(element);
                    System.Nullable<float> valueAsFloat1 = (System.Nullable<float>)element.Attribute("X1");
                    System.Nullable<float> valueAsFloat2 = (System.Nullable<float>)element.Attribute("Y1");
                    System.Nullable<float> valueAsFloat3 = (System.Nullable<float>)element.Attribute("X2");
                    System.Nullable<float> valueAsFloat4 = (System.Nullable<float>)element.Attribute("Y2");
                    // Endpoints change only when all four attributes are present, and they are
                    // truncated to whole numbers, so a saved 3.7 loads as 3.
                    if (valueAsFloat1.HasValue && valueAsFloat2.HasValue && valueAsFloat3.HasValue && valueAsFloat4.HasValue)
                    {
                        _x1 = (int)valueAsFloat1.Value;
                        _y1 = (int)valueAsFloat2.Value;
                        _x2 = (int)valueAsFloat3.Value;
                        _y2 = (int)valueAsFloat4.Value;
                    }
                    System.Nullable<Color> foreColorRgb = GetColorRGBFromXElement(element, "ForegndColor");
                    if (foreColorRgb.HasValue)
                    {
                        ForeColor = foreColorRgb.Value;
                    }
                    SetLineWeightFromXElement(element);
                }
                Invalidate();
            }
        }
    }
}
