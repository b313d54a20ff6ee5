/*
 * Maps each custom chunk kind to the readable name shown for it; the static constructor fills the
 * table once, before the class is first used.
 */
using System.Collections.Generic;

namespace TortaVo
{
    public static class CustomChunkTypeDescription
    {
        public static Dictionary<CustomChunkType, string> Item =
            new Dictionary<CustomChunkType, string>();

        static CustomChunkTypeDescription()
        {
            Item.Add(CustomChunkType.ACTUATOR, "Actuator");
            Item.Add(CustomChunkType.BOARD, "Custom board");
            // DEFAULT has the same value as BULB, so looking it up gives "Bulb"; adding DEFAULT as
            // a separate key would throw for a duplicate.
            Item.Add(CustomChunkType.BULB, "Bulb");
            Item.Add(CustomChunkType.GSM, "GSM Module");
            Item.Add(CustomChunkType.LAPTOP, "Laptop");
            Item.Add(CustomChunkType.MULTIMETER, "Multimeter");
            Item.Add(CustomChunkType.PC, "PC");
            Item.Add(CustomChunkType.SWITCH, "Switch");
        }
    }
}
