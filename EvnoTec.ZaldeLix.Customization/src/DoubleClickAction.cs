using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Defines a double click on a user interface item.
    /// </summary>
    [XmlType]
    public class DoubleClickAction : CustomizationElement
    {
		/// <summary>
		/// When true, setting DxfName does not notify the parent. Constructors set it around their
		/// first DxfName assignment so building an action raises no rename event.
		/// </summary>
		internal bool IsSkipFireDxfNameChange { get; set; }

        /// <summary>
        /// Gets or sets the name of this double-click action.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return XlateString.ToString(this.ValueForXlateString["DoubleClickAction_mName"]);
            }
            set
            {
                // An unchanged value returns early, so the revision is not bumped.
                if (this.Name == value)
                    return;

                this.ValueForXlateString["DoubleClickAction_mName"] = XlateString.Assign(this, this.ValueForXlateString["DoubleClickAction_mName"], value);
                this.UpdateRevision();

            }
        }

        /// <summary>
        /// XML reads and writes the raw XlateString under the element "Name". This setter skips
        /// UpdateRevision, so deserializing does not count as an edit.
        /// </summary>
        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            get
            {
                return this.ValueForXlateString["DoubleClickAction_mName"];
            }
            set
            {
                this.ValueForXlateString["DoubleClickAction_mName"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of this double-click action.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get
            {
                return XlateString.ToString(this.ValueForXlateString["mDescription"]);
            }
            set
            {
                if (this.Description == value)
                    return;

                this.ValueForXlateString["mDescription"] = XlateString.Assign(this, this.ValueForXlateString["mDescription"], value);
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Same raw access as SerializedName, for the "Description" element.
        /// </summary>
        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get
            {
                return this.ValueForXlateString["mDescription"];
            }
            set
            {
                this.ValueForXlateString["mDescription"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of a Dxf (Drawing exchange format) object that this double-click action applies to.
        /// </summary>
        [XmlAttribute]
        public string DxfName
        {
            get
            {
                return this.Str["mDxfname"];
            }
            set
            {
                // This compares against the stored upper-case text. Setting "line" while "LINE" is
                // stored is not equal, so it goes on and bumps the revision. A null value only
                // returns here when the stored name is also null; otherwise ToUpper needs a
                // non-null value.
                if (this.Str["mDxfname"] == value)
                    return;

                // Captured before the overwrite so the change event carries the previous name.
                string oldDxfName = this.DxfName;
                // Stored upper-cased, e.g. "line" becomes "LINE".
                this.Str["mDxfname"] = value.ToUpper();
                this.UpdateRevision();

				if ( !this.IsSkipFireDxfNameChange )
                { 
					this.Parent?.FireDoubleClickDxfNameChanged(this, oldDxfName);
				}
            }
        }

        /// <summary>
        /// Gets or sets the command (<see cref="DoubleClickCmd"/>) that is executed when you double-click a Dxf object.
        /// </summary>
        public DoubleClickCmd DoubleClickCmd
        {
            get
            {
                return this.ValueForDoubleClickCmd["mDoubleclickCmd"];
            }
            set
            {
                if (this.ValueForDoubleClickCmd["mDoubleclickCmd"] == value)
                    return;

                // The old macro ID is read before the replacement so the CUI can move the
                // reference from the old macro to the new one.
                string oldID = this.ValueForDoubleClickCmd["mDoubleclickCmd"]?.MacroID;

                this.ValueForDoubleClickCmd["mDoubleclickCmd"] = value;

                // While parsing, macro references are left untouched; only the stored command and
                // the revision change.
                if (!CustomizationSection.IsParsing)
                {

                    string newId = null;
                    if (this.ValueForDoubleClickCmd["mDoubleclickCmd"] != null)
                        newId = this.ValueForDoubleClickCmd["mDoubleclickCmd"].MacroID;

                    // Skipped when the action is not attached to a section that has a CUI.
                    this.GetCUI()?.UpdateMacroRef(oldID, newId, this);

                }

                this.UpdateRevision();
            }
        }

        #region Parent


        /// <summary>
        /// Gets or sets the MenuGroup that is the parent of this element.
        /// </summary>
        [XmlIgnore]
        public new MenuGroup Parent
        {
            get
            {
                return (MenuGroup)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// For internal use only
        /// </summary>
        [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
        public DoubleClickAction() : base(null) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class. 
        /// </summary>
        /// <param name="parent" type="MenuGroup">
        /// <para>
        /// The MenuGroup that is the parent of this element.
        /// </para>
        /// </param>
        public DoubleClickAction(MenuGroup parent) : this(parent, null, null, null, null, -1) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary> 
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="index" type="int">Index where double click action is to be inserted.</param>
        public DoubleClickAction(MenuGroup parent, int index): this(parent, null,   null, null, null, index) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        public DoubleClickAction(MenuGroup parent, string name): this(parent, name,   null, null, null, -1) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        /// <param name="index" type="int">Index where double click action is to be inserted.</param>
        public DoubleClickAction(MenuGroup parent, string name, int index): this(parent, name, null, null, null, index) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        /// <param name="description" type="string"><para>The description of this double-click action.</para></param>
        /// <param name="dxfname" type="string"><para>The DXF object name that is being configured.</para></param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname): this(parent, name, description, dxfname, null, -1) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        /// <param name="description" type="string"><para>The description of this double-click action.</para></param>
        /// <param name="dxfname" type="string"><para>The DXF object name that is being configured.</para></param>
        /// <param name="index" type="int">Index where double click action is to be inserted.</param>
		public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, int index): this(parent, name, description, dxfname, null, index) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        /// <param name="description" type="string"><para>The description of this double-click action.</para></param>
        /// <param name="dxfname" type="string"><para>The DXF object name that is being configured.</para></param>
        /// <param name="dbMenuMacro" type="MenuMacro"><para>The command that is executed when the item is double-clicked.</para></param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro dbMenuMacro): this(parent, name, description, dxfname, dbMenuMacro, -1) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.  
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="name" type="string"><para>The name of this double-click action.</para></param>
        /// <param name="description" type="string"><para>The description of this double-click action.</para></param>
        /// <param name="dxfname" type="string"><para>The DXF object name that is being configured.</para></param>
        /// <param name="dbMenuMacro" type="MenuMacro"><para>The command that is executed when the item is double-clicked.</para></param>
        /// <param name="index" type="int">Index where double click action is to be inserted.</param>
        public DoubleClickAction(MenuGroup parent, string name, string description, string dxfname, MenuMacro dbMenuMacro, int index): base(parent)
        {
            this.Name = name;
            // Auto-naming applies only when no name was given and a parent exists. This action is
            // not yet in the parent's collection, so only existing siblings are checked.
            if (this.Name == null && this.Parent != null)
            {
                bool allSet = false;
                string newName = null;
                string prefixDoubleClick = LocalDbCuiResources.GetString("IDS_DOUBLE_CLICK");
                int nCnt = 1;
                while (!allSet)
                {
                    // This tries prefix+"1", prefix+"2", and so on. If siblings use the suffixes 1
                    // and 2, the loop settles on 3.
                    newName = prefixDoubleClick + nCnt.ToString();
                    allSet = true;
                    foreach (DoubleClickAction dca in this.Parent.DoubleClickActions)
                    {
                        // Null entries in the collection are tolerated through the
                        // null-conditional access.
                        if (newName == dca?.Name)
                        {
                            allSet = false;
                            break;
                        }
                    }
                    ++nCnt;
                }
                this.Name = newName;
            }

            this.Description = description;
            // Suppresses the parent notification for the initial DXF name; it is reset right
            // after.
            this.IsSkipFireDxfNameChange = true;
            this.DxfName = dxfname;
            this.IsSkipFireDxfNameChange = false;

            // Written straight into the dictionary, which bypasses the DoubleClickCmd setter. No
            // UpdateMacroRef call or revision bump happens here.
            if (dbMenuMacro != null)
                this.ValueForDoubleClickCmd["mDoubleclickCmd"] = new DoubleClickCmd(this, dbMenuMacro);

            if (this.Parent?.DoubleClickActions != null)
            {
                // An index of -1, or one at or past Count, appends instead of inserting.
                if (index > -1 && index < this.Parent.DoubleClickActions.Count)
                {
                    this.Parent.DoubleClickActions.Insert(index, this);
                }
                else
                {
                    this.Parent.DoubleClickActions.Add(this);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="sourceDoubleClickAction" type="DoubleClickAction"><para>The DoubleClickAction element used to initializing this instance.</para></param>
        public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction): this(parent, sourceDoubleClickAction, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DoubleClickAction class.
        /// </summary>
        /// <param name="parent" type="MenuGroup"><para>The MenuGroup that is the parent of this element.</para></param>
        /// <param name="sourceDoubleClickAction" type="DoubleClickAction"><para>The DoubleClickAction element used to initializing this instance.</para></param>
        /// <param name="index" type="int">Index where double click action is to be inserted.</param>
        public DoubleClickAction(MenuGroup parent, DoubleClickAction sourceDoubleClickAction, int index): base(parent)
        {
            // With a null parent or source, nothing is copied and the action joins no collection.
            // The name is copied as is, without the uniqueness loop, so the copy shares the
            // source's name.
            if (this.Parent != null && sourceDoubleClickAction != null)
            {
                this.Name = sourceDoubleClickAction.Name;
                this.Description = sourceDoubleClickAction.Description;
                this.IsSkipFireDxfNameChange = true;
                this.DxfName = sourceDoubleClickAction.DxfName;
                this.IsSkipFireDxfNameChange = false;

                // The DoubleClickCmd copy constructor clones the source macro, so the copy does
                // not share the source's MenuMacro.
                if (sourceDoubleClickAction.DoubleClickCmd != null)
                    this.ValueForDoubleClickCmd["mDoubleclickCmd"] = new DoubleClickCmd(this, sourceDoubleClickAction.DoubleClickCmd);

                if (index > -1 && index < this.Parent.DoubleClickActions.Count)
                {
                    this.Parent.DoubleClickActions.Insert(index, this);
                }
                else
                {
                    this.Parent.DoubleClickActions.Add(this);
                }
            }
        }

        #endregion

        #region Overridables/Virtuals

        // PostProcess
        //
        internal override void PostProcess(ElementBase mr)
        {
            base.PostProcess(mr);

            if (this.DoubleClickCmd != null)
                this.DoubleClickCmd.PostProcess(mr);
        }


		#endregion

        #region IPropertyBag


        /// <summary>
        /// Fills a properties collection with properties of this instance.
        /// </summary>
        /// <param name="propBag"><para>The IPropertyBag instance to fill with properties.</para></param>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag != null)
                propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_DoubleClickAction_PropName_Description"), this.Name);

            if (propBag != null)
                propBag.AddProperty(this, "Description", LocalDbCuiResources.GetString("IDS_Descriptive"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_DoubleClickAction_PropDescription_Description"), this.Description);

            if (propBag != null)
                propBag.AddProperty(this, "DxfName", LocalDbCuiResources.GetString("ZcUd_PropObjectName_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, LocalDbCuiResources.GetString("ZcUd_DoubleClickAction_PropElementID_Description"), this.DxfName);

            string objectNameDescription = LocalDbCuiResources.GetString("ZcUd_DoubleClickAction_PropObjectName_Description");

            // The ElementID entry takes a trailing true argument that the other entries do not
            // pass.
            if (propBag != null)
                propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, objectNameDescription, this.ElementID, true);

            this.addInternalUseProperties(propBag);

        }


        #endregion
        #region Public Methods


        /// <summary>
        /// Instructs the Menu Group pointed by this instance to mark modified state to all items collections.
        /// </summary>
        public override void SetIsModified()
        {
            // This replaces the base upward walk: only the parent's DoubleClickActions collection
            // is marked modified.
            this.Parent?.SetModifiedItems(MenuGroup.ItemsCollection.DoubleClickActions);
        }

        #endregion

        #region Protected Methods


		internal override string GetUIDPrefix()
		{
			// Generated IDs start with "ID_DCA" followed by UserPrefix().
			return "ID_DCA" + this.UserPrefix();
		}

        #endregion

    }
}
