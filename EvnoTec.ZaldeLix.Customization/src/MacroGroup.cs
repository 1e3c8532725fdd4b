using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Macrogroups are primarily used for grouping related macros together for easy
	/// access to commonly chosen macros.  This also gives access to the MenuMacros
	/// within the menu group.</summary>
	[XmlType]
	public class MacroGroup : ElementBase
	{
		/// <summary>
		/// The Name of the macrogroup must be unique.  Currently all references
		/// are based off the name of the macrogroup so it is important that 
		/// there are no name collisions.</summary>
		/// <value>Gets or sets the name of the macrogroup.</value>
		[XmlAttribute(DataType = "ID")]
		public string Name 
		{
			get 
			{
				return this.Str["mMacroGroupName"];
			}
			set
			{
				this.Str["mMacroGroupName"] = value;
			}
		}

		/// <summary>
		/// Determines if the macro group is read only or not.  ACAD is unable
		/// to modify any class A macro groups. Class Z is special case of Class A </summary>
		/// <value>Sets or returns a string either a null or a "A" or a "Z"</value>
		internal string Citizen
		{
			get
			{
				return this.Str["mCitizen"];
			}
			set
			{
				this.Str["mCitizen"] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the parent.
		/// </summary>
		[XmlIgnore]
		public MenuGroup Parent
		{
			get
			{
				return (MenuGroup) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}
 

		/// <summary>
		/// Gets or sets the menumacros.
		/// </summary>
		[XmlElement("MenuMacro", typeof(MenuMacro))]
		public MenuMacroCollection MenuMacros { get; } = new MenuMacroCollection();

		internal MacroGroup() : base(null)
		{
		}	

    /// <summary>
    /// Constructor  </summary>
    /// <param name="name">/name= </param>
    /// <param name="parent">/Parent= </param>
		public MacroGroup(string name, MenuGroup parent) : this(name, false, parent)
		{
		}

		internal MacroGroup(string name, bool classZ, MenuGroup parent) : base(parent)
		{
			// A null name falls back to CustWrap.UserMacroGrp, the default user group name.
			this.Name = name ?? CustWrap.UserMacroGrp;

			// Only class Z is marked here. Otherwise Citizen stays unset and IsClassA returns
			// false.
			if(classZ)
			{
				this.Citizen = "Z";
			}
			
			// The group registers itself with its parent. Outside parsing, that add throws
			// ArgumentException when the parent already has a group of the same name, compared
			// case-insensitively. With no parent the group stays detached.
			this.Parent?.MacroGroups?.Add(this);
		} 

		/// <summary>
		/// Given a Menu Macro will add it to the collection within the macro group </summary>
		/// <param name="menuMac">The MenuMacro to add</param>
		public void AddMacro(MenuMacro menuMac)
		{
			if(menuMac == null)
			{
				return;
			}
			// Outside parsing, MenuMacroCollection.Add ignores an instance it already holds.
			// Parent is still set below either way.
			this.MenuMacros?.Add(menuMac);
			
			menuMac.Parent = this;
		}
	

		public MenuMacro CreateMenuMacro(string name, string command, string tag)
		{
			return CreateMenuMacro(name, command, tag, null, MacroType.Any, null, null, null);
		}

		/// <summary>
		/// Creates a new CreateMenuMacro with the specified parameters. </summary>
		/// <param name="name">Name displayed in the application</param>
		/// <param name="command">command string invoked by the application</param>
		/// <param name="tag">Tag corresponding tags</param>
		/// <param name="help">Tooltip help</param>
		/// <param name="macroType">Type of the command Drawing, noDrawing, any, or drawing edit</param>
		/// <param name="smallImage">filename of the small image to use</param>
		/// <param name="largeImage">filename of the large image to use</param>
		/// <param name="labelId">Maintains id for the tags during 2D to 3D Migration / conversion.</param>
		/// <returns>Returns a new MenuMacro</returns>
		public MenuMacro CreateMenuMacro(string name, string command, string tag, string help, MacroType macroType, string smallImage, string largeImage, string labelId)
		{
			return new MenuMacro(this, name, command, tag, help, macroType, smallImage, largeImage, labelId); 
		}


		/// <summary>
		/// Accessor for checking wether the macrogroup is in fact a Class A MacroGroup </summary>
		/// <returns>Returns a boolean which is true if the group is in fact Class A, false 
		/// if not. Class Z is special case of Class A </returns>
		public bool IsClassA()
		{
			// Class Z counts as class A. A null Citizen or any other value is neither.
			if(null != this.Citizen && (this.Citizen == "A" || this.Citizen == "Z"))
				return true;
			else
				return false;
		}

		internal override void PostProcess(ElementBase mg)
		{
			// The cast throws InvalidCastException if mg is not a MenuGroup. The group itself is
			// processed before its macros.
			base.PostProcess((MenuGroup)mg);

			foreach(MenuMacro menuMac in this.MenuMacros)
			{
				if(menuMac != null)
					menuMac.PostProcess(this);
			}
		}

		public override void SetIsModified()
		{
			// Only the MacroGroups slot of the owning menu group is flagged. A detached group
			// records nothing.
			Parent?.SetModifiedItems(MenuGroup.ItemsCollection.MacroGroups);
	}

		public bool IsClassZ()
		{
			if(null != this.Citizen && this.Citizen == "Z")
				return true;
			else
				return false;
		}
	}
}
