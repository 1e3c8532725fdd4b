/*
 * An IValueConverter whose Convert and ConvertBack both throw NotSupportedException for any input,
 * so it has no conversion in either direction.
 */
using System;
using System.Windows.Data;
using System.Windows;
using EvnoTec.ZaldeLix.DatabaseServices;

namespace EvnoTec.ZaldeLix.Ribbon
{
    public class View2DItemData2ImageConverter : IValueConverter
    {
        public View2DItemData2ImageConverter()
        {

        }

        #region IValueConverter Members

        public object Convert(object value,
                                        Type targetType,
                                        object parameter,
                                        System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value,
                                                Type targetType,
                                                object parameter,
                                                System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
