// Stand-in for WPF's PresentationCore, which Mono does not have: only the type that the customization API's
// host interface names (IHostServices.GetImageSource), so that a host class implementing it loads under Mono.
// Programs copy it beside themselves; on Windows the real assembly is found first.
namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}
