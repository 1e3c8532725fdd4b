/*
 * Defines two auto-complete modes; Append is 0 and therefore the default.
 */
namespace EvnoTec.Private.Windows
{
    public enum AutoCompleteModeType
    {
        Append,

        Suggest
    }
}
