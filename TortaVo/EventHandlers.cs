/*
 * Declares the handler signatures for selection, unique-ID increment and module-configuration
 * events.
 */
using Galnetia;

namespace TortaVo
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void IncrementUIDEventHandler(object sender, IncrementUIDEventArgs e);
    public delegate void SendModulesConfigurationEventHandler(object sender, ModulesEventArgs e);
}
