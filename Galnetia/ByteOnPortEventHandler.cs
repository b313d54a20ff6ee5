/*
 * Signature for handlers that get one sent or received port byte.
 */
using System;

namespace Galnetia
{
    public delegate void ByteOnPortEventHandler(object sender, ByteOnPortEventArgs e);
}
