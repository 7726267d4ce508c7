/*
 * Builds a compact amplifier channel strip by reshaping an inherited channel control into a narrow
 * column with smaller fonts. InitializeComponent lets the base create and wire its controls first,
 * then moves, resizes and restyles them here. init adds two LED indicators whose positions are
 * computed from the already placed mute panel, polarity panel and current meter. OnPaint then
 * draws by hand all the static captions and meter scale numbers, relative to the same inherited
 * controls. A small public method lets outside code replace the front attenuator caption.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using CalmeVan.Dalvitra_Devices.Amp;
using PrineLix.Amp;


namespace PrineLix.PEMultiAmp
{
   /// <summary>
   /// Adds no state of its own beyond one font size constant; every control, brush, font and format
   /// object it touches is inherited from AmpChannelCtrl.
   /// </summary>
   internal class SmlAmpChannel : AmpChannelCtrl
   {
      /// <summary>
      /// Font height in pixels, not points, because every font built from it uses
      /// GraphicsUnit.Pixel, so text size does not scale with screen DPI; the polarity button uses
      /// FontSz + 4, i.e. 14 px.
      /// </summary>
      private const int FontSz = 10;




      /// <summary>
      /// Both constructors only pass through to the base; all layout work happens in the init and
      /// InitializeComponent overrides below.
      /// </summary>
      public SmlAmpChannel ()
         : base ()
      {

      }

      public SmlAmpChannel ( AmpChannel channel )
         : base ( channel )
      {
      }

      /// <summary>
      /// Must run after pnlMute, pnlPol and meterCurrentCh1 have their final positions, since the
      /// LED coordinates are read from them once here and are not recomputed if those controls move
      /// later.
      /// </summary>
      protected override void init ()

      {
         // With UserPaint and AllPaintingInWmPaint the background is no longer erased separately,
         // so OnPaint must clear it itself; DoubleBuffer keeps the repainted captions from
         // flickering.
         this.SetStyle ( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
         this.UpdateStyles ();



         // Numbers formatted through nfi in number format get one decimal place, matching
         // attenuation text such as "-40.5 dB".
         nfi.NumberDecimalDigits = 1;

         // With the mute panel at (32, 27), the clip LED lands at (8, 53), just below the "Clip /"
         // and "Mute" captions that OnPaint draws at y 31 and 42.
         clipLed = new DisplayControls.Led ()
         {
            Location = new Point ( 8, pnlMute.Location.Y + 26 ),
            Height = 10,
            Width = 10,

         };
         this.Controls.Add ( clipLed );


         // With the current meter at x 90 and the polarity panel at y 27 with height 35, the
         // protection LED lands at (94, 84), 10 px below the "Prot" caption drawn at y 74.
         protLed = new DisplayControls.Led ()
         {
            Location = new Point ( meterCurrentCh1.Location.X + 4, pnlPol.Location.Y + pnlPol.Height + 22 ),
            Height = 10,
            Width = 10,

         };
         this.Controls.Add ( protLed );
         // Requests a repaint of both new LEDs so they show their initial state without waiting
         // for some other redraw.
         protLed.Invalidate ();
         clipLed.Invalidate ();

      }

      protected override void OnPaint ( PaintEventArgs e )
      {

         // Fills the whole client area first because background erasing is suppressed; without it,
         // old caption pixels would remain under the new ones.
         using ( Brush b = new SolidBrush ( this.BackColor ) )
         {
            e.Graphics.FillRectangle ( b, 0, 0, this.Width, this.Height );
         }

         e.Graphics.DrawString ( "Out", labelFont, blackBrush, meterOutputCh1.Location.X - 10, meterOutputCh1.Location.Y + meterOutputCh1.Height + 1 );



         // The two-line "Clip / Mute" caption sits at the left edge, beside the mute panel and
         // above the clip LED that init places at x 8.
         e.Graphics.DrawString ( "Clip /", labelFont, blackBrush, 2, pnlMute.Location.Y + 4 );
         e.Graphics.DrawString ( "Mute", labelFont, blackBrush, 2, pnlMute.Location.Y + 15 );

         e.Graphics.DrawString ( "Prot", labelFont, blackBrush, meterCurrentCh1.Location.X - 4, pnlPol.Location.Y + pnlPol.Height + 12 );

         e.Graphics.DrawString ( "In", labelFont, blackBrush, meterInputCh1.Location.X - 2, meterInputCh1.Location.Y + meterInputCh1.Height + 1 );
         // Output scale labels are spaced 40 px apart from the top of the output meter, so each 10
         // dB step spans 40 px of its 168 px height: 0 at +0, -10 at +40, down to -40 at +160; x
         // is 74 - 14 = 60 for the wider labels.
         e.Graphics.DrawString ( "-40", labelFont, blackBrush, meterOutputCh1.Location.X - 14, meterOutputCh1.Location.Y + 160 );
         e.Graphics.DrawString ( "-30", labelFont, blackBrush, meterOutputCh1.Location.X - 14, meterOutputCh1.Location.Y + 120 );
         e.Graphics.DrawString ( "-20", labelFont, blackBrush, meterOutputCh1.Location.X - 14, meterOutputCh1.Location.Y + 80 );
         e.Graphics.DrawString ( "-10", labelFont, blackBrush, meterOutputCh1.Location.X - 14, meterOutputCh1.Location.Y + 40 );
         e.Graphics.DrawString ( "0", labelFont, blackBrush, meterOutputCh1.Location.X - 10, meterOutputCh1.Location.Y );
         e.Graphics.DrawString ( "dB", labelFont, blackBrush, meterOutputCh1.Location.X - 14, meterOutputCh1.Location.Y + 8 );

         // Input scale runs 20, 10, 0, -10, -20 dBu down the input meter at offsets 0, 40, 74, 120
         // and 160; these labels use fixed x values near the left edge instead of the meter's x.
         e.Graphics.DrawString ( "-20", labelFont, blackBrush, 2, meterInputCh1.Location.Y + 160 );
         e.Graphics.DrawString ( "-10", labelFont, blackBrush, 2, meterInputCh1.Location.Y + 120 );
         e.Graphics.DrawString ( "0", labelFont, blackBrush, 8, meterInputCh1.Location.Y + 74 );
         e.Graphics.DrawString ( "dBu", labelFont, blackBrush, -2, meterInputCh1.Location.Y + 80 );
         e.Graphics.DrawString ( "10", labelFont, blackBrush, 4, meterInputCh1.Location.Y + 40 );
         e.Graphics.DrawString ( "20", labelFont, blackBrush, 4, meterInputCh1.Location.Y );

         // Temperature and current captions are centered roughly under their short 46 px meters by
         // shifting left of each meter's x.
         e.Graphics.DrawString ( "Temp", labelFont, blackBrush, meterTempCh1.Location.X - 7, meterTempCh1.Location.Y + meterTempCh1.Height + 1 );
         e.Graphics.DrawString ( "Cur", labelFont, blackBrush, meterCurrentCh1.Location.X - 4, meterCurrentCh1.Location.Y + meterCurrentCh1.Height + 1 );

      }

      /// <summary>
      /// Calls the base first so that every control exists and has its base event wiring; the
      /// assignments below then replace the base's positions, sizes and fonts with the compact
      /// ones.
      /// </summary>
      protected override void InitializeComponent ()
      {
         base.InitializeComponent ();


         // Layout is suspended on both panels and on this control while many bounds change, then
         // applied once at the end instead of after each assignment.
         this.pnlMute.SuspendLayout ();
         this.pnlPol.SuspendLayout ();
         this.SuspendLayout ();

         // 
         // txtAttenCh1
         // 

         this.txtAttenCh1.Font = new Font ( "Arial", FontSz, FontStyle.Bold, GraphicsUnit.Pixel );

         // Places the attenuation box under the fader, whose bottom is at y 66 + 198 = 264.
         this.txtAttenCh1.Location = new Point ( 24, 266 );
         this.txtAttenCh1.Size = new Size ( 40, 19 );
         this.txtAttenCh1.Text = "-40.5 dB";
         // Attenuation text is handled on Leave and on KeyDown, so an edit is processed both when
         // focus moves away and on key presses.
         this.txtAttenCh1.Leave += new EventHandler ( this.txtAtten_onLoseFocus );
         this.txtAttenCh1.KeyDown += new KeyEventHandler ( this.txtAtten_onKeyDown );

         // 
         // txtChName
         // 
         this.txtChName.Font = new Font ( "Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Pixel );

         this.txtChName.Location = new Point ( 8, 4 );
         // Limits a typed channel name to 20 characters.
         this.txtChName.MaxLength = 20;
         this.txtChName.Size = new Size ( 98, 21 );
         this.txtChName.Text = "Name";
         this.txtChName.Leave += new EventHandler ( this.txtname_onLoseFocus );
         this.txtChName.KeyDown += new KeyEventHandler ( this.txtname_onKeyDown );


         // 
         // pnlMute
         // 
         this.pnlMute.BackColor = Color.FromArgb ( 175, 175, 175 );
         this.pnlMute.BorderStyle = BorderStyle.Fixed3D;
         // The mute button and its "Mute" label become children of pnlMute, so their locations
         // below are relative to the panel, not to this control.
         this.pnlMute.Controls.Add ( this.chkMute );
         this.pnlMute.Controls.Add ( this.label2 );
         this.pnlMute.Location = new Point ( 32, 27 );
         this.pnlMute.Size = new Size ( 32, 35 );
         // 
         // chkMute
         // 
         this.chkMute.Appearance = Appearance.Button;
         this.chkMute.BackColor = Color.LightGray;
         this.chkMute.ForeColor = Color.Black;
         this.chkMute.Font = new Font ( "Microsoft Sans Serif", FontSz, FontStyle.Regular, GraphicsUnit.Pixel );

         this.chkMute.Location = new Point ( 2, 13 );
         this.chkMute.Size = new Size ( 22, 17 );
         this.chkMute.Text = "M";
         this.chkMute.TextAlign = ContentAlignment.MiddleCenter;
         this.chkMute.CheckedChanged += new EventHandler ( this.chkMute_onCheckChanged );
         // 
         // label2
         // 
         this.label2.Font = new Font ( "Microsoft Sans Serif", FontSz, FontStyle.Regular, GraphicsUnit.Pixel );

         this.label2.Location = new Point ( 0, 0 );
         this.label2.Size = new Size ( 32, 16 );
         this.label2.Text = "Mute";
         // 
         // pnlPol
         // 
         this.pnlPol.BackColor = Color.FromArgb ( 175, 175, 175 );
         this.pnlPol.BorderStyle = BorderStyle.Fixed3D;
         // Same layout as the mute panel: the polarity toggle and its "Pol" label are children of
         // pnlPol at panel-relative positions.
         this.pnlPol.Controls.Add ( this.chkPhase );
         this.pnlPol.Controls.Add ( this.label11 );
         this.pnlPol.Location = new Point ( 74, 27 );
         this.pnlPol.Size = new Size ( 32, 35 );
         // 
         // chkPhase
         // 
         this.chkPhase.Appearance = Appearance.Button;
         this.chkPhase.BackColor = Color.LightGray;
         this.chkPhase.ForeColor = Color.Black;
         this.chkPhase.Font = new Font ( "Microsoft Sans Serif", FontSz + 4, FontStyle.Regular, GraphicsUnit.Pixel );

         this.chkPhase.Location = new Point ( 2, 13 );
         this.chkPhase.Size = new Size ( 22, 17 );
         this.chkPhase.Text = "+";
         this.chkPhase.TextAlign = ContentAlignment.MiddleCenter;
         this.chkPhase.CheckedChanged += new EventHandler ( this.chkPhaseOnCheckChanged );
         // 
         // label11
         // 
         this.label11.Font = new Font ( "Microsoft Sans Serif", FontSz, FontStyle.Regular, GraphicsUnit.Pixel );

         this.label11.Location = new Point ( 0, 0 );
         this.label11.Size = new Size ( 25, 14 );
         this.label11.Text = "Pol";
         this.label11.TextAlign = ContentAlignment.TopCenter;
         // 
         // faderAttenCh1
         // 
         this.faderAttenCh1.faderLeftOffset = 0;
         this.faderAttenCh1.ForeColor = SystemColors.ControlLightLight;
         this.faderAttenCh1.GrayOnDisable = true;
         // Large ticks fall every 10 steps (1, 11, 21, 31, 41) across the 0 to 41 range, and small
         // ticks mark the odd values between them.
         this.faderAttenCh1.LargeTickMarks = new[] { 31, 41, 1, 21, 11 };
         this.faderAttenCh1.Location = new Point ( 32, 66 );
         this.faderAttenCh1.Maximum = 41;
         this.faderAttenCh1.offset = 4;
         this.faderAttenCh1.offsetColor = Color.Green;
         this.faderAttenCh1.offsetVisible = false;
         this.faderAttenCh1.offsetValue = 0;
         this.faderAttenCh1.Size = new Size ( 28, 198 );
         this.faderAttenCh1.SmallTickMarks = new[] { 9, 7, 5, 3, 13, 15, 17, 19, 23, 25, 27, 29, 33, 35, 37, 39 };
         this.faderAttenCh1.TickColor = Color.Black;
         this.faderAttenCh1.Value = 0;
         // ZeroValue is set to the maximum of 41 while the starting Value is 0.
         this.faderAttenCh1.ZeroValue = 41;
         this.faderAttenCh1.ValueChanged += new EventHandler ( this.fader_onValueChanged );
         // Offset changes from the fader go to a separate handler from plain value changes; the
         // offset marker starts hidden with value 0.
         this.faderAttenCh1.offsetValueChanged += new EventHandler ( this.faderAttenCh1_offsetValueChanged );
         // 
         // meterInputCh1
         // 
         this.meterInputCh1.ClipColor = Color.Red;
         // Each input meter LED is 2 px high with 2 px spacing, so the 168 px meter is drawn as 4
         // px rows over a 0 to 40 range.
         this.meterInputCh1.Led_Height = 2;
         this.meterInputCh1.Led_Spaceing = 2;
         this.meterInputCh1.LedColor = Color.GreenYellow;
         this.meterInputCh1.Location = new Point ( 18, 78 );
         this.meterInputCh1.Maximum = 40;
         this.meterInputCh1.Size = new Size ( 12, 168 );
         this.meterInputCh1.ThresholdColor = Color.Yellow;
         this.meterInputCh1.Value = 0;
         // 
         // meterOutputCh1
         // 
         this.meterOutputCh1.ClipColor = Color.Red;
         this.meterOutputCh1.Led_Height = 2;
         this.meterOutputCh1.Led_Spaceing = 2;
         this.meterOutputCh1.LedColor = Color.GreenYellow;
         this.meterOutputCh1.Location = new Point ( 74, 78 );
         this.meterOutputCh1.Maximum = 40;
         this.meterOutputCh1.Size = new Size ( 12, 168 );
         // The output meter shows ThresholdColor from value 30 of its 40 maximum; the input meter
         // sets no threshold here.
         this.meterOutputCh1.Threshold = 30;
         this.meterOutputCh1.ThresholdColor = Color.Yellow;
         this.meterOutputCh1.Value = 0;
         // 
         // meterTempCh1
         // 
         this.meterTempCh1.ClipColor = Color.Red;
         // Temperature and current meters use zero LED spacing on their short 46 px height, so
         // they draw as solid bars.
         this.meterTempCh1.Led_Spaceing = 0;
         this.meterTempCh1.LedColor = Color.GreenYellow;
         this.meterTempCh1.Location = new Point ( 90, 200 );
         this.meterTempCh1.Maximum = 40;
         this.meterTempCh1.Size = new Size ( 12, 46 );
         this.meterTempCh1.Threshold = 30;
         this.meterTempCh1.ThresholdColor = Color.Yellow;
         this.meterTempCh1.Value = 0;
         // 
         // meterCurrentCh1
         // 
         this.meterCurrentCh1.ClipColor = Color.Red;
         this.meterCurrentCh1.Led_Spaceing = 0;
         this.meterCurrentCh1.LedColor = Color.GreenYellow;
         this.meterCurrentCh1.Location = new Point ( 90, 137 );
         this.meterCurrentCh1.Maximum = 40;
         this.meterCurrentCh1.Size = new Size ( 12, 46 );
         this.meterCurrentCh1.Threshold = 30;
         this.meterCurrentCh1.ThresholdColor = Color.Yellow;
         this.meterCurrentCh1.Value = 0;
         // 
         // cmbLinkGrp
         // 
         this.cmbLinkGrp.Font = new Font ( "Arial", FontSz, FontStyle.Bold, GraphicsUnit.Pixel );

         this.cmbLinkGrp.Location = new Point ( 8, 308 );
         this.cmbLinkGrp.Size = new Size ( 96, 20 );
         this.cmbLinkGrp.Leave += new EventHandler ( this.cmbLinkGrp_onLoseFocus );
         // The link group combo reacts to selection changes, to key presses and to losing focus,
         // each through its own handler.
         this.cmbLinkGrp.SelectedIndexChanged += new EventHandler ( this.cmbLinkGroup_onSelectedIndexChange );
         this.cmbLinkGrp.KeyDown += new KeyEventHandler ( this.cmbLinkGrp_onKeyDown );
         // 
         // txtTotalAtten
         // 
         this.txtTotalAtten.Font = new Font ( "Arial", FontSz, FontStyle.Bold, GraphicsUnit.Pixel );

         this.txtTotalAtten.Location = new Point ( 58, 404 );
         // Total attenuation is display-only; the user cannot type into it.
         this.txtTotalAtten.ReadOnly = true;
         this.txtTotalAtten.Size = new Size ( 48, 19 );
         this.txtTotalAtten.Text = " 0 dB";

         // Both attenuator knobs are read-only, span 0 to 38 and start at their maximum of 38;
         // only the large scale is drawn.
         this.knobFrontAtten.borderWidth = 3;
         this.knobFrontAtten.knobBackgroundColor = Color.WhiteSmoke;
         this.knobFrontAtten.LargeChange = 20;
         this.knobFrontAtten.Location = new Point ( 18, 364 );
         this.knobFrontAtten.Maximum = 38;
         this.knobFrontAtten.Minimum = 0;
         this.knobFrontAtten.readOnly = true;
         this.knobFrontAtten.ShowLargeScale = true;
         this.knobFrontAtten.ShowSmallScale = false;
         this.knobFrontAtten.Size = new Size ( 40, 32 );
         this.knobFrontAtten.SmallChange = 1;
         this.knobFrontAtten.Value = 38;

         // 
         // knobRearAtten
         // 
         this.knobRearAtten.borderWidth = 3;
         this.knobRearAtten.knobBackgroundColor = Color.WhiteSmoke;
         this.knobRearAtten.LargeChange = 20;
         this.knobRearAtten.Location = new Point ( 64, 364 );
         this.knobRearAtten.Maximum = 38;
         this.knobRearAtten.Minimum = 0;
         this.knobRearAtten.readOnly = true;
         this.knobRearAtten.ShowLargeScale = true;
         this.knobRearAtten.ShowSmallScale = false;
         this.knobRearAtten.Size = new Size ( 48, 32 );
         this.knobRearAtten.SmallChange = 1;
         this.knobRearAtten.Value = 38;
         // 
         // frontAttenuatorLabel
         // 
         this.frontAttenuatorLabel.Font = new Font ( "Arial", 9F, FontStyle.Bold, GraphicsUnit.Pixel );

         this.frontAttenuatorLabel.Location = new Point ( 18, 354 );
         this.frontAttenuatorLabel.Size = new Size ( 32, 12 );
         this.frontAttenuatorLabel.Text = "Front";
         // 
         // label18
         // 
         this.label18.Font = new Font ( "Arial", 9F, FontStyle.Bold, GraphicsUnit.Pixel );

         this.label18.Location = new Point ( 64, 354 );
         this.label18.Size = new Size ( 40, 10 );
         this.label18.Text = "Remote";
         // 
         // label19
         // 
         this.label19.Font = new Font ( "Arial", 9F, FontStyle.Bold, GraphicsUnit.Pixel );

         this.label19.Location = new Point ( 26, 342 );
         this.label19.Size = new Size ( 56, 12 );
         this.label19.Text = "Attenuators";
         // 
         // label20
         // 
         this.label20.Font = new Font ( "Arial", 9F, FontStyle.Bold, GraphicsUnit.Pixel );

         this.label20.Location = new Point ( 6, 404 );
         this.label20.Size = new Size ( 64, 16 );
         this.label20.Text = "Total Atten";
         // 
         // label21
         // 
         this.label21.Font = new Font ( "Arial", 9F, FontStyle.Bold, GraphicsUnit.Pixel );

         this.label21.Location = new Point ( 16, 296 );
         this.label21.Size = new Size ( 88, 12 );
         this.label21.Text = "Offset Link Group";
         // 
         // panel3
         // 

         this.panel3.BackColor = SystemColors.ControlDarkDark;
         this.panel3.BorderStyle = BorderStyle.Fixed3D;
         this.panel3.Location = new Point ( 0, 334 );
         this.panel3.Size = new Size ( 135, 4 );

         // Temperature text stays enabled but read-only, so it keeps normal colors while accepting
         // no input.
         this.txtTemp.Enabled = true;
         this.txtTemp.ReadOnly = true;
         this.txtTemp.Font = new Font ( "Arial", FontSz, FontStyle.Bold, GraphicsUnit.Pixel );
         this.txtTemp.Location = new Point ( 70, 266 );
         this.txtTemp.ForeColor = Color.Black;
         this.txtTemp.Size = new Size ( 38, 19 );

         // The control's own font is 8 px Arial bold; child controls that were not given a font
         // above take it from here.
         this.Font = new Font ( "Arial", 8F, FontStyle.Bold, GraphicsUnit.Pixel );

         // Leaving the whole channel strip is handled separately from leaving any single text box
         // or combo.
         this.Leave += new EventHandler ( this.channel_onLoseFocus );

         // A mouse button release anywhere on the strip background is routed to
         // amp_Channel_onMouseDown.
         this.MouseUp += new MouseEventHandler ( this.amp_Channel_onMouseDown );

         // The panels resume without an immediate layout pass; the single PerformLayout call on
         // this control then lays everything out once.
         this.pnlMute.ResumeLayout ( false );
         this.pnlPol.ResumeLayout ( false );
         this.ResumeLayout ( false );
         this.PerformLayout ();

      }

      /// <summary>
      /// Lets outside code rename the front attenuator caption (default "Front"); the label stays
      /// 32 px wide, so longer text may not fit.
      /// </summary>
      public void FrontPanelAttenuatorLabelText ( string s )
      {
         {
            frontAttenuatorLabel.Text = s;
         }
      }
   }
}
