/*
 * Message-less exception that Form1 reports while connecting to a device.
 */
using System;

namespace Galnetia
{
    public class OtherCharacterThanPromptReceivedException : Exception
    {
        public OtherCharacterThanPromptReceivedException()
        {
        }
    }
}
