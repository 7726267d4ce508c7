using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelvoTor;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using Xunit;

namespace Tests
{
    public class BelvoTorCanvasTests
    {
        static List<Canvas> Pages(Control parent, List<Canvas> found = null)
        {
            found = found ?? new List<Canvas>();
            foreach (Control c in parent.Controls)
            {
                if (c is Canvas) found.Add((Canvas)c);
                else Pages(c, found);
            }
            return found;
        }

        static string Save(DalvitraCanvasManager m)
        {
            MemoryStream ms = new MemoryStream();
            m.SaveConfigToStream(ms, new UTF8Encoding(), false, "");
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static void Load(DalvitraCanvasManager m, string xml)
        {
            m.LoadConfigFromStream(new MemoryStream(Encoding.UTF8.GetBytes(xml)), false);
        }

        [Fact]
        public void PagesWithLineRectangleAndTextSurviveSaveClearAndLoad()
        {
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null);
            m.addPage();
            List<Canvas> pages = Pages(m);
            pages[0].AddShape(new LineCanvasItem(10, 20, 110, 60), true);
            pages[0].AddShape(new RectCanvasItem(30, 40, 100, 50), true);
            textCanvasItem t = new textCanvasItem();
            t.move(new System.Drawing.PointF(200, 10));
            t.text = "Stage left";
            pages[0].AddShape(t, true);
            pages[1].AddShape(new RectCanvasItem(5, 5, 20, 20), true);
            string saved = Save(m);

            m.NewCanvasProject();
            Assert.Single(Pages(m));
            Assert.Empty(Pages(m)[0].Controls);

            Load(m, saved);
            pages = Pages(m);
            Assert.Equal(2, pages.Count);
            Assert.IsType<LineCanvasItem>(pages[0].Controls[2]);
            Assert.IsType<RectCanvasItem>(pages[0].Controls[1]);
            Assert.Equal("Stage left", ((textCanvasItem)pages[0].Controls[0]).text);
            Assert.Equal(new System.Drawing.Point(30, 40), pages[0].Controls[1].Location);
            Assert.Single(pages[1].Controls);
            Assert.Equal(saved, Save(m));
        }

        [Fact]
        public void UnknownElementInAPageIsSkippedAndLaterItemsStillLoad()
        {
            string xml = "<DSPCanvasManager Version=\"1.0\"><CanvasManager GridOn=\"True\" AutoAdd=\"True\">"
                + "<CanvasPage Title=\"A\"><FutureItem X=\"1\"><Child /></FutureItem>"
                + "<RectCanvasItem X=\"7\" Y=\"8\" Width=\"20\" Height=\"10\" /></CanvasPage>"
                + "<CanvasPage Title=\"B\"><RectCanvasItem X=\"1\" Y=\"2\" Width=\"3\" Height=\"4\" /></CanvasPage>"
                + "</CanvasManager></DSPCanvasManager>";
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null);
            Load(m, xml);
            List<Canvas> pages = Pages(m);
            Assert.Equal(2, pages.Count);
            Assert.Single(pages[0].Controls);
            Assert.Equal(new System.Drawing.Point(7, 8), pages[0].Controls[0].Location);
            Assert.Single(pages[1].Controls);
        }
        static ToolStripMenuItem Find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m == null) continue;
                if (m.Text == text) return m;
                m = Find(m.DropDownItems, text);
                if (m != null) return m;
            }
            return null;
        }

        [Fact]
        public void OfflineDeviceTileAndAFaderBoundToItSurviveSaveAndLoad()
        {
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null);
            Canvas c = Pages(m)[0];
            foreach (string item in new[] { "NE_RACKMOUNT_8x8", "PE Multi Amp" })
            {
                Find(c.cMnuNewDev.Items, item).PerformClick();
                faderCanvasItem f = new faderCanvasItem();
                f.FaderControlInfo = new canvasFaderControl(((DeviceCanvasItem)c.Controls[0]).device, 2, canvasFaderControl.canvasFaderType.DSP_GAIN);
                c.AddShape(f, true);
            }
            string saved = Save(m);

            Load(m, saved);
            c = Pages(m)[0];
            NERackmountDevice dev = Assert.IsType<NERackmountDevice>(((DeviceCanvasItem)c.Controls[3]).device);
            Assert.Equal(CalmeVan.CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8, dev.Model);
            canvasFaderControl info = (canvasFaderControl)((faderCanvasItem)c.Controls[2]).FaderControlInfo;
            Assert.Equal(2, info.Channel);
            Assert.Equal(canvasFaderControl.canvasFaderType.DSP_GAIN, info.FaderType);
            Assert.Equal(dev.MacAddress_ToString, info.Device.MacAddress_ToString);
            Assert.IsType<PEMultiAmpDevice>(((DeviceCanvasItem)c.Controls[1]).device);
            Assert.IsType<PEMultiAmpDevice>(((faderCanvasItem)c.Controls[0]).FaderControlInfo.Device);
            Assert.Equal(saved, Save(m));
        }

        static void Mouse(Control c, string what, int x, int y)
        {
            typeof(Control).GetMethod("OnMouse" + what, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void DraggingABoundFadersKnobSetsTheGainAndOnlyItsFrameMovesTheTile()
        {
            using (Form form = new Form { Size = new System.Drawing.Size(800, 600) })
            {
                DalvitraCanvasManager m = new DalvitraCanvasManager(null, null) { Dock = DockStyle.Fill };
                form.Controls.Add(m);
                form.Show();
                Canvas c = Pages(m)[0];
                Find(c.cMnuNewDev.Items, "NE_RACKMOUNT_8x8").PerformClick();
                CalmeVan.DalvitraDevice dev = ((DeviceCanvasItem)c.Controls[0]).device;
                faderCanvasItem f = new faderCanvasItem();
                f.FaderControlInfo = new canvasFaderControl(dev, 2, canvasFaderControl.canvasFaderType.DSP_GAIN);
                c.AddShape(f, true);
                f.move(new System.Drawing.PointF(300, 20));
                Application.DoEvents();
                PrineLix.DisplayControls.AVFader knob = (PrineLix.DisplayControls.AVFader)f.Controls[0];
                CalmeVan.Dalvitra_Devices.DalvitraDSP dsp = dev.getDSPFromInChan(2);
                var gain = (CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)dsp.getFunction(dsp.translateHostChannelNumber(2), CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                int y = (int)typeof(PrineLix.DisplayControls.AVFader).GetMethod("ValueToY", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(knob, new object[] { knob.Value });

                Mouse(knob, "Down", 10, y);
                Mouse(knob, "Move", 10, y + 60);
                Mouse(knob, "Up", 10, y + 60);
                Assert.Equal(new System.Drawing.Point(300, 20), f.Location);
                Assert.Equal((knob.Value - 101) / 2.0f, gain.gain);
                Assert.NotEqual(0f, gain.gain);

                float set = gain.gain;
                Mouse(f, "Down", 1, 100);
                Mouse(f, "Move", 41, 130);
                Mouse(f, "Up", 41, 130);
                Assert.Equal(new System.Drawing.Point(340, 50), f.Location);
                Assert.Equal(set, gain.gain);
                form.Close();
            }
        }

        static void DoubleClick(Control tile)
        {
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tile, new object[] { System.EventArgs.Empty });
        }

        /// <summary>A device manager holding the online rackmount "Rack1" with an RD8C and the given remote answers.</summary>
        static CalmeVan.DalvitraDeviceManager OnlineRack(params byte[][] remotes)
        {
            var devMan = new CalmeVan.DalvitraDeviceManager(new CalmeVan.BulkParameterService(new CalmeVan.UDPSocketService()));
            devMan.processNewEthDevice("02-00-00-00-14-01", 14, new List<byte[]> { new byte[] { 0x6E, 5, 0x52, 0x61, 0x63, 0x6B, 0x31 } }
                .Concat(remotes).Concat(new[] { new byte[] { 0x50, 9, 1, 16, 0, 0, 0, 0, 0, 0, 0 } }).ToList(), System.Net.IPAddress.Loopback, 3100);
            return devMan;
        }

        static byte[] Wr5Found(int serial, string name)
        {
            // A device's answer to the remote discovery: which WR5 answered on its RS232 port.
            List<byte> o = new List<byte> { 0xA0, 31, 1, 0xF0, 0, 1, 0x2A, 0x0D, 1, 12, (byte)(serial / 128), (byte)(serial % 128) };
            o.AddRange(Encoding.ASCII.GetBytes(name.PadRight(20)));
            o.Add(0);
            return o.ToArray();
        }

        [Fact]
        public void TheMenusRemoteTilesOfAnOnlineDeviceOpenTheirRemoteWindows()
        {
            var devMan = OnlineRack(Wr5Found(200, "Lobby"));
            CalmeVan.Dalvitra_Devices.IRemotes dev = (CalmeVan.Dalvitra_Devices.IRemotes)devMan.getDevice("02-00-00-00-14-01");
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null) { DeviceManager = devMan };
            Canvas c = Pages(m)[0];
            try
            {
                c.cMnuNewDev.Show(c, System.Drawing.Point.Empty);
                Find(c.cMnuNewDev.Items, "Rack1: Lobby").PerformClick();
                c.cMnuNewDev.Show(c, System.Drawing.Point.Empty);
                Find(Find(c.cMnuNewDev.Items, "RD8C Remote").DropDownItems, "Rack1").PerformClick();
                foreach (Control tile in c.Controls)
                    DoubleClick(tile);

                PrineLix.Remotes.frmWR5Remote wr5 = Application.OpenForms.OfType<PrineLix.Remotes.frmWR5Remote>().Single();
                Assert.Same(dev.Remotes[0], wr5.WR5);
                Assert.Equal(200, wr5.WR5.serialNumber);
                Assert.Same(dev.RD8C, Application.OpenForms.OfType<PrineLix.Remotes.frmRD8CRemote>().Single().RD8C);
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
                    f.Close();
                devMan.dispose();
            }
        }

        [Fact]
        public void ASavedRd8cTileOpensBoundToItsOnlineDevice()
        {
            var devMan = OnlineRack();
            CalmeVan.Dalvitra_Devices.IRemotes dev = (CalmeVan.Dalvitra_Devices.IRemotes)devMan.getDevice("02-00-00-00-14-01");
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null) { DeviceManager = devMan };
            try
            {
                new Form { Controls = { m } }.Show();
                Canvas c = Pages(m)[0];
                c.cMnuNewDev.Show(c, System.Drawing.Point.Empty);
                Find(Find(c.cMnuNewDev.Items, "RD8C Remote").DropDownItems, "Rack1").PerformClick();
                Load(m, Save(m));
                Control tile = Pages(m)[0].Controls.Cast<Control>().Single(t => t.GetType().Name == "rd8cCanvasItem");
                DoubleClick(tile);
                Assert.Same(dev.RD8C, Application.OpenForms.OfType<PrineLix.Remotes.frmRD8CRemote>().Single().RD8C);
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
                    f.Close();
                devMan.dispose();
            }
        }

        [Fact]
        public void Wr5TileKeepsItsSavedSerial()
        {
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null);
            Load(m, "<DSPCanvasManager><CanvasManager><CanvasPage Title=\"A\"><WR5CanvasItem X=\"5\" Y=\"6\">"
                + "<WR5Element Serial=\"77\"><WR5 Serial_Number=\"77\" Name=\"Lobby\" /></WR5Element></WR5CanvasItem></CanvasPage></CanvasManager></DSPCanvasManager>");
            Assert.Contains("Serial_Number=\"77\"", Save(m));
        }

        [Fact]
        public void AResizedImageTileKeepsItsSavedSize()
        {
            string file = Path.GetTempFileName();
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(40, 30))
                b.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            DalvitraCanvasManager m = new DalvitraCanvasManager(null, null);
            Load(m, "<DSPCanvasManager><CanvasManager><CanvasPage Title=\"A\"><ImageCanvasItem X=\"5\" Y=\"6\" Width=\"80\" Height=\"20\" FileName=\""
                + file + "\" /></CanvasPage></CanvasManager></DSPCanvasManager>");
            Assert.Equal(new System.Drawing.Size(80, 20), Pages(m)[0].Controls[0].Size);
        }

        [Fact]
        public void NewProjectClearsTheFocusedCanvasAndATileDoubleClickOpensTheDeviceWindowInTheMainForm()
        {
            using (CymeVan.CymeVan form = new CymeVan.CymeVan())
            {
                form.Show();
                Application.DoEvents();
                Canvas c = Pages(form.MdiChildren[0])[0];
                c.Focus();
                Find(form.MainMenuStrip.Items, "New canvas project").PerformClick();
                c = Pages(form.MdiChildren[0])[0];
                Assert.Empty(c.Controls);

                Find(c.cMnuNewDev.Items, "NE2424M").PerformClick();
                DeviceCanvasItem tile = (DeviceCanvasItem)c.Controls[0];
                DoubleClick(tile);
                Assert.IsType<PrineLix.NE2424M.NE2424MDeviceControl>(tile.device.ControlForm);
                Assert.Same(form, tile.device.ControlForm.MdiParent);
                form.Close();
            }
        }
    }
}
