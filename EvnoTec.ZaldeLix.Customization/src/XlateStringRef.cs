namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;

    /// <summary>
    /// This is used to hold a 'localized string reference'... This is 
    /// used for strings like button string names that can be localized, and
    /// that can also have mnemonic values (that is, "Icons Only" or "[C]ommand").
    /// </summary>
    [XmlType]
    internal class XlateStringRef : ElementBase
    {
        /// <summary>
        /// This property is set to true if a string should pass through
        /// our dictionary lookup function before it gets displayed.  This lets
        /// us have different translations for different languages or lets 
        /// us provide more context for the translation group. Get/Set Xlate
        /// (XlateStringRef)
        /// </summary>
        /// <value>true if string needs to be xlated</value>
        [XmlAttribute]
        internal bool Xlate
        {
            get;
            set;
        }

        public bool HasDiesel => ContainsDiesel(Text);

        /// <summary>
        /// If this string should be localized (that means Xlate is true) 
        /// then this string holds the UID of the string that should be
        /// displayed.
        /// </summary>
        [XmlAttribute]
        public string UID
        {
            get => Str["mXlateRefUid"];
            // Assigning null while a parent is set issues a fresh string ID from the UID table.
            // Without a parent, null is stored as is.
            set => Str["mXlateRefUid"] = value == null && Parent != null ? CustomizationSection.UIDTable.IssueStringID(this) : value;
        }

        /// <summary>
        /// This is the text of the string, trimmed of surrounding whitespace.
        /// </summary>
        [XmlText]
        public string Text
        {
            get => Str["mXlateRefPrvtText"];
            set
            {
                // The value is stored first and then trimmed, so null stays null. For example, "
                // Open  " is stored as "Open".
                Str["mXlateRefPrvtText"] = value;
                if (Str["mXlateRefPrvtText"] != null)
                {
                    Str["mXlateRefPrvtText"] = Str["mXlateRefPrvtText"].Trim();
                }
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public XlateStringRef()
            : base(null)
        {
        }

        /// <summary>
        /// This constructor takes an XlateString and copies its text,
        /// Xlate flag and UID.
        /// </summary>
        /// <param name="xlateStr">the XlateString to create an XlateStringRef from, xlateStr may not be NULL</param>
        /// <param name="parent">Parent popmenuitem</param>
        public XlateStringRef(XlateString xlateStr, PopMenuItem parent)
            : base(parent)
        {
            // Writing the store directly skips the Text trimming and the UID issuing done by the
            // setters, so the values are kept exactly as given.
            Str["mXlateRefPrvtText"] = xlateStr.Text;
            Xlate = xlateStr.Xlate;
            Str["mXlateRefUid"] = xlateStr.UID;
        }

        /// <summary>
        /// Create a translatable string reference from a plain string.
        /// </summary>
        /// <param name="str">String to use for object</param>
        /// <param name="parent">Parent popmenuitem object</param>
        public XlateStringRef(string str, PopMenuItem parent)
            : base(parent)
        {
            Text = str;
            Xlate = true;
            // This runs after base(parent), so with a non-null parent the UID setter issues a new
            // string ID.
            UID = null;
        }

        /// <summary>
        /// This function fixes up a legacy name by inserting the mnemonic
        /// marker and prefixing the diesel expression.
        /// </summary>
        /// <param name="name">Name to use</param>
        /// <param name="mnemonicIndex">Index of mnemonic character (-1 for none)</param>
        /// <param name="mnemonicChar">The mnemonic character (NULL for none)</param>
        /// <param name="diesel">Diesel expression to put at the beginning of string (NULL for none)</param>
        /// <returns>string</returns>
        public static string FixupLegacyName(string name, int mnemonicIndex, string mnemonicChar, string diesel)
        {
            // A name that already contains "&" gets no new mnemonic marker, but the diesel prefix
            // below is still added.
            if (name != null && name.IndexOf("&") == -1)
            {
                // An index inside the name wins over mnemonicChar; for example, ("Open", 0, null,
                // null) gives "&Open". An index at or past the end falls back to searching for the
                // character.
                if (mnemonicIndex != -1 && mnemonicIndex < name.Length)
                {
                    name = name.Insert(mnemonicIndex, "&");
                }
                else if (!string.IsNullOrEmpty(mnemonicChar))
                {
                    // The search ignores case. For example, "Save As" with "a" gives "S&ave As",
                    // marking the first match.
                    mnemonicIndex = name.ToUpper().IndexOf(mnemonicChar.ToUpper(), StringComparison.CurrentCulture);
                    if (mnemonicIndex >= 0)
                    {
                        name = name.Insert(mnemonicIndex, "&");
                    }
                }
            }

            if (diesel != null)
            {
                // With a null name this yields the diesel string alone, since concatenating null
                // adds nothing.
                name = diesel + name;
            }

            return name;
        }

        /// <summary>
        /// Return the expanded name for display
        /// </summary>
        /// <param name="name">Original string</param>
        /// <returns>Expanded string</returns>
        public static String GetDisplayName(string name)
        {
            if (name == null)
            {
                return null;
            }

            string expanded = name;
            // Without host services, the text keeps its diesel prefix unevaluated.
            if (ContainsDiesel(name) && CustomizationSection.HostServices != null)
            {
                expanded = CustomizationSection.HostServices.GetDieselEvalString(expanded);
            }

            // Remove every & that is not followed by another &, then remove
            // single characters enclosed in parentheses.
            expanded = Regex.Replace(expanded, "&(?!&)", "");
            // For example, "&File" becomes "File", "&&Save" becomes "&Save", and "Open (O)"
            // becomes "Open " with the trailing space kept.
            return Regex.Replace(expanded, @"\(.\)", "");
        }

        /// <summary>
        /// Check whether a string starts with a Diesel prefix.
        /// </summary>
        /// <remarks>The Diesel prefix is one of:
        /// Diesel Expression: '$'
        /// DefinableDiesel: '~'
        /// Diesel Visibility: '!'
        /// </remarks>
        /// <param name="str">string to check</param>
        /// <returns>Return a TRUE value if the string contains Diesel</returns>
        /// <example>
        /// ContainsDiesel("$M$FOO") -> TRUE
        /// ContainsDiesel("~$M$FOO") -> TRUE
        /// ContainsDiesel("FOO") -> FALSE
        /// </example>
        public static bool ContainsDiesel(string str)
        {
            if (str == null)
            {
                return false;
            }

            // Only the first character is checked, so "FOO$" is false; a null string is false.
            return str.StartsWith(@"$") || str.StartsWith("!") || str.StartsWith("~");
        }
    }
}
