/*
 * Event data carrying a menu group's previous name. Unlike the other event data types, its value
 * stays settable after construction.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class MenuGroupNameChangedEventArgs : EventArgsDataMgd
	{
		public string OldName
		{
			get
			{
				return base.Str["mOldName"];
			}
			set
			{
				base.Str["mOldName"] = value;
			}
		}

		public MenuGroupNameChangedEventArgs(string oldName)
		{
			this.OldName = oldName;
		}
	}
}
