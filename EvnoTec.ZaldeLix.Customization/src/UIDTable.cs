/*
 * Keeps two Hashtables of IDs: element UIDs mapped to CustomizationElements, and string IDs mapped
 * to translatable-string objects. New IDs are generated with a prefix, the current section version
 * and five characters from a new GUID, and each one is registered as it is generated. IssueUID
 * keeps a requested UID when it is free or already owned by the same element, and the PostProcess
 * methods register IDs read from existing elements.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal class UIDTable
    {
        /// <summary>
        /// The capacities only size the tables at the start; both tables grow as needed.
        /// </summary>
        private Hashtable UidTable { get; set; } = new Hashtable(5000);

        private Hashtable StringIds { get; set; } = new Hashtable(2000);

        public CustomizationElement this[string uid]
        {
            get
            {
                return (CustomizationElement)this.UidTable[uid];
            }
            set
            {
                // Overwrites any existing entry without checking it, unlike IssueUID and
                // PostProcessID, which add only free keys.
                this.UidTable[uid] = value;
            }
        }

        public string IssueStringID(object xlateString)
        {
            return GenerateNewID(this.StringIds, "ID_XLS", xlateString);
        }

        /// <summary>
        /// Builds IDs such as "ID_XLS_23_4F0AC" when the major version is 2 and the minor version
        /// is 3, and tries again until the table has no such key. The new ID is added with the item
        /// before it is returned.
        /// </summary>
        private string GenerateNewID(Hashtable idTable, string prefix, object item)
        {
            string newId = null;
            do
            {
                newId = string.Format("{0}_{1}{2}_{3}",
                    new object[]
                    {
                        prefix,
                        CustomizationSection.CurrMajorVer,
                        CustomizationSection.CurrMinorVer,
                        Guid.NewGuid().ToString().Substring(0, 5).ToUpper()
                    });
            }
            while (idTable.ContainsKey(newId));
            idTable.Add(newId, item);
            return newId;
        }

        /// <summary>
        /// Four outcomes: an empty uid always gets a new ID; a uid already mapped to this element
        /// is returned; a free uid is registered to the element; a uid owned by another element is
        /// replaced by a new ID with the given prefix.
        /// </summary>
        public string IssueUID(string uid, string prefix, CustomizationElement element)
        {
            if (!string.IsNullOrEmpty(uid))
            {
                var customizationElement = (CustomizationElement)this.UidTable[uid];
                if (customizationElement == element)
                {
                    return uid;
                }
                if (customizationElement == null)
                {
                    this.UidTable.Add(uid, element);
                    return uid;
                }
            }
            return this.GenerateNewID(this.UidTable, prefix, element);
        }

        public void PostProcessElement(CustomizationElement element)
        {
            this.PostProcessID(this.UidTable, element.ElementID, element, false);
        }

        /// <summary>
        /// Adds the pair only when allowDuplicates is false and the id is not yet a key, so an id
        /// already taken by another item keeps its first owner; a null id does nothing.
        /// </summary>
        private void PostProcessID(Hashtable idTable, string id, object item, bool allowDuplicates)
        {
            if (id == null || idTable == null)
            {
                return;
            }
            object obj = idTable[id];
            if (obj != item && !allowDuplicates && !idTable.ContainsKey(id))
            {
                idTable.Add(id, item);
            }
        }

        public void PostProcessXlateString(XlateString str)
        {
            if (str != null)
            {
                this.PostProcessID(this.StringIds, str.UID, str, true);
            }
        }

        public void Remove(string uid)
        {
            if (uid != null)
            {
                this.UidTable.Remove(uid);
            }
        }

        public bool Contains(string uid)
        {
            return this.UidTable.Contains(uid);
        }
    }
}
