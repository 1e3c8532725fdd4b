/*
 * Declares the public interface ISearchable, which declares no members.
 */
namespace EvnoTec.Windows
{
    public interface ISearchable
    {
    }
}
