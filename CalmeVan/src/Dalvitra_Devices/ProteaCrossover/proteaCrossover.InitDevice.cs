/*
 * Builds the crossover's channel and DSP model when the device is initialized. It creates four
 * input channels and eight output channels, attaches a DSP object, and routes change events from
 * each DSP function block to per-channel handlers. DSP function indices 0 to 3 are the inputs,
 * whose handlers end in A to D, and indices 4 to 11 are the outputs, whose handlers end in 1 to 8.
 * Inputs carry gain, delay and a six-band PEQ; outputs carry gain, delay, a four-band PEQ,
 * limiter, high-pass, low-pass and mixer. Phase changes, bypass changes and mixer input enables
 * all go to the single status-message sender, and base initialization plus the login reset run
 * last, once all wiring is in place.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.CalmeVanConstants;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover: DalvitraUSBDevice
    {
        /// <summary>
        /// Every subscription in this method targets objects created within the same call, so each
        /// call builds a fresh set of channels and DSP functions rather than adding handlers to the
        /// previous ones.
        /// </summary>
        protected override void initDevice()
        {
            // Four input channels; the array length must agree with the input loop bound below,
            // otherwise trailing slots stay null or the loop runs past the end.
            _inputs = new proteaCrossoverChannel[4];
            // Eight output channels, filled below with channel numbers 4 to 11 so they continue
            // after the inputs.
            _outputs = new proteaCrossoverChannel[8];

            // Thirty preset slots are declared for this model.
            _presets = 30;
            // The preset flag is set together with the slot count, so both preset values are in
            // place before base.initDevice runs at the end of this method.
            presetSupported = true;


            // _initTx runs before any of this call's channel or DSP objects exist, so it cannot
            // depend on the new _inputs entries, _outputs entries or _dsp.
            _initTx();



            // Inputs take channel numbers 0 to 3, matching the DSP function indices 0 to 3 used
            // for the A to D handlers below.
            for (int i = 0; i < 4; i++)
            {
                // Slot i of _inputs holds the channel numbered i.
                _inputs[i] = new proteaCrossoverChannel(i);

                // Every input and output subscribes the same mute handler; the number passed to
                // each channel's constructor is the only per-channel value shown here that tells
                // the twelve channels apart.
                _inputs[i].onMuteChange += proteaCrossover_onMuteChange;

            }

            // Fills all eight output slots; the loop bound of 8 matches the array length above.
            for (int i = 0; i < 8; i++)
            {
                // Offsetting by 4 gives outputs channel numbers 4 to 11: output slot 0 becomes
                // channel 4 and output slot 7 becomes channel 11, the same numbering the DSP
                // function lookups below use for outputs.
                _outputs[i] = new proteaCrossoverChannel(i + 4);
                // Subscribing right after construction means any mute change the channel raises
                // from this point on reaches the handler.
                _outputs[i].onMuteChange += proteaCrossover_onMuteChange;
            }

            // The DSP object receives this device and is created only after both channel arrays
            // are filled; every getFunction call below depends on it, so it cannot be moved later
            // in the method.
            _dsp = new proteaCrossoverDSP(this);

            // A 48000 Hz sampling rate for the DSP model, set before any handler is attached.
            _dsp.SamplingFreq = 48000;

            // Gives the DSP this device's deviceAccess as it stands at initialization time.
            _dsp.deviceAccess = deviceAccess;

            // Channel names for the DSP come from getChannelNameDSP. The statements after this
            // cast each getFunction result to its concrete type; a null result throws
            // NullReferenceException and a mismatched type throws InvalidCastException, so every
            // index and function type listed must exist in the DSP layout. Gain and delay use
            // indices 0 to 11 with one handler each. Inputs 0 to 3 use PEQ6 filters 0 to 5,
            // outputs 4 to 11 use PEQ4 filters 0 to 3, and all filters of one channel share that
            // channel's handler. The frequency and type events of each HPF and LPF feed the same
            // per-channel handler.
            _dsp.getChannelNameFunc = getChannelNameDSP;

            ((gainFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChangeA);
            ((gainFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChangeB);
            ((gainFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChangeC);
            ((gainFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChangeD);

            ((gainFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange1);
            ((gainFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange2);
            ((gainFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange3);
            ((gainFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange4);
            ((gainFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange5);
            ((gainFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange6);
            ((gainFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange7);
            ((gainFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.GAIN)).gainChange += new delegateUIEvent(proteaCrossover_gainChange8);

            ((delayFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChangeA);
            ((delayFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChangeB);
            ((delayFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChangeC);
            ((delayFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChangeD);
            ((delayFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange1);
            ((delayFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange2);
            ((delayFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange3);
            ((delayFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange4);
            ((delayFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange5);
            ((delayFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange6);
            ((delayFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange7);
            ((delayFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.DELAYBASE)).onDelayChange += new delegateUIEvent(proteaCrossover_onDelayChange8);

            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);
            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);
            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);
            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);
            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(4).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);
            ((peqFunc)_dsp.getFunction(0, DSPFUNCTIONTYPES.PEQ6)).getFilter(5).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterA);

            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);
            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);
            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);
            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);
            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(4).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);
            ((peqFunc)_dsp.getFunction(1, DSPFUNCTIONTYPES.PEQ6)).getFilter(5).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterB);

            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);
            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);
            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);
            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);
            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(4).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);
            ((peqFunc)_dsp.getFunction(2, DSPFUNCTIONTYPES.PEQ6)).getFilter(5).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterC);

            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);
            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);
            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);
            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);
            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(4).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);
            ((peqFunc)_dsp.getFunction(3, DSPFUNCTIONTYPES.PEQ6)).getFilter(5).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilterD);


            ((peqFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter1);
            ((peqFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter1);
            ((peqFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter1);
            ((peqFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter1);

            ((peqFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter2);
            ((peqFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter2);
            ((peqFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter2);
            ((peqFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter2);

            ((peqFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter3);
            ((peqFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter3);
            ((peqFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter3);
            ((peqFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter3);

            ((peqFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter4);
            ((peqFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter4);
            ((peqFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter4);
            ((peqFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter4);

            ((peqFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter5);
            ((peqFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter5);
            ((peqFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter5);
            ((peqFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter5);

            ((peqFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter6);
            ((peqFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter6);
            ((peqFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter6);
            ((peqFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter6);

            ((peqFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter7);
            ((peqFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter7);
            ((peqFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter7);
            ((peqFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter7);

            ((peqFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.PEQ4)).getFilter(0).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter8);
            ((peqFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.PEQ4)).getFilter(1).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter8);
            ((peqFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.PEQ4)).getFilter(2).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter8);
            ((peqFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.PEQ4)).getFilter(3).updateDeviceFilter += new delegateChanUIEvent(proteaCrossover_updateDeviceFilter8);

            ((limiterFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter1);
            ((limiterFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter2);
            ((limiterFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter3);
            ((limiterFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter4);
            ((limiterFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter5);
            ((limiterFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter6);
            ((limiterFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter7);
            ((limiterFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.LIMITER)).limiterChange += new delegateUIEvent(proteaCrossover_Limiter8);

            ((hpfFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF1);
            ((hpfFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF2);
            ((hpfFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF3);
            ((hpfFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF4);
            ((hpfFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF5);
            ((hpfFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF6);
            ((hpfFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF7);
            ((hpfFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.HPF)).hpfFreqChange += new delegateUIEvent(proteaCrossover_updateHPF8);

            ((hpfFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF1);
            ((hpfFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF2);
            ((hpfFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF3);
            ((hpfFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF4);
            ((hpfFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF5);
            ((hpfFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF6);
            ((hpfFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF7);
            ((hpfFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.HPF)).hpfTypeChange += new delegateUIEvent(proteaCrossover_updateHPF8);

            ((lpfFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF1);
            ((lpfFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF2);
            ((lpfFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF3);
            ((lpfFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF4);
            ((lpfFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF5);
            ((lpfFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF6);
            ((lpfFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF7);
            ((lpfFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.LPF)).lpfFreqChange += new delegateUIEvent(proteaCrossover_updateLPF8);

            ((lpfFunc)_dsp.getFunction(4, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF1);
            ((lpfFunc)_dsp.getFunction(5, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF2);
            ((lpfFunc)_dsp.getFunction(6, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF3);
            ((lpfFunc)_dsp.getFunction(7, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF4);
            ((lpfFunc)_dsp.getFunction(8, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF5);
            ((lpfFunc)_dsp.getFunction(9, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF6);
            ((lpfFunc)_dsp.getFunction(10, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF7);
            ((lpfFunc)_dsp.getFunction(11, DSPFUNCTIONTYPES.LPF)).lpfTypeChange += new delegateUIEvent(proteaCrossover_updateLPF8);


            // Attaches the status-message sender for events every channel has. The bound comes
            // from _dsp.Channels rather than the fixed twelve used above, but the same split
            // applies: any i below 4 is treated as an input. The gain block's phase event is
            // subscribed for inputs and outputs alike.
            for (int i = 0; i < _dsp.Channels; i++)
            {
                ((gainFunc)_dsp.getFunction(i, DSPFUNCTIONTYPES.GAIN)).phaseChange += new delegateUIEvent(_sendStatusMesg);

                // Indices 4 and up are outputs with a mixer, limiter and four-band PEQ. For
                // example, i = 6 (output 3) subscribes three more events here, while i = 2 (input
                // C) takes the else branch.
                if (i >= 4)
                {
                    ((matrix4inFunc)_dsp.getFunction(i, DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange += new delegateUIEvent(_sendStatusMesg);
                    // getFunction's declared return type already exposes onBypassChange, so
                    // limiter and PEQ4 bypass need no cast, unlike the mixer event just above.
                    _dsp.getFunction(i, DSPFUNCTIONTYPES.LIMITER).onBypassChange += new delegateUIEvent(_sendStatusMesg);
                    // Toggling bypass on the four-band PEQ sends a status message, while
                    // individual filter edits go through the per-channel filter handlers wired
                    // earlier.
                    _dsp.getFunction(i, DSPFUNCTIONTYPES.PEQ4).onBypassChange += new delegateUIEvent(_sendStatusMesg);
                }
                else
                {
                    // Inputs have a six-band PEQ instead, so only its bypass is watched; inputs
                    // get no limiter or mixer subscription.
                    _dsp.getFunction(i, DSPFUNCTIONTYPES.PEQ6).onBypassChange += new delegateUIEvent(_sendStatusMesg);
                }
            }
            // Base initialization runs only after every handler is attached, so any setting
            // changes it makes on these channels or DSP functions already reach their subscribers.
            base.initDevice();
            // The default user is assigned only after base initialization has completed.
            loggedInUser = getDefaultUser();
            // LoggedIn is cleared after the user assignment, so the device leaves initialization
            // with a user selected but not logged in.
            LoggedIn = false;
        }
    }
}
