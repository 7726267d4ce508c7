/*
 * A text label canvas item that sizes itself to its text and draws it with the control's font and
 * colours. Double-clicking, or the Properties entry of its right-click menu, opens a modal
 * properties form for it. If the text is empty when that form closes, the item removes and
 * disposes itself, as the Delete entry does. Colours, font and text are saved to and restored from
 * a TextCanvasItem XML element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using static PrineLix.clipboard;

namespace BelvoTor
{
    public class textCanvasItem : CanvasItem
    {
        /// <summary>
        /// The properties form is created on first use and created again once it has been disposed.
        /// </summary>
        Form _propertiesForm;
        protected override void OnDoubleClick(EventArgs e)
        {
            //should open its properties, 
            showProperties();
            base.OnDoubleClick(e);
        }
        /// <summary>
        /// The form runs modally, so the empty-text check below sees whatever the form left in
        /// text.
        /// </summary>
        public void showProperties()
        {
            if (_propertiesForm == null)
            {
                _propertiesForm = new textCanvasItemProp();
            }
            if (_propertiesForm.IsDisposed == true)
            {
                _propertiesForm = new textCanvasItemProp();
            }
            ((textCanvasItemProp)_propertiesForm).CanvasItem = this;
            _propertiesForm.ShowDialog();
            if (_text == "")
            {
                // An item with no text is removed from the canvas; the delete handler does not use
                // the null arguments.
                _onDeleteClick(null, null);
            }
        }
        string _text = "";
        /// <summary>
        /// Every change resizes the control to fit the new text and repaints it.
        /// </summary>
        public string text
        {
            get { return _text; }
            set { 
                _text = value;
                updateSize();
                this.Invalidate();
            }
        }
        void updateSize()
        {
            // The text is measured with the current font, so a font change must come before text
            // is set for the size to match.
            this.Size = TextRenderer.MeasureText(_text, this.Font);
        }
        protected override void OnPaint(PaintEventArgs e)
        {

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            try
            {
                // The whole surface is cleared to BackColor and the text is drawn from the
                // top-left corner.
                e.Graphics.Clear(this.BackColor);
                using (SolidBrush sb = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(_text, this.Font, sb, 0.0f, 0.0f);
                }
            }
            catch (Exception)
            {
            }
            
            base.OnPaint(e);
        }
        public override string CanvasItemName
        {
            get { return "Text"; }
        }
        /// <summary>
        /// A new menu is built on each right click, and the base handler still runs afterwards for
        /// every button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip menuStrip = new ContextMenuStrip();
                menuStrip.Items.Add(new ToolStripMenuItem("Properties", null, new EventHandler(_onControlSurfaceClick)));
                menuStrip.Items.Add(new ToolStripSeparator());
                menuStrip.Items.Add(new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick)));
                menuStrip.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }
        void _onDeleteClick(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            this.Dispose();
        }

        /// <summary>
        /// Routes the menu's Properties entry through the double-click path so both open the same
        /// form.
        /// </summary>
        void _onControlSurfaceClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }
        public override void SaveConfigToXml(System.Xml.XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("TextCanvasItem");
            // Position is left out for copies, so a pasted copy does not take the source's
            // location.
            if (copy == false)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            // Colours are stored as separate R, G and B components, and alpha is not written.
            xmlOut.WriteAttributeString("BkgndColorR", BackColor.R.ToString());
            xmlOut.WriteAttributeString("BkgndColorG", BackColor.G.ToString());
            xmlOut.WriteAttributeString("BkgndColorB", BackColor.B.ToString());
            xmlOut.WriteAttributeString("ForegndColorR", ForeColor.R.ToString());
            xmlOut.WriteAttributeString("ForegndColorG", ForeColor.G.ToString());
            xmlOut.WriteAttributeString("ForegndColorB", ForeColor.B.ToString());
            xmlOut.WriteAttributeString("FontFamily", Font.FontFamily.GetName(0));
            // Invariant culture keeps the decimal separator a dot, matching the XmlConvert-based
            // float conversion used on load.
            xmlOut.WriteAttributeString("FontSize", Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The style is written as its enum name text, for example "Bold, Italic" for combined
            // flags, which Enum.TryParse reads back.
            xmlOut.WriteAttributeString("FontStyle", Font.Style.ToString());
            // The text becomes the element's content rather than an attribute.
            xmlOut.WriteString(_text);
            xmlOut.WriteEndElement();
        }
        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "TextCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "TextCanvasItem")
            {

                XNode node = XNode.ReadFrom(xmlIn);
                XElement element = node as XElement;
                if (element != null)
                {
                    this.SetLocationFromXElement(element);
                    Color? bkgndColor = GetColorRGBFromXElement(element, "BkgndColor");
                    Color? foregndColor = GetColorRGBFromXElement(element, "ForegndColor");

                    if (bkgndColor != null)
                    {
                        this.BackColor = (Color)bkgndColor;
                    }
                    if (foregndColor != null)
                    {
                        this.ForeColor = (Color)foregndColor;

                    }
                    String fontName = (string)element.Attribute("FontFamily");
                    float? fontSize = (float?)element.Attribute("FontSize");
                    String fontStyle = (string)element.Attribute("FontStyle");
                    System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
                    // An unrecognised style falls back to Regular rather than failing the load.
                    if (fontStyle != null && !Enum.TryParse(fontStyle, out fs))
                    {
                        fs = System.Drawing.FontStyle.Regular;
                    }
                    // The font is replaced only when a family, a positive size and a style are all
                    // present; otherwise the current font stays.
                    if (fontName != null && fontSize != null && fontSize > 0.0f && fontStyle != null)
                    {
                        this.Font = new System.Drawing.Font(fontName, (float)fontSize, fs);
                    }

                    // Text is set after the font so that updateSize measures it with the loaded
                    // font.
                    String mytext = element.Value;
                    if (mytext != null)
                    {
                        this.text = mytext;
                    }
                }
                this.Invalidate();
            }
        }
    }
}
