/*
 * Middle is 0, so an unset value reads as Middle rather than First.
 */
using System;

namespace EvnoTec.Private.Windows
{
    public enum RibbonItemGroupLocation
    {
        Middle,

        First,

        Last,

        Single
    }
}
