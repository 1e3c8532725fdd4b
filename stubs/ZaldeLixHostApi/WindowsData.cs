// Stand-in for the CAD host's ribbon data layer (EvnoTec.ZaldeLix.Windows.Data): only what part 003 calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EvnoTec.ZaldeLix.Windows.Data
{
    public class RibbonUpdataEngine
    {
        private static readonly RibbonUpdataEngine mInstance = new RibbonUpdataEngine();

        public static RibbonUpdataEngine Instance()
        {
            return mInstance;
        }

        public double GetSystemDPIScale()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96.0;
            }
        }

        /// <summary>
        /// The host runs the command on its command line; the stand-in prints it.
        /// </summary>
        public void ExecuteCommand(string command, bool activate)
        {
            Console.WriteLine(command);
        }

        public static void NetExceptionProcess(Exception e)
        {
            Console.Error.WriteLine(e);
        }
    }

    public static class OthertabsPropertyInfo
    {
        /// <summary>
        /// Whether the colour shown comes from the SELECTIONEFFECTCOLOR setting.
        /// </summary>
        public static bool FromSELECTIONEFFECTCOLOR { get; set; }

        public static bool NeedRefreshDefaultColor { get; set; }
    }

    public class PropertyInfoBase
    {
        /// <summary>
        /// The colour named by "ByLayer", "ByBlock", "None", a colour index or "r,g,b"; null for any other text.
        /// </summary>
        public static Colors.Color StringToZcCmColorEx(string text)
        {
            if (string.Equals(text, "ByLayer", StringComparison.OrdinalIgnoreCase))
                return Colors.Color.FromColorIndex(Colors.ColorMethod.ByLayer, 256);
            if (string.Equals(text, "ByBlock", StringComparison.OrdinalIgnoreCase))
                return Colors.Color.FromColorIndex(Colors.ColorMethod.ByBlock, 0);
            if (string.Equals(text, "None", StringComparison.OrdinalIgnoreCase))
                return Colors.Color.FromColorIndex(Colors.ColorMethod.None, 257);
            if (short.TryParse(text, out short index))
                return Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, index);
            var parts = (text ?? "").Split(',');
            if (parts.Length == 3 && byte.TryParse(parts[0], out byte red) && byte.TryParse(parts[1], out byte green) && byte.TryParse(parts[2], out byte blue))
                return Colors.Color.FromRgb(red, green, blue);
            return null;
        }
    }

    /// <summary>
    /// The host's resources; the stand-in reads image files by path and gives each text id back as its text.
    /// </summary>
    public static class SupportResourceUtil
    {
        public static ImageSource GetIcon(string name, System.Drawing.Size size)
        {
            if (!File.Exists(name))
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(Path.GetFullPath(name));
            image.DecodePixelWidth = size.Width;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }

        public static Image GetBitmap(string name, System.Drawing.Size size)
        {
            if (!File.Exists(name))
                return null;
            using (var image = Image.FromFile(name))
            {
                return new Bitmap(image, size);
            }
        }

        public static string GetString(string id)
        {
            return id;
        }
    }

    /// <summary>
    /// A type converter that offers the values in valueList as a drop-down list.
    /// </summary>
    public class DropdownListConvert : TypeConverter
    {
        protected ArrayList valueList = new ArrayList();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(valueList);
        }
    }
}
