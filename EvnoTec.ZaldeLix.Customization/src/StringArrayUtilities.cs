/*
 * Reports whether a string array or StringCollection contains a string, using invariant-culture
 * comparison with optional case-insensitivity. A null container returns false.
 */
using System.Collections.Specialized;
using System.Globalization;

namespace EvnoTec.ZaldeLix.Customization
{
    internal static class StringArrayUtilities
    {
        public static bool Contains(string[] str1, string str2, bool ignoreCase)
        {
            if (str1 == null)
                return false;
            foreach (string strB in str1)
            {
                // string.Compare treats two nulls as equal, so a null entry matches a null search
                // string.
                if (string.Compare(strB, str2, ignoreCase, CultureInfo.InvariantCulture) == 0)
                    return true;
            }
            return false;
        }

        public static bool Contains(StringCollection a, string b, bool ignoreCase)
        {
            if (a != null)
            {
                for (int index = 0; index < a.Count; ++index)
                {
                    if (string.Compare(a[index], b, ignoreCase, CultureInfo.InvariantCulture) == 0)
                        return true;
                }
            }
            return false;
        }
    }
}
