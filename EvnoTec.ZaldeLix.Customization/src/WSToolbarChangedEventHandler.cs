#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Event handler for WSToolbarChanged event.
    /// </summary>
    public delegate void WSToolbarChangedEventHandler(object sender, WSToolbarChangedEventArgs e);

}
