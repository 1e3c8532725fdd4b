/*
 * Tells which part changed: NameChanged is 0, KeyChanged 1.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    public enum ShortcutKeyChangeAction
    {
        NameChanged,

        KeyChanged,
    }

}
