using System.Windows.Forms;

namespace TortaVo
{
    public interface ISelectable
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        bool IsSelected { get; set; }

        /// <summary>
        /// Exposes the containing control, so code that handles a selection can reach it.
        /// </summary>
        Control Parent { get; set; }
    }
}
