/*
 * Holds the two parts of a tooltip's extended help reference, a source and a key, as strings in
 * the element's string store; ToolTip.ExtendedHelpFile joins them with a colon.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System.Xml.Serialization;

    public sealed class ToolTipContent : ElementDataMgd
    {
        public string UriSource
        {
            get
            {
                return this.Str["mToolTipContentUriSource"];
            }
            set
            {
                this.Str["mToolTipContentUriSource"] = value;
            }
        }

        public string SourceKey
        {
            get
            {
                return this.Str["mToolTipContentSourceKey"];
            }
            set
            {
                this.Str["mToolTipContentSourceKey"] = value;
            }
        }
    }
}
