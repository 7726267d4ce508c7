/*
 * Shows an image file as a canvas item that can be resized by dragging one of eight square handles
 * on its edges and corners. initCorners places the handles from the current size and runs again on
 * every size change. OnMouseDown picks a resize mode from the handle under the pointer and records
 * the pointer in parent coordinates, OnMouseMove changes Location and Size from the pointer's
 * movement while a mode is set, and OnMouseUp clears the mode. OnPaint stretches the loaded image
 * over the whole control and draws the handles when the item is selected. The item saves and loads
 * its position, size and file path as an ImageCanvasItem XML element.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrineLix;
using System.Xml;
using System.Xml.Linq;

namespace BelvoTor
{
    class ImageCanvasItem : CanvasItem
    {
        /// <summary>
        /// Resize modes, one per handle, plus resizeNone, which means the pointer is only hovering
        /// or is not on a handle.
        /// </summary>
        protected enum resizeState { resizeNone, resizeLeftWidth, resizeRightWidth, resizeTopHeight, resizeBottomHeight, resizeTopLeft, reiszeBottomRight, resizeBottomLeft, resizeTopRight };

        /// <summary>
        /// Current drag mode, set by OnMouseDown, read by OnMouseMove and reset to resizeNone by
        /// OnMouseUp.
        /// </summary>
        resizeState _resizeState = resizeState.resizeNone;
        /// <summary>
        /// Pointer position in parent coordinates at the last resize step that was applied, used as
        /// the reference for the next delta.
        /// </summary>
        Point _startingLocation = new Point();
        /// <summary>
        /// Side length in pixels of each resize handle square.
        /// </summary>
        int boxSize = 8;
        /// <summary>
        /// Handle rectangles in client coordinates, used for both hit-testing and drawing and
        /// rebuilt by initCorners.
        /// </summary>
        Rectangle topLeft, topMiddle, topRight, midLeft, midRight, bottomLeft, bottomMiddle, bottomRight;

        /// <summary>
        /// Lays out the eight handles at the corners and edge midpoints of the client area.
        /// Example: with Width 100 and Height 60, middle is 50 - 4 = 46, right is 100 - 8 - 1 = 91,
        /// middleH is 30 - 4 = 26 and bottom is 60 - 8 - 1 = 51.
        /// </summary>
        void initCorners()
        {

            int left = 0;
            int middle = this.Width / 2 - boxSize / 2;
            // The extra 1 keeps the drawn handle inside the client area, because DrawRectangle
            // with a one-pixel pen reaches one pixel past the rectangle's width and height.
            int right = this.Width - boxSize - 1;

            int top = 0;
            int middleH = this.Height / 2 - boxSize / 2;
            int bottom = this.Height - boxSize - 1;

            this.topLeft = new Rectangle(left, top, boxSize, boxSize);
            this.midLeft = new Rectangle(left, middleH, boxSize, boxSize);
            this.bottomLeft = new Rectangle(left, bottom, boxSize, boxSize);
            this.topMiddle = new Rectangle(middle, top, boxSize, boxSize);
            this.bottomMiddle = new Rectangle(middle, bottom, boxSize, boxSize);
            this.topRight = new Rectangle(right, top, boxSize, boxSize);
            this.midRight = new Rectangle(right, middleH, boxSize, boxSize);
            this.bottomRight = new Rectangle(right, bottom, boxSize, boxSize);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // The handles depend on the size, so they are rebuilt before the base handler runs and
            // before any later paint or hit-test uses them.
            initCorners();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// With no drag active this only sets the cursor shape for the handle under the pointer.
        /// During a drag it converts the pointer to parent coordinates and moves or resizes the
        /// control by the distance from _startingLocation.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point location = e.Location;

            if (_resizeState == resizeState.resizeNone)
            {
                // Opposite handles share a cursor because they resize along the same diagonal or
                // axis.
                if (topLeft.Contains(location) || bottomRight.Contains(location))
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else if (midLeft.Contains(location) || midRight.Contains(location))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else if (bottomLeft.Contains(location) || topRight.Contains(location))
                {
                    this.Cursor = Cursors.SizeNESW;
                }
                else if (bottomMiddle.Contains(location) || topMiddle.Contains(location))
                {
                    this.Cursor = Cursors.SizeNS;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                base.OnMouseMove(e);
            }
            else
            {
                // Parent coordinates are used because the control itself moves while dragging, so
                // client coordinates would shift under the pointer.
                Point eLocation = new Point((int)(e.X + this.X), (int)(e.Y + this.Y));
                // The delta is start minus current, so dragging right or down gives a negative
                // value. Example: start X 200 and pointer now at 207 gives xDelta -7.
                int xDelta = (this._startingLocation.X - eLocation.X);
                int yDelta = (this._startingLocation.Y - eLocation.Y);
                switch (this._resizeState)
                {
                    case resizeState.resizeLeftWidth:
                        // Moves of 2 pixels or less are ignored. Because _startingLocation is only
                        // updated when a step is applied, small moves add up until they pass the
                        // threshold.
                        if (xDelta > 2 || xDelta < -2)
                        {
                            // The control moves by the pointer movement and its width grows by the
                            // same amount, so the right edge stays put. Example: xDelta 5, a
                            // pointer moved 5 pixels left, shifts X left by 5 and adds 5 to Width.
                            Location = new Point(Location.X - xDelta, Location.Y);
                            Width += (xDelta);
                            // Width is kept to at least 2 pixels.
                            if(Width < 2)
                            {
                                Width = 2;
                            }
                            // Resetting the reference makes the next delta relative to this step.
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                    case resizeState.resizeRightWidth:
                        if (xDelta > 2 || xDelta < -2)
                        {
                            // Dragging right gives a negative xDelta, so subtracting it widens the
                            // control, and the position does not change.
                            Width -= (xDelta);
                            if (Width < 2)
                            {
                                Width = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                    case resizeState.resizeTopHeight:
                        if (yDelta > 2 || yDelta < -2)
                        {
                            // This is the left-edge rule turned vertical: the top moves and the
                            // height grows by yDelta, so the bottom edge stays put.
                            Location = new Point(Location.X, Location.Y - yDelta);
                            Height += (yDelta);
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                    case resizeState.resizeBottomHeight:
                        if (yDelta > 2 || yDelta < -2)
                        {
                            // Only the height changes; dragging down gives a negative yDelta and
                            // makes the control taller.
                            Height -= yDelta;
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                    case resizeState.resizeTopLeft:
                        // Corner modes apply when either axis has moved more than 2 pixels, and
                        // then they change both axes at once.
                        if (xDelta > 2 || xDelta < -2 || yDelta > 2 || yDelta < -2)
                        {
                            // Top-left moves both coordinates and grows both dimensions, which
                            // keeps the bottom-right corner fixed.
                            Location = new Point(Location.X - xDelta, Location.Y - yDelta);
                            this.Size = new Size(Width + xDelta, Height+yDelta);
                            if (Width < 2)
                            {
                                Width = 2;
                            }
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }

                        break;
                    case resizeState.resizeBottomLeft:
                        if (xDelta > 2 || xDelta < -2 || yDelta > 2 || yDelta < -2)
                        {
                            // Bottom-left moves only X, so the width follows the left edge and the
                            // height follows the bottom edge.
                            Location = new Point(Location.X - xDelta, Location.Y);
                            this.Size = new Size(Width + xDelta, Height - yDelta);
                            if (Width < 2)
                            {
                                Width = 2;
                            }
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                    case resizeState.reiszeBottomRight:
                        if (xDelta > 2 || xDelta < -2 || yDelta > 2 || yDelta < -2)
                        {
                            // Bottom-right keeps Location and changes only the size.
                            this.Size = new Size(Width - xDelta, Height - yDelta);
                            if (Width < 2)
                            {
                                Width = 2;
                            }
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }                        
                        break;
                    case resizeState.resizeTopRight:
                        if (xDelta > 2 || xDelta < -2 || yDelta > 2 || yDelta < -2)
                        {
                            // Top-right moves only Y, so the height follows the top edge and the
                            // width follows the right edge.
                            Location = new Point(Location.X, Location.Y - yDelta);
                            this.Size = new Size(Width - xDelta, Height + yDelta);
                            if (Width < 2)
                            {
                                Width = 2;
                            }
                            if (Height < 2)
                            {
                                Height = 2;
                            }
                            _startingLocation = eLocation;
                            Invalidate();
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// Picks the resize mode from the first handle that contains the pointer, in the order
        /// checked here. On small controls the handles overlap and the earlier check wins. Example:
        /// with Width 10, topMiddle starts at x 1 and overlaps topLeft, so a press at (3, 3)
        /// selects resizeTopLeft. A press outside all handles leaves the mode unchanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point location = e.Location;

            if (topLeft.Contains(location))
            {
                this._resizeState = resizeState.resizeTopLeft;
            }
            else if (bottomRight.Contains(location))
            {
                this._resizeState = resizeState.reiszeBottomRight;
            }
            else if (midLeft.Contains(location))
            {
                this._resizeState = resizeState.resizeLeftWidth;
            }
            else if (midRight.Contains(location))
            {
                _resizeState = resizeState.resizeRightWidth;
            }
            else if (bottomLeft.Contains(location))
            {
                this._resizeState = resizeState.resizeBottomLeft;
            }
            else if (topRight.Contains(location))
            {
                _resizeState = resizeState.resizeTopRight;
            }
            else if (bottomMiddle.Contains(location))
            {
                _resizeState = resizeState.resizeBottomHeight;
            }
            else if (topMiddle.Contains(location))
            {
                _resizeState = resizeState.resizeTopHeight;
            }
            
            // Recorded in parent coordinates to match what OnMouseMove computes.
            this._startingLocation = new Point((int)(e.X + this.X), (int)(e.Y + this.Y));

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends any drag, so the next mouse move only updates the cursor.
            _resizeState = resizeState.resizeNone;
            base.OnMouseUp(e);
        }

        string _fileName;
        /// <summary>
        /// Setting the path loads the image at once and resizes the control to the image's pixel
        /// size, which through OnSizeChanged also rebuilds the handles.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                this._fileName = value;
                _image = Image.FromFile(_fileName);
                Size = _image.Size;
            }
        }
        /// <summary>
        /// Last loaded image. While it is null, only the white background is painted.
        /// </summary>
        Image _image;
        public ImageCanvasItem()
        {
            this.initCorners();
        }
        /// <summary>
        /// Loads the image first so the control takes the image's size, then places it at the given
        /// coordinates truncated to whole pixels.
        /// </summary>
        public ImageCanvasItem(string fileName, float xs, float ys)
        {
            
            FileName = fileName;
            this.Location = new Point((int)xs, (int)ys);

            this.initCorners();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // The white fill shows through any transparent parts of the image.
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Width, Height);
            if (_image != null)
            {
                // The image is stretched to the current size, which can differ from its pixel size
                // after resizing.
                e.Graphics.DrawImage(_image, 0, 0, Width, Height);
            }
            if (isSelected())
            {
                ExtendedGraphics.DrawObjectSelection(e.Graphics, this.ClientRectangle);

                using (Pen blackPen = new Pen(Color.Black))
                {
                    // The handles are drawn as outlines in the same rectangles used for
                    // hit-testing.
                    foreach(Rectangle i in new Rectangle[] {this.topLeft, this.midLeft, this.bottomLeft, this.topMiddle, this.bottomMiddle, this.topRight, this.midRight, this.bottomRight })
                    {
                        e.Graphics.DrawRectangle(blackPen, i);
                    }
                }
            }
        }

        public override string CanvasItemName
        {
            get { return "Image";  }
        }

        /// <summary>
        /// Writes position, size and file path as attributes. The image pixels are not stored, so
        /// loading reads the file again from that path.
        /// </summary>
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("ImageCanvasItem");
            xmlOut.WriteAttributeString("X", Location.X.ToString());
            xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            xmlOut.WriteAttributeString("Width", Width.ToString());
            xmlOut.WriteAttributeString("Height", Height.ToString());
            xmlOut.WriteAttributeString("FileName", _fileName);
            xmlOut.WriteEndElement();
            
        }
        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // If the reader is not yet on the element, it is moved forward one node before the
            // name is checked again.
            if (xmlIn.Name != "ImageCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "ImageCanvasItem")
            {
                // ReadFrom consumes the whole element and leaves the reader after it.
                XNode node = XNode.ReadFrom(xmlIn);
                XElement element = node as XElement;
                if (element != null)
                {
                    this.SetLocationFromXElement(element);
                    String fileName = (string)element.Attribute("FileName");
                    if (fileName != null)
                    {
                        FileName = fileName;
                    }
                    // Width and height are set after FileName, so the saved size replaces the
                    // image's own size that loading the file gives.
                    this.SetWidthAndHeightFromXElement(element);
                }
                this.Invalidate();
            }
        }
    }//end class image
}
