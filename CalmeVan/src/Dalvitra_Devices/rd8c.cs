/*
 * Mirrors an eight-fader remote: whether it is present and each fader's attenuation, exchanged
 * with the device through 0x50 options. processOption and LoadFromXml update the fields through
 * private setters that note changes, then raise onRd8cAttenuationChange once per batch through
 * sendAttenuationEvent. Presence changes raise onRd8cPresentChange at once. UpdateDevice packs the
 * current state back into an option for the delegate given to the constructor, and SaveToXml
 * writes the state as an RD8C element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
    namespace Remotes
    {
        
        public class rd8c
        {
            public const int TOTALFADERS = 8;
            public const int RD8C_ATTEN_MAX = 63;

            protected bool _present;
            /// <summary>
            /// Stores each fader's attenuation as a float; the option bytes hold twice this value.
            /// </summary>
            protected float[] _attendB = new float[TOTALFADERS];

            private readonly Delegates.deviceUpdate updateDevice;
            protected Form _cntrlWindow;

        
            public event Delegates.delegateUIEvent onRd8cPresentChange;
            public event Delegates.delegateUIEvent onRd8cAttenuationChange;
            /// <summary>
            /// RD8CAttenuationSet sets this when any fader changes, and sendAttenuationEvent clears
            /// it, so a batch of eight fader updates raises at most one event.
            /// </summary>
            private bool attenuationChange = false;

            public rd8c(Delegates.deviceUpdate updateDevice)
            {
                this.updateDevice = updateDevice;
                _present = false;
                for(int i=0; i < TOTALFADERS; i++)
                {
                    _attendB[i] = 0.0f;
                }
            }


            public bool RD8CPresent {
                get {
                    return _present;
                }
            }
            public virtual Form ControlWindow {
                get {
                    return _cntrlWindow;
                }
                set {
                    _cntrlWindow = value;
                }
            }

            private void RD8CPresentSet(bool present) {
                if (_present != present) {
                    _present = present;
                    onRd8cPresentChange?.Invoke();
                }
            }

            /// <summary>
            /// Faders at or past 8 read as 0.
            /// </summary>
            public float RD8CAttenuationGet(int fader) {
                if (fader >= TOTALFADERS)
                {
                return 0;
                }
                return _attendB[fader];
            }
            void RD8CAttenuationSet(int fader, float attenuation) {
                if ((fader < TOTALFADERS) && (_attendB[fader] != attenuation))
                {
                    _attendB[fader] = attenuation;
                    attenuationChange = true;
                }
                
            }
            private void sendAttenuationEvent()
            {
                if (attenuationChange)
                {
                    onRd8cAttenuationChange?.Invoke();
                }
                attenuationChange = false;
            }
            /// <summary>
            /// Byte 2 is presence, where nonzero means present, and bytes 3 to 10 are the faders.
            /// Shorter options and other opcodes are ignored. Values received here are not sent
            /// back to the device.
            /// </summary>
            public void processOption(byte[] option)
            {
                // RD8C
                if ((option.Length >= 11) && (option[0] == 0x50))
                {
                    RD8CPresentSet(option[2] != 0);
                    for (int i = 0; i < TOTALFADERS; i++)
                        {
                            // Each byte is halved, so 63 becomes 31.5 and 1 becomes 0.5.
                            float attenuation = ((float)option[3+i]) / 2;
                            RD8CAttenuationSet(i, attenuation);
                        }
                   sendAttenuationEvent();

                } 
            }
            // called when needed to make sure the state of the device is active on this app
            public virtual void deviceGetALLOptions(List<byte[]> options)
            {
                // Byte 1 is 0 because the request carries no bytes after the first two.
                byte[] b = new byte[] { 0x50, 0 };
                options.Add(b);
            }

            public void SaveToXml(XmlTextWriter xmlOut, int level) 
            {
                // Only levels of 1 or below write the RD8C element.
                if (level <= 1)
                {
                    string faders = "";
                    foreach (float fmeTemp in _attendB)
                    {
                        // "{0:f}" writes two decimals per fader, space-separated, e.g. "31.50 0.00
                        // ..."; written and parsed with the invariant culture.
                        faders += String.Format(CultureInfo.InvariantCulture, "{0:f} ", fmeTemp);
                    }

                    xmlOut.WriteStartElement("RD8C");
                    xmlOut.WriteAttributeString("Present", this.RD8CPresent.ToString());
                    xmlOut.WriteAttributeString("Faders", faders.Trim());
                    xmlOut.WriteEndElement();
                }
            }
            /// <summary>
            /// Reads attributes from the element the reader is already on, without moving it.
            /// Faders must hold at least eight space-separated numbers, otherwise faders[i] throws.
            /// Commas become points, so "31,50" reads as 31.5.
            /// </summary>
            public void LoadFromXml(XmlTextReader xmlIn, bool saveToDevice)
            {
#region
                // start off by getting the attribute values 
                string attr = xmlIn.GetAttribute("Present");
                if (attr != null)
                    this.RD8CPresentSet(bool.Parse(attr));

                attr = xmlIn.GetAttribute("Faders");
                if (attr != null)
                {
                    string[] faders = attr.Split(' ');
                    for (int i = 0; i < 8; i++)
                    {
                        RD8CAttenuationSet(i, Single.Parse(faders[i].Replace(',', '.'), CultureInfo.InvariantCulture));
                    }
                    sendAttenuationEvent();
                }

                // With saveToDevice true, the whole state is sent in one option, even when nothing
                // changed.
                if (saveToDevice)
                {
                    this.UpdateDevice();
                }
#endregion
            }

            /// <summary>
            /// Doubles each fader back into a byte, truncating, so 31.5 gives 63 and 0.25 gives 0.
            /// Byte 1 is 9, the count of bytes after the first two.
            /// </summary>
            public void UpdateDevice()
            {
                updateDevice(new byte[] { 0x50, 9, (byte)(this._present ? 1 : 0), (byte)(_attendB[0] * 2), (byte)(_attendB[1] * 2), (byte)(_attendB[2] * 2), (byte)(_attendB[3] * 2), (byte)(_attendB[4] * 2), (byte)(_attendB[5] * 2), (byte)(_attendB[6] * 2), (byte)(_attendB[7] * 2) }, UpdatePriority.Normal);
            }
        }
    }
}
