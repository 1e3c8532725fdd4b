/*
 * Event data for a shortcut key change: the affected key combination and the kind of change, each
 * kept in a typed keyed store of the base class and cast back when read.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class ShortcutKeyChangedEventArgs : EventArgsDataMgd
	{
		public ShortcutKeyChangeAction ShortcutKeyAction => (ShortcutKeyChangeAction)base.ValueForShortcutKeyChangeAction["mShortcutKeyAction"];

		public IShortcutKeyCombo ShortcutKeyChanged => (IShortcutKeyCombo)base.ValueForIShortcutKeyCombo["mShortcutKeyChanged"];

		public ShortcutKeyChangedEventArgs(IShortcutKeyCombo shortcutKey, ShortcutKeyChangeAction action)
		{
			base.ValueForShortcutKeyChangeAction["mShortcutKeyAction"] = action;
			base.ValueForIShortcutKeyCombo["mShortcutKeyChanged"] = shortcutKey;
		}
	}
}
