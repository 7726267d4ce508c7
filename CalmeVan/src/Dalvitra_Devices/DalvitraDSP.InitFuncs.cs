/*
 * Creates the per-channel DSP function objects for a device and wires each one back into the
 * device. The method first reads system and per-channel overhead figures from dspCycles for the
 * device family. It then walks every channel, works out that channel's type and IO channel number
 * once, and passes both to each new function object. Every object gets the same block limit and
 * subscribes the device's block, linked-value, linked-group and cycle-count handlers. Each is also
 * given getCyclesAvailable so it can ask the device what capacity remains. Slots that already hold
 * an object are left alone, so the method only fills gaps and can run again without duplicating
 * objects or event subscriptions.
 */
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVanConstants = CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// Virtual, so a subclass can add or replace setup; an override that still calls this base
        /// version keeps the null slots filled. dspCycles, dspFamily, MAXSLOT, MAXCHANNEL, the
        /// support flags and the per-channel arrays of every supported kind must already be set,
        /// because they are read here without null or range checks.
        /// </summary>
        protected virtual void initDSPFuncs()
        {
            // The system and bypassed-channel overheads are plain lookups by device family and a
            // key string. They are refreshed on every call, even when no new function objects are
            // created below.
            DSPOverhead = dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
            _channelOverheadBypassed = dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");
            // The engaged-channel overhead depends on MAXSLOT as well as the family, so it follows
            // any change to the slot count; the same MAXSLOT becomes every function's _maxBlock
            // below.
            _channelOverhead = dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, MAXSLOT);

            int channel;
            // channel runs from 0 to MAXCHANNEL - 1, so each array whose support flag is set needs
            // at least MAXCHANNEL entries. For example, with MAXCHANNEL = 8 the indexes 0 to 7 are
            // read, and a 6-entry array would throw on index 6.
            for (channel = 0; channel < MAXCHANNEL; channel++)
            {
                // The channel type is computed once per channel and shared by every function
                // object on that channel; it also feeds the IO channel translation on the next
                // line.
                CHANNEL_TYPE type = dspChanType(channel);
                // ioChannel is the translated number given through setIOChannel, kept separate
                // from the raw loop index given through setChannel, so code that maps a function
                // to hardware must pick the matching one.
                int ioChannel = translateDSPChannelNumber(type, channel);

                // The && short-circuits, so the array of an unsupported kind is never indexed and
                // may stay null. A slot that already holds an object keeps it, along with its
                // earlier subscriptions, instead of being replaced.
                if (_preampSupported && _preamp[channel] == null)
                {
                    // The chained assignment stores the new object in the channel's slot and keeps
                    // a typed local for the setup steps that follow. Every kind below repeats this
                    // pattern and differs only in its constructor arguments and a few extra
                    // properties.
                    preampFunc p = _preamp[channel] = new preampFunc(this);
                    // _maxBlock is MAXSLOT for every kind, the same value that scaled the
                    // engaged-channel overhead above.
                    p._maxBlock = MAXSLOT;
                    // Every kind subscribes this one device method, so it receives blockChange
                    // from every function object on every channel.
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    // Both link handlers are attached once per object, because this block only
                    // runs right after the object is created.
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    // getCyclesAvailable is handed over as a delegate, so a function can query the
                    // device's remaining capacity on demand while its own changes reach the device
                    // through onCycleCountChange just above.
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    // SendUpdate is overwritten only when the device holds a non-null _sendUpdate,
                    // so a null device value leaves the object's own value in place. An object
                    // created while _sendUpdate was null is not updated by a later call after it
                    // is set, because filled slots are skipped.
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                // Each kind has its own flag and array, so one channel can hold any mix of these
                // objects, at most one per array.
                if (_duckerSupported && _ducker[channel] == null)
                {
                    duckerFunc p = _ducker[channel] = new duckerFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_autoLevSupported && _autoLev[channel] == null)
                {
                    autoLevelerFunc p = _autoLev[channel] = new autoLevelerFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_ancSupported && _anc[channel] == null)
                {
                    ancFunc p = _anc[channel] = new ancFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    // The channel-name lookup for this kind comes from getChannelNameFunc; fbs and
                    // fir further down take theirs from the _getChanNameFunc field instead.
                    p.getChanNameFunc = getChannelNameFunc;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_gainSupported && _gain[channel] == null)
                {
                    // gainFunc is the only kind whose constructor receives the channel index and
                    // _numVCAS, so both are available while the object is being constructed,
                    // before setChannel runs.
                    gainFunc p = _gain[channel] = new gainFunc(channel, _numVCAS, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_gateSupported && _gate[channel] == null)
                {
                    gateFunc p = _gate[channel] = new gateFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    // The key and lockout options are copied from the device flags only when the
                    // gate is created. Later calls skip a filled slot, so changing
                    // _gateKeySupported or _gateLockoutSupported afterwards does not reach an
                    // existing gate through this method.
                    p.KeySupported = _gateKeySupported;
                    p.LockoutSupported = _gateLockoutSupported;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_limiterSupported && _limiter[channel] == null)
                {
                    limiterFunc p = _limiter[channel] = new limiterFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_clipLimSupported && _clipLim[channel] == null)
                {
                    clipLimFunc p = _clipLim[channel] = new clipLimFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_geq28Supported && _geq28[channel] == null)
                {
                    geq28Func p = _geq28[channel] = new geq28Func(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                // _geq31 is a separate array from _geq28, so a device with both flags set gets
                // both objects on each channel.
                if (_geq31Supported && _geq31[channel] == null)
                {
                    geq31Func p = _geq31[channel] = new geq31Func(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_peq15Supported && _peq15[channel] == null)
                {
                    // The peqFunc kinds differ only in the first constructor argument (15 here,
                    // then 10, 6, 4 and 2) and in the array that holds them. Each has its own
                    // flag, so several can coexist on one channel.
                    peqFunc p = _peq15[channel] = new peqFunc(15, true, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_peq10Supported && _peq10[channel] == null)
                {
                    peqFunc p = _peq10[channel] = new peqFunc(10, true, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_peq6Supported && _peq6[channel] == null)
                {
                    peqFunc p = _peq6[channel] = new peqFunc(6, true, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_peq4Supported && _peq4[channel] == null)
                {
                    peqFunc p = _peq4[channel] = new peqFunc(4, true, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_peq2Supported && _peq2[channel] == null)
                {
                    peqFunc p = _peq2[channel] = new peqFunc(2, true, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_hpfSupported && _hpfFunc[channel] == null)
                {
                    hpfFunc p = _hpfFunc[channel] = new hpfFunc(MAXHPFCHANNELS, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_lpfSupported && _lpfFunc[channel] == null)
                {
                    // lpfFunc receives the same MAXHPFCHANNELS argument as hpfFunc above, so
                    // changing that constant affects both filter kinds.
                    lpfFunc p = _lpfFunc[channel] = new lpfFunc(MAXHPFCHANNELS, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_delayShortSupported && _delayBase[channel] == null)
                {
                    // Both delay slots use delayFunc. The DSPFUNCTIONTYPES value, DELAYBASE here
                    // and DELAYEXTRA below, is what tells them apart. The channel type goes to the
                    // constructor as well as to setChannelType.
                    delayFunc p = _delayBase[channel] = new delayFunc(CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE, type, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_delayLongSupported && _delayExtra[channel] == null)
                {
                    // _delayLongSupported controls _delayExtra, just as _delayShortSupported
                    // controls _delayBase above, so each flag governs a different array.
                    delayFunc p = _delayExtra[channel] = new delayFunc(CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA, type, this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_meterSupported && _meter[channel] == null)
                {
                    meterFunc p = _meter[channel] = new meterFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_sigGenSupported && _sigGen[channel] == null)
                {
                    sigGenFunc p = _sigGen[channel] = new sigGenFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                // The mixer kinds form an else-if chain over one shared _mixer slot, so each
                // channel gets at most one mixer. The priority is mixer2inFunc, then mixer8inFunc,
                // mixer20inFunc and matrix4inFunc. Example: with _mixer8Supported and
                // _mixer20Supported both true and the slot empty, this test fails, the second
                // branch builds a mixer8inFunc, and the third is never reached. Once the slot is
                // filled, every branch fails its null test.
                if (_mixer2inSupported && _mixer[channel] == null)
                {
                    // The local is typed as the base mixerFunc, matching the array's element type,
                    // so the setup lines are the same for every mixer variant.
                    mixerFunc p = _mixer[channel] = new mixer2inFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                else if (_mixer8Supported && _mixer[channel] == null)
                {
                    mixerFunc p = _mixer[channel] = new mixer8inFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                else if (_mixer20Supported && _mixer[channel] == null)
                {
                    mixerFunc p = _mixer[channel] = new mixer20inFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                else if (_matrix4Supported && _mixer[channel] == null)
                {
                    // The 4-input matrix fills the same _mixer slot as the other mixers and is
                    // wired the same way.
                    mixerFunc p = _mixer[channel] = new matrix4inFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_wr5AttenSupported && _wr5Atten[channel] == null)
                {
                    wr5AttenFunc p = _wr5Atten[channel] = new wr5AttenFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_remoteGainSupported && _remoteGain[channel] == null)
                {
                    remoteGainFunc p = _remoteGain[channel] = new remoteGainFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                if (_fbsSupported && _fbs[channel] == null)
                {
                    fbsFunc p = _fbs[channel] = new fbsFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    // This kind and fir below take the name lookup from the _getChanNameFunc
                    // field, unlike anc above, so setting one of the two sources does not change
                    // what the other kinds receive.
                    p.getChanNameFunc = _getChanNameFunc;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
                // This is the last kind in each channel's pass. The order of the kinds here only
                // sets the order in which objects are created and subscribed; only within the
                // mixer chain does order decide which object exists.
                if (_firSupported && _fir[channel] == null)
                {
                    firFunc p = _fir[channel] = new firFunc(this);
                    p._maxBlock = MAXSLOT;
                    p.blockChange += DalvitraDSP_blockChange;
                    p.setChannel(channel);
                    p.setIOChannel(ioChannel);
                    p.setChannelType(type);
                    p.linkedValueChanged += DalvitraDSP_linkedValueChanged;
                    p.linkedGroupChanged += DalvitraDSP_linkedGroupChanged;
                    p.onCycleCountChange += DalvitraDSP_onCycleCountChange;
                    p.getChanNameFunc = _getChanNameFunc;
                    p.getCyclesAvailFunc = getCyclesAvailable;
                    if (_sendUpdate != null) p.SendUpdate = _sendUpdate;
                }
            }
        }
    }
}
