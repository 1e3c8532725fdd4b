/*
 * A WPF Window subclass that adds no members of its own.
 */
using System.Windows;

namespace EvnoTec.Internal.Windows
{
    public class RibbonPanelFrame : Window
    {
    }
}
