/*
 * Tells whether a byte on the port was sent or received.
 */
using System;

namespace Galnetia
{
    public enum ByteOnPortDirection
    {
        SENT,
        RECEIVED
    }
}
