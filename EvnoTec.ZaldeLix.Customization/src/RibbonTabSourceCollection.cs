/*
 * Holds the ribbon tab sources of a root, looks them up by display name and clones a tab into the
 * root's list.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;

    public class RibbonTabSourceCollection : RibbonItemsCollectionBase<RibbonTabSource>
    {
        internal RibbonTabSourceCollection()
          : base(null)
        {
        }
        internal RibbonTabSourceCollection(RibbonRoot owner)
          : base(owner)
        {
        }
        /// <summary>
        /// A null name is never found, so it counts as free.
        /// </summary>
        internal bool IsNameFree(string ribbonTabName)
        {
            return FindRibbonTabWithName(ribbonTabName) == null;
        }
        /// <summary>
        /// Returns the first tab whose non-null Name matches by Util.IsEqualNoCase, or null if none
        /// matches.
        /// </summary>
        internal RibbonTabSource FindRibbonTabWithName(string ribbonTabName)
        {
            if (ribbonTabName == null)
            {
                return null;
            }
            foreach (RibbonTabSource rts in List)
            {
                if (rts?.Name != null && Util.IsEqualNoCase(rts.Name, ribbonTabName))
                {
                    return rts;
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as the selector clone. The copy keeps the source's ElementID unless they
        /// differ only in case. It is inserted at insertBefore's position when that index is within
        /// the root's tab list, and is appended otherwise.
        /// </summary>
        public override RibbonTabSource Clone(
            RibbonTabSource source,
            RibbonTabSource insertBefore)
        {
            int iIndex = -1;

            if (insertBefore != null)
            {
                iIndex = IndexOf(insertBefore);
            }

            RibbonRoot owner = Owner as RibbonRoot;
            RibbonTabSource tab = new RibbonTabSource(owner);

            tab.CopyFrom(source);
            if (!Util.IsEqualNoCase(tab.ElementID, source.ElementID))
            {
                tab.ElementID = source.ElementID;
            }
            if (owner?.RibbonTabSources == null)
            {
                return tab;
            }
            if (iIndex > -1 && iIndex < owner.RibbonTabSources.Count)
            {
                owner.RibbonTabSources.Insert(iIndex, tab);
            }
            else
            {
                owner.RibbonTabSources.Add(tab);
            }
            return tab;
        }
    }
}
