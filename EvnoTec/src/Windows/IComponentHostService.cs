using System.Windows.Media;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Callers must accept null, which PictureService returns for an unknown id.
    /// </summary>
    public interface IComponentHostService
    {
        /// <summary>
        /// The picture with the given resource id, for the dark or the light theme.
        /// </summary>
        ImageSource GetPicture(string id, bool isDark);
    }
}
