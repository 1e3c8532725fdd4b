/*
 * Declares the public class RibbonPanelDraggableCollection, which has no members.
 */
namespace EvnoTec.Private.Windows
{
    public class RibbonPanelDraggableCollection
    {
    }
}
