/*
 * Static helpers for ribbon items. One group maps size, text and orientation to a button style,
 * and split and synchronization flags to a split-button behavior. Another splits and joins
 * "Group.Id" qualified IDs at the first dot. A third compares alias collections. The last issues
 * element IDs from a customization section's UID table, recursing into containers.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Windows.Controls;
    using System.Xml.Serialization;
    using System.Xml.XPath;

    public static class RibbonUtil
    {

        /// <summary>
        /// Standard size always gives a small style, with or without text. Any other size ignores
        /// bShowText and picks by orientation: Large with Horizontal gives LargeWithHorizontalText,
        /// and Vertical gives LargeWithText.
        /// </summary>
        internal static RibbonButtonStyle GetButtonStyle(
          bool bShowText,
          RibbonItemSize size,
          Orientation orientation)
        {
            if (size == RibbonItemSize.Standard)
            {
                if (!bShowText)
                {
                    return RibbonButtonStyle.SmallWithoutText;
                }
                return RibbonButtonStyle.SmallWithText;
            }
            if (orientation != Orientation.Horizontal)
            {
                return RibbonButtonStyle.LargeWithText;
            }
            return RibbonButtonStyle.LargeWithHorizontalText;
        }

        /// <summary>
        /// Same mapping as the item-size overload, applied to image size.
        /// </summary>
        internal static RibbonButtonStyle GetButtonStyle(
          bool bShowText,
          RibbonImageSize size,
          Orientation orientation)
        {
            if (size == RibbonImageSize.Standard)
            {
                if (!bShowText)
                {
                    return RibbonButtonStyle.SmallWithoutText;
                }
                return RibbonButtonStyle.SmallWithText;
            }
            if (orientation != Orientation.Horizontal)
            {
                return RibbonButtonStyle.LargeWithText;
            }
            return RibbonButtonStyle.LargeWithHorizontalText;
        }
        /// <summary>
        /// Split chooses the Split or DropDown family, and synchronization chooses Follow or
        /// NoFollow: isSplit true with sync false gives SplitNoFollow. The four branches cover
        /// every combination, so the initial value is always overwritten.
        /// </summary>
        internal static RibbonSplitButtonBehavior GetSplitButtonBehavior(
          bool isSplit,
          bool isSynchronizedWithCurrentItem)
        {
            RibbonSplitButtonBehavior ribSplitButtonBehavior = RibbonSplitButtonBehavior.DropDownFollow;

            if (!isSplit & isSynchronizedWithCurrentItem)
            {
                ribSplitButtonBehavior = RibbonSplitButtonBehavior.DropDownFollow;
            }
            else if (!isSplit && !isSynchronizedWithCurrentItem)
            {
                ribSplitButtonBehavior = RibbonSplitButtonBehavior.DropDownNoFollow;
            }
            else if (isSplit & isSynchronizedWithCurrentItem)
            {
                ribSplitButtonBehavior = RibbonSplitButtonBehavior.SplitFollow;
            }
            else if (isSplit && !isSynchronizedWithCurrentItem)
            {
                ribSplitButtonBehavior = RibbonSplitButtonBehavior.SplitNoFollow;
            }
            return ribSplitButtonBehavior;
        }

        /// <summary>
        /// True only when the ID has a dot after its first character. SplitId yields a group name
        /// only in that case.
        /// </summary>
        public static bool HasMenuGroup(string sQualifiedId)
        {
            string sName = null;
            string sId = null;
            SplitId(sQualifiedId, out sName, out sId);
            return !string.IsNullOrEmpty(sName);
        }
        public static string ExtractMenuGroupName(string sId)
        {
            SplitId(sId, out string sName, out string sIdPart);
            return sName;
        }
        /// <summary>
        /// A non-empty group name is joined with ".", giving "G.X"; otherwise sId is returned
        /// unchanged, null included.
        /// </summary>
        public static string FormatId(string sMenuGroupName, string sId)
        {
            string sName = sMenuGroupName;
            if (!string.IsNullOrEmpty(sName))
            {
                sName += ".";
                return sName + sId;
            }
            return sId;
        }
        /// <summary>
        /// Splits at the first dot: "A.B.C" gives "A" and "B.C". No dot or a leading dot leaves the
        /// whole string as the ID part, so ".X" gives null and ".X". Null or empty input gives null
        /// for both.
        /// </summary>
        public static void SplitId(string sId, out string sName, out string sIdPart)
        {
            sName = null;
            sIdPart = null;
            if (!string.IsNullOrEmpty(sId))
            {
                int pos = sId.IndexOf('.');
                if (pos > 0)
                {
                    sName = sId.Substring(0, pos);
                    sIdPart = sId.Substring(pos + 1);
                    return;
                }
                sIdPart = sId;
            }
        }
        public static string ExtractId(string sId)
        {
            SplitId(sId, out string sName, out string sIdPart);
            return sIdPart;
        }

        /// <summary>
        /// Equal only when both are non-null, have the same count and contain no empty entry in the
        /// first collection. Entries are matched position by position, ignoring case: ["a","B"]
        /// equals ["A","b"] but not ["b","a"]. Two empty collections compare unequal.
        /// </summary>
        public static bool IsEqual(AliasCollection collection1, AliasCollection collection2)
        {
            if (collection1 == null || collection2 == null || collection1.Count <= 0)
            {
                return false;
            }
            if (collection1.Count != collection2.Count)
            {
                return false;
            }
            for (int i = 0; i < collection1.Count; i++)
            {
                if (string.IsNullOrEmpty(collection1[i]))
                {
                    return false;
                }
                if (string.Compare(collection1[i], collection2[i], true) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Issues an ID to child, then recurses through its container collection with the same
        /// prefix. Every item in that collection must be a RibbonItem, since the foreach casts each
        /// one.
        /// </summary>
        public static void IssueElementID(
          CustomizationSection cs,
          CustomizationElement parent,
          CustomizationElement child,
          string sID)
        {
            IssueUIDFromCustomizationSection(cs, child, sID);
            if (child is ICustomizationContainer cont)
            {
                foreach (RibbonItem rb in cont.ContainerCollection)
                {
                    IssueElementID(cs, child, rb, sID);
                }
            }
        }

        /// <summary>
        /// A null item is skipped. Otherwise custSection must be non-null, because its UID table
        /// supplies the new ID.
        /// </summary>
        public static void IssueUIDFromCustomizationSection(
          CustomizationSection custSection,
          CustomizationElement item,
          string sPrefix)
        {
            if (item == null)
            {
                return;
            }
            item.ElementID = custSection.UIDTable.IssueUID("", sPrefix, item);
        }
    }
}
