/*
 * Holds a list of content source strings that starts empty; the list cannot be replaced, but its
 * contents can be changed.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    internal class ToolTipDefaultContentSources
    {
        public List<string> ContentSources { get; } = new List<string>();
    }
}
