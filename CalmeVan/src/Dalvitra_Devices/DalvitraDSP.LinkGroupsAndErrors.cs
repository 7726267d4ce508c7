/*
 * Holds the DSP error-code table and three helpers for the partial DalvitraDSP class. The helpers
 * find a linked peer function of a given type, turn a numeric DSP error into user text, and reset
 * every function's cycle count. func_inGroup reads the per-type function arrays and their
 * supported flags, which are shared across the partial class. DalvitraDSP_linkedGroupChanged
 * forwards a link-group change to the onLinkGroupChange event. ReloadDefaultCycles walks the same
 * arrays plus several more, so every placed function recomputes its cycles.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Implements a convenient device model which represents the Digital Signal Processor (DSP) unit.
    /// </summary>
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// DSP error codes.
        /// </summary>
        public enum DSP_ERROR_CODES
        {
            /// <summary>
            /// "DSP boot-up failure.  Turn DSP power off, then back on.
            /// </summary>
            DSP_ERROR_CODE_NOT_PRESENT = 255,
            /// <summary>
            /// "Calculations caused NaN, turn DSP off and back on.
            /// </summary>
            DSP_ERROR_CODE_INVALID = 254,
            /// <summary>
            /// "Trying to execute a function which is not assigned to a block.  Access must be restarted.
            /// </summary>
            DSP_ERROR_CODE_UNASSIGNED_BLOCK = 253,
            /// <summary>
            /// Bootloader Hung.
            /// </summary>
            DSP_ERROR_CODE_BOOTLOADER_HANG = 252,
            /// <summary>
            /// Program processing hung.
            /// </summary>
            DSP_ERROR_CODE_PROG_CHECKSUM_HANG = 251,
            /// <summary>
            /// Program processing error.
            /// </summary>
            DSP_ERROR_CODE_PROG_CHECKSUM_ERROR = 250,
            /// <summary>
            /// Message Checksum Error.
            /// </summary>
            DSP_ERROR_CODE_MSG_CHECKSUM = 249,
            /// <summary>
            /// DSP Math Division by Zero Error
            /// </summary>
            DSP_ERROR_CODE_MATH_DIV_BY_ZERO = 248,
            /// <summary>
            /// DSP Math Square Root Negative Error
            /// </summary>
            DSP_ERROR_CODE_MATH_SQRT_NEG = 247,
            /// <summary>
            /// DSP Math Logarithmic Negative Error
            /// </summary>
            DSP_ERROR_CODE_MATH_LOG_NEG = 246,
            /// <summary>
            /// DSP Math Exponent Negative Error
            /// </summary>
            DSP_ERROR_CODE_MATH_POW_NEG = 245,
            /// <summary>
            /// DSP Outbound Message Overflow Error
            /// </summary>
            DSP_ERROR_CODE_MSG_OUT_BUFFERS_FULL = 244,
            /// <summary>
            /// DSP NaN Error
            /// </summary>
            DSP_ERROR_CODE_FLOATING_POINT_INVALID = 243,
            /// <summary>
            /// DSP Floating Point Overflow Error
            /// </summary>
            DSP_ERROR_CODE_FLOATING_POINT_OVERFLOW = 242,            
        }

        // Returns a reference to a function of the specified type which is in the given linked group.  If notFunc is specified and it is in a link group
        // and no other functions of the specified type are also in link group, it will return null (e.g. calling this function from a function item event)
        internal dspFunc func_inGroup(int Linkgroup, CalmeVanConstants.DSPFUNCTIONTYPES type, dspFunc notFunc)
        {
            // Stays null until a match other than notFunc is found, and the loop condition stops
            // scanning as soon as it is non-null.
            dspFunc retValue = null;
            // Uses the same channel index i for every function array, so each array is read at
            // channels 0 to MAXCHANNEL-1.
            for (int i = 0; (i < MAXCHANNEL) && (retValue == null); i++)
            {
                // Types with no case here, such as PEQ15, preamp, clip limiter and mixer, never
                // set retValue, so they always make the method return null.
                switch (type)
                {
                    // A match needs three things: the type is supported on this DSP, the link
                    // group is the same, and block is not -1. Functions with block -1 are skipped
                    // even when their link group matches.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.FBS:
                        // Feedback Suppressor
                        if (_fbsSupported && _fbs[i].linkGroup == Linkgroup && _fbs[i].block != -1)
                        {
                            retValue = _fbs[i];
                        }
                        break;

                    // Same three-part test as the feedback suppressor case, applied to the FIR
                    // array.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.FIR:
                        // FIR
                        if (_firSupported && _fir[i].linkGroup == Linkgroup && _fir[i].block != -1)
                        {
                            retValue = _fir[i];
                        }
                        break;

                    // Same test against the wireless attenuator array and its supported flag.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.WR5ATTEN:
                        // Wireless attenuator
                        if (_wr5AttenSupported && _wr5Atten[i].linkGroup == Linkgroup && _wr5Atten[i].block != -1)
                        {
                            retValue = _wr5Atten[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.REMOTEGAIN:
                        // Remote gain
                        if (_remoteGainSupported && _remoteGain[i].linkGroup == Linkgroup && _remoteGain[i].block != -1)
                        {
                            retValue = _remoteGain[i];
                        }
                        break;

                    // Same test against the auto leveler array.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER:
                        // Auto Leveler
                        if (_autoLevSupported && _autoLev[i].linkGroup == Linkgroup && _autoLev[i].block != -1)
                        {
                            retValue = _autoLev[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.ANC:
                        // Automatic Noise Cancellation
                        if (_ancSupported && _anc[i].linkGroup == Linkgroup && _anc[i].block != -1)
                        {
                            retValue = _anc[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER:
                        // Ducker
                        if (_duckerSupported && _ducker[i].linkGroup == Linkgroup && _ducker[i].block != -1)
                        {
                            retValue = _ducker[i];
                        }
                        break;

                    // DELAYEXTRA is gated by the _delayLongSupported flag and reads the
                    // _delayExtra array.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA:
                        // Delay Long
                        if (_delayLongSupported && _delayExtra[i].linkGroup == Linkgroup && _delayExtra[i].block != -1)
                        {
                            retValue = _delayExtra[i];
                        }
                        break;

                    // DELAYBASE is gated by the _delayShortSupported flag and reads the _delayBase
                    // array.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE:
                        // Delay Short
                        if (_delayShortSupported && _delayBase[i].linkGroup == Linkgroup && _delayBase[i].block != -1)
                        {
                            retValue = _delayBase[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.GAIN:
                        // Gain
                        if (_gainSupported && _gain[i].linkGroup == Linkgroup && _gain[i].block != -1)
                        {
                            retValue = _gain[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.GATE:
                        // Gate
                        if (_gateSupported && _gate[i].linkGroup == Linkgroup && _gate[i].block != -1)
                        {
                            retValue = _gate[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.GEQ28:
                        // GEQ 28 Band
                        if (_geq28Supported && _geq28[i].linkGroup == Linkgroup && _geq28[i].block != -1)
                        {
                            retValue = _geq28[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.GEQ31:
                        // GEQ 31 Band
                        if (_geq31Supported && _geq31[i].linkGroup == Linkgroup && _geq31[i].block != -1)
                        {
                            retValue = _geq31[i];
                        }
                        break;

                    // HPF and LPF read the _hpfFunc and _lpfFunc arrays rather than arrays named
                    // after the type.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.HPF:
                        // High Pass Filter
                        if (_hpfSupported && _hpfFunc[i].linkGroup == Linkgroup && _hpfFunc[i].block != -1)
                        {
                            retValue = _hpfFunc[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.LPF:
                        // Low Pass Filter
                        if (_lpfSupported && _lpfFunc[i].linkGroup == Linkgroup && _lpfFunc[i].block != -1)
                        {
                            retValue = _lpfFunc[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER:
                        // Limiter
                        if (_limiterSupported && _limiter[i].linkGroup == Linkgroup && _limiter[i].block != -1)
                        {
                            retValue = _limiter[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.METER:
                        // Meter
                        if (_meterSupported && _meter[i].linkGroup == Linkgroup && _meter[i].block != -1)
                        {
                            retValue = _meter[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10:
                        // PEQ 10 Band
                        if (_peq10Supported && _peq10[i].linkGroup == Linkgroup && _peq10[i].block != -1)
                        {
                            retValue = _peq10[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ2:
                        // PEQ 2 Band
                        if (_peq2Supported && _peq2[i].linkGroup == Linkgroup && _peq2[i].block != -1)
                        {
                            retValue = _peq2[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4:
                        // PEQ 4 Band
                        if (_peq4Supported && _peq4[i].linkGroup == Linkgroup && _peq4[i].block != -1)
                        {
                            retValue = _peq4[i];
                        }
                        break;

                    case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6:
                        // PEQ 6 Band
                        if (_peq6Supported && _peq6[i].linkGroup == Linkgroup && _peq6[i].block != -1)
                        {
                            retValue = _peq6[i];
                        }
                        break;

                    // Same test against the signal generator array, the last type this switch
                    // handles.
                    case CalmeVanConstants.DSPFUNCTIONTYPES.SIGNALGEN:
                        // Signal Generator
                        if (_sigGenSupported && _sigGen[i].linkGroup == Linkgroup && _sigGen[i].block != -1)
                        {
                            retValue = _sigGen[i];
                        }
                        break;
                }

                // If this function (notFunc) is in the link group, return null
                if (retValue == notFunc)
                {
                    // Clearing the match keeps the loop running, so a later channel can still
                    // supply a peer. Example: notFunc is _fbs[0] and _fbs[2] is in the same group.
                    // At i=0 the match is cleared, at i=1 nothing matches, and at i=2 _fbs[2] is
                    // returned. With a null notFunc, a non-null match never equals it and is kept.
                    retValue = null;
                }
            }

            // Null means no other placed, supported function of this type shares the link group,
            // or the type has no case above.
            return retValue;
        }

        /// <summary>
        /// Passes the changed function on to onLinkGroupChange subscribers. The null-conditional
        /// call makes this a no-op when nobody has subscribed.
        /// </summary>
        private void DalvitraDSP_linkedGroupChanged(dspFunc func)
        {
            onLinkGroupChange?.Invoke(func);
        }

        internal static string getDSPErrorMsg(int dspError)
        {
            string retMsg;

            // 0x64 is 100. Codes 0 to 99 are reported as is, so 5 gives "DSP number 5 is not
            // responding, try again."
            if (dspError < 0x64)
            {
                retMsg = string.Format("DSP number {0} is not responding, try again.", dspError);
            }
            else if (dspError < 0xC8)
            {
                // 0xC8 is 200. Codes 100 to 199 carry the DSP number offset by 100, so 103 gives
                // "DSP number 3 is reporting errors, try again."
                retMsg = string.Format("DSP number {0} is reporting errors, try again.", dspError - 100);
            }
            else
            {
                // Only codes 200 and above reach these specific texts.
                switch (dspError)
                {
                    // 0xF9 is 249, the DSP_ERROR_CODE_MSG_CHECKSUM value.
                    case 0xF9:
                        retMsg = "DSP message checksum error";
                        break;

                    // 0xFD is 253, the DSP_ERROR_CODE_UNASSIGNED_BLOCK value.
                    case 0xFD:
                        retMsg = "Trying to execute a function which is not assigned to a block.";
                        break;

                    case 0xFE:
                        retMsg = "DSP boot-up failure.  Turn power off, then back on.";
                        break;

                    // Codes 242, 243 and 255 give an empty string rather than a message, so
                    // callers receive no text for them.
                    case (int)DSP_ERROR_CODES.DSP_ERROR_CODE_FLOATING_POINT_OVERFLOW:
                    case (int)DSP_ERROR_CODES.DSP_ERROR_CODE_FLOATING_POINT_INVALID:
                    case (int)DSP_ERROR_CODES.DSP_ERROR_CODE_NOT_PRESENT:
                        retMsg = "";
                        break;

                    // Any other code of 200 or more, including the math and buffer codes in
                    // DSP_ERROR_CODES, becomes a generic "Other DSP Error n." text with the raw
                    // number.
                    default:
                        retMsg = string.Format("Other DSP Error {0}.", dspError);
                        break;
                }
            }

            return retMsg;
        }

        /// <summary>
        /// Calls initCycles on every function in every function array, including types that
        /// func_inGroup does not search. Whole arrays that are null and null entries inside an
        /// array are skipped, so types this DSP never allocated cause no error.
        /// </summary>
        public void ReloadDefaultCycles()
        {
            foreach (var funcList in new dspFunc[][] { _preamp, _clipLim, _limiter, _ducker, _gate, _gain,
                _autoLev, _geq28, _peq10, _peq15, _peq6, _peq4, _peq2, _delayBase, _delayExtra,
                _meter, _sigGen, _mixer, _hpfFunc, _lpfFunc, _geq31, _remoteGain, _wr5Atten, _anc, _fbs, _fir })
                if (funcList != null)
                    foreach (var func in funcList)
                        func?.initCycles();
        }
    }
}
