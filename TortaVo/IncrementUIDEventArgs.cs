using System.Windows.Forms;

namespace TortaVo
{
    /// <summary>
    /// Address incrementation is performed relative to selected item,
    /// always using selection, so the increment address function should
    /// only operate on one unit at a time (as multiple selction is not yet possible).
    /// </summary>
    public partial class IncrementUIDEventArgs
    {
        private ModuleChunk localSelectedItem;
        public ModuleChunk SelectedItem
        {
            get
            {
                return localSelectedItem;
            }
        }
        /// <summary>
        /// Carries one module per event, matching the single-selection rule above. The module is
        /// stored as given and null is not rejected.
        /// </summary>
        public IncrementUIDEventArgs(ModuleChunk _selected)
        {
            localSelectedItem = _selected;
        }
    }
}
