/*
 * Carries the unique ID from before and after an increment to handlers; both values are fixed at
 * construction.
 */
using System;

namespace TortaVo
{
    public partial class IncrementUIDEventArgs : EventArgs
    {
        public readonly UInt32 PreviousUID;
        public readonly UInt32 NewUID;

        public IncrementUIDEventArgs(UInt32 PreviousUID, UInt32 NewUID)
        {
            this.PreviousUID = PreviousUID;
            this.NewUID = NewUID;
        }
    }
}
