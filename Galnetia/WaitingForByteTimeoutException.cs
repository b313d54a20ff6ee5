using System;

namespace Galnetia
{
    /// <summary>
    /// Form1 catches this on connect and reports the prompt timeout.
    /// </summary>
    public class WaitingForByteTimeoutException : Exception
    {
        public WaitingForByteTimeoutException()
        {
        }
    }
}
