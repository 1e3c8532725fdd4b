/*
 * Event data pairing a macro's previous UID with its new one; both are read-only after
 * construction.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class MacroUIDChangedEventArgs
	{
		public string OldMacroUID { get; private set; }

		public string NewMacroUID { get; private set; }

		public MacroUIDChangedEventArgs(string oldUID, string newUID)
		{
			this.OldMacroUID = oldUID;
			this.NewMacroUID = newUID;
		}
	}
}
