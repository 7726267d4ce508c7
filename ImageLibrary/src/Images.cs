/*
 * Supplies the application's images, fonts and colors from resources embedded in this assembly,
 * with most bitmaps built on first request and kept in static fields so later calls return the
 * same object. Resource bitmaps are loaded through the type held in ty, so resource names are
 * relative to that type's namespace. Several getters compose new bitmaps: labels drawn over a
 * shared block background, switch graphics drawn over a DIP switch board, or text drawn into
 * colored rectangles. The private constructor, which runs once through ty's initializer, is what
 * creates the product image cache. The ImageList properties fix icon order, and callers use that
 * order as indexes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing.Imaging;

namespace ImageLibrary
{
    /// <summary>
    /// An application's main image resource store
    /// </summary>
    public class Images
    {
        /// <summary>
        /// A cache of bitmap objects created from reading "image stream" resources
        /// </summary>
        private static Dictionary<string, Bitmap> cache;
        /// <summary>
        /// Runs only through the static initializer of ty, which builds one throwaway instance.
        /// That is the only place cache is assigned, so ProductImage works only because ty's
        /// initializer has already run.
        /// </summary>
        private Images()
        {
            cache = new Dictionary<string, Bitmap>();
        }
        /// <summary>
        /// Blends two colors as a weighted average per channel, with integer division that
        /// truncates. For c1=(200,0,0), c2=(0,0,100), i1=3 and i2=1, R=(600+0)/4=150 and
        /// B=(0+100)/4=25. Alpha is dropped, so the result is opaque. If i1+i2 is zero, the
        /// division throws DivideByZeroException.
        /// </summary>
        public static Color FadeColor(Color c1, Color c2, int i1, int i2)
        {
            int r1 = (i1 * c1.R + i2 * c2.R) / (i1 + i2);
            int g1 = (i1 * c1.G + i2 * c2.G) / (i1 + i2);
            int b1 = (i1 * c1.B + i2 * c2.B) / (i1 + i2);
            return Color.FromArgb(r1,g1,b1);

        }
        /// <summary>
        /// The type the images are ... EMBEDDED IN
        /// </summary>
        private static readonly System.Type ty = new Images().GetType();

        /// <summary>
        /// These fonts are sized in pixels rather than points, so the rendered height does not
        /// change with screen DPI.
        /// </summary>
        public static Font REGULAR_LABEL_FONT = new Font("Microsoft Sans Serif", 11.0f, GraphicsUnit.Pixel);
        public static readonly Font BOLD_LABEL_FONT = new Font("Microsoft Sans Serif", 11.0f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font TITLE_FONT = new Font("Microsoft Sans Serif", 16.0f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font AXIS_LABEL_FONT = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Bold, GraphicsUnit.Pixel);
        public static readonly Font AXIS_FONT = new Font("Microsoft Sans Serif", 8.0f, GraphicsUnit.Pixel);

        public static Color LCD_BACK_COLOR = Color.LightBlue;
        public static Color LCD_TEXT_COLOR = Color.MidnightBlue;
        public static Color PANEL_LABEL_COLOR = Color.WhiteSmoke;
        public static Color AXIS_LABEL_COLOR = Color.WhiteSmoke;
        public static Color TITLE_COLOR = Color.MidnightBlue;
        public static Color LABEL_COLOR = Color.MidnightBlue;
        /// <summary>
        /// This is the RGB triple 212,208,200, which marks disabled fields against the white
        /// ENABLED_COLOR.
        /// </summary>
        public static Color DISABLED_COLOR = Color.FromArgb(212, 208, 200);
        public static Color ENABLED_COLOR = Color.White;

   /// <summary>
        /// Gets an image from the resources
        /// </summary>
        /// <param name="name">the name of the resource</param>
        /// <returns></returns>
        public static Bitmap getBitmap(String name)
        {
            // Loads a new Bitmap on every call, with no caching. The name is resolved against the
            // namespace of ty, for example "NxDipSwitch.down.png".
            return new Bitmap(ty, name);
        }
        /// <summary>
        /// The bypass button "BP" in yellow, or blank
        /// </summary>
        private static Bitmap bp;
        private static Bitmap noBp;
        /// <summary>
        /// Both 14x10 bitmaps are built once and shared by every caller, so a caller that disposes
        /// one breaks all later callers. The "BP" version has a yellow background; the other is a
        /// transparent fill with no text.
        /// </summary>
        public static Bitmap getBypassButton(bool bypassState)
        {
            if (bp == null)
            {
                bp = new Bitmap(14,10,PixelFormat.Format32bppPArgb);
                using (Graphics g = Graphics.FromImage(bp))
                {
                    // DrawTextCenteredInColoredRectangle resets SmoothingMode to HighSpeed before
                    // it draws, so this HighQuality setting does not affect the result.
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Images.DrawTextCenteredInColoredRectangle(g, Color.Yellow, Color.Black, "BP", 0, 0, 14, 10);
                }
            }
            if (noBp == null)
            {
                noBp = new Bitmap(14, 10, PixelFormat.Format32bppPArgb);
                using (Graphics g = Graphics.FromImage(noBp))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Images.DrawTextCenteredInColoredRectangle(g, Color.Transparent, Color.Black, "", 0, 0, 14, 10);
                }
            }
            return bypassState ? bp : noBp;
        }


        private static Bitmap DIPSWITCH_BASE;
        private static Bitmap SWITCHOFF;
        private static Bitmap SWITCHON;
        /// <summary>
        /// Entry i is the top-left corner of the switch for bit i, so bit 0 is the rightmost switch
        /// at x=54 and bit 4 is the leftmost at x=14.
        /// </summary>
        private static readonly Point[] switchLocations = { new Point(54, 12), new Point(44, 12), new Point(34, 12), new Point(24, 12), new Point(14, 12) };
        /// <summary>
        /// Holds one cached composite for each 5-bit switch value, 0 through 31.
        /// </summary>
        private static Bitmap[] DIPSWITCH = new Bitmap[0x20];
         
        /// <summary>
        /// DIP switch pcb, with 5 colored switches.
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static Bitmap DipSwitchImage(int n)
        {
            // The three switch resources are loaded together the first time any switch image is
            // requested.
            if (DIPSWITCH_BASE == null)
            {
                DIPSWITCH_BASE = new Bitmap(ty, "NxDipSwitch.dipswitch.png");
                SWITCHOFF = new Bitmap(ty, "NxDipSwitch.down.png");
                SWITCHON = new Bitmap(ty, "NxDipSwitch.up.png");
            }
            // Keeps only the low five bits, so any int maps to a valid slot. For example, 37
            // becomes 5, and -1 becomes 31 (all switches on).
            n = n & 0x1F;
            if (DIPSWITCH[n] == null)
            {
                // Draws on a copy so that the shared base bitmap stays unchanged for the other 31
                // combinations.
                Bitmap image = new Bitmap(DIPSWITCH_BASE);
                using (Graphics gr = Graphics.FromImage(image))
                {
                    gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                    gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(DIPSWITCH_BASE, new Point(0, 0));
                    for (int i = 0; i < 5; i++)
                    {
                        // Tests bit i to choose the up or down graphic. For n=5 (binary 00101),
                        // the switches at (54,12) and (34,12) are up and the other three are down.
                        gr.DrawImage(((n >> i) & 1) == 1 ? SWITCHON : SWITCHOFF, switchLocations[i]);
                    }
                }
                DIPSWITCH[n] = image;
            }
            return DIPSWITCH[n];
        }
        /// <summary>
        /// Platform-A dip switch image panel
        /// </summary>
        private static Bitmap NX_A_DIPSWITCH_KEY;
        public static Bitmap Nx_A_DipSwitchKey
        {
            get
            {
                // Loads the bitmap on first access and returns the same instance afterwards.
                return NX_A_DIPSWITCH_KEY = NX_A_DIPSWITCH_KEY ?? new Bitmap(ty, "NxDipSwitch.Platform-A-Key.png");
            }
        }
        /// <summary>
        /// Platform-BC dip switch image panel
        /// </summary>
        private static Bitmap NX_BC_DIPSWITCH_KEY;
        public static Bitmap Nx_BC_DipSwitchKey
        {
            get
            {
                return NX_BC_DIPSWITCH_KEY = NX_BC_DIPSWITCH_KEY ?? new Bitmap(ty, "NxDipSwitch.Platform-BC-Key.png");
            }
        }
        private static Bitmap FADER_AV;
        /// <summary>
        /// EQ Slider fader "eqfader.png"
        /// </summary>
        private static Bitmap FADER_EQ;
        /// <summary>
        /// Loaded once on the first call; later calls return the cached bitmap.
        /// </summary>
        public static Bitmap getEQFader() { return FADER_EQ ?? (FADER_EQ = new Bitmap(ty, "Faders.eqfader.png")); }
        /// <summary>
        /// AV Slider fader "slider.png"
        /// </summary>
        public static Bitmap AVFader { get { return FADER_AV ?? (FADER_AV = new Bitmap(ty, "Faders.slider.png")); } }
        /// <summary>
        /// generic block icons
        /// </summary>
        private static Bitmap MULTILIM;
        private static Bitmap AUTOLEV;
        private static Bitmap GEQ28;
        private static Bitmap GEQ31;
        private static Bitmap GAIN;
        private static Bitmap X2;
        private static Bitmap X3;
        private static Bitmap X4;
        private static Bitmap HPF;
        private static Bitmap LPF;
        private static Bitmap HPFLPF;
        private static Bitmap METER;
        private static Bitmap DVCA;
        private static Bitmap GATE;
        private static Bitmap BASE_DELAY;
        private static Bitmap EXTRA_DELAY;
        private static Bitmap LIMITER_COMP;
        private static Bitmap PEQ10;
        private static Bitmap PEQ6;
        private static Bitmap PEQ4;
        private static Bitmap PEQ2;
        private static Bitmap PEQ15;
        private static Bitmap SIG_GEN;
        private static Bitmap GRAY_BKGND;
        private static Bitmap UNKNOWN;
        private static Bitmap CLIP_LIM;
        private static Bitmap MIXER;
        private static Bitmap REMOTEGAIN;
        private static Bitmap WR5ATTEN;
        private static Bitmap DUCKER;
        private static Bitmap PREAMP;
        private static Bitmap FBS;
        private static Bitmap ANC;
        private static Bitmap FIR;
        public static Bitmap getGrayBackground()
        {
            // Loaded once on the first call and shared by every caller.
            return GRAY_BKGND ?? (GRAY_BKGND = new System.Drawing.Bitmap(ty, "Backgrounds.greybkg.png"));
        }
        /// <summary>
        /// Generates an image with the given resource as the graphical base
        /// and the text overlaid at the top of the and centered. 
        /// 
        /// The text should be relatively short, like 5 characters unless the
        /// base's resource with is greater than 80 pixels.
        /// </summary>
        /// <param name="resourceName">The resource to use as the base image</param>
        /// <param name="text">the text string</param>
        /// <returns></returns>
        private static Bitmap generateDspIcon(string resourceName, string text)
        {
            // The block resource sets the icon size, because bmp is a copy of it. blockBase is
            // drawn first as a background, and the block is then drawn over it at the origin.
            Bitmap blk = new Bitmap(ty, resourceName);
            Bitmap bb = new Bitmap(ty, "DSPBlocks.blockBase.png");
            Bitmap bmp = new Bitmap(blk);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                g.TextContrast = 0;
                g.DrawImage(bb, new Point(0, 0));
                g.DrawImage(blk, new Point(0, 0));
                // A Font built from a family and a size uses points as its unit, unlike the
                // pixel-sized fonts declared above.
                using (Font f = new Font(new FontFamily("Microsoft Sans Serif"), 5.75f, FontStyle.Bold))
                {
                    // Measures the label with wrapping limited to the icon width, then centers it
                    // horizontally on the top edge. For a 60-pixel-wide icon and a 20-pixel label,
                    // x = 30 - 10 = 20.
                    SizeF strSize = g.MeasureString(text, f, bmp.Size.Width, StringFormat.GenericTypographic);
                    float x = (((float)bmp.Size.Width) / 2.0f) - (strSize.Width / 2.0f);
                    g.DrawString(text, f, Brushes.Black, x, 0, StringFormat.GenericTypographic);
                }
            }
            return bmp;
        }
        /// <summary>
        /// Each getter below builds its icon on the first call and caches it in its own field. The
        /// base and extra delay icons both carry the label "DELAY", but they use different block
        /// resources.
        /// </summary>
        public static Bitmap getHPFLPF() { return HPFLPF ?? (HPFLPF = generateDspIcon("DSPBlocks.hpflpf.png", "H/LPF")); }
        public static Bitmap getFBS() { return FBS ?? (FBS = generateDspIcon("DSPBlocks.fbs.png", "FBS")); }
        public static Bitmap getMixer() { return MIXER ?? (MIXER = generateDspIcon("DSPBlocks.mixer.png", "MIX")); }
        /// <summary>
        /// The unknown block gets an empty label, so only the graphics appear.
        /// </summary>
        public static Bitmap getunknown() { return UNKNOWN ?? (UNKNOWN = generateDspIcon("DSPBlocks.unkownBlk.png", "")); }
        public static Bitmap getMultiLim() { return MULTILIM ?? (MULTILIM = generateDspIcon("DSPBlocks.MultiLimiter.png", "MultiLim")); }
        public static Bitmap getClipLim() { return CLIP_LIM ?? (CLIP_LIM = generateDspIcon("DSPBlocks.ClipLimiter.png", "CLIP")); }
        public static Bitmap getdvca() { return DVCA?? (DVCA = generateDspIcon("DSPBlocks.dvca.png", "DVCA")); }
        public static Bitmap getGeq28() { return GEQ28 ?? (GEQ28 = generateDspIcon("DSPBlocks.geq.png", "GEQ28")); }
        public static Bitmap getGeq31() { return GEQ31 ?? (GEQ31 = generateDspIcon("DSPBlocks.geq31.png", "GEQ31")); }
        public static Bitmap getWR5Atten() { return WR5ATTEN ?? (WR5ATTEN = generateDspIcon("DSPBlocks.wr5AttenBlock.png", "WR5")); }
        public static Bitmap getRemoteGain() { return REMOTEGAIN ?? (REMOTEGAIN = generateDspIcon("DSPBlocks.remoteGain.png", "RGAIN")); }
        public static Bitmap getGain() { return GAIN ?? (GAIN = generateDspIcon("DSPBlocks.gain.png", "GAIN")); }
        public static Bitmap getX2() { return X2 ?? (X2 = generateDspIcon("DSPBlocks.Cross2.png", "XO2")); }
        public static Bitmap getX3() { return X3 ?? (X3 = generateDspIcon("DSPBlocks.Cross3.png", "XO3")); }
        public static Bitmap getX4() { return X4 ?? (X4 = generateDspIcon("DSPBlocks.Cross4.png", "XO4")); }
        public static Bitmap getHpf() { return HPF ?? (HPF = generateDspIcon("DSPBlocks.hpfBlock.png", "HPF")); }
        public static Bitmap getLpf() { return LPF ?? (LPF = generateDspIcon("DSPBlocks.lpfBlock.png", "LPF")); }
        public static Bitmap getBaseDelay() { return BASE_DELAY ?? (BASE_DELAY = generateDspIcon("DSPBlocks.sdelay.png", "DELAY")); }
        public static Bitmap getXtraDelay() { return EXTRA_DELAY ?? (EXTRA_DELAY = generateDspIcon("DSPBlocks.ldelay.png", "DELAY")); }
        public static Bitmap getPeq15() { return PEQ15 ?? (PEQ15 = generateDspIcon("DSPBlocks.peq15.png", "PEQ15")); }
        public static Bitmap getPeq2() { return PEQ2?? (PEQ2 = generateDspIcon("DSPBlocks.peq2.png", "PEQ2")); }
        public static Bitmap getPeq4() { return PEQ4 ?? (PEQ4 = generateDspIcon("DSPBlocks.peq4.png", "PEQ4")); }
        public static Bitmap getPeq6() { return PEQ6 ?? (PEQ6 = generateDspIcon("DSPBlocks.peq6.png", "PEQ6")); }
        public static Bitmap getPeq10() { return PEQ10 ?? (PEQ10 = generateDspIcon("DSPBlocks.peq10.png", "PEQ10")); }
        public static Bitmap getSigGen() { return SIG_GEN?? (SIG_GEN = generateDspIcon("DSPBlocks.signalGenBlock.png", "SIG")); }
        public static Bitmap getLimiterComp() { return LIMITER_COMP ?? (LIMITER_COMP = generateDspIcon("DSPBlocks.Limiter.png", "COMP")); }
        public static Bitmap getMeter() { return METER?? (METER = generateDspIcon("DSPBlocks.meter.png", "METER")); }
        public static Bitmap getGate() { return GATE ?? (GATE = generateDspIcon("DSPBlocks.gate.png", "GATE")); }
        public static Bitmap getAutoLev() { return AUTOLEV ?? (AUTOLEV = generateDspIcon("DSPBlocks.AutoLeveler.png", "LEVEL")); }
        public static Bitmap getDucker() { return DUCKER ?? (DUCKER = generateDspIcon("DSPBlocks.ducker.png", "DUCK")); }
        public static Bitmap getPreamp() { return PREAMP ?? (PREAMP = generateDspIcon("DSPBlocks.preamp.png", "PRE")); }
        public static Bitmap getANC() { return ANC ?? (ANC = generateDspIcon("DSPBlocks.ANC.png", "ANC")); }
        public static Bitmap getFIR() { return FIR?? (FIR = generateDspIcon("DSPBlocks.fir.png", "FIR")); }
        private static Bitmap DALVITRA_LOGO_WHITE;
        private static Bitmap DALVITRA_LOGO_BLACK;
        private static Bitmap NE_LOGO;
        private static Bitmap DALVITRA_LOGO_SMALL_BLACK;
        private static Icon DALVITRA_ICON;
        /// <summary>
        /// Loaded once as an Icon, not a Bitmap, so the reflection dump skips this getter.
        /// </summary>
        public static Icon getDalvitraIcon() { return DALVITRA_ICON ?? (DALVITRA_ICON = new Icon(ty, "Icons.dalvitra.ico")); }
        /// <summary>
        /// A resized copy of the cached black logo, scaled to 127x24 pixels. Calling it also loads
        /// the full-size logo if that has not happened yet.
        /// </summary>
        public static Bitmap getDalvitraBlackLogoSmall() { return DALVITRA_LOGO_SMALL_BLACK ?? (DALVITRA_LOGO_SMALL_BLACK = new Bitmap(getDalvitraBlackLogo(), new Size(127, 24))); }
        public static Bitmap getDalvitraWhiteLogo() { return DALVITRA_LOGO_WHITE ?? (DALVITRA_LOGO_WHITE = new Bitmap(ty, "Logo.ashlogo_whitered-sm.bmp")); }
        public static Bitmap getDalvitraBlackLogo() { return DALVITRA_LOGO_BLACK ?? (DALVITRA_LOGO_BLACK = new Bitmap(ty, "Logo.ashlogo_blkred-sm.bmp")); }
        public static Bitmap getNELogo() { return NE_LOGO?? (NE_LOGO = new Bitmap(ty, "Logo.NE_Logo.bmp")); }
        private static Bitmap FULCRUM_LOGO;
        private static Bitmap FULCRUM_ICON;
        public static Bitmap getFulcrumLogo()
        {
            return FULCRUM_LOGO?? (FULCRUM_LOGO = new Bitmap(ty, "Logo.fulcrum-logo.png"));
        }
        public static Bitmap getFulcrumIcon()
        {
            return FULCRUM_ICON?? (FULCRUM_ICON = new Bitmap(ty, "Logo.fulcrum-icon.png"));
        }

        private static ImageList TREE_IMAGES;
        public static ImageList TreeImages
        {
            get
            {
                // Each image's position in this list is the index that tree nodes use, so adding
                // or removing an entry shifts every later index. The list holds 36 entries,
                // numbered 0 to 35. Some icons appear more than once: amp.ico at 1 and 10,
                // folderopen.ico at 3, 4 and 11, and the rack set at 17–21 and again at 22–26.
                if (TREE_IMAGES == null)
                {

                    // A new ImageList scales everything it holds to its default 16x16 ImageSize,
                    // because ImageSize is not changed here.
                    TREE_IMAGES = new ImageList();
                    TREE_IMAGES.Images.Add(new Bitmap(ty, "Icons.OPENFOLD.BMP")); // 0
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.onlinenet.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.folderopen.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.folderopen.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp_redpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp_withoutcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp_withoutpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp_x.ico"));  // 8
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.notok.ico"));  // 9
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Amp.amp.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.folderopen.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.AmpDSP.ampDSP.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.AmpDSP.ampDSP_redpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.AmpDSP.ampDSP_withoutcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.AmpDSP.ampDSP_withoutpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.AmpDSP.ampDSP_x.ico")); // 16
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_redpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_withoutcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_withoutpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_x.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_redpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_withoutcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_withoutpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NERackmount.neRack_x.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Remotes.wr5.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NE2424M.ne2424M.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NE2424M.ne2424M_redpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NE2424M.ne2424M_withoutcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NE2424M.ne2424M_withoutpipe.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.NE2424M.ne2424M_x.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Remotes.rd8c.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.usbIcon.ico"));
                    TREE_IMAGES.Images.Add(new Icon(ty, "Icons.Crossover.Crossover.ico"));

                }
                return TREE_IMAGES;
            }
        }

        private static ImageList STD_IL;
        public static ImageList Standard_ImageList
        {
            get
            {
                if (STD_IL == null)
                {
                    // Index order here is 0 control, 1 security, 2 properties.
                    STD_IL = new ImageList();
                    STD_IL.Images.Add(new Icon(ty, "Icons.control.ico"));
                    STD_IL.Images.Add(new Bitmap(ty, "Icons.security.bmp"));
                    STD_IL.Images.Add(new Icon(ty, "Icons.properties.ico"));
                }
                return STD_IL;
            }
        }

        private static ImageList MNU_IL;
        public static ImageList menu_ImageList
        {
            get
            {
                if (MNU_IL == null)
                {
                    // The seven entries are referred to by index 0–6. paste.ico fills both 1 and
                    // 2.
                    MNU_IL = new ImageList();
                    MNU_IL.Images.Add(new Icon(ty, "Icons.copy.ico")); // 0
                    MNU_IL.Images.Add(new Icon(ty, "Icons.paste.ico")); // 1
                    MNU_IL.Images.Add(new Icon(ty, "Icons.paste.ico")); // 2
                    MNU_IL.Images.Add(new Bitmap(ty, "Icons.OpenFolder.png")); // 3
                    MNU_IL.Images.Add(new Bitmap(ty, "Icons.Save.png")); // 4
                    MNU_IL.Images.Add(new Bitmap(ty, "Icons.Document.png")); // 5
                    MNU_IL.Images.Add(new Icon(ty, "Icons.ashlysmall.ico")); // 6
                }
                return MNU_IL;
            }
        }

        public static Bitmap ProductImage(string name)
        {
            // The cache key is the full resource name, so "X100" becomes "Products.X100.png". A
            // null name gives "Products..png", because concatenation treats null as empty.
            name = "Products." + name + ".png";
            if (!cache.ContainsKey(name))
            {
                Bitmap image;
                // If the resource cannot be loaded, this catch builds a 500x90 placeholder that
                // shows the resource name. The placeholder is cached too, so a missing product is
                // attempted only once and every later call returns the same placeholder.
                try
                {
                    image = new Bitmap(ty, name);
                }
                catch (Exception)
                {
                    image = new Bitmap(500, 90);
                    using (Graphics q = Graphics.FromImage(image))
                    {
                        q.DrawString(name, SystemFonts.MenuFont, SystemBrushes.InfoText, 10.0f, 10.0f);
                    }
                }
                cache[name] = image;
            }
            return cache[name];
        }

        private static void DrawTextCenteredInColoredRectangle(Graphics g, Color backgroundColor, Color textColor, String text, int x, int y, int width, int height)
        {
            // The font's pixel size equals the rectangle height, so the text fills roughly the
            // full height. In the 14x10 bypass button, the font is 10 pixels.
            using (Font f = new Font("Microsoft Sans Serif", height, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                using (SolidBrush b = new SolidBrush(backgroundColor))
                {
                    using (SolidBrush bb = new SolidBrush(textColor))
                    {
                        // These settings stay in effect on the caller's Graphics after this method
                        // returns.
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                        g.FillRectangle(b, x, y, width, height);
                        g.TextContrast = 0;
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        SizeF strSize = g.MeasureString(text, f, width, StringFormat.GenericTypographic);
                        // Centers the text on both axes. For width 14 and a measured text width of
                        // 8, nx = x + 7 - 4 = x + 3.
                        float nx =  x + (((float)width) / 2.0f) - (strSize.Width / 2.0f);
                        float ny = y + (((float)height) / 2.0f) - (strSize.Height / 2.0f);
                        g.DrawString(text, f, bb, nx, ny, StringFormat.GenericTypographic);
                    }
                }
            }
        }
        
        private static void drawLinkGroupImage(Graphics g1, Color linkColor, Color textColor, int number, int x, int y, int width, int height)
        {
            // Any number below zero means no group, and nothing is drawn. Numbers are zero-based
            // but shown one-based, so 0 displays as "1".
            if (number > -1)
            {
                string text = (number + 1).ToString();
                DrawTextCenteredInColoredRectangle(g1, linkColor, textColor, text, x, y, width, height);
            }
        }
        /// <summary>
        /// Chooses black or white text from the link color, so the group number stays legible on
        /// any background.
        /// </summary>
        public static void drawLinkGroupImage(Graphics g1, Color linkColor, int number, int x, int y, int width, int height)
        {
            Color tc = Images.ReadableTextColorFromBackgroundColor(linkColor);
            drawLinkGroupImage(g1, linkColor, tc, number, x, y, width, height);
        }
        /// <summary>
        /// Determine the perceived brightness of the color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private static float GetPerceivedBrightness(Color color)
        {
        // Weights the channels with the Rec. 709 luma coefficients on a 0–1 scale; alpha is
        // ignored. Yellow (255,255,0) gives 0.2126 + 0.7152 = 0.9278, while pure blue gives only
        // 0.0722.
        return (((float)color.R / 255.0f) * 0.2126f +
                 ((float)color.G / 255.0f) * 0.7152f +
                 ((float)color.B / 255.0f) * 0.0722f);
        }
        /// <summary>
        /// At the 0.6 threshold, yellow (0.93) gets black text and blue (0.07) gets white text.
        /// </summary>
        public static Color ReadableTextColorFromBackgroundColor(Color color)
        {
            var brightness = GetPerceivedBrightness(color);

            // If the background is too dark then return white
            return brightness < 0.6f ? Color.White : Color.Black;
        }

        private static void SaveBitmap(Bitmap bitmap, string pathname, String name)
        {
            // The path is joined by plain concatenation, so pathname must already end with a
            // directory separator.
            bitmap.Save(pathname + name + ".png", ImageFormat.Png);
        }
        /// <summary>
        /// Saves every public static parameterless method's Bitmap result into the given folder
        /// </summary>
        /// <param name="pathname"></param>
        private static void DumpReflectedImages(String pathname)
        {
            // DeclaredOnly limits the search to methods declared on Images. GetMethods also
            // returns property getters such as get_AVFader, so those images are saved under the
            // accessor name. Methods that take parameters, such as DipSwitchImage and
            // ProductImage, are excluded here.
            MethodInfo[] minfo = typeof(Images).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            foreach (MethodInfo mi in minfo)
            {
                var name = mi.Name;
                var parms = mi.GetParameters();
                if ((parms.Length == 0) && (mi.ReturnType == typeof(Bitmap)))
                {
                    // Invoking a getter also triggers its lazy creation, so every cached image
                    // exists after the dump.
                    Bitmap b = (Bitmap)mi.Invoke(null, null);
                    SaveBitmap(b, pathname, name);
                }

            }
        }
        public static void DumpAllImages()
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The separator is added here because SaveBitmap only concatenates. If the dialog
                // is cancelled, nothing is written.
                var path = folderBrowserDialog1.SelectedPath + "\\";
                DumpReflectedImages(path);
                // The bypass and DIP switch images take an argument, so the reflection pass cannot
                // reach them. They are saved explicitly here, including all 32 switch
                // combinations.
                SaveBitmap(getBypassButton(false), path, "getBypassButton-false");
                SaveBitmap(getBypassButton(true), path, "getBypassButton-true");
                for (int i = 0; i < 32; i++)
                {
                    SaveBitmap(DipSwitchImage(i), path, "DipSwitchImage-" + i);
                }
            }
        }
    }
}
