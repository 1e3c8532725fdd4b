/*
 * Shared helpers for the customization code: a property-updated event that stays silent while the
 * section is parsing, localized property-category names, sizes of the primary screen's working
 * area, string tests, image-path checks and a case-insensitive comparer. Most members are static;
 * GetURIImageFileName needs an instance. The category names come from LocalDbCuiResources, except
 * for two fixed English labels.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class Util
    {
        public static IDbComponentHostService HostService { get; set; }

        internal static event PropertyUpdatedEventHandler PropertyUpdated;

        /// <summary>
        /// Raises nothing while CustomizationSection.IsParsing is true or when element is null;
        /// otherwise the element is both the sender and the content of the event arguments.
        /// </summary>
        internal static void FirePropertyUpdated(CustomizationElement element)
        {
            if (!CustomizationSection.IsParsing && element != null)
            {
                PropertyUpdated?.Invoke(element, new PropertyUpdatedEventArgs(element));
            }
        }

        /// <summary>
        /// The category strings differ in their leading carriage returns: three for General and
        /// Display Name, two for Appearance and partial-file behavior, one for Macro and none for
        /// the rest.
        /// </summary>
        internal static string PROP_CAT_General
        {
            get
            {
                return "\r\r\r" + LocalDbCuiResources.GetString("IDPC_COMMON_NAME");
            }
        }

        internal static string PROP_CAT_Display_Name
        {
            get
            {
                return "\r\r\r" + LocalDbCuiResources.GetString("IDPC_DISPLAY_NAME");
            }
        }

        internal static string PROP_CAT_Appearance
        {
            get
            {
                return "\r\r" + LocalDbCuiResources.GetString("IDPC_APPEARANCE_NAME");
            }
        }

        internal static string PROP_CAT_Macro
        {
            get
            {
                return "\r" + LocalDbCuiResources.GetString("IDPC_COMMAND_NAME");
            }
        }

        internal static string PROP_CAT_Advanced
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_ADVANCE_NAME");
            }
        }

        internal static string PROP_CAT_Images
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_IMAGE_NAME");
            }
        }

        internal static string PROP_CAT_Access
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_ACCESS_NAME");
            }
        }

        internal static string PROP_CAT_Size
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_SIZE_NAME");
            }
        }

        internal static string PROP_CAT_Display
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_DISPLAY_NAME");
            }
        }

        internal static string PROP_CAT_Shortcut
        {
            get
            {
                return LocalDbCuiResources.GetString("IDPC_SHORTCUT_NAME");
            }
        }

        internal static string PROP_CAT_Slide
        {
            get
            {
                return "Slide";
            }
        }

        internal static string PROP_CAT_Internal
        {
            get
            {
                return "Internal Use Only";
            }
        }

        internal static string PROP_CAT_PartialFileBehavior
        {
            get
            {
                return "\r\r" + LocalDbCuiResources.GetString("IDPC_LOCALFILEBEHAVIOR_NAME");
            }
        }

        /// <summary>
        /// Uses the working area, which on Windows excludes the taskbar, rather than the full
        /// screen bounds.
        /// </summary>
        internal static int ScreenWidth()
        {
            return Screen.PrimaryScreen.WorkingArea.Width;
        }

        internal static int ScreenHeight()
        {
            return Screen.PrimaryScreen.WorkingArea.Height;
        }

        /// <summary>
        /// Compares ignoring case under the invariant culture; two nulls are equal, and null is not
        /// equal to any string.
        /// </summary>
        public static bool IsEqualNoCase(string s1, string s2)
        {
            return string.Compare(s1, s2, true, CultureInfo.InvariantCulture) == 0;
        }

        public static bool IsEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Expects a non-null string. Only .bmp, .rle and .dib extensions, in any case, count as
        /// image paths, and text with no dot is rejected before Path is called. An
        /// ArgumentException from Path.GetExtension, thrown for illegal path characters, gives
        /// false.
        /// </summary>
        internal static bool IsImagePath(string s)
        {
            if (s.IndexOf(".") != -1)
            {
                try
                {
                    var extension = Path.GetExtension(s);
                    if (extension != null)
                    {
                        string lowerExtension = extension.ToLower();
                        if (lowerExtension == ".bmp" || lowerExtension == ".rle" || lowerExtension == ".dib")
                        {
                            return true;
                        }
                    }
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the two-character escape sequences backslash-r and backslash-n, and real
        /// carriage returns, with one space each, so "a\nb" written with a literal backslash
        /// becomes "a b"; real line feeds are left in place. Null and empty input come back
        /// unchanged.
        /// </summary>
        public static string ReplaceNewLineWithSpace(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            string result = s;
            result = result.Replace("\\r", " ");
            result = result.Replace("\\n", " ");
            return result.Replace("\r", " ");
        }

        /// <summary>
        /// Returns the name unchanged when it is empty, has no dot or extension, is rooted, or
        /// makes Path throw. Otherwise, when no file of that name exists under cuixTempPath, the
        /// URI-unescaped name is returned, so "my%20icon.bmp" becomes "my icon.bmp"; if unescaping
        /// throws, the original name is kept.
        /// </summary>
        public string GetURIImageFileName(string imageFileName, string cuixTempPath)
        {
            if (string.IsNullOrEmpty(imageFileName))
            {
                return imageFileName;
            }
            if (!imageFileName.Contains("."))
            {
                return imageFileName;
            }
            try
            {
                var extension = Path.GetExtension(imageFileName);
                if (string.IsNullOrEmpty(extension))
                {
                    return imageFileName;
                }

                if (Path.IsPathRooted(imageFileName))
                {
                    return imageFileName;
                }
            }
            catch
            {
                return imageFileName;
            }
            string tempFolder = cuixTempPath + "\\";
            string tempImagePath = tempFolder + imageFileName;
            string result = imageFileName;
            if (!File.Exists(tempImagePath))
            {
                try
                {
                    result = Uri.UnescapeDataString(imageFileName);
                }
                catch
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Strings compare ignoring case under the current culture, and GetHashCode lowercases
        /// ToString(), so "ABC" and "abc" are equal and have the same hash. Other objects fall back
        /// to their own Equals, and Compare reports any pair that is not two strings as equal (0).
        /// </summary>
        internal class CaseInsensitiveComparer : IEqualityComparer, IComparer
        {
            public new bool Equals(object x, object y)
            {
                if (x == null && y == null)
                {
                    return true;
                }
                if (x == null || y == null)
                {
                    return false;
                }
                if (x is string && y is string)
                {
                    return string.Compare((string)x, (string)y, true) == 0;
                }
                return x.Equals(y);
            }

            public int GetHashCode(object obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                return obj.ToString().ToLower().GetHashCode();
            }

            public int Compare(object x, object y)
            {
                if (x is string && y is string)
                {
                    return string.Compare((string)x, (string)y, true);
                }
                return 0;
            }
        }
    }
}
