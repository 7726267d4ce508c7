/*
 * Holds one link group: a name, a colour number and a device-link flag, identified by a zero-based
 * group number that appears as group+1 in its device packets. Public setters update the value and
 * raise UI events. Unless no_device_update is set, they then send the whole group as a 15-byte
 * packet through updateDevice. processOption applies an incoming packet of the same shape without
 * sending. XML loading always runs with device updates off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using CalmeVan.Dalvitra_Devices.Amp;

namespace CalmeVan.Dalvitra_Devices {
  public class linkGroup {

    public event Delegates.delegateUIEvent onNameChange;
    public event Delegates.delegateUIEvent onColorChange;
    public event Delegates.delegateUIEvent onDevLinkChange;
    internal event Delegates.delegateChanUIEvent onDevLinkChange_Chan;
    internal event Delegates.delegateChanLinkEvent onNameChange_Chan;
    internal event Delegates.deviceUpdate updateDevice;

    private string _name = "";
    private int _color;
    private int _group;
    private bool _devLink = true;
    private bool no_device_update = false;

    public linkGroup() { }

    /// <summary>
    /// Group 9 gets the name "Group 10" and colour 9 % 8 = 1, which color maps to red.
    /// </summary>
    public linkGroup( int group ) {
      _group = group;
      _name = "Group " + (group + 1);
      _color = (group) % 8;
    }

    public string Name {
      get => _name;
      set {
        if ( _name != value ) {
          setName( value );
          if ( updateDevice != null && no_device_update == false ) {
            updateDevice(getLinkGroupOption(), UpdatePriority.Normal);
          }
        }
        // Fires on every set, changed or not, and passes the group number and the current
        // suppression flag to channel listeners.
        onNameChange_Chan?.Invoke( _group, no_device_update );
      }
    }
    protected void setName( string value ) {
      _name = value;
      onNameChange?.Invoke();
    }
    public int Color {
      // The getter reduces modulo 8, but the setter compares and stores the raw value, so a stored
      // 9 reads back as 1.
      get => _color % 8;
      set {
        if ( _color != value ) {
          setColor( value );
          if ( updateDevice != null && no_device_update == false ) {
            updateDevice( getLinkGroupOption(), UpdatePriority.Normal );
          }
        }
      }
    }
    protected void setColor( int value ) {
      _color = value;
      onColorChange?.Invoke();
    }
    public System.Drawing.Color color {
      get {
        System.Drawing.Color result = System.Drawing.Color.Black;
        // Switches on the raw stored value, so anything outside 0 to 7 gives black.
        switch ( _color ) {
          case (0):
            result = System.Drawing.Color.Black;
            break;
          case (1):
            result = System.Drawing.Color.Red;
            break;
          case (2):
            result = System.Drawing.Color.Blue;
            break;
          case (3):
            result = System.Drawing.Color.Green;
            break;
          case (4):
            result = System.Drawing.Color.Yellow;
            break;
          case (5):
            result = System.Drawing.Color.Orange;
            break;
          case (6):
            result = System.Drawing.Color.Purple;
            break;
          case (7):
            result = System.Drawing.Color.Gray;
            break;
        }
        return result;
      }
    }

    public int Group { get => _group; set => _group = value; }

    public bool DeviceLink {
      get => _devLink;
      set {
        if ( _devLink != value ) {
          setDevLink( value );
          // While sends are suppressed, neither the channel event nor the packet goes out, whereas
          // Name still raises onNameChange_Chan.
          if( no_device_update == false ) {
            onDevLinkChange_Chan?.Invoke( _group );
            updateDevice?.Invoke(getLinkGroupOption(), UpdatePriority.Normal);
          }
        }
      }
    }
    protected void setDevLink( bool value ) {
      _devLink = value;
      onDevLinkChange?.Invoke();
    }

    /// <summary>
    /// Layout: byte 1 is the length minus two (13), byte 2 the group plus one, byte 3 the colour,
    /// byte 4 the link flag as 1 or 0, and bytes 5 to 14 the first ten name characters,
    /// space-padded. "Main" becomes M, a, i, n and six spaces; longer names are cut.
    /// </summary>
    private byte[] getLinkGroupOption( ) {
      char[] temp = _name.ToCharArray();
      byte[] option = new byte[15];
      option[0] = 8;
      option[1] = 13;
      option[2] = (byte)( _group + 1 );
      option[3] = (byte)_color;
      if (_devLink == true) {
        option[4] = (byte)1;
      } else {
        option[4] = (byte)0;
      }
      for (int i = 0; i < 10; i++) {
        if (i < temp.Length) {
          option[i + 5] = (byte)temp[i];
        } else {
          option[i + 5] = (byte)' ';
        }
      }
      return option;
    }

    public void processOption( byte[] option ) {
      // Accepts only type 8 packets of at least the full length for this group. It reads ten name
      // characters and trims the padding. The set* methods bypass sending and onNameChange_Chan,
      // so nothing echoes back to the device.
      if ( option[0] == 8 && option[1] >= 13 && option[2] == this.Group + 1 ) {
        setColor(option[3]);
        setDevLink( option[4] > 0 ); 
        string temp = "";
        for (int i = 0; i < 10; i++ ) {
          temp += Char.ToString((char)option[5 + i]);
        }
        setName(temp.Trim());
      }
    }

    /// <summary>
    /// A three-byte request: byte 1 is 1, the length minus two, and byte 2 is the group plus one.
    /// </summary>
    public virtual void deviceGetALLOptions( List<byte[]> options ) { options.Add(new byte[] { (byte)CalmeVanConstants.OPT_LINK_GROUP, 1, (byte)(_group + 1) }); }

    public void SaveConfigToStream( Stream stream ) {
      XmlTextWriter xmlOut = new XmlTextWriter(stream, new UTF8Encoding());
      xmlOut.Formatting = Formatting.Indented;
      xmlOut.WriteStartDocument();
      xmlOut.WriteStartElement("Link_Group");

      this.SaveConfigToXml( xmlOut );

      xmlOut.WriteEndElement();
      xmlOut.WriteEndDocument();
      xmlOut.Flush();
    }

    /// <summary>
    /// Expects a Link_Group root; LoadConfigFromXml then reads forward onto the linkGroup child.
    /// </summary>
    public bool LoadConfigFromStream( Stream stream ) {
      bool result = false;
      XmlTextReader xmlIn = new XmlTextReader(stream);
      xmlIn.WhitespaceHandling = WhitespaceHandling.None;
      xmlIn.MoveToContent();
      if (xmlIn.Name == "Link_Group") {
        this.LoadConfigFromXml(xmlIn);
        result = true;
      }
      return result;
    }

    public void SaveConfigToXml( XmlTextWriter xmlOut ) {
      xmlOut.WriteStartElement("linkGroup");
      xmlOut.WriteAttributeString("Name", this._name);
      xmlOut.WriteAttributeString("Color", this._color.ToString());
      xmlOut.WriteAttributeString("DevLink", this._devLink.ToString());
      xmlOut.WriteEndElement();
    }

    public bool LoadConfigFromXml( XmlTextReader xmlIn ) {
      bool result = false;
      xmlIn.Read();
      // Suppression is on for every load, so setters raise UI events but send nothing; Name still
      // raises onNameChange_Chan, with the flag set to true.
      this.no_device_update = true;
      if (xmlIn.Name == "linkGroup") {
        result = true;
        string temp = xmlIn.GetAttribute("Name");
        if (temp != null) {
          this.Name = temp;
        }
        temp = xmlIn.GetAttribute("Color");
        if (temp != null) {
          this.Color = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("DevLink");
        if (temp != null) {
          this.DeviceLink = bool.Parse(temp);
        }
      }
      if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "linkGroup") {
        xmlIn.ReadEndElement();
      }
      this.no_device_update = false;
      return result;
    }
  }
}
