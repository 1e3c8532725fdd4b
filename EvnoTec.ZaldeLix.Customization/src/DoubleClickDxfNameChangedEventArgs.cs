/*
 * Event data for a change to a double-click DXF name. It carries the old name and the
 * DoubleClickAction involved, both kept in the base class's keyed stores.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class DoubleClickDxfNameChangedEventArgs : EventArgsDataMgd
	{
		public string OldDoubleClickDxfName => base.Str["mOldDoubleClickDxfName"];

		public DoubleClickAction DoubleClickActionChanged => (DoubleClickAction)base.ValueForDoubleClickAction["mDcaChanged"];

		public DoubleClickDxfNameChangedEventArgs(DoubleClickAction doubleClickAction , string oldName)
		{
			base.Str["mOldDoubleClickDxfName"] = oldName;
			base.ValueForDoubleClickAction["mDcaChanged"] = doubleClickAction;
		}
	}
}
