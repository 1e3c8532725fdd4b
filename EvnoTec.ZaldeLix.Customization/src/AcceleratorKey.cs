namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Purpose of enum is to release people from checking what shift/control
    /// flags are set and checking different data members, when implementing 
    /// accelerators.  This enum is used instead of checking shortcutkey, 
    /// keyModifier fields and the Boolean fields that indicate if shift, 
    /// ctrl, etc are set.
    /// </summary>
    [XmlType]
    internal enum AcceleratorKey
    {
        /// <summary>
        /// No accelerator key
        /// </summary>
        NONE,

        /// <summary>
        /// Shift + Key
        /// </summary>
        [Description("SHIFT")]
        SHIFT,

        /// <summary>
        /// Control + Key
        /// </summary>
        [Description("CTRL")]
        CTRL,

        /// <summary>
        /// Alt + Key
        /// </summary>
        [Description("ALT")]
        ALT,

        /// <summary>
        /// Shift + Ctrl + Key
        /// </summary>
        [Description("SHIFT+CTRL"), XmlEnum("SHIFT+CTRL")]
        SHIFTCTRL,

        /// <summary>
        /// Shift + Alt + Key
        /// </summary>
        [Description("SHIFT+ALT"), XmlEnum("SHIFT+ALT")]
        SHIFTALT,

        /// <summary>
        /// Ctrl + Alt + Key
        /// </summary>
        [Description("CTRL+ALT"), XmlEnum("CTRL+ALT")]
        CTRLALT,

        /// <summary>
        /// Shift + Ctrl + Alt + Key
        /// </summary>
        [Description("SHIFT+CTRL+ALT"), XmlEnum("SHIFT+CTRL+ALT")]
        SHIFTCTRLALT
    };

    /// <summary>
    /// No XmlEnum attributes here, so XmlSerializer writes and reads the member names; renaming a
    /// member changes the serialized form.
    /// </summary>
    [XmlType]
    public enum ApplicationAndDrawingStatusBarsToggle
    {
        [Description("IDS_AllOff")]
        AllOff,

        [Description("IDS_ApplicationOnly")]
        ApplicationOnly,

        [Description("IDS_AllOn")]
        AllOn,

        /// <summary>
        /// Underlying values follow declaration order, AllOff 0 through DrawingStatusBarOnly 3. Add
        /// new members at the end to keep existing values unchanged.
        /// </summary>
        [Description("IDS_DrawingStatusBarOnly")]
        DrawingStatusBarOnly
    }

    /// <summary>
    /// Values follow declaration order: BUTTONS is 0 and AUX is 1.
    /// </summary>
    public enum BUTTONPREFIX
    {
        BUTTONS,

        AUX
    };
} // namespace
