/*
 * Enumerates FTDI USB devices through one shared FTDI handle. scanForDevices reads the device
 * count and fills an info-node array of that size. It passes each device whose serial number is
 * not yet a key in the device manager's devices collection to addUSBDevice. scanForDevice only
 * checks whether a given serial number is currently attached. The device manager is kept in a
 * static field, so it is shared by every instance and must be set before scanForDevices does any
 * work.
 */
using System;

using FTD2XX_NET;

using System.Windows.Forms;   


namespace CalmeVan
{
	public class DalvitraUSBDriver
	{	    
        
        /// <summary>
        /// Delegates to the shared FTDI object and reports whether its native library loaded.
        /// </summary>
        public static bool LibraryLoaded { get { return myFtdiDevice.LibraryLoaded; } }
        public static IntPtr LibraryErrorCode { get { return myFtdiDevice.LibraryErrorCode; } }

        /// <summary>
        /// Static and created once, so every instance and both static members use the same FTDI
        /// object.
        /// </summary>
        private static readonly FTDI myFtdiDevice = new FTDI();
        /// <summary>
        /// Static, so assigning DeviceManager on one instance replaces the manager seen by all
        /// instances.
        /// </summary>
        private static DalvitraDeviceManager _devMan;
        

        /// <summary>
        /// Stores a references to the devices manager of the server.
        /// </summary>
        public DalvitraDeviceManager DeviceManager
        {
            get { return _devMan; }
            set { _devMan = value; }
        }

        public void test()
        {
            myFtdiDevice.OpenBySerialNumber("");
        }

        /// <summary>
        /// Begins scanning for USB connected devices.
        /// </summary>
        public int scanForDevices()
        {
            // With no manager assigned, the scan is skipped entirely and 0 is returned.
            if (_devMan != null)
            {
                uint num = 0;
                // The count sizes the array that GetDeviceList fills, and with zero devices the
                // method returns before allocating it.
                myFtdiDevice.GetNumberOfDevices(ref num);

                if (num == 0)
                {
                    return 0;
                }
                FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[num];
                FTDI.FT_STATUS ftStatus = myFtdiDevice.GetDeviceList(ftdiDeviceList);

                if (ftStatus == FTDI.FT_STATUS.FT_OK)
                {
                    for (int i = 0; i < num; i++)
                    {
                        // The serial number is the key, so a device that is already registered is
                        // not added a second time on a rescan.
                        if (!_devMan.devices.ContainsKey(ftdiDeviceList[i].SerialNumber))
                        {
                            _devMan.addUSBDevice(ftdiDeviceList[i]);
                        }
                    }
                }
            }
            return 0;
        }

        public static bool scanForDevice(string serialNumber)
        {
            uint num = 0;
            myFtdiDevice.GetNumberOfDevices(ref num);

            if (num == 0)
            {
                return false;
            }
            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[num];
            FTDI.FT_STATUS ftStatus = myFtdiDevice.GetDeviceList(ftdiDeviceList);

            if (ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                for (int i = 0; i < num; i++)
                {
                    // Null slots are skipped, and the match is plain string equality on the serial
                    // number, so it is case-sensitive.
                    if (ftdiDeviceList[i] != null && serialNumber == ftdiDeviceList[i].SerialNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }       
	}
}
