/*
 * AliasCollection is a list of alias strings owned by a customization element. Lookups are
 * case-insensitive through Util.IsEqualNoCase. The add and insert methods skip an alias that is
 * already present in any letter case, Remove and Replace find their target the same way, and the
 * constructors copy strings from a StringCollection or another AliasCollection.
 */
using System;
using System.Collections.Specialized;

namespace EvnoTec.ZaldeLix.Customization
{
    public class AliasCollection : CustomizationCollection
    {
        public string this[int index]
        {
            get => (string)this.List[index];
            set => this.List[index] = value;
        }

        internal AliasCollection(CustomizationElement owner)
          : base(owner)
        {
        }

        internal AliasCollection(CustomizationElement owner, StringCollection aliases)
          : base(owner)
        {
            if (aliases == null || aliases.Count <= 0)
                return;
            foreach (string alias in aliases)
                this.List.Add(alias);
        }

        internal AliasCollection(CustomizationElement owner, AliasCollection aliases)
          : base(owner)
        {
            if (aliases == null || aliases.Count <= 0)
                return;
            foreach (string alias in aliases)
                this.List.Add(alias);
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is string))
                throw new System.InvalidCastException("Invalid type.");
        }

        public void Add(string alias)
        {
            // Outside parsing, an alias already present in any letter case is skipped. During
            // parsing, duplicates read from the file are kept.
            if (!CustomizationSection.IsParsing && this.Contains(alias))
                return;
            this.OnInsert(this.List.Count, alias);
            this.List.Add(alias);
        }

        public void Add(string alias, string insertBefore)
        {
            // A null alias or one already present is ignored. If insertBefore is missing, null or
            // empty, IndexOf returns -1 and the alias is appended.
            if (alias == null || this.IndexOf(alias) >= 0)
                return;
            int insertIndex = this.IndexOf(insertBefore);
            if (insertIndex == -1)
                this.List.Add(alias);
            else
                this.List.Insert(insertIndex, alias);
        }

        public bool Contains(string alias) => this.IndexOf(alias) > -1;

        public override int IndexOf(string alias)
        {
            // A null or empty alias is never found. Otherwise the index of the first
            // case-insensitive match is returned.
            if (string.IsNullOrEmpty(alias))
                return -1;
            for (int index = 0; index < this.List.Count; ++index)
            {
                string existing = this.List[index] as string;
                if (Util.IsEqualNoCase(existing, alias))
                    return index;
            }
            return -1;
        }

        public void Insert(int index, string alias)
        {
            // Duplicates are checked case-insensitively here, even during parsing, unlike
            // Add(string).
            foreach (string strB in this.List)
            {
                if (Util.IsEqualNoCase(strB, alias))
                    return;
            }
            this.List.Insert(index, alias);
        }

        public void Remove(int index) => this.List.RemoveAt(index);

        public void Remove(string alias)
        {
            int index = this.IndexOf(alias);
            if (index <= -1)
                return;
            this.List.RemoveAt(index);
        }

        public void CopyTo(string[] array, int index) => this.List.CopyTo(array, index);

        public void Replace(string newAlias, string oldAlias)
        {
            // When oldAlias is missing, the list is left unchanged. Otherwise the new alias takes
            // the old one's position.
            int index = this.IndexOf(oldAlias);
            if (index < 0)
                return;
            this.List[index] = newAlias;
        }
    }
}
