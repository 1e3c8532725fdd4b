/*
 * Passes WPF Color values from the source to the target unchanged, and on the way back turns a
 * Color or a color string into the source form through ColorImageConverter.ConvertColor.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

#pragma warning disable 1591


namespace EvnoTec.ZaldeLix.Ribbon
{
	public class ZcadColorToWpfColorConverter : IValueConverter
	{
		public ZcadColorToWpfColorConverter() { }

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null source value gives null to the target, a Color is passed through, and any
			// other type throws.
			if (value == null)
				return null;
            if(value is Color)
            {
                return value;
            }
			throw new NotSupportedException();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
            // Binding.DoNothing leaves the source unchanged when the target value is null.
            if (value == null)
                return Binding.DoNothing;
            if(value is Color)
            {
                Color c  = (Color)value;
                return ColorImageConverter.ConvertColor(c);
            }
			if (value is string)
			{
				// The text is parsed by the WPF ColorConverter, for example "Red" or "#FF0000",
				// and the result is cast to Color before it is converted.
				object rc = System.Windows.Media.ColorConverter.ConvertFromString((string)value);
                if (rc != null)
                    return ColorImageConverter.ConvertColor((Color)rc);
			}
            throw new NotSupportedException();
		}
	}
}
#pragma warning restore 1591
