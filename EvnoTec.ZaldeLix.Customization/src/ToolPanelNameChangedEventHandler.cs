#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Event handler for ToolPanelNameChanged event.
    /// </summary>
    public delegate void ToolPanelNameChangedEventHandler(object sender, ToolPanelNameChangedEventArgs e);

}
