/*
 * Event data naming the workspace toolbar that changed, kept in the base class's keyed store and
 * read-only afterwards.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class WSToolbarChangedEventArgs : EventArgsDataMgd
	{
		public WorkspaceToolbar WorkspaceToolbarChanged
		{
			get
			{
				return (WorkspaceToolbar)base.ValueForWorkspaceToolbar["mWorkspaceToolbarChanged"];
			}
		}

		public WSToolbarChangedEventArgs(WorkspaceToolbar wstoolbar)
		{
			base.ValueForWorkspaceToolbar["mWorkspaceToolbarChanged"] = wstoolbar;
		}
	}
}
