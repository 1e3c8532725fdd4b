namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// The collection of the panel references of a <see cref="RibbonTabSource"/>.
	/// </summary>
	public class RibbonPanelSourceReferenceCollection : RibbonItemsCollectionBase<RibbonPanelSourceReference>
	{
		internal RibbonPanelSourceReferenceCollection()
			: base(null)
		{
		}

		/// <summary>
		/// Only a tab source owns this collection. The parameterless form has no owner, so Clone
		/// leaves parents unset.
		/// </summary>
		internal RibbonPanelSourceReferenceCollection(RibbonTabSource owner)
			: base(owner)
		{
		}
	}
}
