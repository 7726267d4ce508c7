/*
 * Provides the per-channel side of a DSP device: it looks up the function instance a channel owns
 * for a given function type, places those instances into processing slots, and switches channel
 * bypass on or off against the cycle budget. Every lookup and loop is gated by the device's
 * per-type support flags, and each supported type keeps one instance per channel in an array
 * indexed by channel. Name and mute state are not stored here but read and written through
 * delegates that the host supplies. Changes fan out to the function instances first and then raise
 * the device-level events. The file also prints the device header and a paged layout of each
 * channel's blocks, keeping `lastblockPrinted` between calls so one channel can span several
 * pages.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.CalmeVanConstants;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// Returns this channel's instance of the requested function type, or null if the type is
        /// not supported on this device. All mixer-style types share the single `_mixer` array, so
        /// MIXER and MIXER8IN can return the same object. Callers must check for null, because
        /// unsupported and unlisted types also fall through to null.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.DSP_Functions.dspFunc getFunction(int channel, DSPFUNCTIONTYPES type)
        {
            CalmeVan.Dalvitra_Devices.DSP_Functions.dspFunc dspFunc = null;
            // Any channel at or above MAXCHANNEL yields null, with no array access. The lower
            // bound is not checked here.
            if (channel < MAXCHANNEL)
            {
                switch (type)
                {
                    // These three types have no per-channel instance in this lookup and always
                    // return null.
                    case DSPFUNCTIONTYPES.NONE:
                    case DSPFUNCTIONTYPES.CSEQ:
                    case DSPFUNCTIONTYPES.MUTLILIM:
                        break;
                    case DSPFUNCTIONTYPES.PREAMP:
                        if (_preampSupported)
                        {
                            dspFunc = _preamp[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.DUCKER:
                        if (_duckerSupported)
                        {
                            dspFunc = _ducker[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.AUTOLEVELER:
                        if (_autoLevSupported)
                        {
                            dspFunc = _autoLev[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.ANC:
                        if (_ancSupported)
                        {
                            dspFunc = _anc[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.GAIN:
                        if (_gainSupported)
                        {
                            dspFunc = _gain[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.CLIPLIM:
                        if (_clipLimSupported)
                        {
                            dspFunc = _clipLim[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.GATE:
                        if (_gateSupported)
                        {
                            dspFunc = _gate[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.GEQ28:
                        if (_geq28Supported)
                        {
                            dspFunc = _geq28[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.GEQ31:
                        if (_geq31Supported)
                        {
                            dspFunc = _geq31[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.LIMITER:
                        if (_limiterSupported)
                        {
                            dspFunc = _limiter[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.PEQ15:
                        if (_peq15Supported)
                        {
                            dspFunc = _peq15[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.PEQ10:
                        if (_peq10Supported)
                        {
                            dspFunc = _peq10[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.PEQ6:
                        if (_peq6Supported)
                        {
                            dspFunc = _peq6[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.PEQ4:
                        if (_peq4Supported)
                        {
                            dspFunc = _peq4[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.PEQ2:
                        if (_peq2Supported)
                        {
                            dspFunc = _peq2[channel];
                        }
                        break;
                    // The extra-delay instances are gated by the "long" flag and the base-delay
                    // instances by the "short" flag, so the enum names and the flag names differ.
                    case DSPFUNCTIONTYPES.DELAYEXTRA:
                        if (_delayLongSupported)
                        {
                            dspFunc = _delayExtra[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.DELAYBASE:
                        if (_delayShortSupported)
                        {
                            dspFunc = _delayBase[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.METER:
                        if (_meterSupported)
                        {
                            dspFunc = _meter[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.SIGNALGEN:
                        if (_sigGenSupported)
                        {
                            dspFunc = _sigGen[channel];
                        }
                        break;
                    // A generic MIXER request succeeds when any of the four mixer or matrix
                    // capabilities is present, because they all share `_mixer`.
                    case DSPFUNCTIONTYPES.MIXER:
                        if (_mixer2inSupported || _matrix4Supported || _mixer8Supported || _mixer20Supported)
                        {
                            dspFunc = _mixer[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.HPF:
                        if (_hpfSupported)
                        {
                            dspFunc = _hpfFunc[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.LPF:
                        if (_lpfSupported)
                        {
                            dspFunc = _lpfFunc[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.WR5ATTEN:
                        if (_wr5AttenSupported)
                        {
                            dspFunc = _wr5Atten[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.REMOTEGAIN:
                        if (_remoteGainSupported)
                        {
                            dspFunc = _remoteGain[channel];
                        }
                        break;
                    // MIXER8IN returns the same shared `_mixer` instance, but only when the
                    // 8-input variant is supported.
                    case DSPFUNCTIONTYPES.MIXER8IN:
                        if (_mixer8Supported)
                        {
                            dspFunc = _mixer[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.FBS:
                        if (_fbsSupported)
                        {
                            dspFunc = _fbs[channel];
                        }
                        break;
                    case DSPFUNCTIONTYPES.FIR:
                        if (_firSupported)
                        {
                            dspFunc = _fir[channel];
                        }
                        break;
                }
            }
            return dspFunc;
        }
        /// <summary>
        /// Places a function type into the slot (channel, block). It first detaches whatever
        /// occupies that slot, then tells the chosen channel's instance which block it now owns.
        /// For supported types it does not store the instance into `_blocks` itself; it only writes
        /// to the instance. When `fromNetwork` is true, the change goes through `setBlock` and ends
        /// with `updateBlocks()`. Otherwise only the `block` field is written and nothing is
        /// recomputed here.
        /// </summary>
        public virtual void setFunction(DSPFUNCTIONTYPES type, int channel, int block, bool fromNetwork = false)
        {
            // `flag` and `array` together decide whether an instance gets placed. Both keep their
            // defaults for NONE, so the slot simply ends up empty.
            bool flag = false;
            CalmeVan.Dalvitra_Devices.DSP_Functions.dspFunc[] array = null;
            try
            {
                // Out-of-range channel or block values change nothing. `block` has only an upper
                // bound check.
                if (channel >= 0 && channel < MAXCHANNEL && block < MAXSLOT)
                {
                    if (this._blocks[channel, block] != null)
                    {
                        // Re-assigning the type already in the slot returns early, so the existing
                        // instance keeps its position and no network update is triggered.
                        if (this._blocks[channel, block].type == type)
                        {
                            return;
                        }
                        // The previous occupant is marked unplaced with block -1. The network path
                        // uses `setBlock` and the local path writes the field directly, mirroring
                        // how the new block is assigned further down.
                        if (fromNetwork)
                        {
                            this._blocks[channel, block].setBlock(-1);
                        }
                        else
                        {
                            this._blocks[channel, block].block = -1;
                        }
                    }
                    // The slot is cleared before the switch. A type that turns out to be
                    // unsupported therefore leaves it empty rather than restoring the old
                    // occupant.
                    this._blocks[channel, block] = null;
                    switch (type)
                    {
                        case DSPFUNCTIONTYPES.AUTOLEVELER:
                            flag = this._autoLevSupported;
                            array = this._autoLev;
                            break;
                        case DSPFUNCTIONTYPES.ANC:
                            flag = this._ancSupported;
                            array = this._anc;
                            break;
                        case DSPFUNCTIONTYPES.DUCKER:
                            flag = this._duckerSupported;
                            array = this._ducker;
                            break;
                        case DSPFUNCTIONTYPES.GAIN:
                            flag = this._gainSupported;
                            array = this._gain;
                            break;
                        case DSPFUNCTIONTYPES.REMOTEGAIN:
                            flag = this._remoteGainSupported;
                            array = this._remoteGain;
                            break;
                        case DSPFUNCTIONTYPES.CLIPLIM:
                            flag = this._clipLimSupported;
                            array = this._clipLim;
                            break;
                        case DSPFUNCTIONTYPES.GATE:
                            flag = this._gateSupported;
                            array = this._gate;
                            break;
                        case DSPFUNCTIONTYPES.GEQ28:
                            flag = this._geq28Supported;
                            array = this._geq28;
                            break;
                        case DSPFUNCTIONTYPES.GEQ31:
                            flag = this._geq31Supported;
                            array = this._geq31;
                            break;
                        case DSPFUNCTIONTYPES.LIMITER:
                            flag = this._limiterSupported;
                            array = this._limiter;
                            break;
                        case DSPFUNCTIONTYPES.PEQ15:
                            flag = this._peq15Supported;
                            array = this._peq15;
                            break;
                        case DSPFUNCTIONTYPES.PEQ10:
                            flag = this._peq10Supported;
                            array = this._peq10;
                            break;
                        case DSPFUNCTIONTYPES.PEQ6:
                            flag = this._peq6Supported;
                            array = this._peq6;
                            break;
                        case DSPFUNCTIONTYPES.PEQ4:
                            flag = this._peq4Supported;
                            array = this._peq4;
                            break;
                        case DSPFUNCTIONTYPES.PEQ2:
                            flag = this._peq2Supported;
                            array = this._peq2;
                            break;
                        case DSPFUNCTIONTYPES.DELAYEXTRA:
                            flag = this._delayLongSupported;
                            array = this._delayExtra;
                            break;
                        case DSPFUNCTIONTYPES.DELAYBASE:
                            flag = this._delayShortSupported;
                            array = this._delayBase;
                            break;
                        case DSPFUNCTIONTYPES.METER:
                            flag = this._meterSupported;
                            array = this._meter;
                            break;
                        case DSPFUNCTIONTYPES.SIGNALGEN:
                            flag = this._sigGenSupported;
                            array = this._sigGen;
                            break;
                        case DSPFUNCTIONTYPES.HPF:
                            flag = this._hpfSupported;
                            array = this._hpfFunc;
                            break;
                        case DSPFUNCTIONTYPES.LPF:
                            flag = this._lpfSupported;
                            array = this._lpfFunc;
                            break;
                        case DSPFUNCTIONTYPES.WR5ATTEN:
                            flag = this._wr5AttenSupported;
                            array = this._wr5Atten;
                            break;
                        case DSPFUNCTIONTYPES.PREAMP:
                            flag = this._preampSupported;
                            array = this._preamp;
                            break;
                        case DSPFUNCTIONTYPES.FBS:
                            flag = this._fbsSupported;
                            array = this._fbs;
                            break;
                        case DSPFUNCTIONTYPES.FIR:
                            flag = this._firSupported;
                            array = this._fir;
                            break;
                        case DSPFUNCTIONTYPES.NONE:
                            break;
                        // Types without a case here, such as MIXER, MIXER8IN, CSEQ and MUTLILIM,
                        // get a placeholder `unknownFunc` in the slot instead of a channel
                        // instance.
                        default:
                            this._blocks[channel, block] = new CalmeVan.Dalvitra_Devices.DSP_Functions.unknownFunc(this);
                            break;
                    }
                    // An unsupported type sets `flag` false, so nothing is placed and the slot
                    // stays null. Example: a PEQ15 request on a device with `_peq15Supported`
                    // false only clears the slot.
                    if (flag && array != null)
                    {
                        if (fromNetwork)
                        {
                            array[channel].setBlock(block);
                        }
                        else
                        {
                            array[channel].block = block;
                        }
                    }
                    // Only network-originated changes trigger the full block refresh here.
                    if (fromNetwork)
                    {
                        this.updateBlocks();
                    }
                }
            }
            catch (EDSPCycleCount ex)
            {
                // An `EDSPCycleCount` thrown inside the try is shown to the user instead of
                // propagating. Steps already taken, such as detaching the old occupant and
                // clearing the slot, are not undone.
                MessageBox.Show(ex.Message, "DSP Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Reads the stored flag directly, without checking `chan` against MAXCHANNEL.
        /// </summary>
        public virtual bool getChannelDSPBypass(int chan)
        {
            return this._channelDSPBypassed[chan];
        }
        /// <summary>
        /// Changes a channel's bypass state in up to three stages. It may ask the user to confirm a
        /// bypass, it checks that un-bypassing fits the cycle budget, and it may send a 5-byte
        /// update to the device. It then records the new state locally. Channels at or above
        /// MAXCHANNEL are ignored.
        /// </summary>
        public virtual void setChannelDSPBypass(int chan, bool val)
        {
            if (chan >= MAXCHANNEL)
            {
                return;
            }
            // Defaults to OK so the change proceeds whenever no confirmation dialog is shown.
            System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.OK;
            // Confirmation is only requested when turning bypass on, when that warning type is
            // enabled, and when neither `no_device_update` nor `_noWarnings` is set. Choosing
            // Cancel abandons the change entirely.
            if (val && DalvitraWarnings.WarningEnabled(WARNING_TYPES.DSP_DISABLE) && !this.no_device_update && !this._noWarnings)
            {
                dialogResult = MessageBox.Show("Are you sure you want to disable (Bypass) the DSP processing on this channel (" + this.getChannelName(chan) + ")?\n\nA bypassed channel will pass audio unaffected!", "Disable Channel", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Bypassing always passes this check, and so does `no_device_update`. Un-bypassing
                // needs free cycles plus the bypassed-channel overhead to cover the channel's
                // cost. Example: 100 available + 20 overhead − 150 needed = −30, so the change is
                // refused with the DSP-full message. With 140 needed the result is −20, also
                // refused; with 120 needed it is 0, which is allowed.
                if (val || this.no_device_update || (this.cyclesAvailable + this._channelOverheadBypassed - this.calcChannelCycles(chan)) >= 0)
                {
                    // The device message is sent only when the value actually changes and a sender
                    // is attached. The local update on the next lines runs in either case, so
                    // cycles are still recalculated.
                    if (!this.no_device_update && this._sendUpdate != null && this.getChannelDSPBypass(chan) != val)
                    {
                        byte[] array = new byte[5];
                        array[0] = 0x86;
                        array[1] = 0x03;
                        // Byte 2 carries the channel type and byte 3 that channel's number. A type
                        // byte of 0 takes the OUTPUT numbering; anything else takes the INPUT
                        // numbering.
                        array[2] = (byte)this.dspChanType(chan);
                        array[3] = ((array[2] == 0) ? ((byte)this.translateDSPChannelNumber(CHANNEL_TYPE.OUTPUT, chan)) : ((byte)this.translateDSPChannelNumber(CHANNEL_TYPE.INPUT, chan)));
                        // The new state is encoded as 1 for bypassed and 0 for engaged.
                        array[4] = (val ? (byte)1 : (byte)0);
                        this._sendUpdate(array, UpdatePriority.Normal);
                    }
                    this._setDSPChannelBypass(chan, val);
                    return;
                }
                // Reached only when the cycle check fails after the dialog result was OK. The
                // channel's bypass state is left unchanged.
                DalvitraWarnings.DSPFullMessage("Channel: " + this.getChannelName(chan));
            }
        }
        /// <summary>
        /// Stores the flag, raises `onChannelDSPBypassChange` if anyone subscribed, then
        /// recalculates cycles. The string passed to `calcCycles` names this call and its
        /// arguments.
        /// </summary>
        protected void _setDSPChannelBypass(int chan, bool val)
        {
            this._channelDSPBypassed[chan] = val;
            if (this.onChannelDSPBypassChange != null)
            {
                this.onChannelDSPBypassChange(chan);
            }
            this.calcCycles(string.Format("_setDSPChannelBypass({0}, {1})", chan, val));
        }
        public CalmeVan.Delegates.delegateChanNameEvent setChannelNameFunc
        {
            get
            {
                return this._setChanNameFunc;
            }
            set
            {
                this._setChanNameFunc = value;
            }
        }
        /// <summary>
        /// The setter pushes the new delegate to every supported per-channel function instance
        /// before storing it, so those instances resolve names the same way as `getChannelName`
        /// does.
        /// </summary>
        public CalmeVan.Delegates.delegateGetChanNameEvent getChannelNameFunc
        {
            get
            {
                return this._getChanNameFunc;
            }
            set
            {
                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    if (this._clipLimSupported)
                    {
                        this._clipLim[i].getChanNameFunc = value;
                    }
                    if (this._duckerSupported)
                    {
                        this._ducker[i].getChanNameFunc = value;
                    }
                    if (this._gainSupported)
                    {
                        this._gain[i].getChanNameFunc = value;
                    }
                    if (this._autoLevSupported)
                    {
                        this._autoLev[i].getChanNameFunc = value;
                    }
                    if (this._ancSupported)
                    {
                        this._anc[i].getChanNameFunc = value;
                    }
                    if (this._gateSupported)
                    {
                        this._gate[i].getChanNameFunc = value;
                    }
                    if (this._limiterSupported)
                    {
                        this._limiter[i].getChanNameFunc = value;
                    }
                    if (this._geq28Supported)
                    {
                        this._geq28[i].getChanNameFunc = value;
                    }
                    if (this._peq15Supported)
                    {
                        this._peq15[i].getChanNameFunc = value;
                    }
                    if (this._peq10Supported)
                    {
                        this._peq10[i].getChanNameFunc = value;
                    }
                    if (this._peq6Supported)
                    {
                        this._peq6[i].getChanNameFunc = value;
                    }
                    if (this._peq4Supported)
                    {
                        this._peq4[i].getChanNameFunc = value;
                    }
                    if (this._peq2Supported)
                    {
                        this._peq2[i].getChanNameFunc = value;
                    }
                    if (this._geq31Supported)
                    {
                        this._geq31[i].getChanNameFunc = value;
                    }
                    if (this._delayShortSupported)
                    {
                        this._delayBase[i].getChanNameFunc = value;
                    }
                    if (this._delayLongSupported)
                    {
                        this._delayExtra[i].getChanNameFunc = value;
                    }
                    if (this._meterSupported)
                    {
                        this._meter[i].getChanNameFunc = value;
                    }
                    if (this._sigGenSupported)
                    {
                        this._sigGen[i].getChanNameFunc = value;
                    }
                    // One shared `_mixer` instance per channel serves all four mixer and matrix
                    // variants, so any of their flags is enough.
                    if (this._mixer2inSupported || this._matrix4Supported || this._mixer8Supported || this._mixer20Supported)
                    {
                        this._mixer[i].getChanNameFunc = value;
                    }
                    if (this._hpfSupported)
                    {
                        this._hpfFunc[i].getChanNameFunc = value;
                    }
                    if (this._lpfSupported)
                    {
                        this._lpfFunc[i].getChanNameFunc = value;
                    }
                    if (this._preampSupported)
                    {
                        this._preamp[i].getChanNameFunc = value;
                    }
                    if (this._fbsSupported)
                    {
                        this._fbs[i].getChanNameFunc = value;
                    }
                    if (this._firSupported)
                    {
                        this._fir[i].getChanNameFunc = value;
                    }
                }
                this._getChanNameFunc = value;
            }
        }
        /// <summary>
        /// Without a host-supplied delegate, renaming a channel is silently ignored.
        /// </summary>
        public virtual void setChannelName(int channel, string name)
        {
            if (this._setChanNameFunc != null)
            {
                this._setChanNameFunc(channel, name);
            }
        }
        /// <summary>
        /// Falls back to an empty string when no delegate is attached. The bypass warning text and
        /// the printed "Name:" row will then show a blank name.
        /// </summary>
        public virtual string getChannelName(int channel)
        {
            if (this._getChanNameFunc != null)
            {
                return this._getChanNameFunc(channel);
            }
            return "";
        }
        /// <summary>
        /// Asks every supported function instance on every channel to refresh its title, and only
        /// then raises `onNameChange`. Listeners therefore see the instances already updated.
        /// </summary>
        internal void NameChange()
        {
            for (int i = 0; i < MAXCHANNEL; i++)
            {
                if (this._duckerSupported)
                {
                    this._ducker[i].TitleChange();
                }
                if (this._gainSupported)
                {
                    this._gain[i].TitleChange();
                }
                if (this._autoLevSupported)
                {
                    this._autoLev[i].TitleChange();
                }
                if (this._ancSupported)
                {
                    this._anc[i].TitleChange();
                }
                if (this._gateSupported)
                {
                    this._gate[i].TitleChange();
                }
                if (this._limiterSupported)
                {
                    this._limiter[i].TitleChange();
                }
                if (this._geq28Supported)
                {
                    this._geq28[i].TitleChange();
                }
                if (this._geq31Supported)
                {
                    this._geq31[i].TitleChange();
                }
                if (this._peq10Supported)
                {
                    this._peq10[i].TitleChange();
                }
                if (this._peq6Supported)
                {
                    this._peq6[i].TitleChange();
                }
                if (this._peq4Supported)
                {
                    this._peq4[i].TitleChange();
                }
                if (this._peq2Supported)
                {
                    this._peq2[i].TitleChange();
                }
                if (this._delayShortSupported)
                {
                    this._delayBase[i].TitleChange();
                }
                if (this._delayLongSupported)
                {
                    this._delayExtra[i].TitleChange();
                }
                if (this._meterSupported)
                {
                    this._meter[i].TitleChange();
                }
                if (this._sigGenSupported)
                {
                    this._sigGen[i].TitleChange();
                }
                if (this._mixer2inSupported || this._matrix4Supported || this._mixer8Supported || this._mixer20Supported)
                {
                    this._mixer[i].TitleChange();
                }
                if (this._hpfSupported)
                {
                    this._hpfFunc[i].TitleChange();
                }
                if (this._lpfSupported)
                {
                    this._lpfFunc[i].TitleChange();
                }
                if (this._remoteGainSupported)
                {
                    this._remoteGain[i].TitleChange();
                }
                if (this._wr5AttenSupported)
                {
                    this._wr5Atten[i].TitleChange();
                }
                if (this._preampSupported)
                {
                    this._preamp[i].TitleChange();
                }
                if (this._peq15Supported)
                {
                    this._peq15[i].TitleChange();
                }
                if (this._fbsSupported)
                {
                    this._fbs[i].TitleChange();
                }
                if (this._firSupported)
                {
                    this._fir[i].TitleChange();
                }
            }
            if (this.onNameChange != null)
            {
                this.onNameChange();
            }
        }
        /// <summary>
        /// The sub-preset selection getter and setter reuse the mute delegate types, so they take a
        /// channel and return or accept a bool.
        /// </summary>
        internal CalmeVan.Delegates.delegateGetChanMuteEvent getChannelSubPresetSelectedFunc
        {
            get
            {
                return this._getSubPresetChanSelectedFunc;
            }
            set
            {
                this._getSubPresetChanSelectedFunc = value;
            }
        }
        internal CalmeVan.Delegates.delegateChanMuteEvent setChannelSubPresetSelectedFunc
        {
            get
            {
                return this._setSubPresetChanSelectedFunc;
            }
            set
            {
                this._setSubPresetChanSelectedFunc = value;
            }
        }
        internal CalmeVan.Delegates.delegateChanMuteEvent setChannelMuteFunc
        {
            get
            {
                return this._setChanMuteFunc;
            }
            set
            {
                this._setChanMuteFunc = value;
            }
        }
        internal CalmeVan.Delegates.delegateGetChanMuteEvent getChannelMuteFunc
        {
            get
            {
                return this._getChanMuteFunc;
            }
            set
            {
                this._getChanMuteFunc = value;
            }
        }
        internal void setChannelMute(int channel, bool mute)
        {
            if (this._setChanMuteFunc != null)
            {
                this._setChanMuteFunc(channel, mute);
            }
        }
        /// <summary>
        /// Reports unmuted (false) when no delegate is attached. The short-circuit means the
        /// delegate is never called when it is null.
        /// </summary>
        internal bool getChannelMute(int channel)
        {
            return this._getChanMuteFunc != null && this._getChanMuteFunc(channel);
        }
        /// <summary>
        /// Only raises the event. The mute state itself lives behind the host's delegates.
        /// </summary>
        internal void MuteChange()
        {
            if (this.onMuteChange != null)
            {
                this.onMuteChange();
            }
        }
        public int MAX_CHANNELS
        {
            get
            {
                return MAXCHANNEL;
            }
        }
        public bool RD8CAtMixerSupported
        {
            get
            {
                return this._rd8cAtMixerSupported;
            }
            set
            {
                this._rd8cAtMixerSupported = value;
            }
        }
        public bool RD8COffsetAtMixerSupported
        {
            get
            {
                return this._rd8cOffsetAtMixerSupported;
            }
            set
            {
                this._rd8cOffsetAtMixerSupported = value;
            }
        }
        /// <summary>
        /// The internal setter stores the flag and then copies it to each existing instance whose
        /// type is supported. The null checks skip instances that were never created.
        /// </summary>
        public bool SubPresetsSupported
        {
            get
            {
                return this._subPresetSupported;
            }
            internal set
            {
                this._subPresetSupported = value;
                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    if (this._preampSupported && this._preamp[i] != null)
                    {
                        this._preamp[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._duckerSupported && this._ducker[i] != null)
                    {
                        this._ducker[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._autoLevSupported && this._autoLev[i] != null)
                    {
                        this._autoLev[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._ancSupported && this._anc[i] != null)
                    {
                        this._anc[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._gainSupported && this._gain[i] != null)
                    {
                        this._gain[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._gateSupported && this._gate[i] != null)
                    {
                        this._gate[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._limiterSupported && this._limiter[i] != null)
                    {
                        this._limiter[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._clipLimSupported && this._clipLim[i] != null)
                    {
                        this._clipLim[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._geq28Supported && this._geq28[i] != null)
                    {
                        this._geq28[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._geq31Supported && this._geq31[i] != null)
                    {
                        this._geq31[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._peq15Supported && this._peq15[i] != null)
                    {
                        this._peq15[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._peq10Supported && this._peq10[i] != null)
                    {
                        this._peq10[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._peq6Supported && this._peq6[i] != null)
                    {
                        this._peq6[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._peq4Supported && this._peq4[i] != null)
                    {
                        this._peq4[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._peq2Supported && this._peq2[i] != null)
                    {
                        this._peq2[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._hpfSupported && this._hpfFunc[i] != null)
                    {
                        this._hpfFunc[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._lpfSupported && this._lpfFunc[i] != null)
                    {
                        this._lpfFunc[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._delayShortSupported && this._delayBase[i] != null)
                    {
                        this._delayBase[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._delayLongSupported && this._delayExtra[i] != null)
                    {
                        this._delayExtra[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._meterSupported && this._meter[i] != null)
                    {
                        this._meter[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._sigGenSupported && this._sigGen[i] != null)
                    {
                        this._sigGen[i].SubPresetSupported = this._subPresetSupported;
                    }
                    // The else-if chain writes the shared `_mixer` instance at most once per
                    // channel, whichever mixer or matrix flag is set.
                    if (this._mixer2inSupported && this._mixer[i] != null)
                    {
                        this._mixer[i].SubPresetSupported = this._subPresetSupported;
                    }
                    else if (this._mixer8Supported && this._mixer[i] != null)
                    {
                        this._mixer[i].SubPresetSupported = this._subPresetSupported;
                    }
                    else if (this._mixer20Supported && this._mixer[i] != null)
                    {
                        this._mixer[i].SubPresetSupported = this._subPresetSupported;
                    }
                    else if (this._matrix4Supported && this._mixer[i] != null)
                    {
                        this._mixer[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._remoteGainSupported && this._remoteGain[i] != null)
                    {
                        this._remoteGain[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._wr5AttenSupported && this._wr5Atten[i] != null)
                    {
                        this._wr5Atten[i].SubPresetSupported = this._subPresetSupported;
                    }
                    if (this._fbsSupported && this._fbs[i] != null)
                    {
                        this._fbs[i].SubPresetSupported = this._subPresetSupported;
                    }
                }
            }
        }
        public int StartingDeviceChanNum
        {
            get
            {
                return this._startChanNum;
            }
        }
        /// <summary>
        /// Draws the device-level header, starting at `vOffset`. Rows are 20 units apart, labels
        /// sit at x 16 and values at x 140.
        /// </summary>
        internal virtual void PrintHeaderPage(object sender, PrintPageEventArgs ev, int vOffset)
        {
            System.Drawing.Graphics graphics = ev.Graphics;
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 10f);
            graphics.DrawString("DSP SETTINGS", font, brush, 6f, (float)(0 + vOffset));
            graphics.DrawString("Sample Rate:", font, brush, 16f, (float)(20 + vOffset));
            // The "Input Source" row is drawn only when an input type is in use. The same check
            // gates its value further down.
            if (this._inputType != DSP_INPUT_TYPES.UNUSED)
            {
                graphics.DrawString("Input Source:", font, brush, 16f, (float)(40 + vOffset));
            }
            // Shows the sampling frequency in kHz. Example: 48000 / 1000 gives "48kHz", and 44100
            // gives "44.1kHz".
            graphics.DrawString(this.SamplingFreq / 1000f + "kHz", font, brush, 140f, (float)(20 + vOffset));
            if (this._inputType != DSP_INPUT_TYPES.UNUSED)
            {
                graphics.DrawString(this.inputType.ToString(), font, brush, 140f, (float)(40 + vOffset));
            }
            // The font and brush are created per call and released here.
            font.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// Prints one page of a channel's settings and returns true while more blocks remain for
        /// that channel. `lastblockPrinted` carries the position across calls, so the caller keeps
        /// calling with the same channel until this returns false. Channels at or above MAXCHANNEL
        /// print nothing and return false.
        /// </summary>
        internal virtual bool PrintPage(object sender, PrintPageEventArgs ev, int channel)
        {
            if (channel >= MAXCHANNEL)
            {
                return false;
            }
            System.Drawing.Graphics graphics = ev.Graphics;
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 10f);
            // A fresh channel starts with `lastblockPrinted` at 0, or at or beyond `Blocks - 1`
            // after the previous channel finished. In that case the channel header is drawn and
            // the counter reset to 0. A continuation page, for example one resuming at 4 of 6,
            // skips the header.
            if (this.lastblockPrinted == 0 || this.lastblockPrinted >= this.Blocks - 1)
            {
                graphics.DrawString("DSP CHANNEL SETTINGS", font, brush, 6f, 170f);
                graphics.DrawString("Name:", font, brush, 16f, 190f);
                graphics.DrawString("Number:", font, brush, 16f, 210f);
                graphics.DrawString("Type:", font, brush, 16f, 230f);
                graphics.DrawString("Enabled:", font, brush, 16f, 250f);
                graphics.DrawString("Mute:", font, brush, 16f, 270f);
                graphics.DrawString(this.getChannelName(channel), font, brush, 140f, 190f);
                CalmeVan.Dalvitra_Devices.CHANNEL_TYPE type = this.dspChanType(channel);
                int num = this.translateDSPChannelNumber(type, channel);
                if (type == CalmeVan.Dalvitra_Devices.CHANNEL_TYPE.INPUT)
                {
                    // The channel number is shown one-based: an internal number of 0 prints as
                    // "1".
                    graphics.DrawString((num + 1).ToString(), font, brush, 140f, 210f);
                    graphics.DrawString("Input", font, brush, 140f, 230f);
                }
                else
                {
                    graphics.DrawString((num + 1).ToString(), font, brush, 140f, 210f);
                    graphics.DrawString("Output", font, brush, 140f, 230f);
                    // Output channels also print their mixer. The 170 and 400 are passed in the
                    // same positions the block loop below uses for its vertical and horizontal
                    // offsets.
                    this._mixer[channel].Print(ev, 170, 400);
                }
                graphics.DrawString(this._channelDSPBypassed[channel] ? "Bypassed" : "Engaged", font, brush, 140f, 250f);
                graphics.DrawString(this.getChannelMute(channel) ? "Muted" : "UnMuted", font, brush, 140f, 270f);
                this.lastblockPrinted = 0;
            }
            // Blocks start at y 300 below the channel header, or at 170 on continuation pages.
            int num2 = 300;
            if (this.lastblockPrinted != 0)
            {
                num2 = 170;
            }
            // Blocks are laid out two per row: even indices at x 6 and odd at x 406. The row
            // advances only after an odd block. Example with Blocks 6 and page height 700 (limit
            // 600): rows at 300 and 480 reach y 660. Block 4 then breaks, so `lastblockPrinted` is
            // 4 and 4 < 5 returns true. The next call prints blocks 4 and 5 from y 170 and returns
            // false.
            for (int i = this.lastblockPrinted; i < this.Blocks; i++)
            {
                // Stops before drawing when fewer than 100 units of page height remain below the
                // current row.
                if (num2 >= ev.PageBounds.Height - 100)
                {
                    break;
                }
                graphics.DrawString("BLOCK " + (i + 1), font, brush, (float)(6 + i % 2 * 400), (float)num2);
                if (this.getFunction(channel, i) != null)
                {
                    this.getFunction(channel, i).Print(ev, num2 + 20, 6 + i % 2 * 400);
                }
                else
                {
                    graphics.DrawString("No Block Assigned", font, brush, (float)(16 + i % 2 * 400), (float)(num2 + 20));
                }
                // Updated after every block, so a break leaves it pointing at the first block not
                // yet printed.
                this.lastblockPrinted = i + 1;
                if (i % 2 == 1)
                {
                    // A row where both blocks are unassigned takes only 60 units; any assigned
                    // block in the row reserves 180.
                    if (this.getFunction(channel, i) == null && this.getFunction(channel, i - 1) == null)
                    {
                        num2 += 60;
                    }
                    else
                    {
                        num2 += 180;
                    }
                }
            }
            // Drawing resources are released before returning the continuation result.
            brush.Dispose();
            font.Dispose();
            return this.lastblockPrinted < this.Blocks - 1;
        }
        /// <summary>
        /// The support getters below return their stored flags unchanged, except `fbsSupported`,
        /// which adds a sampling-rate condition.
        /// </summary>
        public bool limiterSupported
        {
            get
            {
                return this._limiterSupported;
            }
        }
        public bool clipLimiterSupported
        {
            get
            {
                return this._clipLimSupported;
            }
        }
        public bool duckerSupported
        {
            get
            {
                return this._duckerSupported;
            }
        }
        public bool gateSupported
        {
            get
            {
                return this._gateSupported;
            }
        }
        public bool gainSupported
        {
            get
            {
                return this._gainSupported;
            }
        }
        public bool autoLevSupported
        {
            get
            {
                return this._autoLevSupported;
            }
        }
        public bool ancSupported
        {
            get
            {
                return this._ancSupported;
            }
        }
        public bool geq28Supported
        {
            get
            {
                return this._geq28Supported;
            }
        }
        public bool geq31Supported
        {
            get
            {
                return this._geq31Supported;
            }
        }
        public bool peq15Supported
        {
            get
            {
                return this._peq15Supported;
            }
        }
        public bool peq10Supported
        {
            get
            {
                return this._peq10Supported;
            }
        }
        public bool peq6Supported
        {
            get
            {
                return this._peq6Supported;
            }
        }
        public bool peq4Supported
        {
            get
            {
                return this._peq4Supported;
            }
        }
        public bool peq2Supported
        {
            get
            {
                return this._peq2Supported;
            }
        }
        public bool hpfSupported
        {
            get
            {
                return this._hpfSupported;
            }
        }
        public bool lpfSupported
        {
            get
            {
                return this._lpfSupported;
            }
        }
        public bool delayShortSupported
        {
            get
            {
                return this._delayShortSupported;
            }
        }
        public bool delayLongSupported
        {
            get
            {
                return this._delayLongSupported;
            }
        }
        public bool meterSupported
        {
            get
            {
                return this._meterSupported;
            }
        }
        /// <summary>
        /// Reports FBS as available only at a 48000 Hz sampling rate. `getFunction`, `setFunction`
        /// and the loops in this file consult `_fbsSupported` alone.
        /// </summary>
        public bool fbsSupported
        {
            get
            {
                return this._fbsSupported && this._samplingFreq == 48000;
            }
        }
        public bool firSupported
        {
            get
            {
                return this._firSupported;
            }
        }
        /// <summary>
        /// Virtual, unlike the neighbouring getters, so a derived device can report
        /// signal-generator support differently.
        /// </summary>
        public virtual bool sigGenSupported
        {
            get
            {
                return this._sigGenSupported;
            }
        }
        /// <summary>
        /// Each mixer getter exposes one variant's flag; `getFunction` for MIXER accepts any of
        /// them.
        /// </summary>
        public bool mixer2InSupported
        {
            get
            {
                return this._mixer2inSupported;
            }
        }
        public bool mixer8Supported
        {
            get
            {
                return this._mixer8Supported;
            }
        }
        public bool mixer20Supported
        {
            get
            {
                return this._mixer20Supported;
            }
        }
    }
}
