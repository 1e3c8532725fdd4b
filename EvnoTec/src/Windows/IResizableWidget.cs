/*
 * Exposes one read-only width value as a double.
 */
using System.Windows;

namespace EvnoTec.Windows
{
    internal interface IResizableWidget
    {
        double ResizableBoxWidth
        {
            get;
        }
    }
}
