/*
 * Stores a macro's tooltip settings, each with a Has flag that records whether it was set
 * explicitly. The getters use that flag to choose between the stored value and a fallback taken
 * from the parent Macro, which is held in the mToolTipParent slot. The extended help file is kept
 * as a ToolTipContent that holds a source and a key, and ExtendedHelpFile converts between that
 * pair and a single "source:key" string. The copying constructor moves across only the values the
 * source tooltip has flagged as set.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    public sealed class ToolTip : ElementBase
    {
        /// <summary>
        /// Each Has flag is set to true by the setter of the matching value; setting a flag alone
        /// does not change the stored value, so a getter may return an empty or default slot.
        /// </summary>
        public bool HasCommandName
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasCommandName"];
            }
            set
            {
                this.ValueForBoolean["mToolTipHasCommandName"] = value;
            }
        }

        public bool HasEnableHelp
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasEnableHelp"];
            }
            set
            {
                this.ValueForBoolean["mToolTipHasEnableHelp"] = value;
            }
        }

        public bool HasHelpSource
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasHelpSource"];
            }
            set
            {
                this.ValueForBoolean["mToolTipHasHelpSource"] = value;
            }
        }

        public bool HasHelpTopic
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasHelpTopic"];
            }
            set
            {
                this.ValueForBoolean["mToolTipHasHelpTopic"] = value;
            }
        }

        public bool HasBasicContent
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasBasicContent"];
            }
            set
            {
                this.ValueForBoolean["mToolTipHasBasicContent"] = value;
            }
        }

        /// <summary>
        /// Counts basic content as present once any XlateString is stored, whether or not
        /// HasBasicContent is set, and counts extended content as present whenever a ToolTipContent
        /// exists.
        /// </summary>
        internal bool HasContent
        {
            get
            {
                return this.ValueForBoolean["mToolTipHasCommandName"] ||
                       this.ValueForBoolean["mToolTipHasEnableHelp"] ||
                       this.ValueForBoolean["mToolTipHasHelpSource"] ||
                       this.ValueForBoolean["mToolTipHasHelpTopic"] ||
                       this.ValueForXlateString["mToolTipBasicContent"] != null ||
                       this.ValueForToolTipContent["mToolTipExtendedContent"] != null;
            }
        }

        /// <summary>
        /// Without an explicit name the getter falls back to the parent macro's Name, so the result
        /// follows the macro until a name is assigned.
        /// </summary>
        public string CommandName
        {
            get
            {
                if(this.ValueForBoolean["mToolTipHasCommandName"])
                {
                    return this.Str["mToolTipCommandName"];
                }
                return this.ValueForMacro["mToolTipParent"].Name;
            }
            set
            {
                this.Str["mToolTipCommandName"] = value;
                this.ValueForBoolean["mToolTipHasCommandName"] = true;
            }
        }

        /// <summary>
        /// Defaults to true until a value is assigned; after that the stored flag is returned even
        /// if it is false.
        /// </summary>
        public bool EnableHelp
        {
            get
            {
                if(!this.ValueForBoolean["mToolTipHasEnableHelp"])
                {
                    return true;
                }
                return this.ValueForBoolean["mToolTipEnableHelp"];
            }
            set
            {
                this.ValueForBoolean["mToolTipEnableHelp"] = value;
                this.ValueForBoolean["mToolTipHasEnableHelp"] = true;
            }
        }

        /// <summary>
        /// Unlike CommandName, the getter has no fallback: it returns the stored string whether or
        /// not HasHelpSource is set.
        /// </summary>
        public string HelpSource
        {
            get
            {
                return this.Str["mToolTipHelpSource"];
            }
            set
            {
                this.Str["mToolTipHelpSource"] = value;
                this.ValueForBoolean["mToolTipHasHelpSource"] = true;
            }
        }

        public string HelpTopic
        {
            get
            {
                return this.Str["mToolTipHelpTopic"];
            }
            set
            {
                this.Str["mToolTipHelpTopic"] = value;
                this.ValueForBoolean["mToolTipHasHelpTopic"] = true;
            }
        }

        /// <summary>
        /// Returns the parent macro's HelpString until basic content is assigned, then returns the
        /// text of the stored XlateString.
        /// </summary>
        public string BasicContent
        {
            get
            {
                if(this.ValueForBoolean["mToolTipHasBasicContent"])
                {
                    return XlateString.ToString(this.ValueForXlateString["mToolTipBasicContent"]);
                }
                return this.ValueForMacro["mToolTipParent"].HelpString;
            }
            set
            {
                // XlateString.Assign gets the parent macro and the current XlateString, and its
                // result replaces the stored one.
                this.ValueForXlateString["mToolTipBasicContent"] =
                    XlateString.Assign(this.Parent, this.ValueForXlateString["mToolTipBasicContent"], value);
                this.ValueForBoolean["mToolTipHasBasicContent"] = true;
            }
        }

        /// <summary>
        /// Stores the XlateString exactly as given, with no Assign call, and marks basic content as
        /// set.
        /// </summary>
        internal XlateString SerializedBasicContent
        {
            get
            {
                return this.ValueForXlateString["mToolTipBasicContent"];
            }
            set
            {
                this.ValueForXlateString["mToolTipBasicContent"] = value;
                this.ValueForBoolean["mToolTipHasBasicContent"] = true;
            }
        }

        /// <summary>
        /// Setting this changes no Has flag; HasContent and ExtendedHelpFile test only whether the
        /// value is null.
        /// </summary>
        internal ToolTipContent ExtendedContent
        {
            get
            {
                return this.ValueForToolTipContent["mToolTipExtendedContent"];
            }
            set
            {
                this.ValueForToolTipContent["mToolTipExtendedContent"] = value;
            }
        }

        /// <summary>
        /// Joins UriSource and SourceKey with a colon; when the key is null or empty no colon is
        /// added, so source "a.xaml" with key "t1" reads "a.xaml:t1" and with no key reads
        /// "a.xaml".
        /// </summary>
        public string ExtendedHelpFile
        {
            get
            {
                if(this.ValueForToolTipContent["mToolTipExtendedContent"] == null)
                {
                    return null;
                }
                return this.ValueForToolTipContent["mToolTipExtendedContent"].UriSource + (string.IsNullOrEmpty(this.ValueForToolTipContent["mToolTipExtendedContent"].SourceKey) ? null : ":" + this.ValueForToolTipContent["mToolTipExtendedContent"].SourceKey);
            }
            set
            {
                // Compares against the joined form, so assigning the string the getter already
                // returns leaves the stored parts unchanged.
                if(this.ExtendedHelpFile == value)
                {
                    return;
                }
                // A null value removes the extended content entirely instead of clearing its
                // fields.
                if(value == null)
                {
                    this.ValueForToolTipContent["mToolTipExtendedContent"] = null;
                    return;
                }
                if(this.ValueForToolTipContent["mToolTipExtendedContent"] == null)
                {
                    this.ValueForToolTipContent["mToolTipExtendedContent"] = new ToolTipContent();
                }
                this.ValueForToolTipContent["mToolTipExtendedContent"].UriSource = value;
                // The whole string stays in UriSource, with no key, unless the loop below finds a
                // colon to split on.
                this.ValueForToolTipContent["mToolTipExtendedContent"].SourceKey = null;
                // Splits at the first colon that is not followed by a slash or a backslash, so a
                // drive or URI scheme stays part of the source. For "C:\h\f.xaml:tip", the colon
                // at index 1 is followed by a backslash and is skipped, and the next colon gives
                // source "C:\h\f.xaml" and key "tip".
                for(var i = 0; (i = value.IndexOf(':', i)) != -1;)
                {
                    // A colon in the last position is always a split point: "f.xaml:" gives source
                    // "f.xaml" and an empty key.
                    if(i != value.Length - 1)
                    {
                        if(value[i + 1] == '\\' || value[i + 1] == '/')
                        {
                            i++;
                            continue;
                        }
                    }
                    this.ValueForToolTipContent["mToolTipExtendedContent"].UriSource =
                        value.Substring(0, i);
                    this.ValueForToolTipContent["mToolTipExtendedContent"].SourceKey =
                        value.Substring(i + 1, value.Length - i - 1);
                    break;
                }
            }
        }

        public Macro Parent
        {
            get
            {
                return this.ValueForMacro["mToolTipParent"];
            }
            set
            {
                this.ValueForMacro["mToolTipParent"] = value;
            }
        }

        public ToolTip(Macro parent) : this(parent, null) { }

        /// <summary>
        /// The parent is passed to the base constructor and is also stored in mToolTipParent, which
        /// the fallbacks read. Values are copied only where the source's flag is set, and the
        /// XlateString and ToolTipContent are built as new objects so that the two tooltips do not
        /// share them.
        /// </summary>
        public ToolTip(Macro parent, ToolTip that) : base(parent)
        {
            this.ValueForMacro["mToolTipParent"] = parent;
            if(that == null)
            {
                return;
            }
            if(that.HasCommandName)
            {
                this.CommandName = that.CommandName;
            }
            if(that.HasEnableHelp)
            {
                this.EnableHelp = that.EnableHelp;
            }
            if(that.HasHelpSource)
            {
                this.HelpSource = that.HelpSource;
            }
            if(that.HasHelpTopic)
            {
                this.HelpTopic = that.HelpTopic;
            }
            if(that.HasBasicContent)
            {
                this.SerializedBasicContent = new XlateString(that.SerializedBasicContent);
            }
            if(that.ExtendedContent != null)
            {
                this.ExtendedContent = new ToolTipContent
                {
                    UriSource = that.ExtendedContent.UriSource,
                    SourceKey = that.ExtendedContent.SourceKey
                };
            }
        }
    }
}
