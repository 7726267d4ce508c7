using System.Configuration;
using System.Net;

namespace CalmeVan
{
    /// <summary>
    /// The address device broadcasts go to (scan, heartbeat fallback, flash): appSettings
    /// "DeviceBroadcastAddress", else 255.255.255.255.
    /// </summary>
    public static class DeviceBroadcast
    {
        public static IPAddress Address
        {
            get
            {
                IPAddress ip;
                return IPAddress.TryParse(ConfigurationManager.AppSettings["DeviceBroadcastAddress"], out ip) ? ip : IPAddress.Broadcast;
            }
        }
    }
}
