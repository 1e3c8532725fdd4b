/*
 * Event data for a macro rename, holding the renamed macro and its previous name in the base
 * class's keyed stores.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class MacroNameChangedEventArgs : EventArgsDataMgd
	{
		public string OldMacroName => base.Str["mOldMacroName"];

		public Macro MacroChanged => (Macro)base.ValueForMacro["mMacroChanged"];

		public MacroNameChangedEventArgs(Macro macro, string oldName)
		{
			base.Str["mOldMacroName"] = oldName;
			base.ValueForMacro["mMacroChanged"] = macro;
		}
	}
}
