// Stand-in for the CAD host's internal utilities (EvnoTec.ZaldeLix.Internal.Util): only what part 003 calls.
using System.Windows;
using System.Windows.Media;

namespace EvnoTec.ZaldeLix.Internal
{
    public static class Util
    {
        /// <summary>
        /// The nearest visual ancestor of type T (with the given name, when one is given), not looking past stopAt.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child, string name, DependencyObject stopAt) where T : DependencyObject
        {
            for (var parent = VisualTreeHelper.GetParent(child); parent != null && parent != stopAt; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T found && (name == null || (parent as FrameworkElement)?.Name == name))
                    return found;
            }
            return null;
        }
    }
}
