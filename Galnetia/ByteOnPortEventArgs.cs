using System;

namespace Galnetia
{
    /// <summary>
    /// One byte that Connection sent or received.
    /// </summary>
    public class ByteOnPortEventArgs : EventArgs
    {
        public byte Byte;
        public ByteOnPortDirection Direction;
        public ByteOnPortEventArgs(byte _byte, ByteOnPortDirection _direction)
        {
            Byte = _byte;
            Direction = _direction;
        }
    }
}
