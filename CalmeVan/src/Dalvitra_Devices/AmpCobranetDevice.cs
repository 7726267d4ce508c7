/*
 * An amplifier device that adds a CobraNet network-audio interface on top of the base amp. Every
 * constructor subscribes _cobranet_updateDevice to the Cobranet object's update event, and
 * initDevice fills each channel slot with an AmpCNChannel wired to the same handler. That handler
 * forwards outgoing update packets unless no_device_update is set, which XML loading uses to stay
 * silent. Incoming option packets go to the channels and the Cobranet object under networkLock
 * before the base class sees them. XML save and load, and printing, place the Cobranet and base
 * settings inside an AmpCobranetDevice element or page.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Dalvitra_Devices.Cobranet;

using CalmeVan.Delegates;
using TorleRen;

namespace CalmeVan.Dalvitra_Devices
{
    public class AmpCobranetDevice : AmpDevice
    {
        public const int AMPCHANS = 2;
        public const int LEFTAMP = 0;
        public const int RIGHTAMP = 1;
        
        

        /// <summary>
        /// Field initializers run before the base constructor, so _cobranet already exists when
        /// base-class constructor code runs.
        /// </summary>
        protected Cobranet.Cobranet _cobranet = new Cobranet.Cobranet(CalmeVanConstants.CN_MODEL.PE_CN_INPUT);

        public AmpCobranetDevice()
            : base()
        {
            _deviceType = 11;
            // Without this subscription, changes raised by the Cobranet object would never be sent
            // to the hardware. Every constructor repeats it.
            _cobranet.updateDevice += new deviceUpdate(_cobranet_updateDevice);
        }

        public AmpCobranetDevice(CalmeVanConstants.AMP_MODEL model)
            : base(model)
        {
            _deviceType = 11;
            _cobranet.updateDevice += new deviceUpdate(_cobranet_updateDevice);
        }

        public AmpCobranetDevice(string deviceGroup, CalmeVanConstants.AMP_MODEL model)
            : base(deviceGroup, model)
        {
            // Only this constructor appends " Cobranet" to the name the base constructor set.
            _deviceName += " Cobranet";
            _deviceType = 11;
            _cobranet.updateDevice += new deviceUpdate(_cobranet_updateDevice);
        }

        public AmpCobranetDevice(byte[] macAddress, CalmeVanConstants.AMP_MODEL model)
            : base(macAddress, model)
        {
            _deviceType = 11;
            _cobranet.updateDevice += new deviceUpdate(_cobranet_updateDevice);
        }

        public override void Dispose(bool disposing)
        {
            // The Cobranet object is disposed before the base device.
            HBcobranet.Dispose(disposing);

            base.Dispose(disposing);
        }

        protected override void initDevice()
        {
            // initArrays runs first so that _channels exists before the loop below fills it.
            initArrays();

            _enableIPOnly = true;
            _enableAudioOnly = true;
            _enableAudioParamChange = true;
            _enableLevelChange = false;
            _enablePresetRecallChange = false;
            _enableInputDSPOnly = false;
            _enableOutputDSPOnly = false;

            _presetSupported = false;

            int i = 0;
            for (; i < CHANNELS; i++)
            {
                // The second argument is the channel index plus 33, so channel 0 gets 33 and
                // channel 1 gets 34.
                _channels[i] = new AmpCNChannel(i, i + 33);
                // Channel updates pass through the same no_device_update gate as Cobranet updates.
                _channels[i].updateDevice += new deviceUpdate(_cobranet_updateDevice);
            }

            // The base runs after the channels are replaced, so base-class setup works on the
            // AmpCNChannel objects.
            base.initDevice();
        }

        public override string ModelName
        {
            get
            {
                return base.ModelName + " w/ CobraNet";
            }
        }

        //PRINTING
        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            PrintHeader(sender, ev, 0);
            Graphics g = ev.Graphics;
            // The brush and font are created per page and disposed at the end of the method.
            Brush bk = new SolidBrush(Color.Black);
            Font ft = new Font("Times New Roman", 10f);

            g.DrawString("AMP SETTINGS", ft, bk, 6f, 170f);

            g.DrawString("Name:", ft, bk, 16f, 190f);
            g.DrawString("Model:", ft, bk, 16f, 210f);
            g.DrawString("Mode:", ft, bk, 16f, 230f);
            g.DrawString("Remote Atten Enabled:", ft, bk, 410f, 190f);
            g.DrawString("Front Panel Atten Enabled", ft, bk, 410f, 210f);
            g.DrawString("Power/ Standby", ft, bk, 410f, 230f);

            g.DrawString(DeviceName, ft, bk, 70f, 190f);
            g.DrawString(Model.ToString(), ft, bk, 70f, 210f);

            // Mode 1 prints as bridged mono and 2 as parallel mono. Any other value prints as
            // stereo.
            switch (Mode)
            {
                case 1:
                    g.DrawString("Bridged Mono", ft, bk, 70f, 230f);
                    break;
                case 2:
                    g.DrawString("Parallel Mono", ft, bk, 70f, 230f);
                    break;
                default:
                    g.DrawString("Stereo", ft, bk, 70f, 230f);
                    break;
            }
            g.DrawString(RearPanlCtrl ? "Yes" : "No", ft, bk, 570f, 190f);
            g.DrawString(FrontPanlCtrl ? "Yes" : "No", ft, bk, 570f, 210f);
            g.DrawString(Standby ? "Standby" : "Power On", ft, bk, 570f, 230f);

            // The left channel prints at x 6 from y 270. Print returns the height used, pg, which
            // places the sections below it.
            int pg = _channels[0].Print(ev, 270, 6, linkManager, Bridged(LEFTAMP));
            // When the right amp is bridged it has no separate settings, so its column at x 400 is
            // skipped.
            if (!Bridged(RIGHTAMP))
            {
                _channels[1].Print(ev, 270, 400, linkManager, false);
            }
            // Security and network sit 20 units below the channels. With pg = 300 both start at y
            // 590.
            int pg2 = PrintSecurity(ev, 6, (270 + pg + 20));
            PrintNetwork(ev, 400, (270 + pg + 20));

            // The Cobranet block goes below the security block: pg2 + 270 + pg + 40, for example
            // 100 + 270 + 300 + 40 = 710.
            HBcobranet.Print(ev, 6, (uint)(pg2 + 270 + pg + 40));

            bk.Dispose();
            ft.Dispose();
        }

        //Properties
        public override int ampChannels
        {
            get
            {
                return 2;
            }
        }

        internal override Cobranet.Cobranet HBcobranet
        {
            get
            {
                return _cobranet;
            }
        }

        public Cobranet.Cobranet cobranet
        {
            get
            {
                return _cobranet;
            }
        }

        /// <summary>
        /// Indexes at or above CHANNELS return null instead of throwing.
        /// </summary>
        public AmpCNChannel getCNChannels(int channel)
        {
            if (channel < CHANNELS)
            {
                return _channels[channel] as AmpCNChannel;
            }
            else
            {
                return null;
            }
        }

        //XML
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            // XmlTextWriter needs attributes before child content, so the per-channel attributes
            // are written before the Cobranet and Base child elements.
            xmlOut.WriteStartElement("AmpCobranetDevice");

            for (int i = 0; i < CHANNELS; i++)
            {
                xmlOut.WriteAttributeString("inputSrc" + i.ToString(), (_channels[i] as AmpCNChannel).source.ToString());
                xmlOut.WriteAttributeString("inputrx" + i.ToString(), (_channels[i] as AmpCNChannel).receiver.ToString());
                xmlOut.WriteAttributeString("inputSChan" + i.ToString(), (_channels[i] as AmpCNChannel).subChannel.ToString());
            }

            xmlOut.WriteStartElement("Cobranet");
            HBcobranet.SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();

            xmlOut.WriteStartElement("Base");
            base.SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            xmlOut.WriteEndElement();
        }

        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool recognized = false;

            // The first node read is expected to be the AmpCobranetDevice element. Any other name
            // makes the method return false without reading further.
            xmlIn.Read();

            // While loading without saving to the device, update packets are suppressed.
            no_device_update = !SaveToDevice;

            if (xmlIn.Name == "AmpCobranetDevice")
            {
                recognized = true;

                for (int i = 0; i < CHANNELS; i++)
                {
                    String att = xmlIn.GetAttribute("inputSrc" + i.ToString());
                    CalmeVanConstants.INPUT_SRC val;

                    // A missing or unparsable inputSrc attribute leaves the channel's current
                    // source unchanged.
                    if ( (att != null) && Enum.TryParse<CalmeVanConstants.INPUT_SRC>(att, out val))
                    {
                        (_channels[i] as AmpCNChannel).source = val;
                    }

                    String rx = xmlIn.GetAttribute("inputrx" + i.ToString());
                    String sch = xmlIn.GetAttribute("inputSChan" + i.ToString());

                    // The routing is remapped only when both the receiver and subchannel
                    // attributes exist. int.Parse throws on non-numeric text.
                    if ((sch != null) && (rx != null))
                    {
                        (_channels[i] as AmpCNChannel).mapChannel(int.Parse(rx), int.Parse(sch));
                    }
                }

                bool read = true;
                // The loop walks the child nodes until the closing AmpCobranetDevice tag or the
                // end of the input. Base, Channel and Cobranet elements are handed to their own
                // loaders.
                do
                {
                    if (read)
                    {
                        xmlIn.Read();
                    }
                    else
                    {
                        read = true;
                    }
                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlIn.Name)
                        {
                            case ("Base"):
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                // Base loading may change no_device_update, so it is set again to
                                // match SaveToDevice.
                                no_device_update = !SaveToDevice;
                                break;

                            case ("Channel"):
                                base.LoadConfigFromXml(xmlIn, SaveToDevice, true);
                                no_device_update = !SaveToDevice;
                                break;

                            case ("Cobranet"):
                                HBcobranet.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;

                            default:
                                break;
                        }
                    }
                } while ((!xmlIn.EOF) && ((xmlIn.Name != "AmpCobranetDevice") || (xmlIn.NodeType != XmlNodeType.EndElement)));
            }

            // This consumes the closing tag, leaving the reader positioned after this device's
            // element.
            if ((xmlIn.NodeType == XmlNodeType.EndElement) && (xmlIn.Name == "AmpCobranetDevice"))
                xmlIn.ReadEndElement();

            // Updates are re-enabled on every exit path, including unrecognized input.
            no_device_update = false;

            return recognized;
        }


        public override void processOptions(List<byte[]> options, bool meter)
        {
            // The mutex is held and global linking is blocked while channels and Cobranet apply
            // options. Both are released before the base class processes the same list.
            networkLock.WaitOne();
            linkManager.blockGlobalLinking(true);
            foreach (byte[] option in options)
            {
                byte mode = option[0];
                switch (mode)
                {
                    case 23:
                    case 24:
                            // Byte 2 is the channel index. Packets too short to carry it, or
                            // naming a channel that does not exist, are ignored.
                            if ((option.Length > 2) && (option[2] < _channels.Length))
                            {
                                _channels[option[2]].processOption(option);
                            }
                            break;
                }
            }

            _cobranet.processOptions(options);

            linkManager.blockGlobalLinking(false);
            networkLock.ReleaseMutex();

            base.processOptions(options, meter);
        }

        /// <summary>
        /// Options are gathered in order: base device first, then Cobranet, then each channel.
        /// </summary>
        internal override void deviceGetAllOptions(List<byte[]> options)
        {
            base.deviceGetAllOptions(options);
            _cobranet.deviceGetAllOptions(options);
            for (int i = 0; i < _channels.Length; i++)
            {
                _channels[i].deviceGetALLOptions(options);
            }
        }

        /// <summary>
        /// This is the single outlet for Cobranet and channel updates. Packets are dropped rather
        /// than queued while no_device_update is true.
        /// </summary>
        private void _cobranet_updateDevice(byte[] update, UpdatePriority priority = UpdatePriority.Normal)
        {
            if (!no_device_update)
            {
                _sendUpdate(update, priority);
            }
        }

        public override String ToString()
        {
            return "AmpCobranetDevice";
        }
    }
}
