/*
 * Defines three CanExecute policies; the visible-container option is 0 and therefore the default.
 */
using System.Windows;

namespace EvnoTec.Windows
{
    public enum CommandHandlerOption
    {
        CallCanExecuteOnlyForItemsInVisibleContainer,

        CallCanExecuteForAllItems,

        NeverCallCanExecute
    }
}
