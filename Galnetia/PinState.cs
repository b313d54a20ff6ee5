/*
 * Two-level pin state, low or high.
 */
using System;

namespace Galnetia
{
    public enum PinState
    {
        LOW,
        HIGH
    }
}
