/*
 * Defines image placement inside a text box; InsideLeft is 0 and therefore the default.
 */
namespace EvnoTec.Private.Windows
{
    public enum TextBoxImageLocation
    {
        InsideLeft,

        InsideRight
    }
}
