#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Event handler for ToolbarNameChanged event.
    /// </summary>
    public delegate void ToolbarNameChangedEventHandler(object sender, ToolbarNameChangedEventArgs e);

}
