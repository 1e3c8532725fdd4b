/*
 * Holds a ribbon root's panel sources and clones a panel by building a new RibbonPanelSource for
 * the owning root.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// The collection of the ribbon panel sources of a <see cref="RibbonRoot"/>.
	/// </summary>
	public class RibbonPanelSourceCollection : RibbonItemsCollectionBase<RibbonPanelSource>
	{
		internal RibbonPanelSourceCollection()
			: base(null)
		{
		}

		internal RibbonPanelSourceCollection(RibbonRoot owner)
			: base(owner)
		{
		}

		public override RibbonPanelSource Clone(RibbonPanelSource source, RibbonPanelSource insertBefore)
		{
			int iIndex = -1;
			if (insertBefore != null)
			{
				iIndex = IndexOf(insertBefore);
			}
			RibbonRoot owner = Owner as RibbonRoot;
			RibbonPanelSource panel = new RibbonPanelSource(owner);
			panel.CopyFrom(source);
			// The copy ends up with the source's ElementID, which is reassigned only when the two
			// differ by more than letter case.
			if (!Util.IsEqualNoCase(panel.ElementID, source.ElementID))
			{
				panel.ElementID = source.ElementID;
			}
			// With no root, or a root without a panel list, the copy is returned unattached; a
			// missing or out-of-range insertBefore appends it.
			if (owner?.RibbonPanelSources == null)
			{
				return panel;
			}
			if (iIndex > -1 && iIndex < owner.RibbonPanelSources.Count)
			{
				owner.RibbonPanelSources.Insert(iIndex, panel);
			}
			else
			{
				owner.RibbonPanelSources.Add(panel);
			}
			return panel;
		}
	}
}
