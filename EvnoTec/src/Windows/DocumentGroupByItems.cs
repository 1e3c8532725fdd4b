/*
 * The flags are 1, 2, 4, 8 and 16. All is 15, so a test against All leaves out Platform.
 */
using System;

namespace EvnoTec.Windows
{
    [PublicApi]
    public enum DocumentGroupByItems
    {
        None = 0,

        Ordered = 1,

        Date = Ordered << 1,

        Size = Date << 1,

        Type = Size << 1,

        Platform = Type << 1,

        All = Ordered | Date | Size | Type
    }
}
