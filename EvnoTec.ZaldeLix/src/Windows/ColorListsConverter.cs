using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace EvnoTec.ZaldeLix.Windows
{
    /// <summary>
    /// Joins the colour lists of a ColorComboBox into the one list of its drop-down; changes to each list show through.
    /// </summary>
    public class ColorListsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var lists = new CompositeCollection();
            foreach (var value in values)
            {
                // Values that are not IEnumerable, such as an unset binding value, are skipped.
                // Each list is wrapped, not copied.
                if (value is IEnumerable list)
                    lists.Add(new CollectionContainer { Collection = list });
            }
            return lists;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The joined list cannot be split back into its lists, so the binding must be one-way.
            throw new NotSupportedException();
        }
    }
}
