
/*
 * Fetches a string resource by id from the host service.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    internal class LocalDbCuiResources
    {
        public static string GetString(string id)
        {
            // Returns null when no host service is set.
            return Util.HostService?.GetString(id);
        }
    }
}
