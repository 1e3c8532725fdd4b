/*
 * Holds the tab selectors of a ribbon root and clones a selector into the owning root's selector
 * list.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    public class RibbonTabSelectorCollection :
      RibbonItemsCollectionBase<RibbonTabSelector>
    {
        internal RibbonTabSelectorCollection()
          : base(null)
        {
        }

        internal RibbonTabSelectorCollection(RibbonRoot owner)
          : base(owner)
        {
        }

        /// <summary>
        /// The clone is owned by this collection's root and keeps the source's ElementID unless the
        /// two differ only in case. It is returned unattached when there is no root or root
        /// selector list. It is inserted at insertBefore's index when that index lies within the
        /// root's list, and is appended otherwise.
        /// </summary>
        public override RibbonTabSelector Clone(
            RibbonTabSelector source,
            RibbonTabSelector insertBefore)
        {
            int iIndex = -1;
            if (insertBefore != null)
            {
                iIndex = this.IndexOf(insertBefore);
            }
            RibbonRoot owner = this.Owner as RibbonRoot;
            RibbonTabSelector tab = new RibbonTabSelector(owner);
            tab.CopyFrom(source);
            if (!Util.IsEqualNoCase(tab.ElementID, source.ElementID))
            {
                tab.ElementID = source.ElementID;
            }
            if (owner?.RibbonTabSelectors == null)
            {
                return tab;
            }
            if (iIndex > -1 && iIndex < owner.RibbonTabSelectors.Count)
            {
                owner.RibbonTabSelectors.Insert(iIndex, tab);
            }
            else
            {
                owner.RibbonTabSelectors.Add(tab);
            }
            return tab;
        }
    }
}
