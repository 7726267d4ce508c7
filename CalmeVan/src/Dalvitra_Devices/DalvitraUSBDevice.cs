/*
 * Adds a serial number to the device base class and returns it as the device's address text. It
 * also saves and loads the device's identity, name, tab page and window layout as attributes of a
 * single USBDevice XML element. SaveToXml's level chooses how much is written, and loading sets
 * no_device_update unless SaveToDevice is true.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using CalmeVan.Dalvitra_Devices.Amp;


namespace CalmeVan.Dalvitra_Devices {
  public abstract class DalvitraUSBDevice : DalvitraDevice {
    private string _serialNumber = "dummy";
    public string SerialNumber {
      get => _serialNumber;
      set => _serialNumber = value;
    }

    public override string MacAddress_ToString => _serialNumber;

    /// <summary>
    /// Level 0 writes everything. Levels 1 and 2 write only Device_Name and tabPage, while levels 3
    /// and 4 write an empty USBDevice element.
    /// </summary>
    public override void SaveToXml( XmlTextWriter xmlOut, int level ) {
      xmlOut.WriteStartElement("USBDevice");
      if (level == 0) {
        xmlOut.WriteAttributeString("Serial", SerialNumber);
        xmlOut.WriteAttributeString("Device_Type", DeviceType.ToString());
        xmlOut.WriteAttributeString("WindowSizeHeight", ctrlSize.Height.ToString());
        xmlOut.WriteAttributeString("WindowSizeWidth", ctrlSize.Width.ToString());
        xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
        xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
        xmlOut.WriteAttributeString("WindowState", ctrlState.ToString());
      }
      if ( level != 3 && level != 4 ) {
        xmlOut.WriteAttributeString("Device_Name", DeviceName.Trim());
        xmlOut.WriteAttributeString("tabPage", tabPage.ToString());
      }
      xmlOut.WriteEndElement();
    }
    public override bool LoadConfigFromXml( XmlTextReader xmlIn, bool SaveToDevice ) {
      bool result = false;
      // Callers may position the reader on the element before "USBDevice", so one Read moves onto
      // it; if the name still differs nothing is loaded and false is returned.
      if (xmlIn.Name != "USBDevice") {
        xmlIn.Read();
      }
      // With SaveToDevice false, setters that would reach the device stay local; the flag is reset
      // to false at the end, not restored.
      no_device_update = !SaveToDevice;
      if (xmlIn.Name == "USBDevice") {
        result = true;
        string temp = xmlIn.GetAttribute("Serial");
        if (temp != null) {
          SerialNumber = temp;
        }
        temp = xmlIn.GetAttribute("Device_Name");
        if (temp != null) {
          DeviceName = temp;
        }
        temp = xmlIn.GetAttribute("Device_Type");
        if (temp != null) {
          // Device_Type is parsed as a byte and stored straight into the field, so no property
          // setter runs.
          _deviceType = byte.Parse(temp);
        }
        temp = xmlIn.GetAttribute("tabPage");
        if (temp != null) {
          tabPage = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("WindowSizeHeight");
        if (temp != null) {
          ctrlSize.Height = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("WindowSizeWidth");
        if (temp != null) {
          ctrlSize.Width = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("WindowLocX");
        if (temp != null) {
          ctrlLocation.X = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("WindowLocY");
        if (temp != null) {
          ctrlLocation.Y = int.Parse(temp);
        }
        temp = xmlIn.GetAttribute("WindowState");
        if (temp != null) {
          // Any other WindowState text leaves ctrlState unchanged.
          switch (temp) {
            case ("Normal"): {
                ctrlState = FormWindowState.Normal;
                break;
              }
            case ("Maximized"): {
                ctrlState = FormWindowState.Maximized;
                break;
              }
            case ("Minimized"): {
                ctrlState = FormWindowState.Minimized;
                break;
              }
          }
        }

        if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "USBDevice") {
          xmlIn.ReadEndElement();
        }
      }
      no_device_update = false;
      return result;
    }
    

    /// <summary>
    /// Does nothing here; derived devices can override it.
    /// </summary>
    virtual internal void requestMeters( ) {  }
  }
}
