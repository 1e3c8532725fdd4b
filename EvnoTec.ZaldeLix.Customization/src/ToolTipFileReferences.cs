/*
 * Exposes one ToolTipDefaultContentSources value, kept in the element's value store under
 * mContentSources, through a property that reads and replaces it.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System.Xml.Serialization;

    internal class ToolTipFileReferences : ElementDataMgd
    {
        public ToolTipDefaultContentSources ContentSources
        {
            get
            {
                return this.ValueForToolTipDefaultContentSources["mContentSources"];
            }
            set
            {
                this.ValueForToolTipDefaultContentSources["mContentSources"] = value;
            }
        }
    }
}
