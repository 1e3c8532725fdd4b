/*
 * Registers a picture service with ComponentManager; Init must run before ribbon components ask it
 * for pictures.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EvnoTec.Windows;

namespace EvnoTec.ZaldeLix.Windows
{
    /// <summary>
    /// Serves the ribbon components' pictures from this assembly's resources (Images/ID.png, Images/ID_DARK.png).
    /// </summary>
    public static class ComponentHostService
    {
        public static void Init()
        {
            ComponentManager.HostService = new PictureService();
        }

        private class PictureService : IComponentHostService
        {
            public ImageSource GetPicture(string id, bool isDark)
            {
                // The resource name is the id, then "_DARK" when dark, then ".png": id "Save" dark
                // gives "Save_DARK.png". A missing resource gives null.
                var stream = typeof(ComponentHostService).Assembly.GetManifestResourceStream(id + (isDark ? "_DARK" : "") + ".png");
                if (stream == null)
                    return null;
                using (stream)
                {
                    // OnLoad reads the whole image before the stream is disposed.
                    return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                }
            }
        }
    }
}
