/*
 * Opens a full colour dialog for a ColorComboBox and sets the chosen colour as a true colour item;
 * CanExecute always allows it.
 */
using System;
using System.Windows.Input;

namespace EvnoTec.ZaldeLix.Windows
{
    /// <summary>
    /// Lets the user pick any colour in a colour dialog and makes it the combo box's current colour.
    /// </summary>
    internal class MoreColorsCommand : ICommand
    {
        private readonly ColorComboBox mOwner;

        public MoreColorsCommand(ColorComboBox owner)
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
            // The popup is closed before the modal dialog opens.
            mOwner.ClosePopup();
            using (var dialog = new System.Windows.Forms.ColorDialog { FullOpen = true })
            {
                var current = mOwner.CurrentColor;
                if (current != null)
                    dialog.Color = System.Drawing.Color.FromArgb(current.Color.R, current.Color.G, current.Color.B);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    mOwner.CurrentColor = ColorItem.GetTrueColorItem(System.Windows.Media.Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B));
            }
        }
    }
}
