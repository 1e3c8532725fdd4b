/*
 * Exposes one read-only object, with no setter and no type restriction.
 */
namespace EvnoTec.Private.Windows
{
    internal interface IContentResolver
    {
        object ResolvedContent
        {
            get;
        }
    }
}
