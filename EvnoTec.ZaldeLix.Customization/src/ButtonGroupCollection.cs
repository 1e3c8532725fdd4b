/*
 * ButtonGroupCollection is a typed list of ButtonGroup objects for a MenuGroup, tagged with a
 * BUTTONPREFIX. The prefix chooses the alias text for new groups and the marker used to read group
 * numbers back out of aliases. GetGroupByNumber parses the digits after that marker, NextAlias
 * finds the lowest number not yet used, and GetCustomGroups returns every group except those
 * numbered 1 to 4. Clone builds a new group through the ButtonGroup constructor, which registers
 * itself in the owner, and then copies the source's button items into it.
 */
using System;
using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
    public class ButtonGroupCollection : MenuGroupItemsCollection
    {
        internal BUTTONPREFIX Prefix => this.ValueForBUTTONPREFIX["mPrefix"];

        internal BUTTONPREFIX InternalPrefix
        {
            get => this.ValueForBUTTONPREFIX["mPrefix"];
            set => this.ValueForBUTTONPREFIX["mPrefix"] = value;
        }

        internal string PrefixStr
        {
            get
            {
                // Prefixes other than BUTTONS and AUX return null. NextAlias then yields only the
                // digits, because concatenating null with a string gives the string.
                switch (this.ValueForBUTTONPREFIX["mPrefix"])
                {
                    case BUTTONPREFIX.BUTTONS:
                        return "ALTERNATE BUTTONS";
                    case BUTTONPREFIX.AUX:
                        return "ALTERNATE AUX";
                    default:
                        return null;
                }
            }
        }

        public ButtonGroup this[int index]
        {
            get => (ButtonGroup)this.List[index];
            set => this.List[index] = value;
        }

        internal ButtonGroupCollection()
          : base(null)
        {
        }

        internal ButtonGroupCollection(MenuGroup owner, BUTTONPREFIX pref)
          : base(owner)
        {
            this.InternalPrefix = pref;
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            foreach (ButtonGroup buttonGroup in this.List)
                buttonGroup.PostProcess(owner);
        }

        public void Add(ButtonGroup buttonGroup)
        {
            // Outside parsing, the same group instance is not added twice. Duplicates are compared
            // by reference.
            if (!CustomizationSection.IsParsing && this.Contains(buttonGroup))
                return;
            this.List.Add(buttonGroup);
        }

        public bool Contains(ButtonGroup value) => this.List.Contains(value);
        public void Insert(int index, ButtonGroup value) => this.List.Insert(index, value);
        public int IndexOf(ButtonGroup value) => this.List.IndexOf(value);
        public void Remove(int index) => this.List.RemoveAt(index);

        public void Remove(ButtonGroup element)
        {
            if (!this.List.Contains(element))
                return;
            this.List.Remove(element);
        }

        public void CopyTo(ButtonGroup[] array, int index) => this.List.CopyTo(array, index);

        public override CustomizationElement Clone(
          CustomizationElement source,
          CustomizationElement insertBefore,
          ref ContainerCloneAction action)
        {
            if (!(source is ButtonGroup))
                throw new InvalidCastException("Invalid type.");
            return this.Clone((ButtonGroup)source, insertBefore as ButtonGroup, ref action, this.Prefix);
        }

        public ButtonGroup Clone(
          ButtonGroup sourceButtonGroup,
          ButtonGroup insertBefore,
          ref ContainerCloneAction cAction,
          BUTTONPREFIX prefix)
        {
            // The new group registers itself in the owner's DigitizerButtons or MouseButtons
            // collection, chosen by prefix, at the index of insertBefore. It is appended when that
            // index is -1.
            int index = -1;
            if (insertBefore != null)
                index = this.IndexOf(insertBefore);
            ButtonGroup destination = new ButtonGroup(sourceButtonGroup, this.Owner, index, prefix);
            if (destination == null || sourceButtonGroup?.ButtonItems == null)
                return destination;
            // Each source item is cloned with a null insertBefore, so the items keep their
            // original order.
            foreach (ButtonItem buttonItem in sourceButtonGroup.ButtonItems)
                destination.ButtonItems?.Clone(buttonItem, null);
            return destination;
        }

        public ButtonGroup GetGroupByAlias(string searchAlias)
        {
            // Matching is case-insensitive through upper-casing, and the first group with a
            // matching alias wins. A null searchAlias throws.
            searchAlias = searchAlias.ToUpper();
            foreach (ButtonGroup buttonGroup in this.List)
            {
                foreach (string alias in buttonGroup.Aliases)
                {
                    if (alias?.ToUpper()?.CompareTo(searchAlias) == 0)
                        return buttonGroup;
                }
            }
            return null;
        }

        public ButtonGroup GetGroupByNumber(int groupNumber)
        {
            // The marker is the enum name, such as "BUTTONS", not PrefixStr. Example: the alias
            // "ALTERNATE BUTTONS3" contains "BUTTONS" at index 10. The text after it starts at
            // index 17, which gives "3", so group 3. The Contains check is case-sensitive.
            string prefix = this.Prefix.ToString();
            foreach (ButtonGroup buttonGroup in this.List)
            {
                if (buttonGroup?.Aliases != null)
                {
                    foreach (string s in buttonGroup.Aliases)
                    {
                        if (s.Contains(prefix))
                        {
                            try
                            {
                                // A non-numeric tail is skipped through the FormatException catch.
                                // A tail too large for int raises OverflowException, which is not
                                // caught and leaves the method.
                                if (int.Parse(s.Substring(s.IndexOf(prefix) + prefix.Length)) == groupNumber)
                                    return buttonGroup;
                            }
                            catch (FormatException)
                            {
                            }
                        }
                    }
                }
            }
            return null;
        }

        public ArrayList GetCustomGroups()
        {
            // The result is a new ArrayList holding the same group objects. Groups numbered 1 to 4
            // are removed, and the remaining groups keep their original order.
            ArrayList arrayList = new ArrayList(this.List);
            for (int groupNumber = 1; groupNumber < 5; ++groupNumber)
            {
                ButtonGroup groupByNumber = this.GetGroupByNumber(groupNumber);
                if (groupByNumber != null)
                    arrayList.Remove(groupByNumber);
            }
            return arrayList;
        }

        /// <summary>
        /// Only numbers 1 to Count are checked. Example: groups numbered 1 and 3 with Count 2 stop
        /// at 2 and return prefix + "2". Groups 1 and 2 with Count 2 return prefix + "3".
        /// </summary>
        public string NextAlias()
        {
            int groupNumber = 1;
            while (groupNumber < this.List.Count + 1)
            {
                ButtonGroup groupByNumber = this.GetGroupByNumber(groupNumber);
                if (groupByNumber == null)
                    break;
                ++groupNumber;
            }
            return this.PrefixStr + groupNumber.ToString();
        }
    }
}
