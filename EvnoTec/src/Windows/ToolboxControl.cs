using System.Collections.ObjectModel;
using EvnoTec.Internal.Windows;

namespace EvnoTec.Windows
{
    /// <summary>
    /// The collection is created once and never replaced, only changed.
    /// </summary>
    public class ToolboxControl : RibbonControl
    {
        /// <summary>
        /// The panel frames floated out of the tool box.
        /// </summary>
        public Collection<RibbonPanelFrame> FloatingPanelFrames { get; } = new Collection<RibbonPanelFrame>();
    }
}
