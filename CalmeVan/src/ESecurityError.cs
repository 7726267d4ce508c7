/*
 * Thrown by UDPSocketService.SendSetMessage when a reply's status byte reports access forbidden.
 */
using System;

namespace CalmeVan
{
    public class ESecurityError : Exception
    {
        public ESecurityError(string message) : base(message) { }
    }
}
