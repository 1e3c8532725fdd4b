/*
 * Event data for a tool panel rename, holding the panel and its previous name, both read-only
 * after construction.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class ToolPanelNameChangedEventArgs
	{
		public string OldToolPanelName { get; private set; }

		public ToolPanel ToolPanelChanged { get; private set; }

		public ToolPanelNameChangedEventArgs(ToolPanel toolpanel ,	string oldName)
		{
			OldToolPanelName = oldName;
			ToolPanelChanged = toolpanel;
		}
	}
}
