/*
 * Joins a DSP input/output to an AmpChannel so both share name, mute and input meter state. Name
 * and Mute are stored in the AmpChannel; its onMuteChange and onNameChange events copy values back
 * into the base class, while setName, InputLeveldBu and the meter methods forward to both objects.
 * It also tracks whether the channel is selected for sub-presets and supplies the matching query
 * messages.
 */
using System;
using System.Collections.Generic;
using GalraZo;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Amp
{
    public class AmpDSPInOut_AmpChannel : AmpDSPInOut
    {
        private readonly AmpChannel _ampChannel;
        private bool _subPresetSelected = false;

        public event CalmeVan.Delegates.delegateUIEvent onSubPresetSelectedChange;
        
        public AmpDSPInOut_AmpChannel(int channelNumber, ChannelType type, int dspChanNum)
            : base(channelNumber, type, dspChanNum)
        {
            // Builds a private AmpChannel with the same channel number; only the third constructor
            // also listens for name changes.
            _ampChannel = new AmpChannel(channelNumber);
            _ampChannel.requestInputMeter = false;
            _ampChannel.onMuteChange += new delegateUIEvent(_ampChannel_onMuteChange);
        }

        public AmpDSPInOut_AmpChannel(int channelNumber, ChannelType type, int dspChanNum, bool requestInputMeter)
            : base(channelNumber, type, dspChanNum)
        {
            _ampChannel = new AmpChannel(channelNumber);
            _ampChannel.requestInputMeter = requestInputMeter;
            _ampChannel.onMuteChange += new delegateUIEvent(_ampChannel_onMuteChange);
        }

        public AmpDSPInOut_AmpChannel(int channelNumber, ChannelType type, int dspChanNum, bool requestInputMeter, AmpChannel ampChan)
            : base(channelNumber, type, dspChanNum)
        {
            // The supplied AmpChannel is shared, so changes made to it elsewhere reach this object
            // through the two event handlers.
            _ampChannel = ampChan;
            _ampChannel.requestInputMeter = requestInputMeter;
            _ampChannel.onMuteChange += new delegateUIEvent(_ampChannel_onMuteChange);
            _ampChannel.onNameChange += new delegateUIEvent(_ampChannel_onNameChange);
        }

        public virtual AmpChannel AmpChannel
        {
            get { return _ampChannel; }
        }

        /// <summary>
        /// Replaces the base setter, so this class builds no 0x04 name message; the value is handed
        /// to _ampChannel.Name.
        /// </summary>
        public override string Name
        {
            get
            {
                return _ampChannel.Name;
            }
            set
            {
                _ampChannel.Name = value;
            }
        }

        protected override void setName(String value)
        {
            // Updates both copies, so a name applied from a reply in the base processOption also
            // reaches the AmpChannel.
            _ampChannel.setName(value);
            base.setName(value);
        }

        public override float InputLeveldBu
        {
            set
            {
                // Skips unchanged readings; the AmpChannel gets the value truncated toward zero,
                // e.g. -12.7 becomes -12.
                if (base.InputLeveldBu != value)
                {
                    base.InputLeveldBu = value;
                    if (_ampChannel != null)
                        _ampChannel.InputLeveldBu = (int)value;
                }
            }
            get { return base.InputLeveldBu; }
        }

        public override bool Mute
        {
            get
            {
                return _ampChannel.Mute;
            }
            set
            {
                _ampChannel.Mute = value;
            }
        }

        protected override bool _getMeters
        {
            // Meters are requested if either object wants them.
            get { return base._getMeters || _ampChannel.getInputMeters; }
        }

        #region Overrides of AmpDSPInOut

        public override void channelGetMeters(List<byte[]> options)
        {
            // The AmpChannel's requests go into the list before this channel's own.
            _ampChannel.channelGetMeters(options);
            base.channelGetMeters(options);
        }

        public override void clearMeters()
        {
            base.clearMeters();
            _ampChannel.clearMeters();
        }

        #endregion

        #region AmpChannel Event Handlers

        private void _ampChannel_onMuteChange()
        {
            // Writes through the base Mute setter, which sends the 0x02 message when the value
            // differs and no XML load is in progress.
            base.Mute = _ampChannel.Mute;
        }

        private void _ampChannel_onNameChange()
        {
            base.Name = _ampChannel.Name;
        }

        #endregion

        public override void deviceGetALLOptions(List<byte[]> options)
        {
            // Doesn't call the base method but repeats its two queries, then adds three more with
            // 0 at index 2.
            options.Add(new byte[4]{0x04,
							0x02,
							(byte)_inOut,
							(byte)_chanNum});
            options.Add(new byte[4]{0x02,
							0x02,
							(byte)_inOut,
							(byte)_chanNum});
            
            options.Add(new byte[4]{0x09,
							0x02,
							0,
							(byte)_chanNum});
            options.Add(new byte[4]{0x45,
							0x02,
							0,
							(byte)_chanNum});
            options.Add(new byte[4]{0x46,
							0x02,
							0,
							(byte)_chanNum});
        }

        #region PresetSliders SubFunction stuff

        public bool SubPresetsSupported { get; set; }
        public override bool SubPresetSelected
        {
            get { return _subPresetSelected; }
            set
            {
                // Raises the event on every set, even when the value is unchanged.
                _subPresetSelected = value;
                if (onSubPresetSelectedChange != null)
                    onSubPresetSelectedChange();
            }
        }

        internal void deviceGetALLSubPresetOptions(List<byte[]> options)
        {
            // Adds name and mute queries only while selected for sub-presets; byte 2 is 0 here
            // rather than the channel type.
            if (_subPresetSelected)
            {
                options.Add(new byte[4] { 0x04, 0x02, 0, (byte)_chanNum });
                options.Add(new byte[4] { 0x02, 0x02, 0, (byte)_chanNum });
            }
        }

        #endregion
    }
}
