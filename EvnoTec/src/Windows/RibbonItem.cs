/*
 * A ribbon item with settable Tag and ToolTip objects only.
 */
namespace EvnoTec.Windows
{
    public class RibbonItem
    {
        public object Tag { get; set; }

        public object ToolTip { get; set; }
    }
}
