/*
 * Keeps a ribbon tab selector's rule and an ordered list of tab IDs. The list is held as one
 * semicolon-joined string under a fixed key in the element's string table. Tabs splits that string
 * on demand. Append, Contains, Remove and Insert read the split list and write a rebuilt string
 * back through RibbonSelectorTabs, whose setter bumps the revision only when the text changes. ID
 * matching is ordinal and case-sensitive. CopyFrom and Replace take the rule and tab string from
 * another selector.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Collections;
    using System.Text;

    public class RibbonTabSelector : RibbonItem
    {
        /// <summary>
        /// The setter compares first, so assigning the current rule leaves the revision untouched.
        /// </summary>
        public string Rule
        {
            get
            {
                return Str["RibbonTabSelector_msRule"];
            }
            set
            {
                if (Rule == value)
                {
                    return;
                }
                Str["RibbonTabSelector_msRule"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// This is the raw semicolon-joined list that every list operation reads and writes. Both
        /// constructors start it as an empty string.
        /// </summary>
        internal string RibbonSelectorTabs
        {
            get
            {
                return Str["RibbonTabSelector_msTabs"];
            }
            set
            {
                if (RibbonSelectorTabs == value)
                {
                    return;
                }
                Str["RibbonTabSelector_msTabs"] = value;
                UpdateRevision();
            }
        }
        /// <summary>
        /// Splits on ';' and drops empty entries, so an empty list gives a zero-length array and
        /// "A;;B" still gives two IDs.
        /// </summary>
        public string[] Tabs
        {
            get
            {
                return RibbonSelectorTabs.Split(new char[]
                {
                    ';'
                }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        internal RibbonTabSelector()
          : base((CustomizationElement)null)
        {
            Str["RibbonTabSelector_msTabs"] = "";
        }
        internal RibbonTabSelector(RibbonRoot ribbonRoot)
          : base((CustomizationElement)ribbonRoot)
        {
            Str["RibbonTabSelector_msTabs"] = "";
        }
        /// <summary>
        /// Joins with ';' only when the list is non-empty: appending "X" to "" gives "X", and
        /// appending it to "A;B" gives "A;B;X". Null, empty or already present IDs return false.
        /// </summary>
        public bool Append(string sId)
        {
            if (string.IsNullOrEmpty(sId))
            {
                return false;
            }
            if (this.Contains(sId))
            {
                return false;
            }
            this.RibbonSelectorTabs = string.IsNullOrEmpty(this.RibbonSelectorTabs) ? sId : this.RibbonSelectorTabs + ";" + sId;
            return true;
        }
        /// <summary>
        /// Ordinal comparison, so "tab1" and "Tab1" count as different IDs.
        /// </summary>
        public bool Contains(string sId)
        {
            if (string.IsNullOrEmpty(sId))
            {
                return false;
            }
            string[] tabs = this.Tabs;
            foreach (string b in tabs)
            {
                if (string.CompareOrdinal(sId, b) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Rebuilds the list without any entry equal to sId, then trims the ';' left behind when
        /// the last entry was dropped: removing "C" from "A;B;C" builds "A;B;" and stores "A;B".
        /// Any non-empty sId returns true, whether or not it was present.
        /// </summary>
        public bool Remove(string sId)
        {
            if (string.IsNullOrEmpty(sId))
            {
                return false;
            }
            string[] tabs = this.Tabs;
            if (tabs == null)
            {
                return false;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tabs.Length; i++)
            {
                if (!tabs[i].Equals(sId) && !string.IsNullOrEmpty(tabs[i]))
                {
                    sb.Append(tabs[i]);
                    if (i != tabs.Length - 1)
                    {
                        sb.Append(';');
                    }
                }
            }
            string s = sb.ToString();
            this.RibbonSelectorTabs = s.TrimEnd(new char[]
            {
                ';'
            });
            return true;
        }
        /// <summary>
        /// Takes the rule and tab list of another selector after base.Replace. A non-selector
        /// element raises InvalidCastException with a localized message.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonTabSelector rts = element as RibbonTabSelector;
            if (rts == null)
            {
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(rts);
        }
        /// <summary>
        /// Places sId before the first occurrence of sInsertBefore: inserting "X" before "B" in
        /// "A;B;C" finds index 1 and stores "A;X;B;C". It returns false with no change if either ID
        /// is empty, sId already exists or sInsertBefore is absent.
        /// </summary>
        public bool Insert(string sId, string sInsertBefore)
        {
            if (string.IsNullOrEmpty(sId) || string.IsNullOrEmpty(sInsertBefore))
            {
                return false;
            }
            if (Contains(sId))
            {
                return false;
            }
            if (!Contains(sInsertBefore))
            {
                return false;
            }
            ArrayList ar = new ArrayList(Tabs);
            if (ar == null)
            {
                return false;
            }
            int index = -1;
            for (int j = 0; j < ar.Count; j++)
            {
                if (string.CompareOrdinal(sInsertBefore, ar[j] as string) == 0)
                {
                    index = j;
                    break;
                }
            }
            if (index < 0)
            {
                return false;
            }
            ar.Insert(index, sId);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ar.Count; i++)
            {
                sb.Append(ar[i]);
                if (i != ar.Count - 1)
                {
                    sb.Append(';');
                }
            }
            RibbonSelectorTabs = sb.ToString();
            return true;
        }
        /// <summary>
        /// Rule and tab string are copied only from another selector; other RibbonItem sources get
        /// just the base copy.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonTabSelector rts = dbItem as RibbonTabSelector;
            if (rts != null)
            {
                Rule = rts.Rule;
                RibbonSelectorTabs = rts.RibbonSelectorTabs;
            }
        }
        private void CopyProperties(RibbonItem source)
        {
            RibbonTabSelector rts = source as RibbonTabSelector;
            if (rts != null)
            {
                Rule = rts.Rule;
                RibbonSelectorTabs = rts.RibbonSelectorTabs;
            }
        }
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
        }
        /// <summary>
        /// Adds nothing to the bag, not even base properties, because the base method is not
        /// called.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
        }
        internal override string GetUIDPrefix()
        {
            return "ID_RTSLCTR" + UserPrefix();
        }
    }
}
