using System.Windows.Controls;

namespace EvnoTec.Windows
{
    /// <summary>
    /// HostWindow is untyped and stays null until the host assigns it.
    /// </summary>
    public class RibbonControl : Control
    {
        /// <summary>
        /// The window that hosts this control, set by the host.
        /// </summary>
        public object HostWindow { get; set; }
    }
}
