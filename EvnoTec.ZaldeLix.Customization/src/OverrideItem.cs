using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// The menu macro that a TemporaryOverride runs when its key goes down or up.
	/// </summary>
	[XmlType]
	public class OverrideItem : CustomizationReference
	{
		/// <summary>
		/// Whether the macro runs when the key is pressed (Down) or released (Up).
		/// </summary>
		[XmlIgnore]
		public OverrideKeyState KeyState
		{
			get { return ValueForOverrideKeyState["mOverrideItemKeyState"]; }
		}

		/// <summary>
		/// See <see cref="KeyState"/>
		/// </summary>
		[XmlAttribute("KeyState")]
		internal string SerializedKeyState
		{
			get { return KeyState.ToString(); }
			// Parsed ignoring case, so "down" reads the same as "Down". Unknown text throws
			// ArgumentException. The getter writes the enum name.
			set { ValueForOverrideKeyState["mOverrideItemKeyState"] = (OverrideKeyState)Enum.Parse(typeof(OverrideKeyState), value, true); }
		}

		/// <summary>
		/// The parent is null and no macro reference is registered on this path.
		/// </summary>
		internal OverrideItem() : base(null) { }

		/// <summary>
		/// Creates the item of a temporary override that runs a macro.
		/// </summary>
		/// <param name="macroId">ElementID of the menu macro</param>
		/// <param name="keyState">Key state that runs the macro</param>
		/// <param name="parent">The temporary override</param>
		public OverrideItem(string macroId, OverrideKeyState keyState, TemporaryOverride parent)
			: base(parent, macroId)
		{
			ValueForOverrideKeyState["mOverrideItemKeyState"] = keyState;
			// Registered only after the key state is set.
			CustomizationReference.AddMacroRef(this);
		}
	}
}
