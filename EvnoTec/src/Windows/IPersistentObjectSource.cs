/*
 * Maps objects to cookie strings, and cookie strings back to objects.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public interface IPersistentObjectSource
    {
        [PublicApi]
        object GetObjectFromCookie( string cookie );

        [PublicApi]
        string GetCookieForObject( object obj );
    }
}
