/*
 * Holds one workspace configuration entry: a translatable name and the two flags Display and
 * MyWorkspace, each kept in the base element's keyed value stores. Each setter returns early when
 * the value is unchanged and otherwise calls UpdateRevision, so only real changes count as edits.
 * PostProcess registers the stored name with the UIDTable reached through CustomizationSection.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	class WorkspaceConfig : CustomizationElement, IComparer
	{
		internal XlateString SerializedName
		{
			get
			{
				return (XlateString)ValueForXlateString["mWorkSpaceConfigName"];
			}
			set
			{
				ValueForXlateString["mWorkSpaceConfigName"] = value;
			}

		}

		[XmlIgnore]
		public string Name
		{
			get
			{
				return XlateString.ToString(((XlateString)ValueForXlateString["mWorkSpaceConfigName"]));
			}
			set
			{
				// The getter converts the stored XlateString, so an equal string skips both the
				// assignment and the revision bump.
				if (Name == value)
					return;

				// XlateString.Assign gets this element and the current stored string, and its
				// result replaces the stored one.
				ValueForXlateString["mWorkSpaceConfigName"] =
						XlateString.Assign(this, ((XlateString)ValueForXlateString["mWorkSpaceConfigName"]), value);

				UpdateRevision();
			}
		}

		[XmlAttribute]
		public bool Display
		{
			get
			{
				return ValueForBoolean["mWorkspaceConfigDisplay"];
			}
			set
			{
				if (ValueForBoolean["mWorkspaceConfigDisplay"] == value)
					return;

				ValueForBoolean["mWorkspaceConfigDisplay"] = value;

				UpdateRevision();
			}
		}

		[XmlAttribute]
		public bool MyWorkspace
		{
			get
			{
				return ValueForBoolean["mMyWorkspace"];
			}
			set
			{
				if (ValueForBoolean["mMyWorkspace"] == value)
					return;

				ValueForBoolean["mMyWorkspace"] = value;

				UpdateRevision();
			}
		}

		#region Constructors

		public WorkspaceConfig() : base(null)
		{
		}

		public WorkspaceConfig(HeaderSection parent) : base(parent)
		{
			ValueForBoolean["mWorkspaceConfigDisplay"] = false;
			ValueForBoolean["mMyWorkspace"] = false;
		}

		public WorkspaceConfig(HeaderSection parent, string name, bool display, bool myWSFlag) : base(parent)
		{
			// Name goes through its setter, so UpdateRevision runs when the name differs, while
			// the two flags are written straight into storage without a revision bump.
			Name = name;
			ValueForBoolean["mWorkspaceConfigDisplay"] = display;
			ValueForBoolean["mMyWorkspace"] = myWSFlag;
		}
		#endregion

		public int Compare(Object x, Object y)
		{
			WorkspaceConfig xConfig = (WorkspaceConfig)x;
			WorkspaceConfig yConfig = (WorkspaceConfig)y;
			// A null x makes the chain null, so the result is -1 whatever y is; otherwise names
			// compare with String.CompareTo, so "A" against "B" gives a negative value.
			Object obj = xConfig?.Name.CompareTo(yConfig?.Name);
			if (obj != null)
				return Convert.ToInt32(obj);
			else
				return -1;
		}

		#region Postprocessing

		internal override void PostProcess(ElementBase parent)
		{
			base.PostProcess((HeaderSection)parent);

			UIDTable UT = (UIDTable)CustomizationSection.UIDTable;
			//Tell the uidtable about how we are referencing this workspace configuration name
			UT.PostProcessXlateString(ValueForXlateString["mWorkSpaceConfigName"]);

		}
		#endregion

		#region UID
		internal override string GetUIDPrefix()
		{
			// Generated UIDs for these entries start with "ID_WSCFG" followed by UserPrefix().
			return "ID_WSCFG" + UserPrefix();
		}
		#endregion
	}
}
