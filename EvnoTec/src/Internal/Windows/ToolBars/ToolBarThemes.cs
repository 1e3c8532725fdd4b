/*
 * Default returns one ToolBarTheme instance, created once and always shared.
 */
namespace EvnoTec.Internal.Windows.ToolBars
{
    public static class ToolBarThemes
    {
        public static ToolBarTheme Default { get; } = new ToolBarTheme();
    }
}
