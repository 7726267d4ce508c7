/*
 * Draws an open polyline through a list of points as a transparent canvas control, and saves it to
 * and loads it from XML. Points are stored relative to the control's origin. The constructor
 * places the control at the top-left of the points' bounds and shifts each point by that amount.
 * updateSize derives Width and Height from the stored points. Painting joins consecutive points,
 * and loading rebuilds the point list from Point children before resizing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BelvoTor
{
    public class PolyCanvasItem : CanvasItem
    {
        /// <summary>
        /// Points relative to Location, in drawing order; each consecutive pair forms one segment.
        /// </summary>
        private readonly List<PointF> m_points = new List<PointF>();

        public PolyCanvasItem(List<PointF> points)
        {
            m_points.Clear();

            int mintop = int.MaxValue;
            int minleft = int.MaxValue;
            int maxbottom = int.MinValue;
            int maxright = int.MinValue;

            // With a null list the control keeps its default location and size and holds no
            // points.
            if (points != null)
            {
                foreach (PointF pnt in points)
                {
                    // Bounds use coordinates truncated to int: points (10,40), (30,20) and (25,60)
                    // give left 10, top 20, right 30 and bottom 60.
                    if (pnt.X < minleft)
                        minleft = (int)pnt.X;
                    if (pnt.X > maxright)
                        maxright = (int)pnt.X;
                    if (pnt.Y < mintop)
                        mintop = (int)pnt.Y;
                    if (pnt.Y > maxbottom)
                        maxbottom = (int)pnt.Y;
                }
                Location = new Point(minleft, mintop);
                foreach (PointF pnt in points)
                {
                    // With Location (10,20), the example points are stored as (0,20), (20,0) and
                    // (15,40).
                    m_points.Add(new PointF(pnt.X - Location.X, pnt.Y - Location.Y));
                }
                updateSize();
            }
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
            BackColor = Color.Transparent;
        }

        protected void updateSize()
        {
            int mintop = int.MaxValue;
            int minleft = int.MaxValue;
            int maxbottom = int.MinValue;
            int maxright = int.MinValue;
            if (m_points != null)
            {
                foreach (PointF pnt in m_points)
                {
                    if (pnt.X < minleft)
                        minleft = (int)pnt.X;
                    if (pnt.X > maxright)
                        maxright = (int)pnt.X;
                    if (pnt.Y < mintop)
                        mintop = (int)pnt.Y;
                    if (pnt.Y > maxbottom)
                        maxbottom = (int)pnt.Y;
                }
                // Width and Height are the exact span of the points, with no allowance for pen
                // width; the example gives 20 by 40.
                Width = maxright - minleft;
                Height = maxbottom - mintop;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT extended style, under which the window is
                // painted after the windows beneath it.
                cp.ExStyle |= 0x20;     // transparent background
                return cp;
            }
        }
        protected override void OnMove(EventArgs e)
        {
            // Recreating the native window on each move makes the transparent window redraw over
            // whatever now lies beneath it; base.OnMove then runs as usual.
            RecreateHandle();
            base.OnMove(e);
        }

        public override string CanvasItemName => "Poly";

        protected override void OnPaint(PaintEventArgs e)
        {
            // Selection swaps the colour to yellow at the same weight rather than adding a
            // highlight; fewer than two points draws nothing, and coordinates are truncated to
            // whole pixels.
            if (is_selected)
            {
                using (Pen p = new Pen(Color.Yellow, (int)_lineWeight))
                {
                    for (int j = 0; j < m_points.Count - 1; j++)
                        e.Graphics.DrawLine(p, (int)m_points[j].X, (int)m_points[j].Y, (int)m_points[j + 1].X, (int)m_points[j + 1].Y);
                }
            }
            else
            {
                using (Pen p = new Pen(ForeColor, (int)_lineWeight))
                {
                    for (int j = 0; j < m_points.Count - 1; j++)
                        e.Graphics.DrawLine(p, (int)m_points[j].X, (int)m_points[j].Y, (int)m_points[j + 1].X, (int)m_points[j + 1].Y);
                }
            }
            base.OnPaint(e);
        }
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("PolyCanvasItem");
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            xmlOut.WriteAttributeString("Width", Width.ToString());
            xmlOut.WriteAttributeString("Height", Height.ToString());
            // Loading does not read TotalPoints; it rebuilds the list from the Point children.
            xmlOut.WriteAttributeString("TotalPoints", m_points.Count.ToString());

            // Colour is stored in Color.ToString() form and parsed back on load; LineWeight uses
            // the current culture, while point coordinates use XmlConvert's culture-independent
            // format.
            xmlOut.WriteAttributeString("Color", ForeColor.ToString());
            xmlOut.WriteAttributeString("LineWeight", _lineWeight.ToString());

            foreach (PointF p in m_points)
            {
                xmlOut.WriteStartElement("Point");
                xmlOut.WriteAttributeString("X", XmlConvert.ToString(p.X));
                xmlOut.WriteAttributeString("Y", XmlConvert.ToString(p.Y));
                xmlOut.WriteEndElement();
            }

            xmlOut.WriteEndElement();
        }
        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "PolyCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "PolyCanvasItem")
            {
                if (System.Xml.Linq.XNode.ReadFrom(xmlIn) is System.Xml.Linq.XElement element)
                {
                    SetLocationFromXElement(element);
                    SetWidthAndHeightFromXElement(element);
                    SetLineWeightFromXElement(element);

                    string strColor = (string)element.Attribute("Color");
                    if (strColor != null)
                    {
                        // Saved by Color.ToString(): "Color [Red]" or "Color [A=255, R=1, G=2, B=3]".
                        // Alpha is forced to 255, so the loaded colour is always opaque.
                        string[] part = strColor.Replace("Color [", "").TrimEnd(']').Split('=', ',');
                        // "Color [A=255, R=1, G=2, B=3]" splits into eight parts, A, 255, R, 1, G,
                        // 2, B and 3, so indexes 3, 5 and 7 hold red, green and blue; a named
                        // colour leaves a single part, such as Red.
                        if (part.Length == 8)
                            ForeColor = Color.FromArgb(255, int.Parse(part[3]), int.Parse(part[5]), int.Parse(part[7]));
                        else
                            ForeColor = Color.FromArgb(255, Color.FromName(part[0]));
                    }

                    // The old points are discarded, so an element with no Point children loads as
                    // an empty polyline.
                    m_points.Clear();
                    IEnumerable<System.Xml.Linq.XElement> arrElem = element.Elements("Point");
                    foreach (System.Xml.Linq.XElement item in arrElem)
                    {
                        // A Point missing X or Y makes this conversion throw, leaving in the list
                        // only the points read before it.
                        m_points.Add(new PointF((float)item.Attribute("X"), (float)item.Attribute("Y")));
                    }
                }
                // Size is recomputed from the loaded points and replaces the Width and Height read
                // above, while Location stays as loaded.
                updateSize();
                Invalidate();
            }
        }
    }
}
