/*
 * Declares an empty static QuickAccessToolbarUtil, and QuickAccessToolbarData, a plain holder for
 * a toolbar id and orientation with no validation.
 */
using EvnoTec.ZaldeLix.Diagnostics;

namespace EvnoTec.ZaldeLix.Customization
{
    public static class QuickAccessToolbarUtil
    {
    }

    public class QuickAccessToolbarData
    {
        /// <summary>
        /// A new instance has a null Id and the orientation enum's zero value.
        /// </summary>
        public QuickAccessToolbarData()
        {
        }

        public string Id
        {
            get => msId;
            set => msId = value;
        }

        public QuickAccessToolbarOrientation Orientation
        {
            get => mOrientation;
            set => mOrientation = value;
        }

        private string msId;
        private QuickAccessToolbarOrientation mOrientation;
    }
}
