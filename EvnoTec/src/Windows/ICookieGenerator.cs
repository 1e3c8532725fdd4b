/*
 * Turns any object into a cookie string through a single method.
 */
namespace EvnoTec.Windows
{
    public interface ICookieGenerator
    {
        string GenerateCookie(object obj);
    }
}
