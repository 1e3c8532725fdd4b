/*
 * Four-part version number whose parts live in the base class's Int32 store. The public getters
 * are read-only, while the internal Serialized* properties, marked as XML attributes, read and
 * write the same slots. Equality compares the major, minor and user parts. Ordering compares
 * major, then minor.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	public class FileVersion : ElementDataMgd
	{
		public int MajorVersion => base.ValueForInt32["mMajorVersion"];

		/// <summary>
		/// Shares the mMajorVersion slot with MajorVersion, so setting this changes what
		/// MajorVersion returns.
		/// </summary>
		[XmlAttribute]
		internal int SerializedMajorVersion
		{
			get
			{
				return base.ValueForInt32["mMajorVersion"];
			}
			set
			{
				base.ValueForInt32["mMajorVersion"] = value;
			}
		}

		public int MinorVersion => base.ValueForInt32["mMinorVersion"];

		[XmlAttribute]
		internal int SerializedMinorVersion
		{
			get
			{
				return base.ValueForInt32["mMinorVersion"];
			}
			set
			{
				base.ValueForInt32["mMinorVersion"] = value;
			}
		}

		public int IncrementalVersion => base.ValueForInt32["mIncrementalVersion"];

		[XmlAttribute]
		internal int SerializedIncrementalVersion
		{
			get
			{
				return base.ValueForInt32["mIncrementalVersion"];
			}
			set
			{
				base.ValueForInt32["mIncrementalVersion"] = value;
			}
		}

		public int UserVersion => base.ValueForInt32["mUserVersion"];

		[XmlAttribute]
		internal int SerializedUserVersion
		{
			get
			{
				return base.ValueForInt32["mUserVersion"];
			}
			set
			{
				base.ValueForInt32["mUserVersion"] = value;
			}
		}

		internal FileVersion()
		{
		}

		internal FileVersion(int major, int minor, int incremental, int user)
		{
			base.ValueForInt32["mMajorVersion"] = major;
			base.ValueForInt32["mMinorVersion"] = minor;
			base.ValueForInt32["mIncrementalVersion"] = incremental;
			base.ValueForInt32["mUserVersion"] = user;
		}

		public static bool operator ==(FileVersion version1, FileVersion version2)
		{
			// object.Equals treats two nulls as equal and one null as unequal; otherwise the
			// Equals override decides.
			return object.Equals(version1, version2);
		}

		public static bool operator !=(FileVersion version1, FileVersion version2)
		{
			return !object.Equals(version1, version2);
		}

		public static bool operator <(FileVersion version1, FileVersion version2)
		{
			if (version1.ValueForInt32["mMajorVersion"] < version2.ValueForInt32["mMajorVersion"])
			{
				return true;
			}
			if (version1.ValueForInt32["mMajorVersion"] > version2.ValueForInt32["mMajorVersion"])
			{
				return false;
			}
			if (version1.ValueForInt32["mMinorVersion"] < version2.ValueForInt32["mMinorVersion"])
			{
				return true;
			}
			return false;
		}

		public static bool operator >(FileVersion version1, FileVersion version2)
		{
			// Swaps the operands of <, so it uses the same major-then-minor comparison.
			return version2 < version1;
		}

		public override bool Equals(object obj)
		{
			// Requires the exact same runtime type, so an instance of a derived type never equals
			// a plain FileVersion.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			FileVersion fileVersion = (FileVersion)obj;
			return MajorVersion == fileVersion.MajorVersion && MinorVersion == fileVersion.MinorVersion && UserVersion == fileVersion.UserVersion;
		}

		public override int GetHashCode()
		{
			// XOR of the same parts that Equals uses, so equal versions hash alike. Different
			// versions can collide, e.g. 1.2.x.0 and 2.1.x.0 both give 3.
			return MajorVersion ^ MinorVersion ^ UserVersion;
		}
	}
}
