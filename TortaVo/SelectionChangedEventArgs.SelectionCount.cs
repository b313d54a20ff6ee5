/*
 * Passes the number of selected items to selection-change handlers.
 */
using System;

namespace TortaVo
{
    public partial class SelectionChangedEventArgs : EventArgs
    {
        public readonly int selectionCount;

        public SelectionChangedEventArgs(int selectionCount)
        {
            this.selectionCount = selectionCount;
        }
    }
}
