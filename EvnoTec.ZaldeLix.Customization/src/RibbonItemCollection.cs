namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// A collection of ribbon elements, such as the items of a panel, row or split button.
	/// </summary>
	public class RibbonItemCollection : RibbonItemsCollectionBase<RibbonItem>
	{
		/// <summary>
		/// Without an owner, Clone leaves the parent of new items unset.
		/// </summary>
		public RibbonItemCollection()
			: base(null)
		{
		}

		public RibbonItemCollection(CustomizationElement owner)
			: base(owner)
		{
		}
	}
}
