// Stand-in for the CAD host's database services namespace (EvnoTec.ZaldeLix.DatabaseServices), which part 003 imports but uses nothing from.
namespace EvnoTec.ZaldeLix.DatabaseServices
{
    internal static class Namespace
    {
    }
}
