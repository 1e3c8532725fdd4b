/*
 * Quick access standard commands; All, valued zero, is the only member.
 */
namespace EvnoTec.Windows
{
    public enum QuickAccessStandardCommands
    {
        All
    }
}
