using System;
using System.Windows.Input;

namespace EvnoTec.ZaldeLix.Windows
{
    /// <summary>
    /// Gives the combo box back its default colour, the default selection colour.
    /// </summary>
    internal class RecoverColorsCommand : ICommand
    {
        private readonly ColorComboBox mOwner;

        public RecoverColorsCommand(ColorComboBox owner)
        {
            mOwner = owner;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            mOwner.ClosePopup();
            // The current colour is always replaced with a new true-colour item, even when it
            // already shows this colour.
            mOwner.CurrentColor = ColorItem.GetTrueColorItem(ColorItem.DefaultSelMediaColor);
        }
    }
}
