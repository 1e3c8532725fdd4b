using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Text;
using System.Windows;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization;

/// <summary>
/// This is an implementation of the EnumConverter that shows the
/// localized Description attribute of each enum value as its display name.
/// </summary>
public class EnumDescConverter : EnumConverter
{
	/// <summary>
	/// Goes through the member name from ToString, so the value must correspond to a single
	/// declared member.
	/// </summary>
	public static string GetEnumDescription(Type type, Enum value)
	{
		return GetEnumDescription(type, value.ToString());
	}

	/// <summary>
	/// name must be a declared field of type. The Description text doubles as a resource key: the
	/// localized string is used, and the raw text is the fallback when the lookup gives null or
	/// empty. Members without a Description show their own name.
	/// </summary>
	public static string GetEnumDescription(Type type, string name)
	{
		FieldInfo fi = type.GetField(name);
		DescriptionAttribute[] attributes =
			(DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

		if (attributes.Length == 0)
			return name;

		string description = LocalDbCuiResources.GetString(attributes[0].Description);
		if (string.IsNullOrEmpty(description))
			description = attributes[0].Description;

		return description;
	}

	/// <summary>
	/// Reverse of GetEnumDescription. A field matches either by its localized description or by its
	/// exact name. The first field in declaration order that matches wins, and defaultResult comes
	/// back when none does.
	/// </summary>
	public static object GetEnumValue(Type type, string description, object defaultResult)
	{
		FieldInfo[] fieldInfos = type.GetFields();

		foreach (FieldInfo fieldInfo in fieldInfos)
		{
			if (fieldInfo != null)
			{
				DescriptionAttribute[] attributes =
					(DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
				if (attributes.Length > 0)
				{
					// Only the resource lookup result is compared, using culture-aware,
					// case-sensitive rules.
					if (String.Compare(LocalDbCuiResources.GetString(attributes[0].Description), description, false) == 0)
					{
						// Enum members are static fields, so the argument passed to GetValue plays
						// no part.
						return fieldInfo.GetValue(fieldInfo.Name);
					}
				}

				if (fieldInfo.Name == description)
				{
					return fieldInfo.GetValue(fieldInfo.Name);
				}
			}
		}

		return defaultResult;
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	public EnumDescConverter(Type type)
		: base(type)
	{
	}

	/// <summary>
	/// Overrides EnumConverter.ConvertTo.
	/// </summary>
	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(string))
		{
			if (value is Enum)
			{
				return EnumDescConverter.GetEnumDescription(this.EnumType, (Enum)value); // Enum is a class so can not be null
			}
			else if (value is string)
			{
				return EnumDescConverter.GetEnumDescription(this.EnumType, (string)value);
			}
		}

		return base.ConvertTo(context, culture, value, destinationType);
	}

	// This override is to add support if user want to type in description or symbol name.
	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		if (value is string)
		{
			// The input doubles as the fallback, so text that matches nothing comes back as the
			// same string.
			return EnumDescConverter.GetEnumValue(this.EnumType, ((string)value), value);
		}
		else if (value is Enum)
		{
			return EnumDescConverter.GetEnumDescription(this.EnumType, (Enum)value);
		}

		return base.ConvertFrom(context, culture, value);
	}
}

/// <summary>
/// This is an implementation of the EnumDescConverter that offers only the
/// floating, left, right and ignore orientations.
/// </summary>
public class EnumDescConverterESWOrientLeftRight : EnumDescConverter
{
	/// <summary>
	/// Only the numbers matter here: each value is reinterpreted as a DockableWindowOrient, so they
	/// must stay equal to the matching DockableWindowOrient members.
	/// </summary>
	private enum ESWOrientLeftRightIgnore
	{
		floating = 1,
		left = 4,
		right = 5,
		ignore = 6
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	public EnumDescConverterESWOrientLeftRight(Type type)
		: base(type)
	{
	}

	/// <summary>
	/// Overrides EnumConverter.GetStandardValues.
	/// </summary>
	public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		// Values is built once and cached, so the comparer sort runs only on the first call.
		if (this.Values == null)
		{
			Array values = Enum.GetValues(typeof(ESWOrientLeftRightIgnore));
			DockableWindowOrient[] enumOrients = new DockableWindowOrient[values.Length];
			for (int i = 0; i < values.Length; i++)
				enumOrients[i] = (DockableWindowOrient)values.GetValue(i);

			IComparer comparer = this.Comparer as IComparer;
			if (comparer != null)
				Array.Sort(enumOrients, 0, enumOrients.Length, comparer);

			this.Values = new StandardValuesCollection(enumOrients);
		}

		return this.Values;
	}
}

/// <summary>
/// This is an implementation of the EnumDescConverter that offers only
/// the control types usable on toolbars.
/// </summary>
public class EnumDescConverterToolbarControlType : EnumDescConverter
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public EnumDescConverterToolbarControlType(Type type)
		: base(type)
	{
	}

	/// <summary>
	/// Overrides EnumConverter.GetStandardValues.
	/// </summary>
	public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		if (this.Values == null)
		{
			Array values = Enum.GetValues(typeof(ControlType));
			ArrayList list = new ArrayList();
			for (int i = 0; i < values.Length; i++)
			{
				ControlType item = (ControlType)values.GetValue(i);
				// Keeps only values strictly between None and CustomControl, by numeric value.
				// Both ends and anything numbered above CustomControl are left out.
				if (item > ControlType.None && item < ControlType.CustomControl)
				{
					list.Add(item);
				}
			}

			IComparer comparer = this.Comparer as IComparer;
			if (comparer != null)
				list.Sort(comparer);

			this.Values = new StandardValuesCollection(list);
		}

		return this.Values;
	}
}

/// <summary>
/// This is an implementation removes the "CustomControl" 
/// </summary>
public class EnumDescConverterKnownControlType : EnumDescConverter
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public EnumDescConverterKnownControlType(Type type)
		: base(type)
	{
	}

	/// <summary>
	/// Overrides EnumConverter.GetStandardValues.
	/// </summary>
	public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		if (this.Values == null)
		{
			Array values = Enum.GetValues(typeof(ControlType));

			// Sized for exactly one CustomControl member; every other value fills the remaining
			// slots in order.
			ControlType[] defined = new ControlType[values.Length - 1];

			int j = 0;
			for (int i = 0; i < values.Length; i++)
			{
				ControlType item = (ControlType)values.GetValue(i);
				if (item != ControlType.CustomControl)
				{
					defined[j++] = item; //add it to array
				}
			}

			IComparer comparer = this.Comparer as IComparer;
			if (comparer != null)
				Array.Sort(defined, 0, defined.Length, comparer);

			this.Values = new StandardValuesCollection(defined);
		}

		return this.Values;
	}
}
