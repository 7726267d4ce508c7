/*
 * Moves processing-cycle and sub-preset information between the per-channel DSP function objects
 * and byte-array option records. _processCycleOption reads one incoming record, decodes two 16-bit
 * counts from it, and stores them either in a class-wide overhead or clock field or, through
 * setCycles, in every channel's instance of one function type. getAllOptions gathers outgoing
 * records. getSubPresetOptions appends records for each function whose SubPresetSelected flag is
 * set, and clearSubPresetSelected resets those flags. All of these use the per-channel arrays and
 * their matching Supported flags, which gate access to them; the caller owns each options list and
 * the methods only append to it.
 */
using ImageLibrary;
using System.Collections.Generic;
using System.Security.Principal;

namespace CalmeVan.Dalvitra_Devices {
    public abstract partial class DalvitraDSP {

        /// <summary>
        /// Decodes one cycle-count record: bytes 4 and 5 form a big-endian cyclesMax, bytes 6 and 7
        /// a big-endian cyclesCur, byte 2 picks the channel type and byte 3 the target within it. A
        /// record shorter than eight bytes is ignored, and so is any byte 2 or byte 3 value with no
        /// case below; neither raises an error. Nothing is returned, so the only result is the
        /// fields or function objects it updates.
        /// </summary>
        protected void _processCycleOption(byte[] option) {
            // Eight bytes is the least needed to read option[7], so this check keeps every index
            // below in range.
            if (option.Length >= 8) {
                // Example: option[4] = 0x01 and option[5] = 0x2C give 1 * 256 + 44 = 300. Each
                // byte is 0 to 255, so both counts range from 0 to 65535.
                int cyclesMax = (option[4] * 256) + option[5];
                // cyclesCur is built the same way from bytes 6 and 7; several targets below keep
                // only this value and drop cyclesMax.
                int cyclesCur = (option[6] * 256) + option[7];
                // Only NULL_BLOCK, INPUT and OUTPUT are handled; a record for any other channel
                // type leaves all state unchanged.
                switch (option[2]) {
                    case (byte)DSPChannelType.NULL_BLOCK:
                        // Under NULL_BLOCK, byte 3 is first compared with the same NULL_BLOCK
                        // value; a match means the record carries the overhead of the null block
                        // itself.
                        switch (option[3]) {
                            case (byte)DSPChannelType.NULL_BLOCK:
                                // Stored as one class-wide value rather than per channel;
                                // cyclesMax is decoded but not kept in this case.
                                _NULLBlockOverhead = cyclesCur;
                                break;

                            default: {
                                    // Any other byte 3 is read as a DSPControlAndLevelType. Each
                                    // case runs only when that function type is supported and then
                                    // gives the same pair of counts to every channel's instance,
                                    // indices 0 to MAX_CHANNELS - 1. No slot is null-checked here,
                                    // so a supported array must hold a live object at each of
                                    // those indices.
                                    switch ((DSPControlAndLevelType)option[3]) {
                                        case DSPControlAndLevelType.REMOTE_GAIN:
                                            if (_remoteGainSupported) {
                                                // Every channel's remote-gain object receives the
                                                // identical pair; the record carries no per-channel
                                                // count.
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _remoteGain[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.AUTOLEVEL:
                                            if (_autoLevSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _autoLev[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.ANC:
                                            if (_ancSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _anc[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.CLIPLIMIT:
                                            if (_clipLimSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _clipLim[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.LIMITER:
                                            if (_limiterSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _limiter[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        // OLD_GAIN cycles go to the _gain array, the same objects
                                        // getSubPresetOptions reports under OLD_GAIN,
                                        // ADJUSTABLE_LEVELER and SimpleLevel.
                                        case DSPControlAndLevelType.OLD_GAIN:
                                            if (_gainSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _gain[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.GATE:
                                            if (_gateSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _gate[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        // SHORT_DELAY maps to the _delayBase array and
                                        // EXTENDED_DELAY, next, to _delayExtra.
                                        case DSPControlAndLevelType.SHORT_DELAY:
                                            if (_delayShortSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _delayBase[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.EXTENDED_DELAY:
                                            if (_delayLongSupported) {
                                                // Unlike the other cases, EXTENDED_DELAY passes -1
                                                // as the first argument and cyclesCur as the second,
                                                // and cyclesMax is not passed at all; how -1 is
                                                // treated is up to _delayExtra's own setCycles.
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _delayExtra[i].setCycles(-1, cyclesCur);
                                            }
                                            break;
                                        case DSPControlAndLevelType.LPF:
                                            if (_lpfSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _lpfFunc[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.HPF:
                                            if (_hpfSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _hpfFunc[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.DUCKER:
                                            if (_duckerSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _ducker[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.GEQ_28_Band:
                                            if (_geq28Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _geq28[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.GEQ_31_Band:
                                            if (_geq31Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _geq31[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.PEQ_10Band:
                                            if (_peq10Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _peq10[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.PEQ_6Band:
                                            if (_peq6Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _peq6[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.PEQ_4Band:
                                            if (_peq4Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _peq4[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.PEQ_2Band_STANDARD:
                                            if (_peq2Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _peq2[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.SIGNALGEN:
                                            if (_sigGenSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _sigGen[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.CrossfadeMixer_2in:
                                            // One _mixer array serves four mixer kinds, so a
                                            // CrossfadeMixer_2in record updates it when any one of
                                            // the four flags is set.
                                            if (_mixer2inSupported || _mixer8Supported || _mixer20Supported || _matrix4Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _mixer[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.ATTEN:
                                            // ATTEN cycles go to the _wr5Atten array, gated by
                                            // _wr5AttenSupported.
                                            if (_wr5AttenSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _wr5Atten[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.FBS:
                                            if (_fbsSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _fbs[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.FIR:
                                            if (_firSupported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _fir[i].setCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                        case DSPControlAndLevelType.AUTOMATION:
                                            // AUTOMATION reuses the same _mixer objects but goes
                                            // through setAutoMixCycles, and only the 8- and
                                            // 20-channel mixer flags enable it; the 2-input and
                                            // matrix flags alone do not.
                                            if (_mixer8Supported || _mixer20Supported) {
                                                for (int i = 0; i < MAX_CHANNELS; i++)
                                                    _mixer[i].setAutoMixCycles(cyclesCur, cyclesMax);
                                            }
                                            break;
                                    }
                                }
                                // This ends the NULL_BLOCK default branch; a byte 3 value that
                                // matches no DSPControlAndLevelType case passes through the inner
                                // switch and changes nothing.
                                break;
                        }
                        break;
                    case (byte)DSPChannelType.INPUT:
                    case (byte)DSPChannelType.OUTPUT:
                        // INPUT and OUTPUT records share one body. An INPUT record is used only
                        // when the device has at least one input channel, and an OUTPUT record
                        // only when NUM_INPUT_CHANNELS is below MAXCHANNEL, so that some channel
                        // index is left for outputs; otherwise the record is dropped.
                        if ((option[2] == (byte)DSPChannelType.INPUT && NUM_INPUT_CHANNELS > 0) || (option[2] == (byte)DSPChannelType.OUTPUT && NUM_INPUT_CHANNELS < MAXCHANNEL)) {
                            // Here byte 3 is read as a DSPCommandType, not a
                            // DSPControlAndLevelType, so the same byte value means different
                            // things under NULL_BLOCK and under INPUT or OUTPUT.
                            switch (option[3]) {
                                case (byte)DSPCommandType.CLOCKSPEED:
                                    // CLOCKSPEED joins both counts into one number with cyclesMax
                                    // as the high 16 bits. Example: bytes 4 to 7 of 0x00, 0x01,
                                    // 0x86, 0xA0 give cyclesMax 1 and cyclesCur 34464, so 1 *
                                    // 65536 + 34464 = 100000.
                                    _CyclesPerSecond = (cyclesMax * 65536) + cyclesCur;
                                    break;
                                case (byte)DSPCommandType.OVERHEAD:
                                    // The remaining three cases keep only cyclesCur. INPUT and
                                    // OUTPUT write the same fields, so whichever accepted record
                                    // of either type comes last decides the stored value.
                                    _channelOverhead = cyclesCur;
                                    break;
                                case (byte)DSPCommandType.BYPASSED:
                                    _channelOverheadBypassed = cyclesCur;
                                    break;
                                case (byte)DSPCommandType.PRESET:
                                    DSPOverhead = cyclesCur;
                                    break;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fills a caller-supplied list by appending, in this order, the available-function, preset
        /// and cycle records. The list is not cleared first, so entries already in it stay ahead of
        /// the new ones. Overrides that reorder these calls change the order in which the records
        /// appear in the list.
        /// </summary>
        public virtual void getAllOptions(List<byte[]> options) {
            getAvailFuncOptions(options);
            getPresetOptions(options);
            getCyclesOptions(options);
        }

        /// <summary>
        /// Resets SubPresetSelected on each supported function object for channels 0 to MAXCHANNEL
        /// - 1. Each access checks both the Supported flag and the slot for null, so unsupported
        /// functions and empty slots are skipped. Calling it before new selections are made means
        /// the function records from getSubPresetOptions reflect only those later selections; the
        /// channel-level selection read through _getSubPresetChanSelectedFunc is not touched here.
        /// </summary>
        public virtual void clearSubPresetSelected() {
            for (int i = 0; i < MAXCHANNEL; i++) {
                // Each check only sets a flag to false, so the order of the checks has no effect
                // on the outcome.
                if (_clipLimSupported && _clipLim[i] != null) { _clipLim[i].SubPresetSelected = false; }
                if (_limiterSupported && _limiter[i] != null) { _limiter[i].SubPresetSelected = false; }
                if (_duckerSupported && _ducker[i] != null) { _ducker[i].SubPresetSelected = false; }
                if (_ancSupported && _anc[i] != null) { _anc[i].SubPresetSelected = false; }
                if (_autoLevSupported && _autoLev[i] != null) { _autoLev[i].SubPresetSelected = false; }
                if (_gainSupported && _gain[i] != null) { _gain[i].SubPresetSelected = false; }
                if (_gateSupported && _gate[i] != null) { _gate[i].SubPresetSelected = false; }
                if (_delayShortSupported && _delayBase[i] != null) { _delayBase[i].SubPresetSelected = false; }
                if (_delayLongSupported && _delayExtra[i] != null) { _delayExtra[i].SubPresetSelected = false; }
                if (_lpfSupported && _lpfFunc[i] != null) { _lpfFunc[i].SubPresetSelected = false; }
                if (_hpfSupported && _hpfFunc[i] != null) { _hpfFunc[i].SubPresetSelected = false; }
                if (_geq28Supported && _geq28[i] != null) { _geq28[i].SubPresetSelected = false; }
                if (_geq31Supported && _geq31[i] != null) { _geq31[i].SubPresetSelected = false; }
                if (_peq15Supported && _peq15[i] != null) { _peq15[i].SubPresetSelected = false; }
                if (_peq10Supported && _peq10[i] != null) { _peq10[i].SubPresetSelected = false; }
                if (_peq6Supported && _peq6[i] != null) { _peq6[i].SubPresetSelected = false; }
                if (_peq4Supported && _peq4[i] != null) { _peq4[i].SubPresetSelected = false; }
                if (_peq2Supported && _peq2[i] != null) { _peq2[i].SubPresetSelected = false; }
                if (_sigGenSupported && _sigGen[i] != null) { _sigGen[i].SubPresetSelected = false; }
                // The four mixer flags all refer to the same _mixer array, so with more than one
                // of them set the same object is cleared again, which changes nothing further.
                if (_mixer2inSupported && _mixer[i] != null) { _mixer[i].SubPresetSelected = false; }
                if (_wr5AttenSupported && _wr5Atten[i] != null) { _wr5Atten[i].SubPresetSelected = false; }
                if (_mixer8Supported && _mixer[i] != null) { _mixer[i].SubPresetSelected = false; }
                if (_mixer20Supported && _mixer[i] != null) { _mixer[i].SubPresetSelected = false; }
                if (_matrix4Supported && _mixer[i] != null) { _mixer[i].SubPresetSelected = false; }
                if (_remoteGainSupported && _remoteGain[i] != null) { _remoteGain[i].SubPresetSelected = false; }
                if (_preampSupported && _preamp[i] != null) { _preamp[i].SubPresetSelected = false; }
                if (_fbsSupported && _fbs[i] != null) { _fbs[i].SubPresetSelected = false; }
                if (_firSupported && _fir[i] != null) { _fir[i].SubPresetSelected = false; }
            }
        }

        /// <summary>
        /// Appends records for the current sub-preset selection, channel by channel from 0 to
        /// MAXCHANNEL - 1, and within each channel in a fixed function order. Each record puts
        /// dspChanType(i) in byte 2 and translateDSPChannelNumber's result in byte 3, both cast to
        /// byte, so only their low eight bits are kept. The second byte always equals the number of
        /// bytes that follow it, 2 or 3. The list is only added to, with no removal or
        /// deduplication.
        /// </summary>
        public virtual void getSubPresetOptions(List<byte[]> options) {
            for (int i = 0; i < MAXCHANNEL; i++) {
                if (_getSubPresetChanSelectedFunc(i)) {
                    // A channel-level record is added when the channel itself is selected, whether
                    // or not any of its functions is; it has no function byte, hence the length 2.
                    options.Add(new byte[] { 0x86, 0x02, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i) });
                }
                // Each function check mirrors clearSubPresetSelected: the Supported flag, a
                // non-null slot, then the object's own SubPresetSelected flag, so a cleared object
                // contributes no records.
                if (_remoteGainSupported && _remoteGain[i] != null && _remoteGain[i].SubPresetSelected) {
                    // Most functions emit the same triple: a 0x84 record whose last byte is the
                    // object's block number, then 0x81 and 0x83 records naming the function's
                    // type. Example: a selected limiter on channel i yields three records, 0x84
                    // with _limiter[i].block, then 0x81 and 0x83 with LIMITER.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_remoteGain[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.REMOTE_GAIN });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.REMOTE_GAIN });
                }
                if (_autoLevSupported && _autoLev[i] != null && _autoLev[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_autoLev[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.AUTOLEVEL });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.AUTOLEVEL });
                }
                if (ancSupported && _anc[i] != null && _anc[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_anc[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.ANC });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.ANC });
                }
                if (_duckerSupported && _ducker[i] != null && _ducker[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_ducker[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.DUCKER });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.DUCKER });
                }
                if (_clipLimSupported && _clipLim[i] != null && _clipLim[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_clipLim[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CLIPLIMIT });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CLIPLIMIT });
                }
                if (_limiterSupported && _limiter[i] != null && _limiter[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_limiter[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.LIMITER });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.LIMITER });
                }
                if (_gainSupported && _gain[i] != null && _gain[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_gain[i].block });
                    // Gain writes five records instead of three: besides OLD_GAIN in both 0x81 and
                    // 0x83 form, it adds 0x81 records for ADJUSTABLE_LEVELER and SimpleLevel, so
                    // one selected gain object covers three type codes.
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.ADJUSTABLE_LEVELER });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.OLD_GAIN });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.OLD_GAIN });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.SimpleLevel });
                }
                if (_gateSupported && _gate[i] != null && _gate[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_gate[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GATE });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GATE });
                }
                if (_delayShortSupported && _delayBase[i] != null && _delayBase[i].SubPresetSelected) {
                    // Short and extended delays each report under their own type code, taken from
                    // the _delayBase and _delayExtra arrays respectively.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_delayBase[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.SHORT_DELAY });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.SHORT_DELAY });
                }
                if (_delayLongSupported && _delayExtra[i] != null && _delayExtra[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_delayExtra[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.EXTENDED_DELAY });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.EXTENDED_DELAY });
                }
                if (_lpfSupported && _lpfFunc[i] != null && _lpfFunc[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_lpfFunc[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.LPF });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.LPF });
                    // Low-pass and high-pass each add a fourth record, a 0x8a record whose last
                    // byte is 0x01 for LPF and 0x02 for HPF, which tells the two apart. Example:
                    // only LPF selected on a channel that is not itself selected gives four
                    // records, 0x84, 0x81, 0x83 and 0x8a.
                    options.Add(new byte[] { 0x8a, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x01 });
                }
                if (_hpfSupported && _hpfFunc[i] != null && _hpfFunc[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_hpfFunc[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.HPF });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.HPF });
                    options.Add(new byte[] { 0x8a, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x02 });
                }
                if (_geq28Supported && _geq28[i] != null && _geq28[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_geq28[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GEQ_28_Band });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GEQ_28_Band });
                }
                if (_geq31Supported && _geq31[i] != null && _geq31[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_geq31[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GEQ_31_Band });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.GEQ_31_Band });
                }
                // _peq15 is reported under the PEQ_INTER type code rather than a code named after
                // a band count.
                if (_peq15Supported && _peq15[i] != null && _peq15[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_peq15[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_INTER });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_INTER });
                }
                if (_peq10Supported && _peq10[i] != null && _peq10[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_peq10[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_10Band });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_10Band });
                }
                if (_peq6Supported && _peq6[i] != null && _peq6[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_peq6[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_6Band });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_6Band });
                }
                if (_peq4Supported && _peq4[i] != null && _peq4[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_peq4[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_4Band });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_4Band });
                }
                if (_peq2Supported && _peq2[i] != null && _peq2[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_peq2[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_2Band_STANDARD });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.PEQ_2Band_STANDARD });
                }
                if (_sigGenSupported && _sigGen[i] != null && _sigGen[i].SubPresetSelected) {
                    // The signal generator emits only the 0x84 and 0x81 records; it has no 0x83
                    // record.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_sigGen[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.SIGNALGEN });
                }
                // The 2-input mixer emits no 0x84 block record, only 0x81 and 0x83 records with
                // CrossfadeMixer_2in.
                if (_mixer2inSupported && _mixer[i] != null && _mixer[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CrossfadeMixer_2in });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CrossfadeMixer_2in });
                }
                if (_mixer8Supported || _mixer20Supported || _matrix4Supported) {
                    // For the larger mixers, records are written only for a channel whose
                    // dspChanType is NULL_BLOCK, five in all: CrossfadeMixer_2in and Router20x20
                    // as 0x81, CrossfadeMixer_2in as 0x83, a length-2 0x8c record without a
                    // function byte, and AUTOMATION as 0x81. If _mixer2inSupported is also set,
                    // the 0x81 and 0x83 CrossfadeMixer_2in records for that channel are each
                    // appended twice.
                    if (_mixer[i] != null && dspChanType(i) == DSPChannelType.NULL_BLOCK && _mixer[i].SubPresetSelected) {
                        options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CrossfadeMixer_2in });
                        options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.Router20x20 });
                        options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.CrossfadeMixer_2in });
                        options.Add(new byte[] { 0x8c, 0x02, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i) });
                        options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.AUTOMATION });
                    }
                }
                if (_wr5AttenSupported && _wr5Atten[i] != null && _wr5Atten[i].SubPresetSelected) {
                    // Attenuator objects are reported under ATTEN with the usual three records.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_wr5Atten[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.ATTEN });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.ATTEN });
                }
                if (_preampSupported && _preamp[i] != null && _preamp[i].SubPresetSelected) {
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_preamp[i].block });
                    // Preamp objects are reported under the REMOTE type code.
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.REMOTE });
                    options.Add(new byte[] { 0x83, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.REMOTE });
                }
                if (_fbsSupported && _fbs[i] != null && _fbs[i].SubPresetSelected) {
                    // FBS emits its block record and an FBS type record, followed by twelve more
                    // 0x81 records whose last bytes run consecutively from 0x66 to 0x71. It has no
                    // 0x83 record, so there are fourteen records in all.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_fbs[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)DSPControlAndLevelType.FBS });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x66 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x67 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x68 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x69 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6A });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6B });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6C });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6D });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6E });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x6F });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x70 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x71 });
                }
                if (_firSupported && _fir[i] != null && _fir[i].SubPresetSelected) {
                    // FIR emits its block record and then nine 0x81 records: eight whose last
                    // bytes run from 0x78 to 0x7F in sequence, and a ninth with 0x2A. It uses no
                    // named type constant and has no 0x83 record.
                    options.Add(new byte[] { 0x84, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)_fir[i].block });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x78 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x79 });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7A });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7B });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7C });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7D });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7E });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x7F });
                    options.Add(new byte[] { 0x81, 0x03, (byte)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 0x2A });
                }
            }
        }

    }
}
