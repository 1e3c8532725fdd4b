using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvnoTec.ZaldeLix.Windows
{
    /* This file contains a private implementation of a ColorListBox control. This control
        * overrides the default GetContainerForItemOverride to create ColorListBoxItems that
        * handle the preview mouse-down themselves.  These items can then properly handle
        * clicks on the ColorListBoxItems to select them, even when their content is already
        * visible and the user selects them with a MouseDown when the box is not open.  An ordinary
        * ListBox will not know to change the selection here, since the selection has not
        * "changed".
       */
    public class ColorListBox : ListBox
    {
        /// <summary>
        /// Each item gets a ColorListBoxItem container, so its click handler below runs even when
        /// the clicked colour is already selected.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ColorListBoxItem();
        }
    }

    public class ColorListBoxItem : ListBoxItem
    {
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var listbox = EvnoTec.ZaldeLix.Internal.Util.FindVisualParent<ListBox>(this, null, null);

            if (null != listbox)
            {
                var exp = listbox.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty);
                var comboBox = exp?.ResolvedSource as ColorComboBox;
                // The selected colour, the same object as CurrentColor, changes nothing when
                // clicked again, so the binding writes nothing back; UpdateSource pushes it to the
                // combo box anyway.
                if (null != comboBox && listbox.SelectedValue == comboBox.CurrentColor)
                {
                    exp.UpdateSource();
                }
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }
    }
}
