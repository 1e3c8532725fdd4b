/*
 * Declares an empty public class; it holds no data and no logic.
 */
namespace EvnoTec.Windows
{
    public class RibbonToolTip
    {
    }
}
