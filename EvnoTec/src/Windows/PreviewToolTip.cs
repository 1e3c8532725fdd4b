/*
 * Declares the public class PreviewToolTip, which has no members.
 */
namespace EvnoTec.Windows
{
    public class PreviewToolTip
    {
    }
}
