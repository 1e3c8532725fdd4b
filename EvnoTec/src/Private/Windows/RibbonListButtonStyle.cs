/*
 * Defines four list button styles; SplitButton is 0 and therefore the default.
 */
namespace EvnoTec.Private.Windows
{
    public enum RibbonListButtonStyle
    {
        SplitButton,

        ChecklistButton,

        MenuButton,

        RadioButtonGroup,
    }
}
