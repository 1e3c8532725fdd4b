/*
 * Uses plain values 0 to 4, which are not the same numbers as DocumentGroupByItems, whose members
 * are bit flags.
 */
using System;

namespace EvnoTec.Windows
{
    public enum DocumentGroupBy
    {
        Ordered,

        Date,

        Size,

        Type,

        Platform
    }
}
