/*
 * Declares an empty public class; nothing here stores or computes anything.
 */
namespace EvnoTec.Windows
{
    public class RibbonTab
    {
    }
}
