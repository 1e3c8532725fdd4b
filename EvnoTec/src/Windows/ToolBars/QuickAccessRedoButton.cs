/*
 * Adds no members; every behaviour comes from the ToolBarHistoryButton base class.
 */
namespace EvnoTec.Windows.ToolBars
{
    public class QuickAccessRedoButton : ToolBarHistoryButton
    {
    }
}
