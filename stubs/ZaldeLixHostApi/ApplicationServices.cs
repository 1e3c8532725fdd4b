// Stand-in for the CAD host's application services (EvnoTec.ZaldeLix.ApplicationServices): only what part 003 calls.
// The stand-in host has no drawing and runs no command, so its undo and redo histories are empty.
using System;
using System.Collections.Generic;
using EvnoTec.ZaldeLix.Colors;

namespace EvnoTec.ZaldeLix.ApplicationServices
{
    public static class Application
    {
        /// <summary>
        /// The host's values that the user interface binds to.
        /// </summary>
        public static UIBindings UIBindings { get; } = new UIBindings();
    }

    public class UIBindings
    {
        public BindingInfo BindingInfo { get; } = new BindingInfo();

        public string GetLocalColorName(Color color)
        {
            return color.ColorNameForDisplay;
        }
    }

    public class BindingInfo
    {
        public CommonProperty CommonProperty { get; } = new CommonProperty();
    }

    public class CommonProperty
    {
        /// <summary>
        /// The colour of the current layer.
        /// </summary>
        public Color LayerColor { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);

        /// <summary>
        /// The colour that new objects get (CECOLOR).
        /// </summary>
        public Color UseCurrentColor { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
    }

    public class UndoCommandName
    {
        public string globalName { get; set; }

        public int snapshotId { get; set; }
    }

    public static class Utilities
    {
        public static List<UndoCommandName> GetUndoCommandNames(int maxCount)
        {
            return new List<UndoCommandName>();
        }

        public static List<UndoCommandName> GetRedoCommandNames(int maxCount)
        {
            return new List<UndoCommandName>();
        }

        public static bool IsUndoAvailable()
        {
            return false;
        }

        public static bool IsMultiRedoAvailable()
        {
            return false;
        }

        /// <summary>
        /// A picture (HBITMAP) of the drawing as it was at the given undo step; none here.
        /// </summary>
        public static IntPtr CreateUndoCommandSnapshot(int snapshotId, int width, int height)
        {
            return IntPtr.Zero;
        }

        public static void ReleaseUndoCommandSnapshot(IntPtr snapshot)
        {
        }
    }
}
