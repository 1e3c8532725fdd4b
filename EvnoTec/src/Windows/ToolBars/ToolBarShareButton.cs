/*
 * Declares an empty public class with no fields, members or behaviour.
 */
namespace EvnoTec.Windows.ToolBars
{
    public class ToolBarShareButton
    {
    }
}
