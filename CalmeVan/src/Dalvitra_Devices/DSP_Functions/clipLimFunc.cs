/*
 * Turns the general limiter into a clip limiter with a fixed ratio, attenuation bus and detector
 * type, so only threshold, attack, release, bypass and link group can change. Values arrive from
 * XML through LoadConfigFromXml and the inherited property setters. They go to the device as the
 * 9-byte packet from getFuncParamOption. They come back from the device through processOption,
 * which also turns meter packets into dBu figures for the inherited meters method. The XML writers
 * wrap SaveToXml in a Clip_Limiter_Function root, the same name LoadConfigFromStream checks before
 * loading.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Inherits all state, events and range checks from limiterFunc and overrides the members whose
    /// values are fixed here; the overridden property setters have empty bodies, so assignments
    /// from the UI or XML are discarded.
    /// </summary>
    public class clipLimFunc : limiterFunc
    {
        public clipLimFunc(DalvitraDSP dsp) : base(dsp)
        {
            // Lowers the inherited instance-level attenuation bus limit to 0, matching the
            // AttenBus override below, which always reports 0.
            ATTENBUSMAX = 0;
            this.titleString = "Clip Limiter";
            
        }

        public override void initCycles()
        {
            // Keeps cycle counts that came from the device; only when CyclesUpdatedFromDevice is
            // false are the mono and stereo slots both filled from the clip limiter entry of the
            // cycle table for this DSP family.
            if (!CyclesUpdatedFromDevice)
                _cyclesToComplete[0] = _cyclesToComplete[1] =        // mono/stereo cycles
                    (int)dspCycles.Lookup(DSP.dspFamily, "CYCLES_CLIP_LIMITER");
        }

        public override CalmeVanConstants.DSPFUNCTIONTYPES type { get { return CalmeVanConstants.DSPFUNCTIONTYPES.CLIPLIM; } internal set { } }

        /// <summary>
        /// Always reports bus 0; both the property setter and setAttenBus ignore their value, so
        /// nothing can move this block onto another bus.
        /// </summary>
        public override byte AttenBus { get { return 0; } set { } }
        protected override void setAttenBus(byte value)
        {        }

        /// <summary>
        /// Ratio is pinned at 8, which the Print table renders as "Infinite to 1"; assignments are
        /// ignored.
        /// </summary>
        public override byte Ratio { get { return 8; } set { } }
        protected override void setRatio(byte value) { }


        /// <summary>
        /// Reports no average-detector support whatever is assigned, and CompType below is held at
        /// 0, the same value as COMPTYPE_PEAK.
        /// </summary>
        public override bool LimterSupportsAvgDetector { get { return false; } set { } }

        public override byte CompType { get { return 0; } set { } }
        protected override void setCompType(byte value) { }
                
        /*
         * Writes the xml configuration out to a stream.  this is all the information needed to run the block
         * completely - including placement on the interface
         */
        public override void SaveConfigToStream(System.IO.Stream stream, System.Text.Encoding encoding)
        {
            // The writer is flushed but never closed or disposed here, so the caller keeps
            // ownership of the stream.
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            XmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            XmlOut.WriteStartElement("Clip_Limiter_Function");
            // The root element name written here must match the name LoadConfigFromStream tests
            // for, or the saved file cannot be read back.
            SaveConfigToXml(XmlOut);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteStartElement("Clip_Limiter_Function");
            // Copy level 1 leaves out Block, window position and LinkGroup, so the copy carries
            // only the sound parameters.
            SaveToXml(XmlOut, 1);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }

        public override void CopyToStream(Stream stream, Encoding encoding, int copyLevel)
        {
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteStartElement("Clip_Limiter_Function");
            SaveToXml(XmlOut, copyLevel);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }

        /// <summary>
        /// Level 0 writes the full record, level 1 writes only Threshold, Attack, Release and
        /// Bypass, and a negative level skips Block and window position but still writes LinkGroup.
        /// Ratio, AttenBus and CompType are never written because they are fixed for this block.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Clip_Limiter");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", this._block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", this.ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", this.ctrlLocation.Y.ToString());
            }

            // When block is negative only the element, plus any level-0 placement attributes, is
            // written, so a later load restores no parameters.
            if (this.block >= 0)                         // must have a valid destination
            {
                xmlOut.WriteAttributeString("Threshold", this.Threshold.ToString());
                xmlOut.WriteAttributeString("Attack", this.Attack.ToString());
                xmlOut.WriteAttributeString("Release", this.Release.ToString());
                xmlOut.WriteAttributeString("Bypass", this.Bypass.ToString());

                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("LinkGroup", this._linkGroup.ToString());
                }
            }

            xmlOut.WriteEndElement();
        }

        /*
         *  pulls the configuration from the xml stream.  Fills all class members as necessary
         */
        public override void LoadConfigFromStream(System.IO.Stream stream, bool SaveToDevice)
        {
            // Whitespace nodes are dropped so that, after MoveToContent positions on the root, the
            // single Read in LoadConfigFromXml lands directly on the Clip_Limiter element.
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // A document with any other root is ignored without error, and the bool result of
            // LoadConfigFromXml is discarded.
            if (xmlIn.Name == "Clip_Limiter_Function")
                this.LoadConfigFromXml(xmlIn, SaveToDevice);
        }

        // parses header first
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool loadSucceed = false;

            // Advances from the Clip_Limiter_Function root to its first child; if that child is
            // missing or named differently, the method returns false without changing anything.
            xmlIn.Read();       // gets us off the ground

            if (xmlIn.Name == "Clip_Limiter")
            {
                this.no_device_update = !SaveToDevice;
                loadSucceed = true;
                // An absent attribute leaves the current value untouched; a present but malformed
                // number makes int.Parse or bool.Parse throw, and fields set before that point
                // keep their new values.
                string input = xmlIn.GetAttribute("Block");
                if (input != null)
                    this.block = int.Parse(input);

                input = xmlIn.GetAttribute("WindowLocX");
                if (input != null)
                    this.ctrlLocation.X = int.Parse(input);

                input = xmlIn.GetAttribute("WindowLocY");
                if (input != null)
                    this.ctrlLocation.Y = int.Parse(input);

                // block is tested after the Block attribute may have replaced it, so a level-1
                // copy, which has no Block attribute, loads according to the receiving block's own
                // value.
                if (this.block >= 0)          // must have a valid source/destination
                {
                    // The flag is held true across the individual property assignments; after them
                    // it is cleared, and only when SaveToDevice is true does a single
                    // sendFuncParamUpdate follow.
                    this.no_device_update = true;
                    input = xmlIn.GetAttribute("Threshold");
                    // Out-of-range thresholds are clamped to -20..20 by setThreshold, Attack and
                    // Release values above 7 are ignored by their property setters, and a number
                    // over 255 makes byte.Parse throw.
                    if (input != null)
                        this.Threshold = int.Parse(input);
                    input = xmlIn.GetAttribute("Attack");
                    if (input != null)
                        this.Attack = byte.Parse(input);
                    input = xmlIn.GetAttribute("Release");
                    if (input != null)
                        this.Release = byte.Parse(input);
                    input = xmlIn.GetAttribute("Bypass");
                    if (input != null)
                        this.Bypass = bool.Parse(input);
                    this.no_device_update = !SaveToDevice;

                    input = xmlIn.GetAttribute("LinkGroup");
                    if (input != null)
                        this.linkGroup = int.Parse(input);

                    this.no_device_update = false;
                    if (SaveToDevice)
                    {
                        sendFuncParamUpdate();
                    }
                }

                // Clears the flag again on the path where block is negative, so the object never
                // stays in the no-update state after a matching load.
                this.no_device_update = false;
            }

            return loadSucceed;
        }


        internal override byte[] meterOption
        {
            get
            {
                // Returns null when nobody listens for meter changes and no forced request is
                // pending, so callers get no meter request to send.
                if (metersActive)
                {
                    byte[] meterOp = new byte[6];
                    meterOp[0] = 130;
                    meterOp[1] = 4;
                    meterOp[2] = (byte)this.ChannelType;
                    meterOp[3] = (byte)this.IO_channel;
                    meterOp[4] = 31;          // offset within the IO_device function type
                    meterOp[5] = 0;          // meters
                    return meterOp;
                }
                return null;
            }
        }

        internal override void processOption(byte[] option)
        {
            // Packets shorter than 9 bytes, or addressed to another channel number or channel
            // type, are ignored.
            if (option.Length < 1 + 8)
                return;
            else if (option[3] != this._io_channel || option[2] != (byte)this.ChannelType)
                return;

            switch (option[0])
            {
                // Parameter packet in the getFuncParamOption layout: byte 5 nonzero means bypass,
                // byte 6 is threshold + 100 (88 gives -12), and bytes 7 and 8 are attack and
                // release. The set* methods are called rather than the properties, so these values
                // raise UI events but are not sent back through sendFuncParamUpdate, and attack
                // and release skip the 0..7 check.
                case 129:
                    {
                        this.setBypass(option[5] > 0);
                        this.setThreshold((int)option[6] - 100);
                        this.setAttack(option[7]);
                        this.setRelease(option[8]);
                    }
                    break;

                case 130:
                    // A meter packet needs 14 bytes and byte 5 equal to 0; it then holds two
                    // 4-byte floats, the input level at 6..9 and the gain factor at 10..13.
                    if (option.Length >= 14 && option[5] == 0)
                    {
                        byte[] floatBytes = new byte[] { option[6], option[7], option[8], option[9] };
                        float level = GalraZo.floatExtended.fromByteArray(floatBytes, 0);
                        int input_dBu = -100;
                        // A level of 1.0 gives 20*0+20 = 20 dBu and 0.1 gives 0 dBu; a zero or
                        // negative level skips the log and keeps the -100 floor.
                        if (level > 0f)
                            input_dBu = (int)(20d * Math.Log10(level) + 20d);

                        floatBytes[0] = option[10];
                        floatBytes[1] = option[11];
                        floatBytes[2] = option[12];
                        floatBytes[3] = option[13];
                        level = GalraZo.floatExtended.fromByteArray(floatBytes, 0);
                        // The gain factor is converted to dB and truncated toward zero, so 0.5
                        // gives -6.02, stored as -6, and 1.0 gives 0, meaning no reduction; this
                        // negative figure is later added to the input to form Meter_output_dBu.
                        int reduction_dB = (int)(20d * Math.Log10(level));
                        meters(input_dBu, reduction_dB);
                    }
                    break;
            }
        }

        public override bool compare(dspFunc func)
        {
            // The cast throws InvalidCastException when func is not a clipLimFunc; only the four
            // adjustable parameters are compared, not link group or placement.
            clipLimFunc original = (clipLimFunc)func;

            return Attack == (original.Attack) &&
                Bypass == (original.Bypass) &&
                Release == (original.Release) &&
                Threshold == (original.Threshold);
        }

        // function will bypass, threshold, attack, release
        internal override byte[] getFuncParamOption()
        {
            // Nine bytes: byte 1 holds 7, the count of bytes after the first two, and bytes 5..8
            // carry bypass, threshold + 100, attack and release, the same layout processOption
            // decodes for packets starting with 129.
            byte[] option = new byte[9];

            option[0] = 129;
            option[1] = 7;
            option[2] = (byte)this.ChannelType;
            option[3] = (byte)this.IO_channel;
            option[4] = 31;     // value when function started

            if (this.Bypass)        //bypass
                option[5] = 0x01;
            else
                option[5] = 0x00;

            // setThreshold keeps the threshold in -20..20, so this byte stays within 80..120 and
            // does not wrap.
            option[6] = (byte)(this._threshold+100);
            option[7] = (byte)(this._attack);
            option[8] = (byte)(this._release);
            return option;
        }

       

        /// <summary>
        /// print block details
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="vOffset"></param>
        /// <param name="hOffset"></param>
        public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            System.Drawing.Graphics graphicsObj = ev.Graphics;
            // The brush and font are created on each call and disposed at the end; the Graphics
            // object belongs to the print event and is not disposed here.
            System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 10.0f);
            // Labels sit at x 16 and values at x 140, both shifted by hOffset, on rows spaced 15
            // units down from vOffset; the Bypass row is at 105, which leaves empty the rows the
            // limiter uses for attenuation bus and link group.
            graphicsObj.DrawString("Block Type:", printFont, drawBrush, 16+hOffset, vOffset);
            graphicsObj.DrawString("Threshold:", printFont, drawBrush, 16+hOffset, 15+vOffset);
            graphicsObj.DrawString("Ratio:", printFont, drawBrush, 16+hOffset, 30+vOffset);
            graphicsObj.DrawString("Attack:", printFont, drawBrush, 16+hOffset, 45+vOffset);
            graphicsObj.DrawString("Release:", printFont, drawBrush, 16+hOffset, 60+vOffset);
            graphicsObj.DrawString("Bypass:", printFont, drawBrush, 16+hOffset, 105+vOffset);

            graphicsObj.DrawString(this.Threshold + "dBu", printFont, drawBrush, 140+hOffset, 15+vOffset);
            string value = "";
            // Ratio is always 8 here, so this prints "Infinite to 1".
            switch (this.Ratio)
            {
                case 0: value = "1.2 to 1"; break;
                case 1: value = "1.5 to 1"; break;
                case 2: value = "2 to 1"; break;
                case 3: value = "3 to 1"; break;
                case 4: value = "4 to 1"; break;
                case 5: value = "6 to 1"; break;
                case 6: value = "10 to 1"; break;
                case 7: value = "20 to 1"; break;
                case 8: value = "Infinite to 1"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, 30 + vOffset);

            switch ((int)this.Attack)
            {
                case 0: value = "0.2 ms/dB"; break;
                case 1: value = "0.5 ms/dB"; break;
                case 2: value = "1 ms/dB"; break;
                case 3: value = "2 ms/dB"; break;
                case 4: value = "5 ms/dB"; break;
                case 5: value = "10 ms/dB"; break;
                case 6: value = "20 ms/dB"; break;
                case 7: value = "50 ms/dB"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, 45 + vOffset);

            switch ((int)this.Release)
            {
                case 0: value = "5 ms/dB"; break;
                case 1: value = "10 ms/dB"; break;
                case 2: value = "20 ms/dB"; break;
                case 3: value = "50 ms/dB"; break;
                case 4: value = "100 ms/dB"; break;
                case 5: value = "200 ms/dB"; break;
                case 6: value = "500 ms/dB"; break;
                case 7: value = "1000 ms/dB"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, 60 + vOffset);
            graphicsObj.DrawString(this.Bypass ? "Bypassed" : "Not Bypassed", printFont, drawBrush, 140 + hOffset, 105 + vOffset);
            //top title
            graphicsObj.DrawString("Clip Limiter Block", printFont, drawBrush, 140 + hOffset, 0 + vOffset);
            drawBrush.Dispose();
            printFont.Dispose();
        }
    }
}
