/*
 * Tracks which DSP functions the connected device supports and keeps the per-channel function
 * objects in step with that. getAvailFuncOptions appends three-byte availability requests, and
 * each reply goes to _processAvailFuncOption. That method switches a per-function supported flag,
 * disposes and nulls the function's per-channel array when support is withdrawn, calls
 * initDSPFuncs when support is granted, and copies capability bits onto the objects. The meter
 * methods walk the _blocks grid (MAXCHANNEL channels by MAXSLOT slots), and getMeters and
 * hasMetersToGet also check the per-channel _mixer array. clearChannel marks a channel's blocks as
 * unplaced with block -1, and setLinkedValues then skips unplaced blocks when it copies one
 * function's serialized settings into its linked peers on other channels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// Set the indicator for the specific function as supported
        /// </summary>
        /// <param name="option">the option returned by the AvailFunc</param>
        protected virtual void _processAvailFuncOption(byte[] option)
        {
            // Only replies at least four bytes long whose first byte is 135 are handled; shorter
            // or differently tagged arrays are ignored without error. Byte 2 selects the function
            // and is the same id that getAvailFuncOptions puts in its requests. Byte 3 carries the
            // support value, and for some functions its higher bits carry capability flags. Byte 1
            // is not read here.
            if (option.Length >= 4 && option[0] == 135)
            {
                // Most cases follow one pattern. A byte 3 of 0 withdraws support only if it was
                // on, and then calls dispose on each entry of that function's array and nulls it.
                // A granting value turns support on only if it was off and then calls
                // initDSPFuncs. Both branches test the current flag first, so a repeated identical
                // reply changes nothing and does not re-run initialisation or dispose anything
                // twice.
                switch (option[2])
            {
                    case 42:
                        // Only exactly 0x01 grants FIR support. A value such as 0x03 matches
                        // neither branch and leaves the flag as it was.
                        if (option[3] == (byte)0x00 && _firSupported)
                {
                            _firSupported = false;
                    if (_fir != null)
                    {
                                // The array object itself is kept and only its slots are disposed
                                // and set to null. Those entries read as null until initDSPFuncs
                                // runs again after a later grant.
                                for (int i = 0; i < _fir.Length; i++)
                        {
                                    _fir[i].dispose();
                                    _fir[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_firSupported)
                        {
                            _firSupported = true;
                            initDSPFuncs();
                        }
                    break;
                    case 36:
                        if (option[3] == (byte)0x00 && _fbsSupported)
                {
                            _fbsSupported = false;
                    if (_fbs != null)
                    {
                                for (int i = 0; i < _fbs.Length; i++)
                        {
                                    _fbs[i].dispose();
                                    _fbs[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_fbsSupported && dspChanType(0) == CHANNEL_TYPE.INPUT)
                        {
                            // FBS is granted only when channel 0 reports CHANNEL_TYPE.INPUT. On
                            // any other channel type a 0x01 reply is ignored and the flag stays
                            // false. After initialisation requestParams is raised, and the
                            // null-conditional call does nothing when no handler is attached.
                            _fbsSupported = true;
                            initDSPFuncs();
                            requestParams?.Invoke();
                        }
                    break;
                    case 33:
                        if (option[3] == (byte)0x00 && _wr5AttenSupported)
                {
                            _wr5AttenSupported = false;
                    if (_wr5Atten != null)
                    {
                                for (int i = 0; i < _wr5Atten.Length; i++)
                        {
                                    _wr5Atten[i].dispose();
                                    _wr5Atten[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_wr5AttenSupported)
                        {
                            _wr5AttenSupported = true;
                            initDSPFuncs();
                        }
                    break;
                    case 34:
                        if (option[3] == (byte)0x00 && _remoteGainSupported)
                {
                            _remoteGainSupported = false;
                    if (_remoteGain != null)
                    {
                                for (int i = 0; i < _remoteGain.Length; i++)
                        {
                                    _remoteGain[i].dispose();
                                    _remoteGain[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_remoteGainSupported)
                        {
                            _remoteGainSupported = true;
                            initDSPFuncs();
                        }
                    break;
                    case 40:
                        if (option[3] == (byte)0x00 && _ancSupported)
                {
                            _ancSupported = false;
                    if (_anc != null)
                    {
                                for (int i = 0; i < _anc.Length; i++)
                        {
                                    _anc[i].dispose();
                                    _anc[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_ancSupported)
                        {
                            // ANC raises both requestParams and blockChange, in that order, after
                            // initDSPFuncs has run. Withdrawing ANC raises neither event; only the
                            // objects are disposed.
                            _ancSupported = true;
                            initDSPFuncs();
                            requestParams?.Invoke();
                            blockChange?.Invoke();
                        }
                    break;
                    case 3:
                        if (option[3] == (byte)0x00 && _autoLevSupported)
                {
                            _autoLevSupported = false;
                    if (_autoLev != null)
                    {
                                for (int i = 0; i < _autoLev.Length; i++)
                        {
                                    _autoLev[i].dispose();
                                    _autoLev[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_autoLevSupported)
                        {
                            _autoLevSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 4:
                        // Unlike most cases, the ducker is granted by any non-zero byte 3 rather
                        // than only 0x01, because bit 0x02 may be set alongside or instead of bit
                        // 0x01.
                        if (option[3] == (byte)0x00 && _duckerSupported)
                        {
                            _duckerSupported = false;
                            if (_ducker != null)
                            {
                                for (int i = 0; i < _ducker.Length; i++)
                                {
                                    _ducker[i].dispose();
                                    _ducker[i] = null;
                                }
                            }
                        }
                        else if (option[3] > (byte)0x00 && !_duckerSupported)
                        {
                            _duckerSupported = true;
                            initDSPFuncs();
                        }
                        // Bit 0x02 decides ducking at the mixer and is evaluated on every ducker
                        // reply, after the support flag has been updated above. A reply of 0x03
                        // grants the ducker and then marks every ducker and every non-null mixer
                        // as ducking-capable, while 0x01 leaves them marked false. A reply of 0
                        // skips both loops, since bit 0x02 is clear and _duckerSupported has just
                        // become false.
                        if ((option[3] & (byte)0x02) != (byte)0x00)
                        {
                            for (int i = 0; i < _ducker.Length; i++)
                            {
                                _ducker[i].SupportsDuckingAtMixer = true;
                            }
                            //if enabling ducker at mixer, need to go through every mixer and enable it
                            for (int i = 0; i < _mixer.Length; i++)
                            {
                                if (_mixer[i] != null)
                                {
                                    _mixer[i].SupportsDucking = true;
                                }                               
                            }
                        }
                        else if (_duckerSupported)
                        {
                            for (int i = 0; i < _ducker.Length; i++)
                            {
                                _ducker[i].SupportsDuckingAtMixer = false;
                            }
                            //if disabling ducker at mixer, need to go through every mixer and disable it
                            for (int i = 0; i < _mixer.Length; i++)
                            {
                                if (_mixer[i] != null)
                                {
                                    _mixer[i].SupportsDucking = false;
                                }
                            }
                        }
                        break;
                    case 17:
                        // For the short delay, support is tested through delayShortSupported but
                        // stored in _delayShortSupported. The long delay case below splits
                        // delayLongSupported and _delayLongSupported the same way.
                        if (option[3] == (byte)0x00 && delayShortSupported)
                        {
                            _delayShortSupported = false;
                            if (_delayBase != null)
                            {
                                for (int i = 0; i < _delayBase.Length; i++)
                                {
                                    _delayBase[i].dispose();
                                    _delayBase[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !delayShortSupported)
                        {
                            _delayShortSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 18:
                        if (option[3] == (byte)0x00 && delayLongSupported)
                        {
                            _delayLongSupported = false;
                            if (_delayExtra != null)
                            {
                                for (int i = 0; i < _delayExtra.Length; i++)
                                {
                                    _delayExtra[i].dispose();
                                    _delayExtra[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !delayLongSupported)
                        {
                            _delayLongSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 23:
                        if (option[3] == (byte)0x00 && _gainSupported)
                        {
                            _gainSupported = false;
                            if (_gain != null)
                            {
                                for (int i = 0; i < _gain.Length; i++)
                                {
                                    _gain[i].dispose();
                                    _gain[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_gainSupported)
                        {
                            _gainSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 6:
                        if (option[3] == (byte)0x00 && _gateSupported)
                        {
                            _gateSupported = false;
                            if (_gate != null)
                            {
                                for (int i = 0; i < _gate.Length; i++)
                                {
                                    _gate[i].dispose();
                                    _gate[i] = null;
                                }
                            }
                        }
                        else if (option[3] >= (byte)0x01)
                        {
                            // Any non-zero value keeps or grants gate support and then rewrites
                            // the key and lockout capabilities on every reply. Bit 0x02 sets
                            // KeySupported and bit 0x04 sets LockoutSupported. For example, 0x05
                            // gives key false and lockout true, and a later 0x01 turns both off
                            // again.
                            if (!_gateSupported)
                            {
                                _gateSupported = true;
                                initDSPFuncs();
                            }
                            if (_gate != null)
                            {
                                for (int i = 0; i < _gate.Length; i++)
                                {
                                    _gate[i].KeySupported = (option[3] & 0x02) != 0x00;
                                    _gate[i].LockoutSupported = (option[3] & 0x04) != 0x00;
                                }
                                // The class-level gate flags copy gate 0 only, since every gate
                                // was just given the same two values from byte 3. These two fields
                                // are left untouched when _gate is null.
                                _gateKeySupported = _gate[0].KeySupported;
                                _gateLockoutSupported = _gate[0].LockoutSupported;
                            }
                        }
                        break;
                    case 1:
                        if (option[3] == (byte)0x00 && _geq28Supported)
                        {
                            _geq28Supported = false;
                            if (_geq28 != null)
                            {
                                for (int i = 0; i < _geq28.Length; i++)
                                {
                                    _geq28[i].dispose();
                                    _geq28[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_geq28Supported)
                        {
                            _geq28Supported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 32:
                        if (option[3] == (byte)0x00 && _geq31Supported)
                        {
                            _geq31Supported = false;
                            if (_geq31 != null)
                            {
                                for (int i = 0; i < _geq31.Length; i++)
                                {
                                    _geq31[i].dispose();
                                    _geq31[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_geq31Supported)
                        {
                            _geq31Supported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 15:
                        if (option[3] == (byte)0x00 && _hpfSupported)
                        {
                            _hpfSupported = false;
                            if (_hpfFunc != null)
                            {
                                for (int i = 0; i < _hpfFunc.Length; i++)
                                {
                                    _hpfFunc[i].dispose();
                                    _hpfFunc[i] = null;
                                }
                            }
                        }
                        else if (option[3] >= (byte)0x01)
                        {
                            if (!_hpfSupported)
                            {
                                _hpfSupported = true;
                                initDSPFuncs();
                            }
                            // Bit 0x02 only ever sets NotchedLRFilterSupported to true. A reply
                            // without the bit leaves any earlier true value in place rather than
                            // clearing it, and a zero reply disposes the filters instead.
                            if ((option[3] & 0x02) != 0x00)
                            {
                                for (int i = 0; i < _hpfFunc.Length; i++)
                                {
                                    _hpfFunc[i].NotchedLRFilterSupported = true;
                                }
                            }
                        }
                        break;
                    case 5:
                        if (option[3] == (byte)0x00 && _limiterSupported)
                        {
                            _limiterSupported = false;
                            if (_limiter != null)
                            {
                                for (int i = 0; i < _limiter.Length; i++)
                                {
                                    _limiter[i].dispose();
                                    _limiter[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_limiterSupported)
                        {
                            _limiterSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 31:
                        if (option[3] == (byte)0x00 && _clipLimSupported)
                        {
                            _clipLimSupported = false;
                            if (_clipLim != null)
                            {
                                for (int i = 0; i < _clipLim.Length; i++)
                                {
                                    _clipLim[i].dispose();
                                    _clipLim[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_clipLimSupported)
                        {
                            _clipLimSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 16:
                        if (option[3] == (byte)0x00 && _lpfSupported)
                        {
                            _lpfSupported = false;
                            if (_lpfFunc != null)
                            {
                                for (int i = 0; i < _lpfFunc.Length; i++)
                                {
                                    _lpfFunc[i].dispose();
                                    _lpfFunc[i] = null;
                                }
                            }
                        }
                        else if (option[3] >= (byte)0x01)
                {
                            if (!_lpfSupported)
                            {
                                _lpfSupported = true;
                                initDSPFuncs();
                            }
                            // This is the same one-way rule as the high-pass case: bit 0x02 can
                            // set the notched filter capability but never clears it.
                            if ((option[3] & 0x02) != 0x00)
                            {
                                for (int i = 0; i < _lpfFunc.Length; i++)
                                {
                                    _lpfFunc[i].NotchedLRFilterSupported = true;
                                }
                            }
                        }
                        break;
                    case 26:
                        if (option[3] == (byte)0x00 && _meterSupported)
                        {
                            _meterSupported = false;
                            if (_meter != null)
                            {
                                for (int i = 0; i < _meter.Length; i++)
                                {
                                    _meter[i].dispose();
                                    _meter[i] = null;
                                }
                            }
                        }
                        else if (option[3] == (byte)0x01 && !_meterSupported)
                        {
                            _meterSupported = true;
                            initDSPFuncs();
                        }
                        break;
                    case 19:
                        // Case 19 only records bit 0x02 as the mixer offset capability. It does
                        // not dispose objects or call initDSPFuncs, and bit 0x01 is not read.
                        _rd8cOffsetAtMixerSupported = (option[3] & 0x02) != 0;
                        break;
                    case 118:
                        // Auto-mixer support has no class-level flag here and no initialisation.
                        // Any non-zero byte 3 marks each non-null mixer as supporting it and zero
                        // clears the mark, on every reply. A null _mixer array is skipped in both
                        // branches.
                        if (option[3] != (byte)0x00)
                    {
                            if (_mixer != null)
                            {
                                for (int i = 0; i < _mixer.Length; i++)
                                {
                                    if (_mixer[i] != null)
                                    {
                                        _mixer[i].SupportsAutoMixer = true;
                                    }
                                }
                            }
                        }
                    else
                    {
                            if (_mixer != null)
                            {
                                for (int i = 0; i < _mixer.Length; i++)
                                {
                                    if (_mixer[i] != null)
                                    {
                                        _mixer[i].SupportsAutoMixer = false;
                                    }
                                }
                            }
                        }
                        break;
                    case 12:
                    if (option[3] == (byte)0x00)
                    {
                        // The disable step is nested so that a zero reply while the function is
                        // already unsupported does nothing. The 10, 6, 4 and 2 band cases below
                        // are built the same way.
                        if (_peq15Supported)
                        {
                            _peq15Supported = false;
                            if (_peq15 != null)
                            {
                                for (int i = 0; i < _peq15.Length; i++)
                                {
                                    _peq15[i].dispose();
                                    _peq15[i] = null;
                                }
                            }
                        }
                    }
                    else if (option[3] >= (byte)0x01)
                    {
                        if (!_peq15Supported)
                        {
                            _peq15Supported = true;
                            initDSPFuncs();
                        }
                        if (_peq15 != null)
                        {
                            // For the 15-band PEQ, one bit, 0x02, drives three capabilities at
                            // once: high/low-pass, variable Q and notch. Bit 0x04 gives band-pass
                            // and bit 0x08 gives full-bandwidth shelves. For example, 0x0B (binary
                            // 1011) sets the first three and the shelf true and band-pass false.
                            // All five are rewritten on every non-zero reply.
                            for (int i = 0; i < _peq15.Length; i++)
                            {
                                _peq15[i].HpfLpfSupported = (option[3] & 0x02) != 0x00;
                                _peq15[i].variQSupported = (option[3] & 0x02) != 0x00;
                                _peq15[i].NotchSupported = (option[3] & 0x02) != 0x00;
                                _peq15[i].bandpassSupported = (option[3] & 0x04) != 0x00;
                                _peq15[i].fullBwShelfSupported = (option[3] & 0x08) != 0x00;
                            }
                        }
                    }
                    break;
                    case 10:
                    if (option[3] == (byte)0x00)
                    {
                        if (_peq10Supported)
                        {
                            _peq10Supported = false;
                            if (_peq10 != null)
                            {
                                for (int i = 0; i < _peq10.Length; i++)
                                {
                                    _peq10[i].dispose();
                                    _peq10[i] = null;
                                }
                            }
                        }
                    }
                    else if (option[3] >= (byte)0x01)
                    {
                        if (!_peq10Supported)
                        {
                            _peq10Supported = true;
                            initDSPFuncs();
                        }
                        if (_peq10 != null)
                        {
                            // The 10-band PEQ reads the same bits but has no high/low-pass or
                            // notch flags: 0x02 is variable Q, 0x04 band-pass and 0x08
                            // full-bandwidth shelf. A reply of 0x05 gives variable Q false,
                            // band-pass true and shelf false.
                            for (int i = 0; i < _peq10.Length; i++)
                            {
                                _peq10[i].variQSupported = (option[3] & 0x02) != 0x00;
                                _peq10[i].bandpassSupported = (option[3] & 0x04) != 0x00;
                                _peq10[i].fullBwShelfSupported = (option[3] & 0x08) != 0x00;
                            }
                        }
                    }
                    break;
                    case 9:
                    if (option[3] == (byte)0x00)
                    {
                        if (_peq6Supported)
                        {
                            _peq6Supported = false;
                            if (_peq6 != null)
                            {
                                for (int i = 0; i < _peq6.Length; i++)
                                {
                                    _peq6[i].dispose();
                                    _peq6[i] = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A plain else is used here, which for a byte value is the same as the
                        // greater-or-equal-one test used by the 15 and 10 band cases.
                        if (!_peq6Supported)
                        {
                            _peq6Supported = true;
                            initDSPFuncs();
                        }
                        if (_peq6 != null)
                        {
                            // The 6, 4 and 2 band PEQs read only bits 0x02 (variable Q) and 0x04
                            // (band-pass). Bit 0x08 is ignored for them.
                            for (int i = 0; i < _peq6.Length; i++)
                            {
                                _peq6[i].variQSupported = (option[3] & 0x02) != 0x00;
                                _peq6[i].bandpassSupported = (option[3] & 0x04) != 0x00;
                            }
                        }
                    }
                    break;
                    case 8:
                    if (option[3] == (byte)0x00)
                    {
                        if (_peq4Supported)
                        {
                            _peq4Supported = false;
                            if (_peq4 != null)
                            {
                                for (int i = 0; i < _peq4.Length; i++)
                                {
                                    _peq4[i].dispose();
                                    _peq4[i] = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!_peq4Supported)
                        {
                            _peq4Supported = true;
                            initDSPFuncs();
                        }
                        if (_peq4 != null)
                        {
                            for (int i = 0; i < _peq4.Length; i++)
                            {
                                _peq4[i].variQSupported = (option[3] & 0x02) != 0x00;
                                _peq4[i].bandpassSupported = (option[3] & 0x04) != 0x00;
                            }
                        }
                    }
                    break;
                    case 7:
                    if (option[3] == (byte)0x00)
                    {
                        if (_peq2Supported)
                        {
                            _peq2Supported = false;
                            if (_peq2 != null)
                            {
                                for (int i = 0; i < _peq2.Length; i++)
                                {
                                    _peq2[i].dispose();
                                    _peq2[i] = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!_peq2Supported)
                        {
                            _peq2Supported = true;
                            initDSPFuncs();
                        }
                        if (_peq2 != null)
                        {
                            for (int i = 0; i < _peq2.Length; i++)
                            {
                                _peq2[i].variQSupported = (option[3] & 0x02) != 0x00;
                                _peq2[i].bandpassSupported = (option[3] & 0x04) != 0x00;
                            }
                        }
                    }
                    break;
                    case 2:
                        if (option[3] == (byte)0x00)
                        {
                            if (_sigGenSupported)
                            {
                                _sigGenSupported = false;
                                if (_sigGen != null)
                                {
                                    for (int i = 0; i < _sigGen.Length; i++)
                                    {
                                        _sigGen[i].dispose();
                                        _sigGen[i] = null;
                                    }
                                }
                                // Unlike every other function, withdrawing the signal generator
                                // also re-runs initDSPFuncs and raises blockChange after the
                                // objects are disposed. Subscribers are therefore told about
                                // removal as well as addition.
                                initDSPFuncs();
                                blockChange?.Invoke();
                            }
                        }
                        else
                        {
                            if (!_sigGenSupported)
                            {
                                // Granting the signal generator raises requestParams and then
                                // blockChange, the same pair and order as the ANC case.
                                _sigGenSupported = true;
                                initDSPFuncs();
                                requestParams?.Invoke();
                                blockChange?.Invoke();
                            }
                            // The signal generator's capability bits are inverted: a set bit
                            // removes the feature. 0x01 leaves gain and sine waves supported, 0x03
                            // removes gain, and 0x05 removes sine waves. The loop runs on every
                            // non-zero reply, whether or not support was just granted, and reads
                            // each entry of _sigGen.
                            for (int i = 0; i < _sigGen.Length; i++)
                            {
                                _sigGen[i].SupportsGain = ((option[3] & 0x02) == 0);
                                _sigGen[i].SupportsSineWaves = ((option[3] & 0x04) == 0);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Create a list of feature options to request availability
        /// </summary>
        /// <param name="options">the list of request options</param>
        public virtual void getAvailFuncOptions(List<byte[]> options)
        {
            // Each request is the three bytes 135, 1 and a function id. The id comes back as byte
            // 2 of the four-byte reply that _processAvailFuncOption switches on. Ids 11, 35 and
            // 100 have no case in the base _processAvailFuncOption, so their replies change
            // nothing there. Ids 1 and 2 each appear twice in the list. Requests are appended, so
            // entries already in the caller's list are kept.
            options.Add(new byte[] { 135, 1, 31 });
            options.Add(new byte[] { 135, 1, 3 });
            options.Add(new byte[] { 135, 1, 17 });
            options.Add(new byte[] { 135, 1, 18 });
            options.Add(new byte[] { 135, 1, 4 });
            options.Add(new byte[] { 135, 1, 11 });
            options.Add(new byte[] { 135, 1, 23 });
            options.Add(new byte[] { 135, 1, 6 });
            options.Add(new byte[] { 135, 1, 1 });
            options.Add(new byte[] { 135, 1, 32 });
            options.Add(new byte[] { 135, 1, 15 });
            options.Add(new byte[] { 135, 1, 2 });
            options.Add(new byte[] { 135, 1, 5 });
            options.Add(new byte[] { 135, 1, 16 });
            options.Add(new byte[] { 135, 1, 1 });
            options.Add(new byte[] { 135, 1, 26 });
            options.Add(new byte[] { 135, 1, 12 });
            options.Add(new byte[] { 135, 1, 10 });
            options.Add(new byte[] { 135, 1, 7 });
            options.Add(new byte[] { 135, 1, 8 });
            options.Add(new byte[] { 135, 1, 9 });
            options.Add(new byte[] { 135, 1, 2 });
            options.Add(new byte[] { 135, 1, 100 });
            options.Add(new byte[] { 135, 1, 35 });
            options.Add(new byte[] { 135, 1, 34 });
            options.Add(new byte[] { 135, 1, 33 });
            options.Add(new byte[] { 135, 1, 36 });
            options.Add(new byte[] { 135, 1, 19 });
            options.Add(new byte[] { 135, 1, 40 });
            options.Add(new byte[] { 135, 1, 118 });
            options.Add(new byte[] { 135, 1, 42 });
        }

        /// <summary>
        /// Determines if the device has any meters
        /// </summary>
        /// <returns>true if there are meters on the device</returns>
        public bool hasMetersToGet()
        {
            // Both loop conditions test !ret, so the scan stops at the first block or mixer that
            // has a meter. A block counts when its meterOption is non-null. If reading meterOption
            // throws NullReferenceException, the block is treated as having no meter, and the scan
            // continues.
            bool ret = false;
            for (int i = 0; (!ret) && (i < MAXCHANNEL); i++)
            {
                for (int z = 0; (!ret) && (z < MAXSLOT); z++)
                {
                    if (_blocks[i, z] != null)
                {
                        try
                        {
                            if (_blocks[i, z].meterOption != null)
                            {
                                ret = true;
                            }
                        }
                        catch (NullReferenceException)
                        {
                            //the meterOption is not supported and shouldnt be requested for this product for instance
                        }
            }
                    // The mixer for channel i is checked inside the slot loop, so the same mixer
                    // may be tested once per slot until a match is found. When _mixer is null, i <
                    // _mixer?.Length compares against a null int? and is false, so the indexer is
                    // never reached. Channels beyond the mixer array's length are skipped the same
                    // way.
                    if ((i < _mixer?.Length) && (_mixer[i] != null) && (_mixer[i].meterOption != null))
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gather meter requests for all supported DSP functions
        /// </summary>
        /// <param name="options">list of option byte arrays to send get meters requests</param>
        public virtual void getMeters(List<byte[]> options)
        {
            //Generate a new list if it is null to make this more flexible
            if (options == null)
                options = new List<byte[]>();
            
            // Requests are ordered by channel, then by slot. Each channel's mixer meter, if any,
            // follows slot 0's request and comes before slots 1 onward. Unlike hasMetersToGet this
            // never stops early, so every block and mixer with a non-null meterOption contributes
            // exactly one entry.
            for (int i = 0; i < MAXCHANNEL; i++)
            {
                byte[] temp;
                for (int z = 0; z < MAXSLOT; z++)
                {
                    if (_blocks[i, z] != null)
                    {
                        try
                        {
                            // meterOption is read once into temp, so the value tested is the same
                            // array that is added. A NullReferenceException from the getter skips
                            // only this block; the mixer check below still runs.
                            temp = _blocks[i, z].meterOption;
                            if (temp != null)
                            {
                                options.Add(temp);
                            }
                        }
                        catch (NullReferenceException)
                        {
                            //the meterOption is not supported and shouldnt be requested for this product for instance
                        }
                    }
                    // Tying the mixer check to z == 0 adds each channel's mixer meter once rather
                    // than once per slot. The null-conditional length check covers a null _mixer
                    // array as in hasMetersToGet.
                    if (z == 0 && i < _mixer?.Length)
                    {
                        if (_mixer[i] != null)
                        {
                            temp = _mixer[i].meterOption;
                            if (temp != null)
                            {
                                options.Add(temp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clear the value out of all of the dsp meters
        /// </summary>
        public virtual void clearMeters()
        {
            // Only entries of the _blocks grid are cleared, by calling each block's own
            // clearMeters. The _mixer array is not walked here, unlike in getMeters.
            for (int i = 0; i < MAXCHANNEL; i++)
            {
                for (int z = 0; z < MAXSLOT; z++)
                {
                    if (_blocks[i, z] != null)
                    {
                        _blocks[i, z].clearMeters();
                    }
                }
            }
        }

        /// <summary>
        /// Marks every block in one channel as unplaced by setting block to -1. setLinkedValues
        /// then skips these blocks, except mixers, which it never tests for -1. With Bypass true
        /// the channel's _channelDSPBypassed entry is set to true. With Bypass false the entry
        /// keeps whatever value it had; it is not reset here. A channelNum of MAXCHANNEL or more
        /// does nothing.
        /// </summary>
        public virtual void clearChannel(int channelNum, bool Bypass)
        {
            //if the channel is a valid channel
            if (channelNum < MAXCHANNEL)
            {
                //if bypass is true, that means new changes were sent for this channel
                if (Bypass)
                {
                    //bypass the dsp channel while changes are sent
                    _channelDSPBypassed[channelNum] = true;
                }
                //go through all dsp functions in this channel
                for (int j = 0; j < MAXSLOT; j++)
                {
                    //if this dsp function is valid
                    if (_blocks[channelNum, j] != null)
                    {
                        //clear out the block value
                        _blocks[channelNum, j].block = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Sets SubPresetSelected to the value of assign on each non-null block of one channel, so
        /// the same call both adds and removes a channel. Nothing happens when _subPresetSupported
        /// is false or channelNum is MAXCHANNEL or more.
        /// </summary>
        public void assignChannelToSubPreset(int channelNum, bool assign)
        {
            //if channel is valid and sub presets are supported
            if (channelNum < MAXCHANNEL && _subPresetSupported)
            {
                //go through all blocks in the channel
                for (int i = 0; i < MAXSLOT; i++)
                {
                    //if the block is valid
                    if (_blocks[channelNum, i] != null)
                    {
                        //if this channel is being assigned a sub preset
                        if (assign)
                        {
                            //set the sub preset selected flag to true
                            _blocks[channelNum, i].SubPresetSelected = true;
                        }
                        else
                        {
                            //else if we're removing this channel from the sub preset, set the flag to false
                            _blocks[channelNum, i].SubPresetSelected = false;
                        }
                    }
                }
            }
        }

        private void DalvitraDSP_linkedValueChanged(dspFunc func)
        {
            // Passes the changed function on to onLinkValueChange with no_device_update as the
            // second argument. The call does nothing when no handler is attached.
            onLinkValueChange?.Invoke(func, no_device_update);
        }

        /// <summary>
        /// Copies the settings of func into the function of the same type on other channels that
        /// share its linkGroup, and returns true if at least one of them was loaded.
        /// </summary>
        internal bool setLinkedValues(dspFunc func, bool global)
        {
            // A non-mixer function with block -1, for example after clearChannel, is not placed.
            // Its settings are not propagated, and false is returned before anything is
            // serialized. Mixers are exempt because the mixer case below never looks at block.
            if (func.block == -1 && func.type != CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)
            {
                return false;
            }
            
            bool ret = false;

            // func is serialized once into this stream, using UTF-8 and the argument 2, and every
            // target reads those same bytes. The 1000 is only the initial capacity; a MemoryStream
            // grows past it.
            MemoryStream stream = new MemoryStream(1000);

            func.CopyToStream(stream, new UTF8Encoding(), 2);

            // With global true the loop ends right after the first channel that loads the
            // settings; with global false every matching channel is loaded. Example: gains are
            // linked on channels 0, 2 and 5, and func is channel 0's gain. Channel 0 is skipped by
            // Equals, and channel 2 loads and sets ret. A global call stops there, while a
            // non-global call goes on to load channel 5 too.
            for (int i = 0; (i < MAXCHANNEL) && !(global && ret); i++)
            {
                // The position is reset for each channel so that every target starts reading at
                // the first byte of the serialized settings rather than where the previous load
                // finished.
                stream.Position = 0;

                // Each case requires the target function to be supported, in the same linkGroup,
                // placed (block not -1) and not the source object itself. The supported flag is
                // tested first, so the short-circuit keeps arrays that were disposed and nulled
                // from being indexed. Types with no case leave ret unchanged.
                switch (func.type)
                {
                    case CalmeVanConstants.DSPFUNCTIONTYPES.REMOTEGAIN:
                        if (_remoteGainSupported && _remoteGain[i].linkGroup == func.linkGroup && _remoteGain[i].block != -1 && !_remoteGain[i].Equals(func))
                        {
                            _remoteGain[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.GAIN:
                        if (_gainSupported && _gain[i].linkGroup == func.linkGroup && _gain[i].block != -1 && !_gain[i].Equals(func))
                        {
                            _gain[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;                        
                    case CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER:
                        // The auto leveler, ANC and ducker cases also use the Equals check, so the
                        // source block's own channel neither loads the settings nor counts toward
                        // ret.
                        if (_autoLevSupported && _autoLev[i].linkGroup == func.linkGroup && _autoLev[i].block != -1 && !_autoLev[i].Equals(func))
                        {
                            _autoLev[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.ANC:
                        if (_ancSupported && _anc[i].linkGroup == func.linkGroup && _anc[i].block != -1 && !_anc[i].Equals(func))
                        {
                            _anc[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER:
                        if (_duckerSupported && _ducker[i].linkGroup == func.linkGroup && _ducker[i].block != -1 && !_ducker[i].Equals(func))
                        {
                            _ducker[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.HPF:
                        if (_hpfSupported && _hpfFunc[i].linkGroup == func.linkGroup && _hpfFunc[i].block != -1 && !_hpfFunc[i].Equals(func))
                        {
                            _hpfFunc[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.LPF:
                        if (_lpfSupported && _lpfFunc[i].linkGroup == func.linkGroup && _lpfFunc[i].block != -1 && !_lpfFunc[i].Equals(func))
                        {
                            _lpfFunc[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.GATE:
                        if (_gateSupported && _gate[i].linkGroup == func.linkGroup && _gate[i].block != -1 && !_gate[i].Equals(func))
                        {
                            _gate[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.GEQ28:
                        if (_geq28Supported && _geq28[i].linkGroup == func.linkGroup && _geq28[i].block != -1 && !_geq28[i].Equals(func))
                        {
                            _geq28[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.GEQ31:
                        if (_geq31Supported && _geq31[i].linkGroup == func.linkGroup && _geq31[i].block != -1 && !_geq31[i].Equals(func))
                        {
                            _geq31[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER:
                        if (_limiterSupported && _limiter[i].linkGroup == func.linkGroup && _limiter[i].block != -1 && !_limiter[i].Equals(func))
                        {
                            _limiter[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.CLIPLIM:
                        if (_clipLimSupported && _clipLim[i].linkGroup == func.linkGroup && _clipLim[i].block != -1 && !_clipLim[i].Equals(func))
                        {
                            _clipLim[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15:
                        if (_peq15Supported && _peq15[i].linkGroup == func.linkGroup && _peq15[i].block != -1 && !_peq15[i].Equals(func))
                        {
                            _peq15[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10:
                        if (_peq10Supported && _peq10[i].linkGroup == func.linkGroup && _peq10[i].block != -1 && !_peq10[i].Equals(func))
                        {
                            _peq10[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6:
                        if (_peq6Supported && _peq6[i].linkGroup == func.linkGroup && _peq6[i].block != -1 && !_peq6[i].Equals(func))
                        {
                            _peq6[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4:
                        if (_peq4Supported && _peq4[i].linkGroup == func.linkGroup && _peq4[i].block != -1 && !_peq4[i].Equals(func))
                        {
                            _peq4[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ2:
                        if (_peq2Supported && _peq2[i].linkGroup == func.linkGroup && _peq2[i].block != -1 && !_peq2[i].Equals(func))
                {
                            _peq2[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA:
                        if (_delayLongSupported && _delayExtra[i].linkGroup == func.linkGroup && _delayExtra[i].block != -1 && !_delayExtra[i].Equals(func))
                        {
                            _delayExtra[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE:
                        if (_delayShortSupported && _delayBase[i].linkGroup == func.linkGroup && _delayBase[i].block != -1 && !_delayBase[i].Equals(func))
                        {
                            _delayBase[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.WR5ATTEN:
                        if (_wr5AttenSupported && _wr5Atten[i].linkGroup == func.linkGroup && _wr5Atten[i].block != -1 && !_wr5Atten[i].Equals(func))
                        {
                            _wr5Atten[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.MIXER:
                        // The mixer case has no single flag; support for any of the four mixer
                        // variants is enough. Entries are checked for null but not for block -1,
                        // which matches the exemption at the top of the method.
                        if (_mixer2inSupported || _matrix4Supported || _mixer8Supported || _mixer20Supported)
                        {
                            if (_mixer[i] != null && _mixer[i].linkGroup == func.linkGroup && !_mixer[i].Equals(func))
                        {
                            _mixer[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.PREAMP:
                        if (_preampSupported && _preamp[i].linkGroup == func.linkGroup && _preamp[i].block != -1 && !_preamp[i].Equals(func))
                        {
                            _preamp[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.FBS:
                        if (_fbsSupported && _fbs[i].linkGroup == func.linkGroup && _fbs[i].block != -1 && !_fbs[i].Equals(func))
                        {
                            _fbs[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                        break;
                    case CalmeVanConstants.DSPFUNCTIONTYPES.FIR:
                        if (_firSupported && _fir[i].linkGroup == func.linkGroup && _fir[i].block != -1 && !_fir[i].Equals(func))
                        {
                            _fir[i].LoadConfigFromStream(stream, global);
                            ret = true;
                        }
                    break;
                }
            }

            // true means at least one other channel was loaded. false covers an unplaced source,
            // an unsupported function, no other placed member in the link group, and a type with
            // no case.
            return ret;
        }
    }
}
