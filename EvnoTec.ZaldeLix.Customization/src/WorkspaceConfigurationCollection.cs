/*
 * Holds the ordered list of WorkspaceConfig entries, which XML serialization fills from
 * WorkspaceConfig elements, under a HeaderSection parent. PostProcess hands that parent to each
 * non-null entry, and indexOf finds an entry by name, ignoring case under the current culture, and
 * returns -1 when none matches.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	class WorkspaceConfigurationCollection : ElementBase
	{
		[XmlElement("WorkspaceConfig", typeof(WorkspaceConfig))]
		public ArrayList WorkspaceConfigs
		{
			get
			{
				return (ArrayList)ValueForArrayList["mWorkspaceConfigs"];
			}
		}

		[XmlIgnore]
		public new HeaderSection Parent
		{
			get
			{
				return (HeaderSection)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}



		#region Constructors
		public WorkspaceConfigurationCollection() : base(null)
		{
			ValueForArrayList["mWorkspaceConfigs"] = new ArrayList();
		}

		public WorkspaceConfigurationCollection(HeaderSection parent) : base(parent)
		{
			ValueForArrayList["mWorkspaceConfigs"] = new ArrayList();
		}
		#endregion


		#region Postprocessing

		internal override void PostProcess(ElementBase parent)
		{
			base.PostProcess((HeaderSection)parent);

			foreach (WorkspaceConfig WC in WorkspaceConfigs)
			{
				if (WC != null)
					WC.PostProcess(Parent);
			}

		}
		#endregion
		internal int indexOf(string wsName)
		{
			if (WorkspaceConfigs == null)
				return -1;
			for (int i = 0; i < WorkspaceConfigs.Count; ++i)
			{
				// An entry that is not a WorkspaceConfig yields a null name, which matches only a
				// null wsName.
				if (String.Compare((WorkspaceConfigs[i] as WorkspaceConfig)?.Name, wsName, StringComparison.CurrentCultureIgnoreCase) == 0)
					return i;
			}
			return -1;
		}
	}
}
