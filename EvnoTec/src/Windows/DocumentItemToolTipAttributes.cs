/*
 * Tooltip fields are bits 1, 2, 4 and 8. All is their OR, 15, and None is 0.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum DocumentItemToolTipAttributes
    {
        None = 0,
        DateModified = 1,
        VersionInfo = DateModified << 1,
        LastSavedBy = VersionInfo << 1,
        CurrentlyOpenBy = LastSavedBy << 1,

        All = DateModified | VersionInfo | LastSavedBy | CurrentlyOpenBy
    }
}
