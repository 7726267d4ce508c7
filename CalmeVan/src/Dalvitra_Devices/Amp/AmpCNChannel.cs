/*
 * Extends an amp channel with an input source and a receiver/sub-channel routing map kept in step
 * with the device. The public setters (source, mapChannel) update local state through the
 * protected set methods, which raise onSourceChange or onMapChange, then send a five-byte message
 * through sendUpdate. Device replies arrive in processOption, which uses the same set methods
 * without sending anything back. deviceGetALLOptions adds queries for both values, and Print
 * appends them to the printed channel report.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using GalraZo;
using CalmeVan.Delegates;
using System.Drawing;
using System.Drawing.Printing;

namespace CalmeVan.Dalvitra_Devices.Amp
{
    public class AmpCNChannel : AmpChannel
    {
        protected CalmeVanConstants.INPUT_SRC _ChannelSrc;
        protected int _ARChannel = 33;
        protected int _receiver = 0;
        protected int _subChannel = 0;

        public event delegateUIEvent onSourceChange;
        public event delegateUIEvent onMapChange;

        public AmpCNChannel(int channelNumber, int ARChanNum) : base (channelNumber)
        {
            _ARChannel = ARChanNum;
        }

        public int AudioRoutingChannel
        {
            get { return _ARChannel; }
        }

        public CalmeVanConstants.INPUT_SRC source
        {
            get { return _ChannelSrc; }
            set
            {
                if (value != _ChannelSrc)
                {
                    // Local state and the change event come first, so the outgoing message is
                    // built from the new source.
                    setSource(value);
                    sendUpdate(getInputSourceOption());
                }
            }
        }
        protected void setSource(CalmeVanConstants.INPUT_SRC src)
        {
            if (_ChannelSrc != src)
            {
                _ChannelSrc = src;
                if (onSourceChange != null)
                    onSourceChange();
            }
        }

        public int receiver
        {
            get { return _receiver; }
        }
        protected void setReceiver(int value)
        {
            // Only receiver numbers up to 2 are taken; a larger value is dropped silently, keeping
            // the old receiver and raising no onMapChange.
            if (_receiver != value && value <= 2)
            {
                _receiver = value;
                if (onMapChange != null)
                    onMapChange();
            }
        }

        public int subChannel
        {
            get { return _subChannel; }
        }
        protected void setSubChannel(int value)
        {
            // Sub-channels run 0 to 7; 8 or more is ignored.
            if (_subChannel != value && value < 8)
            {
                _subChannel = value;
                if (onMapChange != null)
                    onMapChange();
            }
        }

        public void mapChannel(int receiver, int subChannel)
        {
            if (receiver != _receiver || subChannel != _subChannel)
            {
                // Each part passes its own range check, and the message is built from the stored
                // values, not the arguments; e.g. mapChannel(3, 5) from (1, 0) keeps receiver 1,
                // sets sub-channel 5 and sends (1, 5).
                setReceiver(receiver);
                setSubChannel(subChannel);
                sendUpdate(getRxMapOption());
            }
        }

        private byte[] getRxMapOption()
        {
            byte[] option = new byte[5];
            option[0] = 0x17;
            option[1] = 0x03;
            option[2] = (byte)ChannelNumber;
            option[3] = (byte)_receiver;
            // With no receiver (0), the sub-channel byte is sent as 0 whatever is stored.
            if (_receiver == 0)
                option[4] = 0;
            else
                option[4] = (byte)_subChannel;
            return option;
        }

        private byte[] getInputSourceOption()
        {
            // Byte 2 is zero here; the channel number sits at index 3 and the source at index 4.
            return new byte[5]{	0x18, 
							0x03, 
							0x00,
							(byte)ChannelNumber,
							(byte)_ChannelSrc};
        }

        #region Overridden Message Handling
        internal override void deviceGetALLOptions(List<byte[]> options)
        {
            base.deviceGetALLOptions(options);
            options.Add(new byte[3]{0x18, 
						0x01, 
						(byte)ChannelNumber});
            options.Add(new byte[3]{0x17, 
						0x01, 
						(byte)ChannelNumber});
        }

        internal override void processOption(byte[] option)
        {
            base.processOption(option);

            // Both handled codes need at least four bytes, so shorter messages stop here after the
            // base class has seen them.
            if (option.Length < 4)
                return;

            switch (option[0])
            {
                case 0x18:
                    if (option.Length >= 4 &&
                        option[2] == ChannelNumber)
                    {
                        // Replies use the set methods directly, so applying one sends no new
                        // message to the device.
                        try {setSource((CalmeVanConstants.INPUT_SRC)option[3]);}
                        catch {setSource(CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE);}
                    }
                    break;
                case 0x17:
                    if (option.Length >= 5 &&
                        option[2] == ChannelNumber)
                    {
                        // Each value is range-checked on its own, so a reply with receiver 3 and
                        // sub-channel 2 still updates the sub-channel.
                        setReceiver(option[3]);
                        setSubChannel(option[4]);
                    }
                    break;
            }
        }
        #endregion

        internal override int Print(PrintPageEventArgs ev, int vOffset, int hOffset, DalvitraLinkManager lm, bool bridged)
        {
            int line = base.Print(ev, vOffset, hOffset, lm, bridged);
            Graphics g = ev.Graphics;

            Brush blackBrush = new SolidBrush(System.Drawing.Color.Black);
            Font normalFont = new Font("Times New Roman", 10);
            // Labels sit in 20-pixel rows below what the base class printed; values line up at x
            // offset 124.
            g.DrawString("Source:", normalFont, blackBrush, 10 + hOffset, vOffset + line);
            g.DrawString("Receiver:", normalFont, blackBrush, 10 + hOffset, vOffset + line + 20);
            g.DrawString("Sub Bundle:", normalFont, blackBrush, 10 + hOffset, vOffset + line + 40);
            g.DrawString(_ChannelSrc.ToString(), normalFont, blackBrush, hOffset + 124, vOffset + line);
            if (_receiver != 0)
                g.DrawString("Receiver " + Convert.ToChar(64 + _receiver), normalFont, blackBrush, hOffset + 124, vOffset + line + 20);
            else
                g.DrawString("None", normalFont, blackBrush, hOffset + 124, vOffset + line + 20);

            // Sub-channels print one-based, so a stored 0 appears as 1.
            g.DrawString((_subChannel + 1).ToString(), normalFont, blackBrush, hOffset + 124, vOffset + line + 40);    
            
            blackBrush.Dispose();
            normalFont.Dispose();
            // Three 20-pixel rows were added, so the caller's next offset moves down by 60.
            return line + 60;
        }
    }
}
