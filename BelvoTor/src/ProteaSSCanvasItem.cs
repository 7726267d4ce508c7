/*
 * Shows an embedded product image with a name label on the canvas, and launches the external
 * PSS.exe for that product. Setting Product loads the image and sizes the control to fit it. A
 * double-click, or the right-click launch item, searches for PSS.exe and offers to run a bundled
 * installer if it is missing. It then starts the program with a product switch. SaveConfigToXml
 * writes a PSSCanvasItem element that LoadConfigFromXml reads back.
 */
using ImageLibrary;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace BelvoTor
{
    internal class ProteaSSCanvasItem : CanvasItem
    {
        public enum PSS_Products
        {
            _2424M,
            _424C,
            _424D,
            _VCM88E,
            _424G,
            _424GS,
            _224GS,
            _424PS,
            _224PS
        }

        /// <summary>
        /// Set only through Product, so that the image and the size stay in step with it.
        /// </summary>
        private PSS_Products _product;

        /// <summary>
        /// Null until Product is set to a value that has an image.
        /// </summary>
        private Image _image = null;

        private string _name = "";

        public ProteaSSCanvasItem(PSS_Products prod, string txt, float xs, float ys)
        {
            // Product loads the image and sizes the control first; the float coordinates are then
            // truncated, so 12.7 becomes 12.
            Product = prod;
            _name = txt;
            Location = new Point((int)xs, (int)ys);
        }

        public PSS_Products Product
        {
            get
            {
                return _product;
            }
            set
            {
                _product = value;
                // Bitmap(Type, string) reads a resource embedded in the type's assembly, with the
                // name resolved against the type's namespace. _VCM88E falls to default, so _image
                // and the size keep what they held before.
                switch (_product)
                {
                    default:
                        break;
                    case PSS_Products._224GS:
                    case PSS_Products._224PS:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.224ps-f.jpg");
                        break;
                    case PSS_Products._2424M:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.p2424m-f.jpg");
                        break;
                    case PSS_Products._424C:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.424c-f.jpg");
                        break;
                    case PSS_Products._424D:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.424d-f.jpg");
                        break;
                    case PSS_Products._424G:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.424g-f.jpg");
                        break;
                    case PSS_Products._424GS:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.424gs-f.jpg");
                        break;
                    case PSS_Products._424PS:
                        _image = new Bitmap(typeof(ProteaSSCanvasItem), "Images.424ps-f.jpg");
                        break;
                }

                // The extra 16 pixels hold the name label, so a 100x60 image gives a 100x76 item.
                if (_image != null)
                {
                    Width = _image.Width; Height = _image.Height + 16;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while drawing skips the remaining drawing steps, but base.OnPaint runs
            // either way.
            try
            {
                e.Graphics.Clear(BackColor);
                e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
                using (var brush = new SolidBrush(Color.Black))
                {
                    e.Graphics.DrawString(_name, Images.REGULAR_LABEL_FONT, brush, 1, 1 + _image.Height + 1);
                }
            }
            catch (Exception)
            {
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Searches all subfolders and returns the first path Directory.GetFiles lists, or null;
        /// filename may contain wildcards.
        /// </summary>
        string FirstMatchingFileInsideFolder(string folder, string filename) 
            => Directory.GetFiles(folder, filename, SearchOption.AllDirectories).FirstOrDefault();

        /// <summary>
        /// GetFolderPath returns an empty string for a folder that does not exist, and that case
        /// yields null without searching.
        /// </summary>
        string FirstMatchingFileInsideFolder(Environment.SpecialFolder folder, string filename) =>
            Environment.GetFolderPath(folder) == "" ? null : FirstMatchingFileInsideFolder(Environment.GetFolderPath(folder), filename);

        /// <summary>
        /// The search root is the running assembly's directory, taken from its CodeBase URI as a
        /// local path.
        /// </summary>
        string FirstMatchingFileInsideFolder(string filename) {
            var folder = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
            var folderName = Path.GetDirectoryName(folder.LocalPath);
            return FirstMatchingFileInsideFolder(folderName, filename);
        }

        /// <summary>
        /// Tries the executable under the program folder, then a shortcut in the user's Start Menu,
        /// then one in the all-users Start Menu, and returns null if all three fail.
        /// </summary>
        string FindPSS() =>
            FirstMatchingFileInsideFolder("PSS.exe") ??
            FirstMatchingFileInsideFolder(Environment.SpecialFolder.StartMenu, "DSP System Software.lnk") ??
            FirstMatchingFileInsideFolder(Environment.SpecialFolder.CommonStartMenu, "DSP System Software.lnk");
        /// <summary>
        /// Several products share a switch: _424G, _424GS and _224GS all pass /g. An unlisted value
        /// passes an empty argument.
        /// </summary>
        static string ProductSpecificArgument(PSS_Products product) {
            switch (product) {
                case PSS_Products._424C:  return "/c";
                case PSS_Products._424D:  return "/d";
                case PSS_Products._424G:  return "/g";
                case PSS_Products._424GS: return "/g";
                case PSS_Products._424PS: return "/p";
                case PSS_Products._2424M: return "/m";
                case PSS_Products._224GS: return "/g";
                case PSS_Products._224PS: return "/p";
                case PSS_Products._VCM88E: return "/ve";
                default: return "";
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            var path = FindPSS();
            if (path is null) { 
                // Maybe we never installed the PSS.exe file? There's
                // an installer for PSS in our folder...
                var installer_path = FirstMatchingFileInsideFolder("PSS-Installer_*.exe");
                // No or Cancel returns at once, so base.OnDoubleClick is not raised on that path.
                if (installer_path is object) 
                {
                    if (MessageBox.Show($"DSP System Software (PSS.exe) is not installed.\nWould you like to install it now?", 
                            "Install Protea System Software?", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                    {
                        // Process.Start may return null, hence the null-conditional call. Waiting
                        // for exit lets the second search see the installed files, and if it still
                        // finds nothing, nothing is launched.
                        var process = Process.Start(installer_path);
                        process?.WaitForExit();
                        // Lets check again, shall we?
                        path = FindPSS();
                    }
                    else
                    {
                        return;
                    }

                }
                else { // No PSS.exe? No.
                    MessageBox.Show("Unable to find Protea System Software (PSS.exe) or its installer.", 
                        "Unable to run Protea System Software.");
                    return;
                }
            }
            if (path is object)
            {
                try
                {
                    // A failure to start is shown in a message box instead of leaving the handler.
                    Process.Start(path, ProductSpecificArgument(Product));
                }
                catch (Exception ioex)
                {
                    MessageBox.Show($"Unable to launch Protea System Software.\n\nPath: {path}\n\nError: {ioex.Message}", "Unable to launch Protea System Software");
                }
            }
            base.OnDoubleClick(e);
        }

        public override string CanvasItemName
        {
            get
            {
                return "PSS";
            }
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("PSSCanvasItem");
            // A copy writes no X or Y, only the name and the product.
            if (!copy) { xmlOut.WriteAttributeString("X", Location.X.ToString()); xmlOut.WriteAttributeString("Y", Location.Y.ToString()); }
            xmlOut.WriteAttributeString("Name", _name);
            // The enum name, for example _424C, is what Enum.TryParse reads back on load.
            xmlOut.WriteAttributeString("Product", _product.ToString());
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // Advances at most one node to reach the element; any other element is left unread.
            if (xmlIn.Name != "PSSCanvasItem") xmlIn.Read();
            if (xmlIn.Name == "PSSCanvasItem")
            {
                // ReadFrom consumes the whole element and leaves the reader on the node after it.
                XElement xeItem = XNode.ReadFrom(xmlIn) as XElement;
                if (xeItem != null)
                {
                    SetLocationFromXElement(xeItem);

                    XAttribute xaName = xeItem.Attribute("Name");
                    if (xaName != null) _name = (string)xaName;

                    // A missing or unknown Product makes TryParse fail, which keeps the current
                    // image and size. A valid value reloads both.
                    if (Enum.TryParse((string)xeItem.Attribute("Product"), out PSS_Products product)) {
                        Product = product;
                    }
                }
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenuStrip cmenu = new ContextMenuStrip();
                cmenu.Items.Add(new ToolStripMenuItem("Launch Protea System Software", null, _onControlSurfaceClick));
                cmenu.Items.Add(new ToolStripSeparator());
                cmenu.Items.Add(new ToolStripMenuItem("Delete", null, _onDeleteClick));

                cmenu.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The item is removed from its parent's controls before it is disposed.
        /// </summary>
        private void _onDeleteClick(object sender, EventArgs e)
        {
            Parent?.Controls.Remove(this);
            Dispose();
        }

        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            // The menu's EventArgs go to OnDoubleClick, so the base double-click event is raised
            // unless the install prompt is declined.
            OnDoubleClick(e);
        }
    }
}
