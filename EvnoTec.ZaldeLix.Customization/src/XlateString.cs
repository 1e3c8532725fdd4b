namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// This is the class that we use to hold a string that may get translated.
    /// An xlatable string has a UID to find it in the string table, and
    /// text which is the string to use if we can't find the string in the 
    /// table.
    /// The code assumes that if the string has a UID it WILL be found in the 
    /// string table and that it should get translated from english to whatever
    /// the user's language is, whereas a string with no UID doesn't show up in
    /// the string table and should be taken from its text without translation.
    /// </summary>
    /// <remarks>This is the 'RAW' class used internally by the Customization code that wraps the other
    /// strings.  It allows us to serialize an Xlate/non-xlate string so that
    /// the strings can be resolved to the right language based on the UID's.
    /// </remarks>
    [XmlType]
    internal class XlateString : ElementDataMgd
    {
        /// <summary>
        /// This property is set to true if a string should pass through
        /// our dictionary lookup function before it gets displayed.  This lets
        /// us have different translations for different languages or lets 
        /// us provide more context for the translation group. Get/Set Xlate
        /// </summary>
        /// <value>true if string needs to be xlated</value>
        [XmlAttribute]
        internal bool Xlate
        {
            // Plain auto-property, not kept in Str like UID and Text, so it defaults to false
            // unless a constructor sets it.
            get;
            set;
        }

        /// <summary>
        /// If this string should be localized (that means Xlate is true) 
        /// then this string holds the UID of the string that should be copied.
        /// </summary>
        [XmlAttribute]
        public String UID
        {
            get => Str["mXlateUid"];
            set
            {
                // Null is rejected; use "" for "no UID".
                if (value == null)
                {
                    throw new ArgumentNullException("UID", "stringIDs must be set");
                }

                Str["mXlateUid"] = value;
            }
        }

        /// <summary>
        /// This is the text of the string.  If the string is xlatable this
        /// is the fallback value that should be used if the UID cannot find
        /// a match in the string table.  Get/Set Text
        /// </summary>
        [XmlText]
        public String Text
        {
            get => Str["mXlatePrvtText"];
            set => Str["mXlatePrvtText"] = value;
        }

        /// <summary>
        /// Create a new xlate string that just sets the text, it leaves
        /// the uid untouched so you may need to set
        /// it later.  Xlate is set to false because the text isn't assigned to an id.
        /// </summary>
        /// <param name="name">Name of object</param>
        internal XlateString(string name)
        {
            // A null name is stored as "", so Text is never null after this constructor.
            Text = name ?? "";
            // UID is not assigned here; it stays at whatever Str holds by default.
            Xlate = false;
        }

        /// <summary>
        /// Create a new string from scratch.  The Text and the UID are left unset.
        /// Xlate is set to true.
        /// </summary>
        public XlateString()
        {
            // Text and UID stay unset and Xlate starts true. XmlSerializer needs this public
            // parameterless constructor.
            Xlate = true;
        }

        /// <summary>
        /// Create a new translatable instance with the given text and UID.
        /// </summary>
        /// <param name="name">The string that this class cares about</param>
        /// <param name="uid">The string that references our string resource table</param>
        public XlateString(string name, string uid)
            : this(name, uid, true)
        {
        }

        /// <summary>
        /// This constructor allows you to specify bTrans for the string,
        /// for when you want to NOT have the string be dictionary translated.
        /// </summary>
        /// <param name="name">The string that this class cares about</param>
        /// <param name="uid">The string that references our string resource table</param>
        /// <param name="bTrans">true if the string should get the translated text during display</param>
        public XlateString(string name, string uid, bool bTrans)
        {
            Text = name ?? "";
            // Goes through the UID setter, so a null uid throws ArgumentNullException.
            UID = uid;
            Xlate = bTrans;
        }

        /// <summary>
        /// Create this string as a copy of another XlateString
        /// </summary>
        /// <param name="xlateStr">The data we want to copy from</param>
        public XlateString(XlateString xlateStr)
        {
            // A null source leaves every field at its default, so Xlate is false here, unlike in
            // the parameterless constructor.
            if (xlateStr == null)
            {
                return;
            }

            Text = xlateStr.Text;
            Xlate = xlateStr.Xlate;
            // Checked because the UID setter throws on null.
            if (xlateStr.UID != null)
            {
                UID = xlateStr.UID;
            }
        }

        /// <summary>
        /// If the xlateStr is null, then return null otherwise return the wrapped Text
        /// </summary>
        /// <param name="xlateStr">The string to convert into a string</param>
        /// <returns>The "inner" string text</returns>
        public static string ToString(XlateString xlateStr)
        {
            // Returns null for a null instance; callers that need "" must map it themselves, as
            // ToolPaletteGroupName does.
            return xlateStr?.Text;
        }

        /// <summary>
        /// Assign a new text to an XlateString.  If the XlateString exists its text is
        /// replaced, otherwise a new XlateString is created with an issued string id.
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="xlateStr">target string</param>
        /// <param name="newStr">string value</param>
        /// <returns>new xlatstring</returns>
        public static XlateString Assign(ElementBase target, XlateString xlateStr, string newStr)
        {
            // A null newStr returns null and leaves an existing xlateStr untouched.
            if (newStr == null)
            {
                return null;
            }

            if (xlateStr != null)
            {
                // Only Text changes; the existing UID and Xlate are kept.
                xlateStr.Text = newStr;
            }
            else
            {
                // This branch needs target and its CustomizationSection to be non-null. The new
                // instance gets Xlate true and an ID issued by that section's UID table.
                xlateStr = new XlateString(newStr, target.CustomizationSection.UIDTable.IssueStringID(xlateStr));
            }

            return xlateStr;
        }
    }
}
