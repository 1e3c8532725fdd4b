/*
 * A sealed attribute with no properties; applying it only marks code.
 */
using System;

namespace EvnoTec.Windows
{
    public sealed class PublicApiAttribute : Attribute
    {
    }
}
