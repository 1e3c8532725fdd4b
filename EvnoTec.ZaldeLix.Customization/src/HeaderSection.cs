/*
 * Header part of a customization section that owns a common configuration and a workspace
 * collection, both created in either constructor with this header as owner. After loading,
 * PostProcess re-creates either one if it is null and then post-processes both with this header as
 * parent. Modification is reported up to the owning section.
 */
using System.Xml.Serialization;


namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	public class HeaderSection : CustomizationElement
	{
		internal CommonConfiguration CommonConfiguration => (CommonConfiguration)base.ValueForCommonConfiguration["mCommonConfiguration"];

		internal WorkspaceCollection Workspaces => (WorkspaceCollection)base.ValueForWorkspaceCollection["mWorkspaces"];

		[XmlIgnore]
		internal CustomizationSection Parent
		{
			get
			{
				return (CustomizationSection)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		internal FileReferences FileReferences
		{
			get { return (FileReferences)base.ValueForFileReferences["mFileReferences"]; }
			set { base.ValueForFileReferences["mFileReferences"] = value; }
		}


		internal HeaderSection()
			: base(null)
		{
			base.ValueForCommonConfiguration["mCommonConfiguration"] = new CommonConfiguration(this);
			base.ValueForWorkspaceCollection["mWorkspaces"] = new WorkspaceCollection(this);
		}

		internal HeaderSection(CustomizationSection parent)
			: base(parent)
		{
			base.ValueForCommonConfiguration["mCommonConfiguration"] = new CommonConfiguration(this);
			base.ValueForWorkspaceCollection["mWorkspaces"] = new WorkspaceCollection(this);
		}

		internal override void PostProcess(ElementBase parent)
		{
			CustomizationSection customizationSection = (CustomizationSection)parent;
			base.PostProcess(customizationSection);
			// Either member is recreated before post-processing, so code after PostProcess can
			// rely on both being non-null.
			if (CommonConfiguration == null)
			{
				base.ValueForCommonConfiguration["mCommonConfiguration"] = new CommonConfiguration(this);
			}
			CommonConfiguration?.PostProcess(this);
			if (Workspaces == null)
			{
				base.ValueForWorkspaceCollection["mWorkspaces"] = new WorkspaceCollection(this);
			}
			Workspaces?.PostProcessCollection(this);
		}

		public override void SetIsModified()
		{
			// Header changes are flagged on the parent section rather than here; with no parent,
			// nothing is recorded.
			Parent?.SetHeaderSectionIsModified();
		}
	}
}
