/*
 * Event data for a toolbar rename, holding the toolbar and its old name in the base class's keyed
 * stores.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class ToolbarNameChangedEventArgs : EventArgsDataMgd
	{
		public string OldToolbarName => base.Str["mOldToolbarName"];

		public Toolbar ToolbarChanged => (Toolbar)base.ValueForToolbar["mToolbarChanged"];

		public ToolbarNameChangedEventArgs(Toolbar dbToolbar , string oldName)
		{
			base.Str["mOldToolbarName"] = oldName;
			base.ValueForToolbar["mToolbarChanged"] = dbToolbar;
		}
	}
}
