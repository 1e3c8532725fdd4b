/*
 * Exposes a single UID string that can be read and written.
 */
namespace EvnoTec.Private.Windows
{
    public interface IRibbonContentUid
    {
        string UID
        {
            get;
            set;
        }
    }
}
