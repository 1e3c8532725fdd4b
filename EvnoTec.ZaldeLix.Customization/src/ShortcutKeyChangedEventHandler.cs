/*
 * Handler signature for shortcut key change events, receiving the sender and a
 * ShortcutKeyChangedEventArgs.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    public delegate void ShortcutKeyChangedEventHandler(object sender, ShortcutKeyChangedEventArgs e);
}
