/*
 * Models one amplifier channel: its settings (attenuation, polarity, mute, name, link group and
 * offset) and its latest meter readings, which it exchanges with the device as small byte packets.
 * Public setters change local state, raise UI events and then hand a packet to updateDevice unless
 * no_device_update is set. The protected set* methods change state and raise events without
 * sending anything. processOption applies packets coming back from the device with sends
 * suppressed, while channelGetMeters and deviceGetALLOptions build request packets. Settings also
 * round-trip through XML, and Print draws them on a printed page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;


namespace CalmeVan.Dalvitra_Devices.Amp {
  public class AmpChannel : DalvitraChannel {
    /// <summary>
    /// Channel attenuation, sent as byte 4 of the channel-option packet; Atten accepts only 0 to
    /// 255, and Print shows it halved as dB.
    /// </summary>
    protected int _atten = 0;
    protected int _offsetAtten = 0;
    /// <summary>
    /// Divisor used by CurrentScaled; setCurrentScaleValue replaces it.
    /// </summary>
    protected int _currentScaleDivider = 1023;
    /// <summary>
    /// TotalAtten reports this value plus one when any of its parts exceeds 40.
    /// </summary>
    protected int _maxTotalAtten = 40;
    protected bool _phase = false;
    /// <summary>
    /// -1 means no link group; packets carry the group plus one, so -1 goes out as 0.
    /// </summary>
    protected int _linkGroup = -1;
    protected int _temp = 0;
    protected int _inputLev = 0;
    protected int _currentLev = 0;
    protected int _outputLev = 0;
    private bool _prot = false;

    private bool _fpEnable = false;
    private bool _rpEnable = false;

    /// <summary>
    /// While true, public setters update state and raise events but send no packet; XML loading and
    /// processOption set it for the length of their work.
    /// </summary>
    protected bool no_device_update = false;
    private Control extCtrl;

    private int _tempScaled = 0;

    private bool _requestInputMeter = true;
    /// <summary>
    /// Debounce state for OutputLoadPresent: a count of low-current reads and the last verdict,
    /// which starts as present.
    /// </summary>
    private int _latchedOutputLoadFailedCount = 0;
    private bool _latchedOutputLoadPresent = true;
    private byte _extendedFaultBits;

    public event Delegates.delegateUIEvent onAttenChange;
    public event Delegates.delegateUIEvent onPhaseChange;
    public event Delegates.delegateUIEvent onTempChange;
    public event Delegates.delegateUIEvent onInputLevChange;
    public event Delegates.delegateUIEvent onCurrentChange;
    public event Delegates.delegateUIEvent onOutputLevChange;
    public event Delegates.delegateUIEvent onProtChange;

    public event Delegates.delegateUIEvent onLinkGroupChange;
    public event Delegates.delegateUIEvent onOffsetAttenChange;
    public event Delegates.delegateUIEvent onFrontAttenChange;
    public event Delegates.delegateUIEvent onRearAttenChange;
    public event Delegates.delegateUIEvent onPotEnableChange;
    public event Delegates.deviceUpdate updateDevice;

    public event Delegates.delegateAmpChanLinkEvent onLinkOffsetValueChange;
    public event Delegates.delegateAmpChanEvent onLinkGroupValueChange;

    protected virtual void OnUpdateDevice( byte[] update ) { updateDevice?.Invoke( update, UpdatePriority.Normal ); }

    /// <summary>
    /// The getter reports whether anything listens for input-level changes. The setter stores
    /// _requestInputMeter, which hasMetersToGet and channelGetMeters also require before they ask
    /// for the input meter.
    /// </summary>
    public bool requestInputMeter { get => onInputLevChange != null; set => _requestInputMeter = value; }

    private float pullup = 15000; //this is the pullup resistor

    protected void sendUpdate( byte[] update ) { updateDevice?.Invoke(update, UpdatePriority.Normal); }


    /// <summary>
    /// channelNumber is zero-based but the default name is one-based, so channel 0 is named
    /// "Channel 1".
    /// </summary>
    public AmpChannel( int channelNumber ) {
      _chanNum = channelNumber;
      _name = "Channel " + (channelNumber + 1);
    }
    public override void Dispose( ) {
      _access = null;
      // The attached control is hidden and disposed only if it is not already disposed or being
      // disposed.
      if ( extCtrl != null && extCtrl.IsDisposed == false && extCtrl.Disposing == false ) {
        extCtrl.Visible = false;
        extCtrl.Dispose();
      }
      base.Dispose();
    }



    /// <summary>
    /// Wraps the channel element in an Amp_Channel root, which LoadConfigFromStream expects. The
    /// writer is flushed but not closed, so the stream stays open for the caller.
    /// </summary>
    public void SaveConfigToStream( System.IO.Stream stream ) {
      XmlTextWriter xmlOut = new XmlTextWriter(stream, new UTF8Encoding());
      xmlOut.Formatting = Formatting.Indented;
      xmlOut.WriteStartDocument();
      xmlOut.WriteStartElement("Amp_Channel");

      this.SaveConfigToXml(xmlOut);

      xmlOut.WriteEndElement();
      xmlOut.WriteEndDocument();
      xmlOut.Flush();
    }

    /// <summary>
    /// Returns false without reading further when the root element is not Amp_Channel.
    /// </summary>
    public bool LoadConfigFromStream( System.IO.Stream stream, bool SaveToDevice ) {
      bool result = false;
      XmlTextReader xmlIn = new XmlTextReader(stream);
      xmlIn.WhitespaceHandling = WhitespaceHandling.None;
      xmlIn.MoveToContent();
      if (xmlIn.Name == "Amp_Channel") {
        this.LoadConfigFromXml(xmlIn, SaveToDevice);
        result = true;
      }
      return result;
    }

    public virtual void SaveConfigToXml( XmlTextWriter xmlOut ) {
      xmlOut.WriteStartElement("AmpChannel");
      xmlOut.WriteAttributeString("Name", this._name);
      xmlOut.WriteAttributeString("Mute", this.Mute.ToString());
      xmlOut.WriteAttributeString("Atten", this._atten.ToString());
      xmlOut.WriteAttributeString("Polarity", this._phase.ToString());
      xmlOut.WriteAttributeString("LinkGroup", this._linkGroup.ToString());
      xmlOut.WriteAttributeString("Offset", this._offsetAtten.ToString());
      xmlOut.WriteEndElement();
    }

    /// <summary>
    /// Expects the reader on the Amp_Channel root, so the first Read moves onto the AmpChannel
    /// child. Attributes go through the public setters, which raise UI events and send to the
    /// device only when SaveToDevice is true; a missing attribute keeps the current value. On
    /// return the flag is set to false, not to its earlier value.
    /// </summary>
    public virtual bool LoadConfigFromXml( XmlTextReader xmlIn, bool SaveToDevice ) {
      bool result = false;
      xmlIn.Read();
      no_device_update = !SaveToDevice;
      if (xmlIn.Name == "AmpChannel") {
        result = true;
        string temp = xmlIn.GetAttribute("Name");
        if (temp != null) {
          this.Name = temp;
        }
        temp = xmlIn.GetAttribute("Mute");
        if (temp != null) {
          this.Mute = bool.Parse(temp);
        }
        temp = xmlIn.GetAttribute("Atten");
        if (temp != null) {
          this.Atten = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("Polarity");
        if (temp != null) {
          this.Phase = bool.Parse(temp);
        }
        temp = xmlIn.GetAttribute("LinkGroup");
        if (temp != null) {
          this.LinkGroup = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("Offset");
        if (temp != null) {
          this.offsetAtten = int.Parse(temp);
        }
      }
      if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "AmpChannel") {
        xmlIn.ReadEndElement();
      }
      no_device_update = false;
      return result;
    }

    internal bool noDeviceUpdate { set => no_device_update = value; get => no_device_update; }

    public bool compareOffsetAtten( AmpChannel chan ) => chan.offsetAtten == _offsetAtten;

    /// <summary>
    /// Toggling either pot changes which panel values TotalAtten adds, and onPotEnableChange
    /// reports that.
    /// </summary>
    internal bool fpEnable { set { _fpEnable = value; onPotEnableChange?.Invoke(); } }
    internal bool rpEnable { set { _rpEnable = value; onPotEnableChange?.Invoke(); } }

    public int FrontPanelAtten { get; private set; }
    protected void FrontPanelAttenSet( int value ) {
      if ( FrontPanelAtten != value ) {
        FrontPanelAtten = value;
        onFrontAttenChange?.Invoke();
      }
    }
    public int RearPanelAtten { get; private set; }
    protected void RearPanelAttenSet( int value ) {
      if ( RearPanelAtten != value ) {
        RearPanelAtten = value;
        onRearAttenChange?.Invoke();
      }
    }

    /// <summary>
    /// Sums the parts that apply: the base value, the link offset only while in a link group, and
    /// each panel value only while its pot is enabled. A part above 40 replaces the running sum
    /// with _maxTotalAtten + 1, and later parts still add on. Example: atten 10, offset 4 in a
    /// group and front pot on at 6 gives 20; atten 50 with offset 4 gives 41 + 4 = 45.
    /// </summary>
    public int TotalAtten {
      get {
        int rv = _atten;
        if ( _atten > 40 ) rv = _maxTotalAtten + 1;
        if ( _linkGroup != -1 ) {
          rv += _offsetAtten;
          if ( _offsetAtten > 40 ) rv = _maxTotalAtten + 1;
        }
        if ( _fpEnable ) {
          rv += FrontPanelAtten;
          if ( FrontPanelAtten > 40 ) rv = _maxTotalAtten + 1;
        }
        if ( _rpEnable ) {
          rv += RearPanelAtten;
          if ( RearPanelAtten > 40 ) rv = _maxTotalAtten + 1;
        }
        return rv;
      }
    }
    /// <summary>
    /// Raises onAttenChange because the overflow value of TotalAtten depends on this setting.
    /// </summary>
    public int maxTotalAtten { get => _maxTotalAtten; internal set { _maxTotalAtten = value; onAttenChange?.Invoke(); } }
    public int offsetAtten {
      get => _offsetAtten;
      // A change sends the whole channel-option packet, not just the offset.
      set {
        if (_offsetAtten != value) {
          setOffsetAtten(value);
          if (no_device_update == false) updateDevice?.Invoke(getChannelOption(), UpdatePriority.Normal);
        }
      }
    }
    /// <summary>
    /// onLinkOffsetValueChange receives the current no_device_update flag together with the
    /// channel.
    /// </summary>
    protected void setOffsetAtten( int value ) {
      _offsetAtten = value;
      onOffsetAttenChange?.Invoke();
      onLinkOffsetValueChange?.Invoke(this, no_device_update);
    }
    public int LinkGroup {
      get => _linkGroup;
      set {
        if ( _linkGroup != value ) {
          setLinkGroup( value );
          if ( updateDevice != null && no_device_update == false ) { updateDevice(getChannelOption(), UpdatePriority.Normal); }
        }
      }
    }
    /// <summary>
    /// onLinkGroupValueChange passes the channel itself to its listeners.
    /// </summary>
    protected void setLinkGroup( int value ) {
      if ( _linkGroup != value ) {
        _linkGroup = value;
        onLinkGroupChange?.Invoke();
        onLinkGroupValueChange?.Invoke( this );
      }
    }
    public deviceAccess DeviceAccess {
      get { return _access; }
      set { _access = value; }
    }
    public Control ctrl { get => extCtrl; set => extCtrl = value; }


    public override string Name {
      get => _name;
      set {
        // Both names are compared with NUL and space trimmed from their ends, so padding alone
        // never counts as a change.
        if ( _name.Trim(new char[] { '\0', ' ' }) != value.Trim(new char[] { '\0', ' ' }) ) {
          setName( value );
          if ( updateDevice != null && no_device_update == false ) {
            // Builds a 24-byte packet: four header bytes ending with the channel number, then the
            // first 20 characters cast to bytes and zero-filled. Byte 1 (22) is the packet length
            // minus two, as in the other packets here. A 25-character name is cut to 20 in the
            // packet, while _name keeps all of it.
            char[] temp = _name.ToCharArray();
            byte[] name = new byte[24];
            name[0] = (byte)4;
            name[1] = (byte)22;
            name[2] = (byte)0;
            name[3] = (byte)_chanNum;
            for ( int i = 0; i < 20; i++ ) {
              if ( i < temp.Length ) {
                name[i + 4] = (byte)temp[i];
              } else {
                name[i + 4] = 0;
              }
            }
            updateDevice(name, UpdatePriority.Normal);
          }
        }
      }
    }
    internal void setName( string value ) { if ( _name.Trim(new char[] { '\0', ' ' }) != value.Trim(new char[] { '\0', ' ' }) ) base.Name = value; }


    public int Atten {
      get => _atten;
      set {
        // Values outside 0 to 255 are dropped silently; they would not fit the single byte the
        // packet carries.
        if ( _atten != value && value >= 0 && value <= 255 ) {
          setAtten( value );
          if ( updateDevice != null && no_device_update == false ) { updateDevice(getChannelOption(), UpdatePriority.Normal); }
        }
      }
    }
    protected void setAtten( int value ) { if ( _atten != value && value >= 0 && value <= 255 ) { _atten = value; onAttenChange?.Invoke(); } }

    public bool Phase {
      get => _phase;
      set {
        if ( _phase != value ) {
          setPhase( value );
          if ( updateDevice != null && no_device_update == false ) { updateDevice(getChannelOption(), UpdatePriority.Normal); }
        }
      }
    }
    protected void setPhase( bool value ) { if ( _phase != value ) { _phase = value; onPhaseChange?.Invoke(); } }

    /// <summary>
    /// _tempScaled is recomputed only when the raw value changes, but onTempChange fires on every
    /// set.
    /// </summary>
    public virtual int Temp {
      get => _temp;
      set {
        if ( _temp != value ) {
          _temp = value;
          // Maps the raw value onto 0 to 40 for inputs up to 1023, with truncation: 512 gives
          // 20.02, stored as 20, so TempDegC reads 50.
          _tempScaled = (int)(( (double)_temp / 1023 ) * 40);
        }
        onTempChange?.Invoke();
      }
    }
    public virtual int TempScaled => _tempScaled;
    public virtual float TempDegC => (float)(_tempScaled * 2.5);

    /// <summary>
    /// onInputLevChange fires on every set, even when the value is unchanged, so each meter
    /// response refreshes listeners.
    /// </summary>
    public int InputLevel {
      get => _inputLev;
      set {
        if ( _inputLev != value ) {
          _inputLev = value;
        }
        onInputLevChange?.Invoke();
      }
    }
    public int InputLeveldBu {
      get {
        // A raw 0 reads as -90; any other raw value minus 20 is returned, so 35 reads as 15.
        return _inputLev > 0 ? _inputLev -20 : -90;
      }
      set {
        // -10 stores 10 and reads back -10. Anything below -20 stores 0 and reads back -90, and so
        // does exactly -20.
        if ( value < -20 ) InputLevel = 0;
        else InputLevel = value + 20;
      }
    }

    public int CurrentLev {
      get => _currentLev;
      set {
        if ( _currentLev != value ) {
          _currentLev = value;
        }
        onCurrentChange?.Invoke();
      }
    }
    /// <summary>
    /// With the default divider of 1023, a raw 1023 gives 40 and a raw 512 gives 20.
    /// </summary>
    public int CurrentScaled => (int)(( (double)_currentLev / ( _currentScaleDivider ) ) * 40);

    /// <summary>
    /// Reading this changes state. The load is judged only while output is above 19: each read with
    /// current below 27 adds to the count, and the fifth such read since the last good one latches
    /// the load as absent. One read with current at 27 or more latches present and resets the
    /// count. With output at 19 or below, the last verdict is returned unchanged.
    /// </summary>
    public bool OutputLoadPresent {
      get {
	      if (_outputLev > 19) {
	        if (_currentLev < 27) {
	          _latchedOutputLoadFailedCount++;
	          if (_latchedOutputLoadFailedCount > 4) {
	            _latchedOutputLoadPresent = false;
	          }
	        } else {
	          _latchedOutputLoadPresent = true;
	          _latchedOutputLoadFailedCount = 0;
	        }
	      }
	      return _latchedOutputLoadPresent;
      }
    }
    public int OutputLev {
      get => _outputLev;
      set {
        if ( _outputLev != value ) {
          _outputLev = value;
        }
        onOutputLevChange?.Invoke();
      }
    }
    public int OuputLeveldB {
      get {
        // Raw 0 gives -40; otherwise the raw value minus 40 is returned, so 1 gives -39 and 40
        // gives 0.
        return _outputLev > 0 ? _outputLev - 40 : -40;
      }
    }
    protected byte ExtendedFaultBits {
      get => _extendedFaultBits;
      set {
        _extendedFaultBits = value;
        // Any nonzero fault byte sets Protect and zero clears it; Protect raises onProtChange only
        // on a real change.
        Protect = _extendedFaultBits != 0;
      }
    }

    public bool Protect {
      get => _prot;
      set {
        if (_prot != value) {
          _prot = value;
          onProtChange?.Invoke();
        }
      }
    }


    public override bool Mute {
      get => base.Mute;
      set {
        // The packet is built from the incoming value and sent before base.Mute changes; byte 4 is
        // 1 for muted and 0 otherwise.
        if ( base.Mute != value ) {
          if ( updateDevice != null && no_device_update == false ) {
            byte[] data = new byte[5];
            data[0] = (byte)2;
            data[1] = (byte)3;
            data[2] = (byte)0;
            data[3] = (byte)_chanNum;
            if ( value == true ) {
              data[4] = (byte)1;
            } else {
              data[4] = (byte)0;
            }
            updateDevice(data, UpdatePriority.Normal);
          }
          base.Mute = value;
        }
      }
    }

    /// <summary>
    /// Byte 3 is the channel, 4 the attenuation, 5 the polarity as 1 or 0, 6 the link group plus
    /// one (0 when unlinked) and 7 the offset. The attenuation case in processOption reads the same
    /// positions back. Each value is cast to a byte, so only its low 8 bits are sent.
    /// </summary>
    private byte[] getChannelOption( ) {
      byte[] option = new byte[8];
      option[0] = 9;
      option[1] = 6;
      option[2] = 0;
      option[3] = (byte)_chanNum;
      option[4] = (byte)_atten;
      if ( _phase == true ) {
        option[5] = (byte)1;
      } else {
        option[5] = (byte)0;
      }
      option[6] = (byte)( _linkGroup + 1 );
      option[7] = (byte)_offsetAtten;
      return option;
    }

    internal bool getInputMeters { get => onInputLevChange != null; }

    /// <summary>
    /// Each meter setter raises its event even if the value was already 0; Temp = 0 also resets
    /// TempScaled when the temperature was nonzero.
    /// </summary>
    internal void clearMeters( ) {
      InputLevel = 0;
      CurrentLev = 0;
      Temp = 0;
      OutputLev = 0;
    }
    /// <summary>
    /// Returns false only when no clip change is pending and no meter has a listener; the input
    /// meter counts only when _requestInputMeter is also true.
    /// </summary>
    internal bool hasMetersToGet( ) {
      if ( clipChangeRequested == false &&
        onOutputLevChange == null &&
        (onInputLevChange == null || _requestInputMeter == false ) &&
        onTempChange == null &&
        onCurrentChange == null ) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Appends one four-byte request per wanted meter, in this order: 0x41 when a clip change is
    /// requested or output has a listener, 0x40 when input has a listener and _requestInputMeter is
    /// set, 0x42 for temperature and 0x43 for current.
    /// </summary>
    internal void channelGetMeters( List<byte[]> options ) {
      byte[] option = new byte[4];
      option[1] = (byte)0x02;
      option[2] = 0x01;
      option[3] = (byte)_chanNum;

      if ( clipChangeRequested == true || onOutputLevChange != null ) {
        option = new byte[4];
        option[1] = (byte)0x02;
        option[2] = 0x00;
        option[3] = (byte)_chanNum;
        option[0] = 0x41;
        options.Add(option);
      }

      if ( onInputLevChange != null && _requestInputMeter == true ) {
        option = new byte[4];
        option[1] = (byte)0x02;
        option[2] = 0x00;
        option[3] = (byte)_chanNum;
        option[0] = 0x40;
        options.Add(option);
      }

      if ( onTempChange != null ) {
        option = new byte[4];
        option[1] = (byte)0x02;
        option[2] = 0x00;
        option[3] = (byte)_chanNum;
        option[0] = 0x42;
        options.Add(option);
      }

      if ( onCurrentChange != null ) {
        option = new byte[4];
        option[1] = (byte)0x02;
        option[2] = 0x00;
        option[3] = (byte)_chanNum;
        option[0] = 0x43;
        options.Add(option);
      }
    }

    internal virtual void processOption( byte[] option ) {
      // Ignores packets addressed to other channels or with a nonzero byte 2. Meter values are
      // big-endian 16-bit pairs, so bytes 0x01 and 0xF4 give 500.
      if (option.Length >= 3 && option[2] == (byte)0 && option[3] == this.ChannelNumber) {
        switch (option[0]) {
          case(byte)CalmeVanConstants.OPT_AMP_METER_CURRENT: {
            if (option.Length >= 6) CurrentLev = (option[4] * 256) + option[5];
            break;
          }
          case(byte)CalmeVanConstants.OPT_AMP_METER_OUTPUT: {
            if (option.Length >= 7) {
              Clip = option[4] > 0;
              OutputLev = (option[5] * 256) + option[6];
            }
            break;
          }
          case(byte)CalmeVanConstants.OPT_AMP_METER_INPUT: {
            if (option.Length >= 7) InputLevel = (option[5] * 256) + option[6];
            break;
          }
          case(byte)CalmeVanConstants.OPT_AMP_METER_TEMP: {
            if (option.Length >= 6) Temp = (option[4] * 256) + option[5];
            break;
          }
        }

        //no device update
        bool no_update = this.no_device_update;
        // Settings packets come from the device, so sends are suppressed while they are applied
        // and the earlier flag is restored afterwards. Mute goes through its public setter, which
        // would otherwise send a packet back.
        this.no_device_update = true;
        switch ( option[0] ) {
          case (byte)CalmeVanConstants.OPT_MUTE: {
            if ( option.Length >= 5 )  Mute = ( option[4] > 0 ) ;
            break;
          }
          case (byte)CalmeVanConstants.OPT_ATTENUATION: {
            // Each field is read only when the response is long enough to hold it.
            if ( option.Length >= 6 ) { setAtten( option[4] ); setPhase(option[5] > 0); }
            // Byte 6 holds the group plus one, so 0 becomes -1, meaning no group.
            if ( option.Length >= 8 ) { setLinkGroup(option[6] - 1); setOffsetAtten( option[7] ); }
            break;
          }
          case (byte)CalmeVanConstants.OPT_CHANNEL_NAME: {
            if ( option.Length >= 24 ) {
              string name = "";
              // Byte 1 is the packet length minus two, so a name packet with 22 there yields 20
              // characters from bytes 4 to 23, with whitespace then trimmed.
              for ( int i = 0; i < option[1] - 2; i++ ) {
                name = name + Char.ToString((char)option[4 + i]);
              }
              setName( name.Trim() );
            }
            break;
          }
          case (byte)CalmeVanConstants.OPT_AMP_METER_ATTEN: {
            if ( option.Length >= 6 ) {
              FrontPanelAttenSet(option[4]);
              RearPanelAttenSet(option[5]);
            }
            break;
          }
          case (byte)CalmeVanConstants.OPT_AMP_CHANNEL_PROTECT: {
            if ( option.Length >= 5 ) {
              ExtendedFaultBits = option[4];
            }
            break;
          }
        }
        this.no_device_update = no_update;
      }
    }

    /// <summary>
    /// Queries every setting. The first three reuse the leading bytes of the name, channel-option
    /// and mute packets, with byte 1 set to 2 for a four-byte request; panel attenuation and
    /// protection follow.
    /// </summary>
    internal virtual void deviceGetALLOptions( List<byte[]> options ) {
      options.Add(new byte[] {4, 2, 0, (byte)_chanNum});
      options.Add(new byte[] {9, 2, 0, (byte)_chanNum});
      options.Add(new byte[] {2, 2, 0, (byte)_chanNum});
      options.Add(new byte[] { (byte)CalmeVanConstants.OPT_AMP_METER_ATTEN, 2, 0, (byte)_chanNum });
      options.Add(new byte[] { (byte)CalmeVanConstants.OPT_AMP_CHANNEL_PROTECT, 2, 0, (byte)_chanNum });
    }

    public override string ToString( ) { return "AmpChannel"; }

    /// <summary>
    /// Draws a header and six label/value rows 20 units apart below vOffset, with labels at
    /// hOffset+10 and values at hOffset+124. It returns 140, the height used, for the next block's
    /// offset. A bridged channel 0 prints "CHANNEL 1 and 2  BRIDGED".
    /// </summary>
    internal virtual int Print( PrintPageEventArgs ev, int vOffset, int hOffset, DalvitraLinkManager lm, bool bridged ) {
      Graphics g = ev.Graphics;
      Brush b = new SolidBrush(Color.Black);
      Font f = new Font("Times New Roman", 10);

      //print header
      if (bridged)
        g.DrawString("CHANNEL " + (ChannelNumber + 1) + " and " + (ChannelNumber + 2) + "  BRIDGED", f, b, hOffset ,vOffset);
      else
        g.DrawString("CHANNEL " + (ChannelNumber + 1), f, b, hOffset, vOffset);

      g.DrawString("Channel Name:", f, b, 10 + hOffset , vOffset + 20);
      g.DrawString("Channel Atten:",f, b, 10 + hOffset , vOffset + 40);
      g.DrawString("Channel Mute:", f, b, 10 + hOffset , vOffset + 60);
      g.DrawString("Channel Polarity:", f, b, 10 + hOffset , vOffset + 80);
      g.DrawString("Link Group:", f, b, 10 + hOffset , vOffset + 100);
      g.DrawString("Link Group Atten:", f, b, 10 + hOffset , vOffset + 120);

      //print out values
      g.DrawString(Name, f, b, 124 + hOffset , vOffset + 20);
      // Attenuation and offset are printed halved, so a stored 7 shows as 3.5 dB.
      g.DrawString((Atten / 2.0) + " dB", f, b, 124 + hOffset , vOffset + 40);
      g.DrawString(Mute ? "Muted" : "Not Muted" , f, b, 124 + hOffset , vOffset + 60);
      g.DrawString(Phase ? "Reversed" : "Normal", f, b, 124 + hOffset , vOffset + 80);
      if (LinkGroup == -1)
        g.DrawString("None", f, b, 124 + hOffset , vOffset + 100);
      else
        g.DrawString((LinkGroup + 1) + "- " + lm.getLinkGroup(LinkGroup).Name , f, b, 124 + hOffset , vOffset + 100);
      g.DrawString((offsetAtten / 2.0) + " dB", f, b, 124 + hOffset , vOffset + 120);

      b.Dispose();
      f.Dispose();

      return 140; 
    }

    /// <summary>
    /// Sets the divisor that CurrentScaled uses.
    /// </summary>
    internal void setCurrentScaleValue( int p ) { _currentScaleDivider = p; }

    public float Pullup { get => pullup; set => pullup = value; }
  }
}
