/*
 * AscendingNameSorter orders ObjectType values by their DisplayName, and AbstractRibbonSubPanel is
 * a ribbon item that holds child ribbon items plus two layout settings. The children and settings
 * live in keyed value tables under "mItems", "mResizePriority" and "mTopJustify", and both
 * constructors seed the same defaults there. The property setters call UpdateRevision only when a
 * stored value really changes. GetMenuMacros, PostProcess and CopyFrom pass their work down to
 * each child in Items, while Replace copies the settings and then empties Items.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    public class AscendingNameSorter : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // If either argument is not an ObjectType, the result is -1 whichever side it is on.
            if (x is ObjectType xObj && y is ObjectType yObj)
            {
                // DisplayName is used through IComparable, so a null name on x throws when
                // CompareTo is called.
                IComparable xComparable = xObj.DisplayName;
                return xComparable.CompareTo(yObj.DisplayName);
            }
            else
                return -1;
        }
    }

    public abstract class AbstractRibbonSubPanel : RibbonItem, ICustomizationContainer
    {
        public RibbonItemCollection Items => ValueForRibbonItemCollection["mItems"];

        public CustomizationCollection ContainerCollection => Items;

        public int ResizePriority
        {
            get => ValueForInt32["mResizePriority"];
            set
            {
                // Values outside 1 to 1000 are ignored without any error, so setting 0 or 1001
                // leaves the old value (100 by default). Setting the current value again also
                // skips the revision bump.
                if (value != ResizePriority &&
                    value >= 1 && value <= 1000)
                {
                    ValueForInt32["mResizePriority"] = value;
                    UpdateRevision();
                }
            }
        }

        public bool TopJustify
        {
            get => ValueForBoolean["mTopJustify"];
            set
            {
                if (value == TopJustify)
                    return;
                ValueForBoolean["mTopJustify"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Both constructors give the same starting state: an empty item collection owned by this
        /// panel, resize priority 100, and top justification on.
        /// </summary>
        internal AbstractRibbonSubPanel()
          : base(null)
        {
            ValueForRibbonItemCollection["mItems"] = new RibbonItemCollection(this);
            ValueForInt32["mResizePriority"] = 100;
            ValueForBoolean["mTopJustify"] = true;
        }

        public AbstractRibbonSubPanel(RibbonItem dbItem)
          : base(dbItem)
        {
            ValueForRibbonItemCollection["mItems"] = new RibbonItemCollection(this);
            ValueForInt32["mResizePriority"] = 100;
            ValueForBoolean["mTopJustify"] = true;
        }

        /// <summary>
        /// Each child adds its own macros, so macros from nested items are gathered recursively
        /// into the caller's collection. A null collection does nothing.
        /// </summary>
        internal override void GetMenuMacros(Collection<MenuMacro> dbMenuMacroCollection)
        {
            if (dbMenuMacroCollection == null)
                return;

            foreach (RibbonItem ribbonItem in this.Items)
            {
                if (ribbonItem != null)
                    ribbonItem.GetMenuMacros(dbMenuMacroCollection);
            }
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            // The base runs first, then the children are post-processed with this panel as their
            // parent.
            if (this.Items == null)
                return;
            this.Items.PostProcessCollection(this);
        }

        public override void FillPropertyBag(IPropertyBag propBag)
        {
            // A null bag returns before the base class adds anything.
            if (propBag == null)
                return;
            base.FillPropertyBag(propBag);
            string description = LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyElementID_Description");
            propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof (string), Util.PROP_CAT_Advanced, description, this.ElementID, true);
            propBag.AddProperty(this, "ResizePriority", LocalDbCuiResources.GetString("IDS_SizePriority"), typeof (int), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonRowPanel_PropBigPicture_Description"), this.ResizePriority, string.Empty, PropertyConverters.NumberErrorReflector);
            propBag.AddProperty(this, "TopJustify", LocalDbCuiResources.GetString("ZcUd_PropTopJustify_DisplayName"), typeof (bool), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonRowPanel_PropTopJustify_Description"), this.TopJustify, "", PropertyConverters.LocalizedBooleanConverter);
        }

        public override void CopyFrom(RibbonItem dbitem)
        {
            base.CopyFrom(dbitem);
            // The settings go through the property setters, so a priority outside 1 to 1000 is not
            // copied, and the revision only bumps when a value changes.
            if (!(dbitem is AbstractRibbonSubPanel ribbonSubPanel))
                return;
            this.TopJustify = ribbonSubPanel.TopJustify;
            this.ResizePriority = ribbonSubPanel.ResizePriority;
            foreach (RibbonItem ribbonItem in ribbonSubPanel.Items)
            {
                // Each child is built as a new instance of the same runtime type. The true
                // argument allows a non-public parameterless constructor. The child is then filled
                // by its own CopyFrom, so the copy goes deep instead of sharing references. New
                // children are appended after any items this panel already holds.
                RibbonItem instance = (RibbonItem) Activator.CreateInstance(ribbonItem.GetType(), true);
                if (instance != null)
                {
                    // The child's Parent is set only when this panel already has a parent.
                    if (this.Parent != null)
                        instance.Parent = this;
                    instance.CopyFrom(ribbonItem);
                    this.Items?.Add(instance);
                }
            }
        }

        public override void Replace(CustomizationElement dbElement)
        {
            base.Replace(dbElement);
            if (dbElement is RibbonItem src && src is AbstractRibbonSubPanel ribbonSubPanel)
            {
                this.TopJustify = ribbonSubPanel.TopJustify;
                this.ResizePriority = ribbonSubPanel.ResizePriority;
            }
            // Children are not carried over by Replace. After the two settings are copied, Items
            // is always emptied, even when the source is not a sub panel.
            this.Items?.Clear();
        }
    }
}
