/*
 * IsNotA returns false for a null qualified name; otherwise it returns true when that name's Name
 * differs from the string.
 */
using System;
using System.Xml;

namespace EvnoTec.ZaldeLix.Customization
{
	internal static class Extensions
	{
		public static bool IsNotA(this string obj, XmlQualifiedName t)
		{
			return t != null && !t.Name.Equals(obj);
		}
	}
}
