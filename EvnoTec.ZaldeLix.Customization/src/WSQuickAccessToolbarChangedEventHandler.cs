#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Event handler for WSQuickAccessToolbarChanged event.
    /// </summary>
    public delegate void WSQuickAccessToolbarChangedEventHandler(object sender, WSQuickAccessToolbarChangedEventArgs e);

}
