using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BelvoTor;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.NERackmount;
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
            Assert.IsType<LineCanvasItem>(pages[0].Controls[0]);
            Assert.IsType<RectCanvasItem>(pages[0].Controls[1]);
            Assert.Equal("Stage left", ((textCanvasItem)pages[0].Controls[2]).text);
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
            Find(c.cMnuNewDev.Items, "NE_RACKMOUNT_8x8").PerformClick();
            DeviceCanvasItem tile = (DeviceCanvasItem)c.Controls[0];
            faderCanvasItem f = new faderCanvasItem();
            f.FaderControlInfo = new canvasFaderControl(tile.device, 2, canvasFaderControl.canvasFaderType.DSP_GAIN);
            c.AddShape(f, true);
            string saved = Save(m);

            Load(m, saved);
            c = Pages(m)[0];
            NERackmountDevice dev = Assert.IsType<NERackmountDevice>(((DeviceCanvasItem)c.Controls[0]).device);
            Assert.Equal(CalmeVan.CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8, dev.Model);
            canvasFaderControl info = (canvasFaderControl)((faderCanvasItem)c.Controls[1]).FaderControlInfo;
            Assert.Equal(2, info.Channel);
            Assert.Equal(canvasFaderControl.canvasFaderType.DSP_GAIN, info.FaderType);
            Assert.Equal(dev.MacAddress_ToString, info.Device.MacAddress_ToString);
            Assert.Equal(saved, Save(m));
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
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tile, new object[] { System.EventArgs.Empty });
                Assert.IsType<PrineLix.NE2424M.NE2424MDeviceControl>(tile.device.ControlForm);
                Assert.Same(form, tile.device.ControlForm.MdiParent);
                form.Close();
            }
        }
    }
}
