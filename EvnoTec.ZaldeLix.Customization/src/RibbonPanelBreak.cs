namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Separates the items a ribbon panel always shows from those of its slide-out part.
	/// </summary>
	public class RibbonPanelBreak : RibbonItem
	{
		public RibbonPanelBreak()
			: base(null)
		{
			// Every break carries this same fixed Id.
			Id = "ZcRibbonPanelBreak"; // NOXLATE
		}
	}
}
