/*
 * Event data naming the workspace quick access toolbar that changed; the value is read-only after
 * construction.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class WSQuickAccessToolbarChangedEventArgs
	{
		public WorkspaceQuickAccessToolbar WorkspaceQATToolbarChanged { get; private set; }

		public WSQuickAccessToolbarChangedEventArgs(WorkspaceQuickAccessToolbar wsqattoolbar)
		{
			WorkspaceQATToolbarChanged = wsqattoolbar;
		}
	}
}
