/*
 * Turns resource names into images for WPF bindings, and maps numbers and enum values to display
 * forms. CommonImageConverter looks a name up through SupportResourceUtil and picks by PicType: it
 * returns the icon as is, or re-encodes the bitmap as a WPF BitmapImage. AbsoluteValueConverter
 * returns the magnitude of boxed signed numbers. CommonEnumConverter fills the base dropdown list
 * with every TEnum value and translates between values and their localized Description text in
 * both directions.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using EvnoTec.ZaldeLix.Windows.Data;
using System.Drawing;

namespace EvnoTec.ZaldeLix.Ribbon
{

#region Methods
  public class CommonImageConverter : IValueConverter
  {
    public enum PictureType
    { 
      eIcon,
      eBitmap
    }

    public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      var s = value as String;
      // The parameter, if given, must be a numeric string and is truncated to a square edge, so
      // "24.9" gives 24x24; with no parameter the size is 16x16. It is parsed before the empty
      // check, so a bad parameter fails even for an empty name.
      int width = parameter != null ? (int)double.Parse(parameter as string) : 16;
      if (string.IsNullOrEmpty(s))
      {
        return null;
      }

      if (PicType == PictureType.eIcon)
      {
         return SupportResourceUtil.GetIcon(s, new System.Drawing.Size(width, width));
      }
      else if (PicType == PictureType.eBitmap)
      {
        Image image = SupportResourceUtil.GetBitmap(s, new System.Drawing.Size(width, width));
        System.Drawing.Bitmap bitmap = image as System.Drawing.Bitmap;
        if (null == bitmap)
        {
          return null;
        }
        // The GDI+ bitmap is written as PNG into memory and rewound, so BitmapImage decodes it
        // from the first byte rather than from the end.
        System.IO.Stream bitmapImageStream = new System.IO.MemoryStream();
        bitmap.Save(bitmapImageStream, System.Drawing.Imaging.ImageFormat.Png);
        bitmapImageStream.Position = 0;
        System.Windows.Media.Imaging.BitmapImage result = new System.Windows.Media.Imaging.BitmapImage();
        result.BeginInit();
        result.StreamSource = bitmapImageStream;
        result.EndInit();
        return result;
      }

      return null;
      
    }

    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      return value;
    }

    
    /// <summary>
    /// Left unset it is eIcon, the enum's zero value.
    /// </summary>
    public PictureType PicType { get; set; }
  }

  internal class AbsoluteValueConverter : IValueConverter
  {
    public Object Convert(Object obj, Type targetType, Object parameter, CultureInfo culture)
    {
      // Each signed type is unboxed to its exact type so Math.Abs returns that same type. Math.Abs
      // throws OverflowException for the minimum of short, int, long and sbyte, for example -32768
      // as short.
      if (obj is short)
      {
        short value = (short)obj;
        return System.Math.Abs(value);
      }
      if (obj is decimal)
      {
        decimal value = (decimal)obj;
        return System.Math.Abs(value);
      }
      if (obj is double)
      {
        double value = (double)obj;
        return System.Math.Abs(value);
      }
      if (obj is int)
      {
        int value = (int)obj;
        return System.Math.Abs(value);
      }
      if (obj is long)
      {
        long value = (long)obj;
        return System.Math.Abs(value);
      }
      if (obj is sbyte)
      {
        sbyte value = (sbyte)obj;
        return System.Math.Abs(value);
      }
      if (obj is float)
      {
        float value = (float)obj;
        return System.Math.Abs(value);
      }
      // A byte is unsigned, so it is already its own magnitude.
      if (obj is byte)
      {
        return obj;
      }
      // Any other type, null included, leaves the binding target unchanged.
      return Binding.DoNothing;
    }

    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      return value;
    }
  }
#endregion

  public class CommonEnumConverter<TEnum> : DropdownListConvert
  {
    public CommonEnumConverter()
    {
      foreach (Object valueObj in Enum.GetValues(typeof(TEnum)))
      {
        valueList.Add(valueObj);
      }
    }

    public override Object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
    {
      //if get detail
      if (destinationType == typeof(string) && value is TEnum)
      {
        System.Reflection.FieldInfo[] info = value.GetType().GetFields();
        foreach (System.Reflection.FieldInfo i in info)
        {
          // The field whose name matches the value holds its Description. That text is used as a
          // resource key, so the shown string is localized; the bare field name is the fallback.
          if (i.Name == Enum.GetName(typeof(TEnum), value))
          {
            object[] attris = i.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            string retStr = i.Name;
            if (0 < attris.Length)
            {
              retStr = SupportResourceUtil.GetString((attris[0] as System.ComponentModel.DescriptionAttribute).Description);
            }
            return retStr;
          }
        }
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override Object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
    {
      if (value.GetType() == typeof(string))
      {
        string strEnumValueName = string.Empty;
        System.Reflection.FieldInfo[] info = typeof(TEnum).GetFields();
        foreach (System.Reflection.FieldInfo i in info)
        {
          // A field with a Description matches only by its localized text; a field without one
          // matches by name. The first match wins, and no match falls through to the base
          // conversion.
          object[] attris = i.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
          if (0 < attris.Length)
          {
            string description = SupportResourceUtil.GetString((attris[0] as System.ComponentModel.DescriptionAttribute).Description);
            if (description == value.ToString())
            {
              strEnumValueName = i.Name;
              break;
            }
          }
          else if (i.Name == value.ToString())
          {
            strEnumValueName = i.Name;
            break;
          }
        }

        if (!string.IsNullOrEmpty(strEnumValueName))
        {
          return Enum.Parse(typeof(TEnum), strEnumValueName);
        }
      }

      return base.ConvertFrom(context, culture, value);
    }
  }
}
