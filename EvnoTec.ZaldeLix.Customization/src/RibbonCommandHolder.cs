/*
 * Base for ribbon items that run either a macro or a ribbon command. Both kinds are kept in one
 * stored ID string, and CommandType decides how that string is read. MacroID returns the string
 * only when CommandType is Macro, while CommandID always returns it; each setter updates
 * CommandType as it writes. An ID set while the section is parsing is typed later by PostProcess,
 * which looks it up in the section's UID table. Copying maps holders, command buttons and plain
 * ribbon buttons onto a macro reference, cloned across sections when needed, or onto a command ID.
 */
using System;
using System.Text;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Represents the command holder.
	/// </summary>
	public abstract class RibbonCommandHolder : RibbonItem, IReference
    {
        #region Internal Properties

        /// <summary>
        /// The setter writes the table directly and does not call UpdateRevision.
        /// </summary>
        internal HolderCommandType CommandType
        {
            get
            {
                return ValueForHolderCommandType["mCommandType"];
            }

            set
            {
                ValueForHolderCommandType["mCommandType"] = value;
            }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets the associated menu macro object, null if not valid.
        /// </summary>
        public MenuMacro MenuMacroReference
        {
            get
            {
                CustomizationSection cs = this.CustomizationSection;
                // Resolves only for a Macro-typed holder that has a section, a UID table, a
                // MenuGroup and a non-empty ID. The UID table entry is cast to MenuMacro.
                if (cs != null && cs.UIDTable != null && this.CommandType == HolderCommandType.Macro &&
                    this.MenuGroup != null && !string.IsNullOrEmpty(this.MacroID))
                    return (MenuMacro)cs.UIDTable[this.MacroID];
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the macro ID.
        /// </summary>
        public string MacroID
        {
            get
            {
                if (this.CommandType != HolderCommandType.Macro)
                    return null;
                return this.Str["RibbonCommandHolder_msCommandId"];
            }

            set
            {
                if (this.Str["RibbonCommandHolder_msCommandId"] != value)
                {
                    string strOldMacroId = null;

                    // The old ID is reported only if it was a macro, so a previous command ID is
                    // never passed on as a replaced macro.
                    if (this.CommandType == HolderCommandType.Macro)
                        strOldMacroId = this.Str["RibbonCommandHolder_msCommandId"];
                    
                    this.Str["RibbonCommandHolder_msCommandId"] = value;
                    // Assigning through MacroID always marks a non-empty ID as a macro; null or ""
                    // resets the type to Undetermined.
                    this.CommandType = string.IsNullOrEmpty(value) ? 
                        HolderCommandType.Undetermined : HolderCommandType.Macro;

                    // During parsing the CUI reference update is skipped and PostProcess registers
                    // references later. Example: changing macro "M1" to "M2" outside parsing calls
                    // UpdateMacroRef("M1", "M2", this).
                    if (!CustomizationSection.IsParsing)
                    {
                        if (this.Parent != null && this.Parent.GetCUI() != null)
                            this.Parent.GetCUI().UpdateMacroRef(strOldMacroId, this.Str["RibbonCommandHolder_msCommandId"], this);
                    }

                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the command ID.
        /// </summary>
        public string CommandID
        {
            get
            {
                return this.Str["RibbonCommandHolder_msCommandId"];
            }

            set
            {
                if (this.Str["RibbonCommandHolder_msCommandId"] != value)
                {
                    // Empty resets the type to Undetermined. A non-empty ID is marked
                    // RibbonCommand only outside parsing; during parsing the type is left for
                    // PostProcess to decide.
                    if (string.IsNullOrEmpty(value))
                        this.CommandType = HolderCommandType.Undetermined;
                    else if (!CustomizationSection.IsParsing)
                        this.CommandType = HolderCommandType.RibbonCommand;

                    this.Str["RibbonCommandHolder_msCommandId"] = value;
                    UpdateRevision();
                }
            }
        }
        #endregion

        /// <summary>
        /// Implements constructor for this class.
        /// </summary>
        /// <param name="parent"></param>
        public RibbonCommandHolder(CustomizationElement parent) : base(parent)
		{
		}

        /// <summary>
        /// Type resolution runs only when the section's menu group has at least one macro group. An
        /// empty ID becomes Undetermined. A non-empty ID not already marked RibbonCommand becomes
        /// Macro and is registered when the UID table contains it. An ID still Undetermined after
        /// that becomes RibbonCommand, while one already typed Macro but missing from the table
        /// stays Macro.
        /// </summary>
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            CustomizationSection cs = this.CustomizationSection;
            bool bValidParent = false;
            if (cs != null && cs.MenuGroup != null && cs.MenuGroup.MacroGroups != null)
                bValidParent = (cs.MenuGroup.MacroGroups.Count > 0);
            if (bValidParent)
            {
                if (string.IsNullOrEmpty(this.Str["RibbonCommandHolder_msCommandId"]))
                    this.CommandType = HolderCommandType.Undetermined;
                else if (this.CommandType != HolderCommandType.RibbonCommand)
                {
                    if (cs.UIDTable != null && cs.UIDTable.Contains(this.Str["RibbonCommandHolder_msCommandId"]))
                    {
                        this.CommandType = HolderCommandType.Macro;
                        CustomizationReference.AddMacroRef(this);
                    }
                    if (this.CommandType == HolderCommandType.Undetermined)
                        this.CommandType = HolderCommandType.RibbonCommand;
                }
            }
        }

        #region Public

        #region Property Browser Implementation
        /// <summary>
        /// Macro properties come first when a macro resolves. The CommandID row reuses the
        /// element-ID label and description and is added only for a non-null bag.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
		{
            if (this.MenuMacroReference != null && this.MenuMacroReference.macro != null)
                this.MenuMacroReference.macro.addProperties(propBag, true, true);

            // Element ID
			string description = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropElementID_Description");

            if (propBag != null)
            {
                propBag.AddProperty(this, "CommandID",
                    LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
                    typeof(string), Util.PROP_CAT_Advanced,
                    description,
                    CommandID, true);
            }
        }
		#endregion

		/// <summary>
		/// The holder keeps no modified state of its own here: the call is forwarded to the parent
		/// and does nothing without one.
		/// </summary>
		override public void SetIsModified()
		{
			if (this.Parent != null)
				this.Parent.SetIsModified();
		}

		/// <summary>
		/// After the base copy, the source decides the command. A Macro-typed holder is copied
		/// through its resolved macro, and any other holder has its ID and type copied as they are.
		/// A RibbonCommandButton is copied through its macro, and a RibbonButton's Id becomes the
		/// CommandID. Other sources get only the base copy.
		/// </summary>
		public override void CopyFrom(RibbonItem source)
		{
			base.CopyFrom(source);
			if (source != null && 
				(source is RibbonCommandHolder || source is RibbonButton || source is RibbonCommandButton))
			{
				RibbonCommandHolder castSourceCommandHolder = source as RibbonCommandHolder;
				if (castSourceCommandHolder != null)
				{
					if (castSourceCommandHolder.CommandType == HolderCommandType.Macro)
						this.CopyFrom(castSourceCommandHolder.MenuMacroReference);
					else
					{
						this.CommandID = castSourceCommandHolder.CommandID;
						// Set after CommandID so the source's type overrides whatever the
						// CommandID setter inferred, including during parsing.
						this.CommandType = castSourceCommandHolder.CommandType;
					}
				}
				else
				{
					RibbonCommandButton castSourceCmdBtn = source as RibbonCommandButton;
					if (castSourceCmdBtn != null)
						this.CopyFrom(castSourceCmdBtn.MenuMacroReference);
					else if (source is RibbonButton)
						this.CommandID = (source as RibbonButton).Id;
				}
			}
		}

		/// <summary>
		/// Within the same section the macro's own ElementID is used. From another section the
		/// macro is first cloned in and the clone's ID taken; MacroID stays unchanged if cloning
		/// yields null. A null macro does nothing.
		/// </summary>
		public void CopyFrom(MenuMacro macro)
		{
			if (macro != null)
			{
				if (macro.CustomizationSection != null && CustomizationSection != null &&
					macro.CustomizationSection != this.CustomizationSection)
				{
					MenuMacro newMacro = this.CustomizationSection.CloneMenuMacro(macro, true);
					if (newMacro != null)
						this.MacroID = newMacro.ElementID;
				}
				else
					this.MacroID = macro.ElementID;
			}
		}

        /// <summary>
        /// base.Replace runs before the type check, so a non-holder element has already replaced
        /// the base state when InvalidCastException is thrown.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);

            RibbonCommandHolder newElement = element as RibbonCommandHolder;
            if (newElement == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

            this.CopyProperties(newElement);
        }

        /// <summary>
        /// Same source-to-command mapping as CopyFrom without the base copy. Replace calls it.
        /// </summary>
        private void CopyProperties(RibbonItem source)
        {
            if (source != null && (source is RibbonCommandHolder ||
                source is RibbonButton || source is RibbonCommandButton))
            {
                if (source is RibbonCommandHolder)
                {
                    RibbonCommandHolder castSourceCommandHolder = source as RibbonCommandHolder;
                    if (castSourceCommandHolder.CommandType == HolderCommandType.Macro)
                        this.CopyFrom(castSourceCommandHolder.MenuMacroReference);
                    else
                    {
                        this.CommandID = castSourceCommandHolder.CommandID;
                        this.CommandType = castSourceCommandHolder.CommandType;
                    }
                }
                else if (source is RibbonCommandButton)
                    this.CopyFrom((source as RibbonCommandButton).MenuMacroReference);
                else if (source is RibbonButton)
                    this.CommandID = (source as RibbonButton).Id;
            }
        }
        #endregion
    }
}
