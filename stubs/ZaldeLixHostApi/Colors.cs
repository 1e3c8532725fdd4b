// Stand-in for the CAD host's colour types (EvnoTec.ZaldeLix.Colors): only what part 003 calls.
using System;
using System.ComponentModel;

namespace EvnoTec.ZaldeLix.Colors
{
    public enum ColorMethod
    {
        ByLayer,
        ByBlock,
        ByColor,
        ByAci,
        None
    }

    public class Color
    {
        private static readonly double[] AciBrightness = { 1.0, 0.65, 0.5, 0.3, 0.15 };
        private static readonly byte[] AciGrays = { 51, 80, 105, 130, 190, 255 };
        private readonly short mIndex;

        private Color(ColorMethod method, short index, System.Drawing.Color value)
        {
            ColorMethod = method;
            mIndex = index;
            ColorValue = value;
        }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            return new Color(colorMethod, colorIndex, AciToRgb(colorIndex));
        }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            return new Color(ColorMethod.ByColor, 0, System.Drawing.Color.FromArgb(red, green, blue));
        }

        public ColorMethod ColorMethod { get; }

        public System.Drawing.Color ColorValue { get; }

        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;

        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;

        public bool IsNone => ColorMethod == ColorMethod.None;

        public string ColorNameForDisplay
        {
            get
            {
                switch (ColorMethod)
                {
                    case ColorMethod.ByLayer: return "ByLayer";
                    case ColorMethod.ByBlock: return "ByBlock";
                    case ColorMethod.None: return "None";
                    case ColorMethod.ByAci: return mIndex.ToString();
                    default: return ColorValue.R + "," + ColorValue.G + "," + ColorValue.B;
                }
            }
        }

        public override bool Equals(object obj)
        {
            return obj is Color other && other.ColorMethod == ColorMethod && other.mIndex == mIndex && other.ColorValue.ToArgb() == ColorValue.ToArgb();
        }

        public static bool operator ==(Color left, Color right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator !=(Color left, Color right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return ((int)ColorMethod << 24) ^ (mIndex << 16) ^ ColorValue.ToArgb();
        }

        public override string ToString()
        {
            return ColorNameForDisplay;
        }

        // The AutoCAD Color Index palette: 1-9 named colours, 10-249 hues in steps of 15 degrees
        // (five brightnesses, full and half saturation), 250-255 grays; anything else shows white.
        private static System.Drawing.Color AciToRgb(short index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
            }
            if (index >= 10 && index <= 249)
            {
                double hue = (index / 10 - 1) * 15.0 / 60.0;
                double value = 255 * AciBrightness[index % 10 / 2];
                double low = index % 2 == 0 ? 0 : value / 2;
                int sector = (int)hue;
                double rise = low + (value - low) * (hue - sector);
                double fall = value - (value - low) * (hue - sector);
                double[][] rgb =
                {
                    new[] { value, rise, low }, new[] { fall, value, low }, new[] { low, value, rise },
                    new[] { low, fall, value }, new[] { rise, low, value }, new[] { value, low, fall }
                };
                var c = rgb[sector];
                return System.Drawing.Color.FromArgb((int)c[0], (int)c[1], (int)c[2]);
            }
            if (index >= 250 && index <= 255)
            {
                byte gray = AciGrays[index - 250];
                return System.Drawing.Color.FromArgb(gray, gray, gray);
            }
            return System.Drawing.Color.FromArgb(255, 255, 255);
        }
    }

    public class ColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }
    }
}
