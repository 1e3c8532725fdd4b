/*
 * Declares an empty public class; it carries no state or behaviour.
 */
namespace EvnoTec.Windows.ToolBars
{
    public class ToolBarSourceCollection
    {
    }
}
