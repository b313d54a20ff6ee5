using System;

namespace Galnetia
{
    /// <summary>
    /// Sequence scripts for Connection.Sequence, one step a line.
    /// </summary>
    public class SEQUENCES
    {
        public static readonly string WAIT_FOR_PROMPT = "#>\n";
        public static readonly string LOAD_CONFIG_MEMORY = "#0\n#>\n";
        public static readonly string NVMEM_SEND_START = "aM\n#>\n";
        public static readonly string NVMEM_SEND_END = "d255\n#>\n";
    }
}
