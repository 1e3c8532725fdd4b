/*
 * Returns a collection of matching strings for the given text and auto-complete mode.
 */
using System.Collections.ObjectModel;

namespace EvnoTec.Private.Windows
{
    public interface IAutoCompleteHandler
    {
        Collection<string> GetMatches( string text, AutoCompleteModeType mode );
    }
}
