/*
 * Carries the controls selected when a selection changes, exposed read-only.
 */
using System.Windows.Forms;

namespace TortaVo
{
    public partial class SelectionChangedEventArgs
    {
        private Control[] localSelectedItems;
        public Control[] SelectedItems
        {
            get
            {
                return localSelectedItems;
            }
        }
        /// <summary>
        /// Gives an empty array, so SelectedItems is not null for this constructor.
        /// </summary>
        public SelectionChangedEventArgs()
        {
            localSelectedItems = new Control[0];
        }
        public SelectionChangedEventArgs(Control[] _selected)
        {
            // Stores the caller's array as given, null included.
            localSelectedItems = _selected;
        }
    }
}
