/*
 * Declares the public class ToolBarTheme, which has no members.
 */
namespace EvnoTec.Internal.Windows.ToolBars
{
    public class ToolBarTheme
    {
    }
}
