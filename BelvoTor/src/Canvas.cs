using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.Remotes;
using PrineLix.Remotes;

namespace BelvoTor
{
    /// <summary>
    /// One drawing page of the canvas manager. Its only children are CanvasItems; it draws the
    /// grid and the shape being drawn, selects and drags items, and opens the window an item's
    /// double-click asks for.
    /// </summary>
    public class Canvas : Control
    {
        public enum DrawingMode { Line, Polygon, Rectangle, Selection, Text, Image, None }

        public delegate void CanvasDeviceSelectedDelegate(DalvitraDevice device);
        public event CanvasDeviceSelectedDelegate OnDeviceSelected;
        public event CanvasItem.CanvasItemDelegate onFindOnlineDev;

        public ContextMenuStrip cMnuNewDev;

        const int GRID_SIZE = 10;

        private readonly DalvitraSubPresetServer subPresetServer;
        private readonly IBulkParameterService bulkParameterService;
        private PrineLix.clipboard _clipboard;
        private bool _displayGrid = true;
        private DrawingMode _mode = DrawingMode.Selection;
        private bool _dragging, _movingItems;
        private Point _dragStart, _dragCurrent;
        private Point _menuPoint;
        private readonly List<PointF> _polyPoints = new List<PointF>();

        public Canvas(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService)
        {
            this.subPresetServer = subPresetServer;
            this.bulkParameterService = bulkParameterService;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            CurrentLineWeight = CanvasLineWeight.Small;
            buildNewDevMenu();
        }

        public PrineLix.clipboard Clipboard
        {
            get { return _clipboard; }
            set
            {
                _clipboard = value;
                foreach (Control c in Controls)
                    setItemClipboard(c);
            }
        }

        public DalvitraDeviceManager DeviceManager { get; set; }

        public CanvasLineWeight CurrentLineWeight { get; set; }

        public bool DisplayGrid
        {
            get { return _displayGrid; }
            set
            {
                _displayGrid = value;
                Invalidate();
            }
        }

        public void CreateLine() { setMode(DrawingMode.Line); }
        public void CreatePolygon() { setMode(DrawingMode.Polygon); }
        public void CreateRectangle() { setMode(DrawingMode.Rectangle); }
        public void CreateText() { setMode(DrawingMode.Text); }
        public void CreateImage() { setMode(DrawingMode.Image); }
        public void StartSelection() { setMode(DrawingMode.Selection); }

        private void setMode(DrawingMode mode)
        {
            _mode = mode;
            _dragging = false;
            _polyPoints.Clear();
            Cursor = mode == DrawingMode.Selection ? Cursors.Default : Cursors.Cross;
            Invalidate();
        }

        /// <summary>
        /// First grid point, row by row from the top left, where the item overlaps no other item;
        /// below all items when the visible rows are full.
        /// </summary>
        public Point FindLocationForControl(CanvasItem item)
        {
            int bottom = 0;
            foreach (Control c in Controls)
                if (c != item) bottom = Math.Max(bottom, c.Bottom);
            int maxX = Math.Max(Width - item.Width, GRID_SIZE);
            for (int y = GRID_SIZE; y <= bottom + GRID_SIZE; y += GRID_SIZE)
                for (int x = GRID_SIZE; x <= maxX; x += GRID_SIZE)
                {
                    Rectangle r = new Rectangle(x, y, item.Width, item.Height);
                    bool free = true;
                    foreach (Control c in Controls)
                        if (c != item && c.Bounds.IntersectsWith(r)) { free = false; break; }
                    if (free) return new Point(x, y);
                }
            return new Point(GRID_SIZE, bottom + GRID_SIZE);
        }

        public void AddShape(CanvasItem item, bool invalidate)
        {
            hookItem(item);
            Controls.Add(item);
            // A new item lands in front of those already there, so it is seen.
            item.BringToFront();
            if (invalidate) Invalidate();
        }

        private void hookItem(CanvasItem item)
        {
            item.MouseDown += item_MouseDown;
            item.MouseMove += item_MouseMove;
            item.MouseUp += item_MouseUp;
            item.KeyDown += item_KeyDown;
            item.DoubleClick += item_DoubleClick;
            item.findOnlineDevice += item_findOnlineDevice;
            if (item is presetCanvasItem)
                ((presetCanvasItem)item).onRecallRequest += preset_onRecallRequest;
            setItemClipboard(item);
        }

        private void setItemClipboard(Control c)
        {
            if (c is DeviceCanvasItem)
                ((DeviceCanvasItem)c).Clipboard = _clipboard;
            else if (c is wr5CanvasItem)
                ((wr5CanvasItem)c).Clipboard = _clipboard;
        }

        private void item_findOnlineDevice(CanvasItem ci)
        {
            onFindOnlineDev?.Invoke(ci);
        }

        private void preset_onRecallRequest(CanvasItem ci)
        {
            if (DeviceManager == null) return;
            foreach (presetDev pd in ((presetCanvasItem)ci).PresetDevs)
            {
                DalvitraDevice dev = DeviceManager.getDevice(pd.MAC);
                if (dev != null)
                    dev.recallPresetProtea(pd.presetNum, false);
            }
        }

        #region Selection and dragging of items
        private void selectOnly(CanvasItem item)
        {
            foreach (Control c in Controls)
                if (c is CanvasItem && c != item && ((CanvasItem)c).isSelected())
                    ((CanvasItem)c).select(false);
            if (item != null && !item.isSelected())
                item.select(true);
        }

        private void item_MouseDown(object sender, MouseEventArgs e)
        {
            CanvasItem item = (CanvasItem)sender;
            if (e.Button != MouseButtons.Left) return;
            if ((ModifierKeys & Keys.Control) == Keys.Control)
                item.select(!item.isSelected());
            else if (!item.isSelected())
                selectOnly(item);
            _movingItems = item.isSelected();
            _dragStart = PointToClient(item.PointToScreen(e.Location));
        }

        private void item_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_movingItems || e.Button != MouseButtons.Left) return;
            CanvasItem item = (CanvasItem)sender;
            Point p = PointToClient(item.PointToScreen(e.Location));
            int dx = p.X - _dragStart.X, dy = p.Y - _dragStart.Y;
            if (dx == 0 && dy == 0) return;
            foreach (Control c in Controls)
                if (c is CanvasItem && ((CanvasItem)c).isSelected())
                    ((CanvasItem)c).MoveBy(dx, dy);
            _dragStart = p;
            Invalidate();
        }

        private void item_MouseUp(object sender, MouseEventArgs e)
        {
            _movingItems = false;
        }

        private void item_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) return;
            List<CanvasItem> sel = new List<CanvasItem>();
            foreach (Control c in Controls)
                if (c is CanvasItem && ((CanvasItem)c).isSelected())
                    sel.Add((CanvasItem)c);
            foreach (CanvasItem c in sel)
            {
                Controls.Remove(c);
                c.Dispose();
            }
            Invalidate();
        }

        private void item_DoubleClick(object sender, EventArgs e)
        {
            if (sender is DeviceCanvasItem)
            {
                DalvitraDevice dev = ((DeviceCanvasItem)sender).device;
                if (dev != null)
                    OnDeviceSelected?.Invoke(dev);
            }
            else if (sender is wr5CanvasItem)
            {
                wr5CanvasItem wci = (wr5CanvasItem)sender;
                frmWR5Remote frm = new frmWR5Remote();
                frm.Show();
                frm.WR5 = wci.WR5;
                frm.Device = wci.device;
            }
            else if (sender is rd8cCanvasItem)
            {
                IRemotes rem = ((rd8cCanvasItem)sender).device as IRemotes;
                if (rem != null && rem.RD8C != null)
                {
                    frmRD8CRemote frm = new frmRD8CRemote();
                    frm.RD8C = rem.RD8C;
                    frm.Show();
                }
            }
            else if (sender is CanvasItem)
            {
                Form win = propertiesWindowOf((CanvasItem)sender);
                if (win != null)
                {
                    win.Show();
                    win.BringToFront();
                }
            }
        }

        private static Form live(Form f)
        {
            return f == null || f.IsDisposed ? null : f;
        }

        /// <summary>
        /// The item's open properties window, or a new one stored in the item.
        /// </summary>
        private Form propertiesWindowOf(CanvasItem ci)
        {
            switch (ci)
            {
                case ledCanvasItem x:
                    if (live(x.propertiesWindow) == null)
                        x.propertiesWindow = new frmLedProperties { DeviceManager = DeviceManager, CanvasItem = x };
                    return x.propertiesWindow;
                case faderCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case meterCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case muteCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case presetCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case sourceCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case logicOutCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
                case shutdownCanvasItem x: return x.propertiesWindow = live(x.propertiesWindow) ?? frmCanvasItemProperties.Create(x, DeviceManager);
            }
            return null;
        }
        #endregion

        #region Drawing on the canvas itself
        private static Rectangle rectOf(Point a, Point b)
        {
            return new Rectangle(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            switch (_mode)
            {
                case DrawingMode.Selection:
                    if ((ModifierKeys & Keys.Control) != Keys.Control)
                        selectOnly(null);
                    _dragging = true;
                    break;
                case DrawingMode.Line:
                case DrawingMode.Rectangle:
                    _dragging = true;
                    break;
                case DrawingMode.Polygon:
                    _polyPoints.Add(e.Location);
                    break;
            }
            _dragStart = _dragCurrent = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging || (_mode == DrawingMode.Polygon && _polyPoints.Count > 0))
            {
                _dragCurrent = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                if (_mode == DrawingMode.Polygon && _polyPoints.Count > 0)
                {
                    finishPolygon();
                    return;
                }
                _menuPoint = e.Location;
                cMnuNewDev.Show(this, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            bool wasDragging = _dragging;
            _dragging = false;
            Rectangle r = rectOf(_dragStart, e.Location);
            switch (_mode)
            {
                case DrawingMode.Selection:
                    if (wasDragging && r.Width > 0 && r.Height > 0)
                        foreach (Control c in Controls)
                            if (c is CanvasItem && ((CanvasItem)c).isContainedInRec(r))
                                ((CanvasItem)c).select(true);
                    break;
                case DrawingMode.Line:
                    if (wasDragging && (r.Width > 2 || r.Height > 2))
                        addDrawn(new LineCanvasItem(_dragStart.X, _dragStart.Y, e.X, e.Y));
                    break;
                case DrawingMode.Rectangle:
                    if (wasDragging && r.Width > 2 && r.Height > 2)
                        addDrawn(new RectCanvasItem(r.X, r.Y, r.Width, r.Height));
                    break;
                case DrawingMode.Text:
                    textCanvasItem ti = new textCanvasItem();
                    ti.move(e.Location);
                    AddShape(ti, true);
                    ti.showProperties();
                    break;
                case DrawingMode.Image:
                    using (OpenFileDialog o = new OpenFileDialog())
                    {
                        o.CheckFileExists = true;
                        o.Filter = "Image Files (*.jpg;*.bmp;*.png;*.gif)|*.jpg;*.bmp;*.png;*.gif|All Files (*.*)|*.*";
                        o.Title = "Open Image File";
                        if (o.ShowDialog() == DialogResult.OK)
                            AddShape(new ImageCanvasItem(o.FileName, e.X, e.Y), true);
                    }
                    break;
            }
            Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_mode == DrawingMode.Polygon)
                finishPolygon();
        }

        private void finishPolygon()
        {
            if (_polyPoints.Count > 1)
                addDrawn(new PolyCanvasItem(new List<PointF>(_polyPoints)));
            _polyPoints.Clear();
            Invalidate();
        }

        private void addDrawn(CanvasItem item)
        {
            item.LineWeight = CurrentLineWeight;
            AddShape(item, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_displayGrid)
            {
                using (Brush b = new SolidBrush(Color.LightGray))
                    for (int x = GRID_SIZE; x < Width; x += GRID_SIZE)
                        for (int y = GRID_SIZE; y < Height; y += GRID_SIZE)
                            e.Graphics.FillRectangle(b, x, y, 1, 1);
            }
            using (Pen p = new Pen(ForeColor, (int)CurrentLineWeight))
            {
                if (_dragging && _mode == DrawingMode.Line)
                    e.Graphics.DrawLine(p, _dragStart, _dragCurrent);
                else if (_dragging && _mode == DrawingMode.Rectangle)
                    e.Graphics.DrawRectangle(p, rectOf(_dragStart, _dragCurrent));
                else if (_mode == DrawingMode.Polygon && _polyPoints.Count > 0)
                {
                    List<PointF> pts = new List<PointF>(_polyPoints);
                    pts.Add(_dragCurrent);
                    e.Graphics.DrawLines(p, pts.ToArray());
                }
            }
            if (_dragging && _mode == DrawingMode.Selection)
                using (Pen p = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    e.Graphics.DrawRectangle(p, rectOf(_dragStart, _dragCurrent));
        }
        #endregion

        #region New item menu
        private void buildNewDevMenu()
        {
            cMnuNewDev = new ContextMenuStrip();
            ToolStripMenuItem dev = new ToolStripMenuItem("New Offline Device");
            dev.DropDownItems.Add("PE Multi Amp", null, (s, e) => addOfflineDevice(new PEMultiAmpDevice()));
            foreach (CalmeVanConstants.NE_RACKMOUNT_MODEL m in new[] { CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4, CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8, CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8 })
            {
                CalmeVanConstants.NE_RACKMOUNT_MODEL model = m;
                dev.DropDownItems.Add(model.ToString(), null, (s, e) => addOfflineDevice(new NERackmountDevice(model)));
            }
            dev.DropDownItems.Add("NE2424M", null, (s, e) => addOfflineDevice(new NE2424MDevice()));
            cMnuNewDev.Items.Add(dev);

            ToolStripMenuItem prod = new ToolStripMenuItem("Protea Product");
            foreach (ProteaSSCanvasItem.PSS_Products p in Enum.GetValues(typeof(ProteaSSCanvasItem.PSS_Products)))
            {
                ProteaSSCanvasItem.PSS_Products product = p;
                string name = product.ToString().TrimStart('_');
                prod.DropDownItems.Add(name, null, (s, e) => addAtMenuPoint(new ProteaSSCanvasItem(product, name, 0, 0)));
            }
            cMnuNewDev.Items.Add(prod);
            ToolStripMenuItem wr5s = new ToolStripMenuItem("WR5 Remote");
            ToolStripMenuItem rd8cs = new ToolStripMenuItem("RD8C Remote");
            cMnuNewDev.Items.Add(wr5s);
            cMnuNewDev.Items.Add(rd8cs);
            cMnuNewDev.Opening += (s, e) => listRemotes(wr5s, rd8cs);
            cMnuNewDev.Items.Add(new ToolStripSeparator());
            cMnuNewDev.Items.Add("Fader", null, (s, e) => addAtMenuPoint(new faderCanvasItem()));
            cMnuNewDev.Items.Add("Led", null, (s, e) => addAtMenuPoint(new ledCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Meter", null, (s, e) => addAtMenuPoint(new meterCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Mute Button", null, (s, e) => addAtMenuPoint(new muteCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Preset Recall Button", null, (s, e) => addAtMenuPoint(new presetCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Source Button", null, (s, e) => addAtMenuPoint(new sourceCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Logic Out Button", null, (s, e) => addAtMenuPoint(new logicOutCanvasItem(0, 0)));
            cMnuNewDev.Items.Add("Standby Button", null, (s, e) => addAtMenuPoint(new shutdownCanvasItem(0, 0)));
        }

        /// <summary>
        /// The online devices' remotes come and go, so they are listed afresh each time the menu
        /// opens: every WR5 of a device, and the RD8C of each device that has one.
        /// </summary>
        private void listRemotes(ToolStripMenuItem wr5s, ToolStripMenuItem rd8cs)
        {
            wr5s.DropDownItems.Clear();
            rd8cs.DropDownItems.Clear();
            if (DeviceManager != null)
                lock (DeviceManager.devices)
                    foreach (DalvitraDevice dev in DeviceManager.devices.Values)
                    {
                        IRemotes rem = dev as IRemotes;
                        if (rem == null) continue;
                        if (rem.RemotesSupported && rem.Remotes != null)
                            foreach (wr5 w in rem.Remotes.OfType<wr5>())
                                wr5s.DropDownItems.Add(dev.DeviceName + ": " + w.name.TrimEnd('\0', ' '), null, (s, e) => addAtMenuPoint(new wr5CanvasItem(dev, w, 0, 0)));
                        if (rem.RD8CRemotesSupported && rem.RD8C != null && rem.RD8C.RD8CPresent)
                            rd8cs.DropDownItems.Add(dev.DeviceName, null, (s, e) => addAtMenuPoint(new rd8cCanvasItem(dev, 0, 0)));
                    }
            wr5s.Enabled = wr5s.DropDownItems.Count > 0;
            rd8cs.Enabled = rd8cs.DropDownItems.Count > 0;
        }

        private void addOfflineDevice(DalvitraDevice dev)
        {
            addAtMenuPoint(new DeviceCanvasItem(subPresetServer, bulkParameterService, dev));
        }

        private void addAtMenuPoint(CanvasItem item)
        {
            item.move(_menuPoint);
            AddShape(item, true);
        }
        #endregion

        #region Save and load
        public void SaveConfigToXml(XmlTextWriter xmlOut, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            foreach (Control c in Controls)
                if (c is CanvasItem)
                    ((CanvasItem)c).SaveConfigToXml(xmlOut, false, saveDeviceSettings, presetFileName);
        }

        private CanvasItem createItem(string elementName)
        {
            switch (elementName)
            {
                case "LineCanvasItem": return new LineCanvasItem(0, 0, 0, 0);
                case "RectCanvasItem": return new RectCanvasItem(0, 0, 0, 0);
                case "PolyCanvasItem": return new PolyCanvasItem(null);
                case "TextCanvasItem": return new textCanvasItem();
                case "ImageCanvasItem": return new ImageCanvasItem();
                case "DeviceCanvasItem": return new DeviceCanvasItem(subPresetServer, bulkParameterService, null);
                case "FaderCanvasItem": return new faderCanvasItem();
                case "LedCanvasItem": return new ledCanvasItem(0, 0);
                case "MeterCanvasItem": return new meterCanvasItem(0, 0);
                case "MuteCanvasItem": return new muteCanvasItem(0, 0);
                case "PresetCanvasItem": return new presetCanvasItem(0, 0);
                case "SourceCanvasItem": return new sourceCanvasItem(0, 0);
                case "LogicCanvasItem": return new logicOutCanvasItem(0, 0);
                case "ShutdownCanvasItem": return new shutdownCanvasItem(0, 0);
                case "WR5CanvasItem": return new wr5CanvasItem { WR5 = null };
                case "RD8CCanvasItem": return new rd8cCanvasItem();
                case "PSSCanvasItem": return new ProteaSSCanvasItem(ProteaSSCanvasItem.PSS_Products._VCM88E, "", 0, 0);
            }
            return null;
        }

        /// <summary>
        /// The reader stands on the page element; each child element becomes an item. Returns on
        /// the page's end tag, where the manager expects it.
        /// </summary>
        public void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            int depth = xmlIn.Depth;
            if (xmlIn.IsEmptyElement) return;
            xmlIn.Read();
            while (!xmlIn.EOF && !(xmlIn.Depth == depth && xmlIn.NodeType == XmlNodeType.EndElement))
            {
                if (xmlIn.NodeType != XmlNodeType.Element || xmlIn.Depth != depth + 1)
                {
                    xmlIn.Read();
                    continue;
                }
                CanvasItem item = createItem(xmlIn.Name);
                if (item == null)
                {
                    xmlIn.Skip();
                    continue;
                }
                int line = xmlIn.LineNumber, pos = xmlIn.LinePosition;
                hookItem(item);
                item.LoadConfigFromXml(xmlIn, SaveToDevice);
                Controls.Add(item);
                if (xmlIn.LineNumber == line && xmlIn.LinePosition == pos && xmlIn.NodeType == XmlNodeType.Element)
                {
                    xmlIn.Skip();
                    continue;
                }
                while (!xmlIn.EOF && xmlIn.Depth > depth + 1)
                    xmlIn.Read();
                if (xmlIn.Depth == depth + 1 && xmlIn.NodeType == XmlNodeType.EndElement)
                    xmlIn.Read();
            }
            Invalidate();
        }
        #endregion
    }
}
