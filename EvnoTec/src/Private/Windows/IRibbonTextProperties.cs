/*
 * Exposes a read-only WPF Orientation value, either Horizontal or Vertical.
 */
using System.Windows.Controls;

namespace EvnoTec.Private.Windows
{
    public interface IRibbonTextProperties
    {
        Orientation Orientation
        {
            get;
        }
    }
}
