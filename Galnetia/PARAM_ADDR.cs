using System;

namespace Galnetia
{
    /// <summary>
    /// Addresses of the configuration memory cells that are sent to volatile memory.
    /// </summary>
    public class PARAM_ADDR
    {
        public const byte RF_CHANNEL = 0x00;
        public const byte RF_POWER = 0x01;
        public const byte DESTINATION_ID = 0x21;
    }
}
