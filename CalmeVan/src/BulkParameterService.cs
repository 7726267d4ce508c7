/*
 * Loads and saves a device's presets as a bulk XML file, or passes the whole job to a Protea
 * crossover's own file routines. Saving reads the working preset and then each numbered preset
 * from the device. Presets are fetched either with get messages built from the device's preset
 * option list or through the sub-preset server, and each returned option is written as an Option
 * element under a Working_Preset or Preset element. Loading reverses this: it checks the root
 * element and the device type, clears the DSP blocks, turns each element's Option text back into
 * byte arrays and sends them as set messages, saving numbered presets on the device. All device
 * traffic in this class goes through the injected socket service.
 */
using GalraZo;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using CalmeVan.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace CalmeVan
{
    /// <summary>
    /// This class is the parameter bulk load/save service
    /// </summary>
    public class BulkParameterService : IBulkParameterService
    {
        /// <summary>
        /// Shared by BulkGetParameterMsg and BulkSendSetMsg; both send each message and wait for a
        /// single reply through it.
        /// </summary>
        private ISocketService socketService { get; set; }

        public BulkParameterService(ISocketService socketService)
        {
            this.socketService = socketService;
        }

        /// <summary>
        /// Load presets restoring options in a file
        /// </summary>
        /// <param name="filename">The name of the input file.</param>
        /// <param name="dev">The device (protea or ASH-MAP or ASH-MAC</param>
        /// <param name="progress">Progress reporter</param>
        public void BulkPresetLoad(string filename, DalvitraDevice dev, DalvitraSubPresetServer subPreServer, IProgress<string> progress)
        {
            // Protea crossovers are checked before DalvitraEthDevice so that they keep their own
            // whole-file format. Any other device type throws.
            if (dev is proteaCrossover)
            {
                // The progress reporter may be null; when present it receives a label for the
                // current unit of work, "All Presets" here and the preset number in the XML path.
                if (progress != null)
                    progress.Report("All Presets");
                (dev as proteaCrossover).LoadAllPresetsFromFile(filename);
            }
            else if (dev is DalvitraEthDevice)
            {
                DalvitraEthDevice device = dev as DalvitraEthDevice;

                XmlTextReader xmlIn = new XmlTextReader(filename);
                // With no resolver, the reader does not fetch external resources such as DTDs
                // referenced by the file.
                xmlIn.XmlResolver = null;
                // The finally block closes the reader and sets deviceGetRequired on every exit:
                // after a normal load, after an exception, and after the early return on a
                // declined type mismatch.
                try
                {
                    xmlIn.WhitespaceHandling = WhitespaceHandling.None;
                    xmlIn.MoveToContent(); // Move to DSP_NE_Bulk_Dump node

                    // make sure it is a bulk file
                    if (xmlIn.Name != "DSP_NE_Bulk_Dump")
                        throw new EInvalidConfigFile("Invalid File");

                    // Check to see if the device type matches
                    string temp = xmlIn.GetAttribute("Device_Type");
                    // A file without a Device_Type attribute skips the check. On a mismatch only a
                    // "No" answer aborts, and it does so before anything is sent or cleared on the
                    // device.
                    if (temp != null)
                        if (temp != device.DeviceType.ToString())
                            if (MessageBox.Show("File's device type does not match device type of actual device.\nDo you wish to continue with load?", "Device Type Mismatch", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                xmlIn.Close();
                                return;
                            }

                    // The DSP blocks are cleared once the file is checked, before its options are
                    // read, so that the load rebuilds the device state instead of merging with
                    // stale blocks.
                    device.ClearAllDSPBlocks();

                    // now go through the document and load all Options.
                    do
                    {
                        List<byte[]> optsToSend;
                        // Each pass advances one node, and nodes other than the three element
                        // names below are passed over. ParseXML leaves the reader on the end tag
                        // of the element it consumed, so the next Read moves past that element.
                        xmlIn.Read();
                        switch (xmlIn.Name)
                        {
                            // we are in a User Parameter Element
                            case "User_Param":
                                // User parameter options are sent with preset number 0, the same
                                // target as the working preset.
                                optsToSend = ParseXML(xmlIn);
                                BulkSendSetMsg(device, optsToSend, 0);
                                break;
                            case "Working_Preset":
                            case "Preset":
                                string pName = "";
                                string temp2;
                                // A missing Number attribute leaves 0, so such an element is
                                // loaded as the working preset. A non-numeric value makes
                                // int.Parse throw, which ends the load after the finally block
                                // runs.
                                int preNum = 0;
                                temp2 = xmlIn.GetAttribute("Number");
                                if (temp2 != null)
                                    preNum = int.Parse(temp2);
                                temp2 = xmlIn.GetAttribute("Name");
                                if (temp2 != null)
                                    pName = temp2;
                                optsToSend = ParseXML(xmlIn);
                                List<byte[]> optsToSend2 = new List<byte[]>();
                                if (progress != null)
                                    progress.Report(preNum.ToString());
                                // must clear the options since we are loading a new preset...
                                if (preNum == 0)
                                {
                                    // The working preset is cleared, refilled with the parsed
                                    // options plus a name option, and the whole sequence is
                                    // bracketed as one bulk update opened at high priority and
                                    // closed at low priority.
                                    device.dsp_beginBulkUpdate(null, null, UpdatePriority.High);
                                    optsToSend2.Add(DalvitraDevice.getClearPresetOpt(0));
                                    BulkSendSetMsg(device, optsToSend2, 0);
                                    optsToSend.Add(DalvitraEthDevice.getPresetNameOpt(pName, 0));
                                    BulkSendSetMsg(device, optsToSend, 0);
                                    device.dsp_endBulkUpdate(UpdatePriority.Low);
                                }
                                else
                                {
                                    // A numbered preset is first cleared with a clear option for
                                    // 0xff, sent with preset number 255.
                                    optsToSend2.Add(DalvitraDevice.getClearPresetOpt(0xff));
                                    BulkSendSetMsg(device, optsToSend2, 255);

                                    // With sub-preset support, the options go through the
                                    // sub-preset server with message number 2340 + 1000 * preNum,
                                    // so preset 3 uses 5340. Without it, they are sent as set
                                    // messages for preNum and then stored by a save message.
                                    if (device.subPresetSupported)
                                        subPreServer.SendSubPresetSaveFromOpts(device, false, preNum, 2340 + (1000 * preNum), optsToSend);
                                    else
                                    {
                                        BulkSendSetMsg(device, optsToSend, preNum);
                                        optsToSend2.Clear();
                                        // Numbered presets are one-based in the file but
                                        // zero-based on the device, so file preset 1 is saved to
                                        // index 0, matching getPresetName(i - 1) in
                                        // BulkPresetSave.
                                        optsToSend2.Add(DalvitraDevice.getSavePresetProteaMsg(preNum - 1, true));
                                        BulkSendSetMsg(device, optsToSend2, 0xff);
                                    }
                                    device.updatePresetName(preNum - 1, pName);
                                }
                                break;
                        }
                    }
                    while (!(xmlIn.EOF));
                }
                finally
                {
                    xmlIn.Close();
                    device.deviceGetRequired = true;
                }
            }
            else
                throw new Exception("Cannot load all parameters from disk, invalid device type.");
        }


        /// <summary>
        /// Save presets restoring options in a file
        /// </summary>
        /// <param name="filename">The name of the output file.</param>
        /// <param name="dev">The device (protea or ASH-MAP or ASH-MAC)</param>
        /// <param name="progress">Progress reporter</param>
        public void BulkPresetSave(string filename, DalvitraDevice dev, DalvitraSubPresetServer subPreServer, IProgress<string> progress)
        {
            if (dev is proteaCrossover)
            {
                if (progress != null)
                    progress.Report("All Presets");
                (dev as proteaCrossover).SaveAllPresetsToFile(filename);
            }
            else if (dev is DalvitraEthDevice)
            {
                DalvitraEthDevice device = dev as DalvitraEthDevice;
                List<byte[]> options = new List<byte[]>();
                List<byte[]> parms = new List<byte[]>();

                // A UTF8Encoding built with no arguments writes no byte order mark.
                XmlTextWriter xmlOut = new XmlTextWriter(filename, new UTF8Encoding());
                xmlOut.Formatting = Formatting.Indented;

                // The finally block writes the root end tag and closes the file even if a device
                // query throws partway, so the file keeps whatever was written before the failure.
                try
                {
                    xmlOut.WriteStartDocument();
                    xmlOut.WriteStartElement("DSP_NE_Bulk_Dump");
                    xmlOut.WriteAttributeString("Device_Type", device.DeviceType.ToString());

                    // The preset option list is fetched once and reused for the working preset and
                    // for every numbered preset read without sub-preset support.
                    device.deviceGetPresetOptions(parms);

                    if (progress != null)
                        progress.Report("Working Preset");
                    xmlOut.WriteStartElement("Working_Preset");
                    // Number "0" marks the working preset; BulkPresetLoad sends it through its
                    // preNum == 0 branch.
                    xmlOut.WriteAttributeString("Number", "0");
                    xmlOut.WriteAttributeString("Name", device.workingPresetName);

                    options = BulkGetParameterMsg(parms, device, 0);
                    BulkSaveOptionsToXml(options, xmlOut);
                    xmlOut.WriteEndElement(); // Working_Preset

                    // Presets are written one-based from 1 to numPresets, while names come from
                    // the zero-based index i - 1.
                    for (int i = 1; i <= device.numPresets; ++i)
                    {
                        if (progress != null)
                            progress.Report(i.ToString());
                        xmlOut.WriteStartElement("Preset");
                        xmlOut.WriteAttributeString("Number", i.ToString());
                        xmlOut.WriteAttributeString("Name", device.getPresetName(i - 1));

                        if (device.subPresetSupported)
                        {
                            // Sub-preset reads use message number 236 + 1000 * i, so preset 2 uses
                            // 2236.
                            options = subPreServer.SendSubPresetGetMessage(device, i, 236 + (1000 * i));
                            BulkSaveOptionsToXml(options, xmlOut);
                        }
                        else
                        {
                            options = BulkGetParameterMsg(parms, device, i);
                            BulkSaveOptionsToXml(options, xmlOut);
                        }
                        xmlOut.WriteEndElement(); // Preset
                    }
                }
                finally
                {
                    xmlOut.WriteEndElement(); // DSP_NE_Bulk_Dump
                    xmlOut.WriteEndDocument();
                    xmlOut.Flush();
                    xmlOut.Close();
                }
            }
            else
                throw new Exception("Cannot load all parameters from disk, invalid device type.");
        }



        /// <summary>
        /// Builds get messages from the option list, sends each one and gathers the options from
        /// every reply. An unconfigured or non-Ethernet device yields an empty list without any
        /// traffic.
        /// </summary>
        private List<byte[]> BulkGetParameterMsg(List<byte[]> options, DalvitraDevice dev, int presetNum)
        {
            if (dev.deviceAccess.status == CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
            {
                return new List<byte[]>();
            }
            if (!(dev is DalvitraEthDevice))
            {
                return new List<byte[]>();
            }

            DalvitraEthDevice device = dev as DalvitraEthDevice;
            List<byte[]> response_options = new List<byte[]>();
            List<byte[]> messages = device.makeGetMessages(options);

            foreach (var msg in messages)
            {
                int received = 0;

                // The reply is flagged as a NAK unless its first 10 bytes echo the request's first
                // 10 bytes.
                var reply = socketService.SendGetMessage(msg, device, out received, singleResponse: true, processAck: (reply_msg => {
                    bool bNAK = false;
                    for (int i = 0; i < 10; ++i)
                        if (reply_msg[i] != msg[i])
                            bNAK = true;
                    return bNAK;
                }));
                // Options are extracted starting at byte 14 of the reply. A message with no bytes
                // received, or a null extraction, adds nothing, so the result can hold fewer
                // options than were requested.
                if (received > 0)
                {
                    List<byte[]> temp = DalvitraIPServer.ExtractOptions(reply, 14, received);
                    if (temp != null)
                        response_options.AddRange(temp);
                }
            }

            return response_options;
        }



        // Saves a list of byte[] to a xml file
        private void BulkSaveOptionsToXml(List<byte[]> options, XmlTextWriter xmlOut)
        {
            // Each option becomes one Option element holding the text from EthHelper.ToString(opt,
            // true); ParseXML turns that text back into bytes with EthHelper.GetBytes.
            foreach (byte[] opt in options)
            {
                xmlOut.WriteStartElement("Option");
                xmlOut.WriteString(ethHelper.EthHelper.ToString(opt, true));
                xmlOut.WriteEndElement();
            }
        }


        private void BulkSendSetMsg(DalvitraDevice dev, List<byte[]> changes, int presetNum)
        {
            // On an unconfigured device nothing is sent and no error is raised. Callers in this
            // class pass only DalvitraEthDevice instances, which the as-cast below relies on.
            if (dev.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
            {
                DalvitraEthDevice device = dev as DalvitraEthDevice;
                List<byte[]> messages = device.makeSetMessages(changes, presetNum);
                foreach (byte[] msg in messages)
                {
                    int received = 0;

                    // The reply counts as a NAK unless its first 28 bytes echo the sent message
                    // and byte 28 is non-zero.
                    socketService.SendSetMessage(msg.ToArray(), device, out received, singleResponse: true, processAck: (reply_msg => {
                        bool bNAK = false;
                        for (int i = 0; i < 28; ++i)
                        {
                            if (reply_msg[i] != msg[i])
                                bNAK = true;
                        }
                        if (reply_msg[28] == 0)
                            bNAK = true;
                        return bNAK;
                    }));
                }
            }
        }

        /// <summary>
        /// Parses a preset for options
        /// </summary>
        /// <param name="xmlIn">The xmltextreader for the file</param>
        /// <returns>A list of command bytes to be sent to the dalvitra device.</returns>
        private List<byte[]> ParseXML(XmlTextReader xmlIn)
        {
            // The start element's name is kept so that reading stops at its matching end tag. A
            // self-closing element yields an empty list. For example, a Preset element holding two
            // Option elements yields two arrays and leaves the reader on the closing Preset tag.
            string end_tag = xmlIn.Name;
            List<byte[]> options = new List<byte[]>();
            if (xmlIn.IsEmptyElement)
                return options;
            do
            {
                xmlIn.Read();
                if (xmlIn.Name == "Option" && xmlIn.NodeType == XmlNodeType.Element)
                {
                    // Read steps from the Option start tag onto its content; ReadString then
                    // returns the text, which is converted to the option bytes.
                    xmlIn.Read();
                    byte[] opt = ethHelper.EthHelper.GetBytes(xmlIn.ReadString());
                    options.Add(opt);
                }
            }
            while ((xmlIn.Name != end_tag) && (!xmlIn.EOF));

            return options;
        }

    }
}
