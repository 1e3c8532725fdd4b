/*
 * Defines two list kinds; RecentDocuments is 0 and therefore the default.
 */
namespace EvnoTec.Windows
{
    public enum DocumentListType
    {
        RecentDocuments,

        OpenDocuments
    }
}
