/*
 * Adds no members of its own; all behaviour is inherited from ToolBarHistoryButton.
 */
namespace EvnoTec.Windows.ToolBars
{
    public class QuickAccessUndoButton : ToolBarHistoryButton
    {
    }
}
