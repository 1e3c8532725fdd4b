/*
 * A customization element whose ElementID lives in the string store under "mUid" and is kept
 * unique through the owning section's UID table. While an element has no Parent, its ID is stored
 * as given. Once it has a Parent, each new ID passes through IssueUID, any change bumps the
 * revision, and the old ID's table entry is removed if it pointed at this element. After load,
 * PostProcess registers the element with the UID table.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	public class CustomizationElement : VersionableElement
	{
		[XmlAttribute(DataType = "ID")]
		public virtual string ElementID
		{
			get { return Str[UidString]; }
			set
			{
				if (Parent == null) //The element is not connected to a tree yet. Issue ID will be called
									//when this element is connected to the tree
					Str[UidString] = value;
				else
				{
					string oldElementID = Str[UidString];
					Str[UidString] = this.CustomizationSection.UIDTable.IssueUID(value, GetUIDPrefix(), this);
					// IssueUID returned a different ID than requested, so the element has changed
					// and its revision is updated.
					if (Str[UidString] != value)
						UpdateRevision();
					if (string.IsNullOrEmpty(oldElementID) || oldElementID == Str[UidString])
						return;
					//Remove any thing referenced by the old name
					var oldElement = this.CustomizationSection.UIDTable[oldElementID];
					// The old ID is only removed from the table when the entry belongs to this
					// element, so another element's entry under that ID stays.
					if (oldElement == this)
					{
                        this.CustomizationSection.UIDTable.Remove(oldElementID);
					}
				}
			}
		}

		internal const string UidString = "mUid";

		public bool PreserveTargetElementID { get; set; } = false;

		public CustomizationElement(ElementBase parent) : this(parent, Version.CurrentVersion) { }

		public CustomizationElement(ElementBase parent, Version revision)
			: base(parent, revision)
		{
			// Elements built with a parent get a fresh UID at once; those without one keep a null
			// ID until it is set.
			if (Parent != null)
			{
				Str[UidString] = this.CustomizationSection.UIDTable.IssueUID(null, GetUIDPrefix(), this);
			}
		}

		internal CustomizationElement(ElementBase parent, Revision revision)
			: base(parent, revision)
		{
			if (Parent != null)
			{
				Str[UidString] = this.CustomizationSection.UIDTable.IssueUID(null, GetUIDPrefix(), this);
			}
		}

		internal void NullifyUID()
		{
			Str[UidString] = null;
		}

		/// <summary>
		/// UserPrefix returns an empty string, so the prefix is "UID".
		/// </summary>
		internal virtual string GetUIDPrefix() => "UID" + UserPrefix();

		protected string UserPrefix()
		{
			return (string.Empty);

		}

		public virtual void FillPropertyBag(IPropertyBag propBag) { }

		public virtual void Replace(CustomizationElement element) { }

		internal override void PostProcess(ElementBase parent)
		{
			base.PostProcess(parent);
            this.CustomizationSection.UIDTable.PostProcessElement(this);
		}
	}
}
