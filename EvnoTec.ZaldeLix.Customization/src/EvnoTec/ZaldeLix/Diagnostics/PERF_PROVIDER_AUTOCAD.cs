/*
 * Declares a static diagnostics class with no members.
 */
namespace EvnoTec.ZaldeLix.Diagnostics
{
    public static class PERF_PROVIDER_AUTOCAD
    {
    }
}
