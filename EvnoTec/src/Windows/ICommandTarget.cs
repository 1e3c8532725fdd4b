/*
 * Exposes a command and a preview-execute hook that takes one parameter.
 */
using System.Windows.Input;
using System.Windows;

namespace EvnoTec.Windows
{
    internal interface ICommandTarget
    {
        ICommand CommandHandlerInternal { get; }

        void OnPreviewExecute( object param );
    }
}
