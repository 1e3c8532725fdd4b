namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using JalraFen;

	/// <summary>
	/// A class representing a user interface element.
	/// </summary>
	/// <remarks>
	/// This class is used to represent the ribbon user interface in the
	/// menu file (cui).
	/// Objects of this class cannot be directly created.
	/// Instead, they are created by the CustomizationSection object.
	/// </remarks>
	public class RibbonRoot : CustomizationElement
	{
		#region Internal Properties
		/// <summary>
		/// Null when the parent is missing or is not a MenuGroup, so callers must allow for null.
		/// </summary>
		internal MenuGroup MenuGroup
		{
			get { return this.Parent as MenuGroup; }
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Gets the RibbonTabSourceCollection.  A RibbonTabSourceCollection
		/// is a collection of RibbonTabSources.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTabSourceCollection RibbonTabSources
		{
			get
			{
				// The collection is created on first read and kept in the value store. Reading
				// this property always leaves a collection behind, even an empty one.
				if (ValueForRibbonTabSourceCollection["RibbonRoot_mRibbonTabs"] == null)
				{
					ValueForRibbonTabSourceCollection["RibbonRoot_mRibbonTabs"] = new RibbonTabSourceCollection(this);
				}

				return ValueForRibbonTabSourceCollection["RibbonRoot_mRibbonTabs"];
			}
		}

		/// <summary>
		/// Gets the RibbonPanelSourceCollection.  A RibbonPanelSourceCollection
		/// is a collection of RibbonPanelSources.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonPanelSourceCollection RibbonPanelSources
		{
			get
			{
				if (ValueForRibbonPanelSourceCollection["RibbonRoot_mRibbonPanels"] == null)
				{
					ValueForRibbonPanelSourceCollection["RibbonRoot_mRibbonPanels"] = new RibbonPanelSourceCollection(this);
				}

				return ValueForRibbonPanelSourceCollection["RibbonRoot_mRibbonPanels"];
			}
		}

		/// <summary>
		/// Gets the RibbonTabSelectorCollection.  A RibbonTabSelectorCollection is
		/// a collection of RibbonTabSelectors.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTabSelectorCollection RibbonTabSelectors
		{
			get
			{
				if (ValueForRibbonTabSelectorCollection["RibbonTabSelectorCollection"] == null)
				{
					ValueForRibbonTabSelectorCollection["RibbonTabSelectorCollection"] = new RibbonTabSelectorCollection(this);
				}

				return ValueForRibbonTabSelectorCollection["RibbonTabSelectorCollection"];
			}
		}
		#endregion

		#region Constructors / Destructors

		internal RibbonRoot(MenuGroup dbMenuGroup)
			: base(dbMenuGroup)
		{
		}

		#endregion

		#region Implementation
		internal override void PostProcess(ElementBase parent)
		{
			base.PostProcess(parent);

			// This checks the value store rather than the property, so post-processing never
			// creates empty collections that were not loaded.
			if (ValueForRibbonTabSourceCollection["RibbonRoot_mRibbonTabs"] != null)
				ValueForRibbonTabSourceCollection["RibbonRoot_mRibbonTabs"].PostProcessCollection(this);
			if (ValueForRibbonPanelSourceCollection["RibbonRoot_mRibbonPanels"] != null)
				ValueForRibbonPanelSourceCollection["RibbonRoot_mRibbonPanels"].PostProcessCollection(this);
			if (ValueForRibbonTabSelectorCollection["RibbonTabSelectorCollection"] != null)
				ValueForRibbonTabSelectorCollection["RibbonTabSelectorCollection"].PostProcessCollection(this);
		}

		/// <remarks>
		/// This method is called automatically by any element when one of its
		/// properties has changed.  It allows container elements to know
		/// that their contents might have been modified and will need to be saved.
		/// </remarks>
		public override void SetIsModified()
		{
			MenuGroup menuGroup = this.Parent as MenuGroup;
			// Base is not called. Only the parent menu group's RibbonRoot items are flagged, and
			// nothing happens when the parent is not a MenuGroup.
			if (this.Parent != null && this.Parent is MenuGroup)
			{
				menuGroup.SetModifiedItems(MenuGroup.ItemsCollection.RibbonRoot);
			}
		}
		#endregion

		#region Find
		/// <summary>
		/// Finds a tab source element in the RibbonTabSourceCollection associated with this RibbonRoot.
		/// </summary>
		/// <param name="id">
		/// The id of the element you wish to find.
		/// </param>
		/// <returns>
		/// The RibbonTabSource from the RibbonTabSourceCollection.  Returns null if not found.
		/// </returns>
		public RibbonTabSource FindTab(string id)
		{
			// Ids match ordinally and case-sensitively, and the first match in collection order
			// wins. A null entry compares as non-equal and is skipped.
			if (string.IsNullOrEmpty(id)) return null;
			foreach (RibbonTabSource tabSource in RibbonTabSources)
			{
				if (string.CompareOrdinal(id, tabSource?.ElementID) == 0)
				{
					return tabSource;
				}
			}

			return null;
		}
		/// <summary>
		/// Finds a tab source element in the RibbonTabSourceCollection associated with this RibbonRoot. 
		/// </summary>
		/// <param name="ribbonTabAlias">The name of the alias tab you wish to find.</param>
		/// <returns>
		/// The RibbonTabSource from the RibbonTabSourceCollection.  Returns null if not found.
		/// </returns>
		public RibbonTabSource FindTabWithAlias(string ribbonTabAlias)
		{
			if (string.IsNullOrEmpty(ribbonTabAlias))
			{
				return null;
			}
			//////////////////////////////////////////////////////////////////////////////
			// Strip the menu group prefix from a qualified alias.
			//////////////////////////////////////////////////////////////////////////////
			if (ribbonTabAlias.Contains("."))
			{
				if (!ribbonTabAlias.StartsWith(CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase))
				{
					return null;
				}
				ribbonTabAlias = ribbonTabAlias.Substring(CustomizationSection.MenuGroupName.Length + 1);
			}

			foreach (RibbonTabSource tab in RibbonTabSources)
			{
				if (tab == null) continue;
				if (tab.Aliases != null)
				{
					foreach (string str in tab.Aliases)
					{
						// Aliases match without regard to case, unlike FindTab, which compares ids
						// ordinally.
						if (Util.IsEqualNoCase(str, ribbonTabAlias))
						{
							return tab;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Finds a ribbon button in the RibbonPanelSourceCollection.  This method
		/// searches the items of each panel source for a button whose text or
		/// macro id is an exact match of the id string.  It will not find
		/// buttons that specify one of the macros in the menu file
		/// using macro syntax as the button's Id (for example, the string
		/// "^C^C_Line" will not be found).
		/// </summary>
		/// <param name="id">
		/// The text of the string to find.
		/// </param>
		/// <returns>
		/// The element that was found.  If the element doesn't
		/// exist in the panel collection, this method returns null.
		/// </returns>
		public RibbonItem FindButton(string id)
		{
			if (!string.IsNullOrEmpty(id))
			{
				foreach (RibbonPanelSource panelSource in RibbonPanelSources)
				{
					// Panels and their items are searched in order, and the first hit is returned.
					// A RibbonButton is matched on its Text, and a RibbonCommandButton on its
					// MacroID.
					foreach (RibbonItem item in panelSource.Items)
					{
						if (item is RibbonButton && string.CompareOrdinal(id, (item as RibbonButton).Text) == 0)
						{
							return item as RibbonItem;
						}
						else if (item is RibbonCommandButton && string.CompareOrdinal(id, (item as RibbonCommandButton).MacroID) == 0)
						{
							return item as RibbonItem;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Finds a panel source element in the RibbonPanelSourceCollection.  This method
		/// searches the RibbonPanelSourceCollection for an
		/// element that contains the id.  This method will only find panel source
		/// elements that have an id that is an exact match of the id string.
		/// </summary>
		/// <param name="id">
		/// The text of the string to find.
		/// </param>
		/// <returns>
		/// The RibbonPanelSource element that was found.  If the element doesn't
		/// exist in the panel collection, this method returns null.
		/// </returns>
		public RibbonPanelSource FindPanel(string id)
		{
			if (string.IsNullOrEmpty(id)) return null;

			foreach (RibbonPanelSource panelSource in RibbonPanelSources)
			{
				// A null panel source compares as non-equal, so it is skipped rather than
				// dereferenced.
				if (string.CompareOrdinal(id, panelSource?.ElementID) == 0)
				{
					return panelSource;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds a panel source element in the RibbonPanelSourceCollection.
		/// </summary>
		/// <param name="ribbonPanelAlias">
		/// The text of the panel source alias to find.
		/// </param>
		/// <returns>
		/// The RibbonPanelSource element that was found.  If the element doesn't
		/// exist in the panel collection, this method returns null.
		/// </returns>
		public RibbonPanelSource FindPanelWithAlias(string ribbonPanelAlias)
		{
			if (string.IsNullOrEmpty(ribbonPanelAlias))
			{
				return null;
			}

			foreach (RibbonPanelSource panelSource in RibbonPanelSources)
			{
				// Null entries and panels without aliases are skipped. The alias is used as given,
				// with no menu group prefix stripping as in FindTabWithAlias.
				if (panelSource == null) continue;
				if (panelSource.Aliases != null)
				{
					foreach (string str in panelSource.Aliases)
					{
						if (Util.IsEqualNoCase(str, ribbonPanelAlias))
						{
							return panelSource;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Finds a panel source element in the cui file whose menu group
		/// matches sMenuGroupName.
		/// If the panelSource item specified by sId is not found, it will return null.
		/// </summary>
		/// <param name="cuiFiles">
		/// The cui files to search.
		/// </param>
		///
		/// <param name="sMenuGroupName">
		/// The name of the panelSource menugroup
		/// </param>
		///
		/// <param name="sId">
		/// The text of the string to find.
		/// </param>
		/// <returns>
		/// The RibbonPanelSource element that was found.  If the element doesn't
		/// exist in the panel collection, this method returns null.
		/// </returns>
		public static RibbonPanelSource FindPanelSource(Collection<CustomizationSection> cuiFiles, string sMenuGroupName, string sId)
		{
			// Menu group names compare ordinally, so case matters. Only the first matching section
			// is searched; if its FindPanel returns null, later sections are not tried.
			if (string.IsNullOrEmpty(sMenuGroupName))
			{
				return null;
			}

			foreach (CustomizationSection cus in cuiFiles)
			{
				if (String.CompareOrdinal(cus?.MenuGroupName, sMenuGroupName) == 0)
				{
					return cus?.MenuGroup?.RibbonRoot?.FindPanel(sId);
				}
			}

			return null;
		}

		/// <summary>
		/// Remove a RibbonPanelSource from the current cui file as well as
		/// all the references to panel source in the tab sources and the 
		/// workspace if there's one.
		/// </summary>
		/// <param name="panelSource">
		/// The RibbonPanelSource to remove.
		/// </param>
		public void RemovePanel(RibbonPanelSource panelSource)
		{
			// Removal happens only when the section's ribbon root exposes tab sources. Otherwise
			// nothing is removed, not even the panel itself.
			if (panelSource == null || RibbonPanelSources == null ||
				CustomizationSection?.MenuGroup?.RibbonRoot?.RibbonTabSources == null)
			{
				return;
			}

			//////////////////////////////////////////////////////////////////////////////
			// Remove the panel source from this cui file.
			//////////////////////////////////////////////////////////////////////////////
			RibbonPanelSources.Remove(panelSource);

			//////////////////////////////////////////////////////////////////////////////
			// Remove references to this panel, if any, from each tab source in this cui.
			//////////////////////////////////////////////////////////////////////////////

			foreach (RibbonTabSource tabSource in this.CustomizationSection.MenuGroup.RibbonRoot.RibbonTabSources)
			{
				// The references searched are those in the tab sources of the section's menu group
				// ribbon root, matched by the panel's ElementID.
				RibbonPanelSourceReference panelRef = tabSource?.Find(panelSource.ElementID);
				if (panelRef == null)
				{
					continue;
				}

				if (this.MenuGroup?.CustomizationSection?.Workspaces == null)
				{
					continue;
				}

				tabSource.Items?.Remove(panelRef);

				/////////////////////////////////////////////////////////////////////////
				// Remove the reference in each workspace, too
				////////////////////////////////////////////////////////////////////////
				foreach (Workspace wks in this.MenuGroup.CustomizationSection.Workspaces)
				{
					// A workspace tab reference is located by the tab's menu group name plus its
					// ElementID. Workspaces without that tab are skipped.
					WSRibbonTabSourceReference tabRef = wks?.WorkspaceRibbonRoot?.FindTabReference(tabSource.MenuGroup?.Name, tabSource.ElementID);

					if (tabRef == null)
					{
						continue;
					}

					WSRibbonPanelSourceReference removeRef = tabRef.Find(panelSource.ElementID);
					if (removeRef != null)
					{
						tabRef.Panels?.Remove(removeRef);
					}
				}
			}

		}

		#endregion

	}
}
