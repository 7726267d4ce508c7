/*
 * Groups encoded options into payload byte arrays for sending. A group is closed before adding an
 * option would bring either the bytes sent or the expected reply size up to its limit. The reply
 * size of each option comes from OptionLength, and UpdateOptionLengths refreshes those sizes from
 * a set of options.
 */
using GalraZo;
using static CalmeVan.CalmeVanConstants;
using System.Collections.Generic;
using System.Linq;

namespace CalmeVan
{
    internal static class Message
    {
        public static List<byte[]> PackPayload(List<byte[]> options, int maxSendPayload, int maxReceivePayload)
        {
            List<byte[]> packedOptions = new List<byte[]>();

            // Receive max number of bytes accumulated
            int receiveOptionLength = 0;

            List<byte> pendingOption = new List<byte>();
            foreach (var option in options)
            {
                int requiredByteLength = OptionLength.MaxmimumOptionResponseLength(option);

                // Both limits are tested against the option's maximum response length, not its own
                // byte count, and reaching a limit counts as overflow. For example, with
                // maxReceivePayload 100 and response lengths 60 then 50, 60 + 50 = 110 ≥ 100
                // starts a new group.
                if ((pendingOption.Count + requiredByteLength) >= maxSendPayload || (receiveOptionLength + requiredByteLength) >= maxReceivePayload)
                {
                    // We can't add this option to the pending option. This would overflow one of the limits.
                    packedOptions.Add(pendingOption.ToArray());
                    pendingOption = new List<byte>();
                    receiveOptionLength = 0;
                }

                pendingOption.AddRange(option);

                receiveOptionLength += requiredByteLength;
            }

            // Add remaining options
            packedOptions.Add(pendingOption.ToArray());

            return packedOptions;
        }

        public static void UpdateOptionLengths(List<byte[]> options)
        {
            foreach (var option in options)
            {
                OptionLength.UpdateMaximumOptionResponseLength(option);
            }
        }
    }
}
