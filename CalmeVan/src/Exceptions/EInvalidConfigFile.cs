/*
 * Exception carrying a message about an invalid configuration file.
 */
using System;

namespace CalmeVan.Exceptions
{
    public class EInvalidConfigFile : Exception
    {
        public EInvalidConfigFile(string message) : base(message)
        {
        }
    }
}
