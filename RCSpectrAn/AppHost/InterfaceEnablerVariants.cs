using System.Windows.Forms;

namespace RCSpectrAn.AppHost
{
    /// <summary>
    /// Defines the enabler variants
    /// </summary>
    public enum InterfaceEnablerVariants
    {
        /// <summary>
        /// Numeric values are fixed; DISCONNECTED is 1, CONNECTED is 0.
        /// </summary>
        DISCONNECTED = 1,
        CONNECTED = 0
    }
}
