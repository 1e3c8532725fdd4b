using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// 
	/// Revision class allows versioning/revisioning of the CUI customization UI
	/// 
	/// </summary>
	[XmlType]
	internal sealed class Revision : ElementDataMgd
	{
		#region Properties

		public int MajorVersion
		{
			get
			{
				return ValueForInt32["Rev_mMajorVersion"];
			}
		}

		/// <summary>
		/// The Serialized* properties read and write the same keys as their public counterparts.
		/// MajorVersion, MinorVersion and UserVersion have no setter, so in this class those keys
		/// are written only here and by the constructors.
		/// </summary>
		[XmlAttribute]
		internal int SerializedMajorVersion 
		{
			get
			{
				return ValueForInt32["Rev_mMajorVersion"];
			}
			set
			{
				ValueForInt32["Rev_mMajorVersion"] = value;
			}
		}

		public int MinorVersion
		{
			get
			{
				return ValueForInt32["Rev_mMinorVersion"];
			}
		}

		[XmlAttribute]
		internal int SerializedMinorVersion 
		{
			get
			{
				return ValueForInt32["Rev_mMinorVersion"];
			}
			set
			{
				ValueForInt32["Rev_mMinorVersion"] = value;
			}
		}

		public int UserVersion
		{
			get
			{
				return ValueForInt32["Rev_mUserVersion"];
			}
		}

		[XmlAttribute]
		internal int SerializedUserVersion 
		{
			get
			{
				return ValueForInt32["Rev_mUserVersion"];
			}
			set
			{
				ValueForInt32["Rev_mUserVersion"] = value;
			}
		}

		public int UpdateVersion
		{
			get
			{
				return ValueForInt32["Rev_mUpdateVersion"];
			}
			set
			{
				ValueForInt32["Rev_mUpdateVersion"] = value;
			}
		}

		[XmlAttribute]
		internal int SerializedUpdateVersion 
		{
			get
			{
				return ValueForInt32["Rev_mUpdateVersion"];
			}
			set
			{
				ValueForInt32["Rev_mUpdateVersion"] = value;
			}
		}

		public UpdateType UpdateType
		{
			get
			{
				return ValueForUpdateType["Rev_mUpdateType"];
			}
			set
			{
				ValueForUpdateType["Rev_mUpdateType"] = value;
			}
		}

		[XmlAttribute]
		internal UpdateType SerializedUpdateType 
		{
			get
			{
				return ValueForUpdateType["Rev_mUpdateType"];
			}
			set
			{
				ValueForUpdateType["Rev_mUpdateType"] = value;
			}
		}

		public string UpdateSource
		{
			get
			{
				return Str["Rev_mUpdateSource"];
			}
			set
			{
				Str["Rev_mUpdateSource"] = value;
			}
		}

		[XmlAttribute]
		internal string SerializedUpdateSource 
		{
			get
			{
				return Str["Rev_mUpdateSource"];
			}
			set
			{
				Str["Rev_mUpdateSource"] = value;
			}
		}
		#endregion

		/// <summary>
		/// 
		/// Default Constructor
		/// 
		/// </summary>
		internal Revision():
			base()
		{
		}

		/// <summary>
		/// 
		/// Constructor
		/// 
		/// </summary>
		public Revision(int major, int minor, int user)
		{
			ValueForInt32["Rev_mMajorVersion"] = major;
			ValueForInt32["Rev_mMinorVersion"] = minor;
			ValueForInt32["Rev_mUserVersion"] = user;
		}

        /// <summary>
        /// 
        /// Copy Constructor
        /// 
        /// </summary>
        public Revision(Revision rever)
        {
            // Copies the four numeric parts. UpdateType and UpdateSource keep their defaults, so
            // the copy equals the source only when the source's UpdateType is also the default.
            ValueForInt32["Rev_mMajorVersion"] = rever.MajorVersion;
            ValueForInt32["Rev_mMinorVersion"] = rever.MinorVersion;
            ValueForInt32["Rev_mUserVersion"] = rever.UserVersion;
            ValueForInt32["Rev_mUpdateVersion"] = rever.UpdateVersion;
        }

		/// <summary>
		/// 
		/// Constructor helper - convenience constructor using a version
		/// 
		/// </summary>
		public Revision(Version ver)
		{
			// Goes through the Compatibility setter, which fills major, minor and user. The update
			// parts keep their defaults.
			Compatibility = ver;
		}

		#region Properties
		/// <summary>
		/// 
		/// Get/Set the Zcad compatible version
		/// 
		/// </summary>
		public Version Compatibility
		{
			get
			{
				//
				// the following version dictionary is hard-coded and WILL NEED to expand as more
				// versions are added and supported by the CUI.
				//
				// IMPORTANT!: Version Major/Minor do NOT MATCH each other 
				//			   - each Zcadversion has a unique combination of major + minor version numbers
				//			   - there are no duplicates BUT there are gaps
				//
				VersionInfo[] verInfo = HardCodedVersionInfo;

				// Looks up by major and minor only, so the user and update parts never affect the
				// result. A pair not in the table, such as 17.3, yields Version.Unknown.
				foreach (VersionInfo v in verInfo)
				{
					if (v.MajorVersion == ValueForInt32["Rev_mMajorVersion"] && v.MinorVersion == ValueForInt32["Rev_mMinorVersion"])
						return v.ZcadVersion;
				}

				return Version.Unknown;
			}
			set
			{
				// 
				// special case - the current version takes the running version numbers
				//
				if (value == Version.CurrentVersion)
				{
					ValueForInt32["Rev_mMajorVersion"] = CustomizationSection.CurrMajorVer;
					ValueForInt32["Rev_mMinorVersion"] = CustomizationSection.CurrMinorVer;
					// User version is 0 in the build environment and 1 otherwise; the table branch
					// below follows the same rule.
					ValueForInt32["Rev_mUserVersion"] = CustomizationSection.IsBldEnv() ? 0 : 1;
				}
				else
				{
					//
					// The following version dictionary is hard-coded and WILL NEED to expand as more
					// versions are added and supported by the CUI.
					//
					// IMPORTANT!: Version Major/Minor do NOT MATCH each other 
					//			   - each Zcadversion has a unique combination of major + minor version numbers
					//			   - there are no duplicates BUT there are gaps
					//
					VersionInfo[] verInfo = HardCodedVersionInfo;

					foreach (VersionInfo v in verInfo)
					{
						// A version absent from the table leaves all three fields unchanged. Every
						// table entry has a distinct version, so at most one entry matches.
						if (v.ZcadVersion == value)
						{
							ValueForInt32["Rev_mMajorVersion"] = v.MajorVersion;
							ValueForInt32["Rev_mMinorVersion"] = v.MinorVersion;
							ValueForInt32["Rev_mUserVersion"] = CustomizationSection.IsBldEnv() ? 0 : 1;
						}
					}
				}
			}
		}

		#endregion

		#region Helper Methods

		// 
		// this is a hardcoded dictionary of versions along with the associated major/minor version #s
		//
		// WARNING!: This dictionary MUST grow as new versions are released, ADD IT!
		//
		private static readonly VersionInfo[] HardCodedVersionInfo =
		{
							new VersionInfo() {MajorVersion=16, MinorVersion=2, ZcadVersion=Version.TwoThousandSix },
							new VersionInfo() {MajorVersion=17, MinorVersion=0, ZcadVersion=Version.TwoThousandSeven},
							new VersionInfo() {MajorVersion=17, MinorVersion=1, ZcadVersion=Version.TwoThousandEight},
							new VersionInfo() {MajorVersion=17, MinorVersion=2, ZcadVersion=Version.TwoThousandNine},
							new VersionInfo() {MajorVersion=18, MinorVersion=0, ZcadVersion=Version.TwoThousandTen},
							new VersionInfo() {MajorVersion=18, MinorVersion=1, ZcadVersion=Version.TwoThousandEleven},
							new VersionInfo() {MajorVersion=18, MinorVersion=2, ZcadVersion=Version.TwoThousandTwelve},
							new VersionInfo() {MajorVersion=19, MinorVersion=0, ZcadVersion=Version.TwoThousandThirteen},
							new VersionInfo() {MajorVersion=19, MinorVersion=1, ZcadVersion=Version.TwoThousandFourteen},
							new VersionInfo() {MajorVersion=20, MinorVersion=0, ZcadVersion=Version.TwoThousandFifteen},
							new VersionInfo() {MajorVersion=20, MinorVersion=1, ZcadVersion=Version.TwoThousandSixteen},
							new VersionInfo() {MajorVersion=21, MinorVersion=0, ZcadVersion=Version.TwoThousandSeventeen},
							new VersionInfo() {MajorVersion=22, MinorVersion=0, ZcadVersion=Version.TwoThousandEighteen},
							new VersionInfo() {MajorVersion=23, MinorVersion=0, ZcadVersion=Version.TwoThousandNineteen },
							new VersionInfo() {MajorVersion=23, MinorVersion=1, ZcadVersion=Version.TwoThousandTwenty },
							new VersionInfo() {MajorVersion=24, MinorVersion=0, ZcadVersion=Version.TwoThousandTwentyOne },
							new VersionInfo() {MajorVersion=24, MinorVersion=1, ZcadVersion=Version.TwoThousandTwentyTwo },
							new VersionInfo() {MajorVersion=24, MinorVersion=2, ZcadVersion=Version.TwoThousandTwentyThree },
		};

		/// <summary>
		/// 
		/// Not== operator
		/// 
		/// </summary>
		public static bool operator !=(Revision version1, Revision version2)
		{
			return (!Equals(version1, version2));
		}

		/// <summary>
		/// 
		/// Equals operator
		/// 
		/// </summary>
		public static bool operator ==(Revision version1, Revision version2)
		{
			// Calls the static object.Equals. It returns true for two nulls and false when only
			// one is null, before the override runs. This also keeps the "revision == null" check
			// in Equals from recursing back into the override.
			return (Equals(version1, version2));
		}

		/// <summary>
		/// 
		/// Less Than Operator
		/// 
		/// </summary>
		public static bool operator <(Revision version1, Revision version2)
		{
			int value1 = (version1.ValueForInt32["Rev_mMajorVersion"] << 24) |
							(version1.ValueForInt32["Rev_mMinorVersion"] << 16) |
							(version1.ValueForInt32["Rev_mUserVersion"] << 8) |
							 version1.ValueForInt32["Rev_mUpdateVersion"];
			int value2 = (version2.ValueForInt32["Rev_mMajorVersion"] << 24) |
							(version2.ValueForInt32["Rev_mMinorVersion"] << 16) |
							(version2.ValueForInt32["Rev_mUserVersion"] << 8) |
							version2.ValueForInt32["Rev_mUpdateVersion"];

			return value1 < value2;
		}

		/// <summary>
		/// 
		/// Greater Than Operator
		/// 
		/// </summary>
		public static bool operator >(Revision version1, Revision version2)
		{
			// Defined through < so both operators agree. Neither holds for revisions that differ
			// only in UpdateType.
			return version2 < version1;
		}

		/// <summary>
		/// 
		/// Compare
		/// 
		/// </summary>
		public override bool Equals(object obj)
		{
			Revision revision = obj as Revision;
			if (revision == null)
				return false;

			// All five fields take part, but UpdateSource does not, so revisions that differ only
			// in source compare equal.
			return (MajorVersion == revision.MajorVersion &&
					MinorVersion == revision.MinorVersion &&
					UserVersion == revision.UserVersion &&
					UpdateVersion == revision.UpdateVersion &&
					UpdateType == revision.UpdateType);
		}

		/// <summary>
		/// 
		/// Get hash code for Revision
		/// 
		/// </summary>
		public override int GetHashCode()
		{
			// XORs the same fields Equals compares, so equal revisions always hash alike. Swapped
			// values collide: major 1, minor 2 hashes the same as major 2, minor 1.
			return (MajorVersion ^
					MinorVersion ^
					UserVersion ^
					UpdateVersion ^
					Convert.ToInt32(UpdateType));
		}

		#endregion

		/// <summary>
		/// for data binding versionInfo
		/// </summary>
		private class VersionInfo
		{
			public int MajorVersion { get; set; }
			public int MinorVersion { get; set; }
			public Version ZcadVersion { get; set; }
		}
	}
}
