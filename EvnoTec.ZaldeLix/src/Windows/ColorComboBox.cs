/*
 * Provides a WPF color picker control, the ColorItem value it selects, and a type converter for
 * that value. When CurrentColor changes, the control puts any color that is not one of the fixed
 * or listed colors at the front of RecentColors, and MaxRecentColorCount caps how long that list
 * can grow. OnApplyTemplate binds the private PreviewSafeColor to the same source as CurrentColor,
 * so both follow one value. ColorItem wraps a ZaldeLix color (AcadColor) together with a display
 * name and a WPF media color, and a null AcadColor stands for "use current". ColorItemConverter
 * turns media colors, ZaldeLix colors and strings (keywords, "#" hex, numeric indexes) into
 * ColorItems, and turns a ColorItem back into any of those three types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using EvnoTec.ZaldeLix.Ribbon;
using EvnoTec.ZaldeLix.Colors;

namespace EvnoTec.ZaldeLix.Windows
{
    /// <summary>
    /// The fixed style key set in the static constructor makes the control look up a default style
    /// keyed by its own type, so its visuals come from a theme style and not from this code.
    /// </summary>
    public class ColorComboBox : Control
    {
        public static readonly DependencyProperty SupportsByLayerProperty = DependencyProperty.Register("SupportsByLayer", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty SupportsByBlockProperty = DependencyProperty.Register("SupportsByBlock", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty SupportsNoneProperty = DependencyProperty.Register("SupportsNone", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(false));
        public static readonly DependencyProperty SupportsUseCurrentProperty = DependencyProperty.Register("SupportsUseCurrent", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(false));
        public static readonly DependencyProperty SupportsByEntityProperty = DependencyProperty.Register("SupportsByEntity", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(false));
        public static readonly DependencyProperty SupportsTrueColorProperty = DependencyProperty.Register("SupportsTrueColor", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(true));
        public static readonly DependencyProperty SupportsRecoverColorsProperty = DependencyProperty.Register("SupportsRecoverColors", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(false));
        public static readonly DependencyProperty SupportsMoreColorsProperty = DependencyProperty.Register("SupportsMoreColors", typeof(bool), typeof(ColorComboBox), new PropertyMetadata(true));
        /// <summary>
        /// The default of 9 is read only in CurrentColorChanged, as the length cap for
        /// RecentColors.
        /// </summary>
        public static readonly DependencyProperty MaxRecentColorCountProperty = DependencyProperty.Register("MaxRecentColorCount", typeof(int), typeof(ColorComboBox), new PropertyMetadata(9));
        /// <summary>
        /// The four list properties default to null, and the code checks each one for null before
        /// it uses it.
        /// </summary>
        public static readonly DependencyProperty SpecialColorsProperty = DependencyProperty.Register("SpecialColors", typeof(IList<ColorItem>), typeof(ColorComboBox), new PropertyMetadata(null));
        public static readonly DependencyProperty TrueColorsProperty = DependencyProperty.Register("TrueColors", typeof(IList<ColorItem>), typeof(ColorComboBox), new PropertyMetadata(null));
        public static readonly DependencyProperty IndexColorsProperty = DependencyProperty.Register("IndexColors", typeof(IList<ColorItem>), typeof(ColorComboBox), new PropertyMetadata(null));
        /// <summary>
        /// CurrentColorChanged edits this list in place with Insert and RemoveAt, so it must be
        /// writable. Leaving it null turns off recent-color tracking.
        /// </summary>
        public static readonly DependencyProperty RecentColorsProperty = DependencyProperty.Register("RecentColors", typeof(IList<ColorItem>), typeof(ColorComboBox), new PropertyMetadata(null));
        /// <summary>
        /// This PropertyMetadata constructor takes only a change callback, so the default value is
        /// null. The callback is what keeps RecentColors up to date.
        /// </summary>
        public static readonly DependencyProperty CurrentColorProperty = DependencyProperty.Register("CurrentColor", typeof(ColorItem), typeof(ColorComboBox), new PropertyMetadata(CurrentColorChanged));
        public static readonly DependencyProperty SelectionBoxItemTemplateProperty = DependencyProperty.Register("SelectionBoxItemTemplate", typeof(DataTemplate), typeof(ColorComboBox), new PropertyMetadata(null));
        /// <summary>
        /// The CLR wrapper is private, but the dependency property is public. OnApplyTemplate binds
        /// it so that it always mirrors the source of CurrentColor.
        /// </summary>
        public static readonly DependencyProperty PreviewSafeColorProperty = DependencyProperty.Register("PreviewSafeColor", typeof(ColorItem), typeof(ColorComboBox), new PropertyMetadata(null));
        public static readonly DependencyProperty HighlightProperty = DependencyProperty.Register("Highlight", typeof(EvnoTec.Internal.Windows.HighlightMode), typeof(ColorComboBox), new PropertyMetadata(EvnoTec.Internal.Windows.HighlightMode.Default));

        public bool SupportsByLayer
        {
            get { return (bool)GetValue(SupportsByLayerProperty); }
            set { SetValue(SupportsByLayerProperty, value); }
        }

        public bool SupportsByBlock
        {
            get { return (bool)GetValue(SupportsByBlockProperty); }
            set { SetValue(SupportsByBlockProperty, value); }
        }

        public bool SupportsNone
        {
            get { return (bool)GetValue(SupportsNoneProperty); }
            set { SetValue(SupportsNoneProperty, value); }
        }

        public bool SupportsUseCurrent
        {
            get { return (bool)GetValue(SupportsUseCurrentProperty); }
            set { SetValue(SupportsUseCurrentProperty, value); }
        }

        public bool SupportsByEntity
        {
            get { return (bool)GetValue(SupportsByEntityProperty); }
            set { SetValue(SupportsByEntityProperty, value); }
        }

        public bool SupportsTrueColor
        {
            get { return (bool)GetValue(SupportsTrueColorProperty); }
            set { SetValue(SupportsTrueColorProperty, value); }
        }

        public bool SupportsRecoverColors
        {
            get { return (bool)GetValue(SupportsRecoverColorsProperty); }
            set { SetValue(SupportsRecoverColorsProperty, value); }
        }

        public bool SupportsMoreColors
        {
            get { return (bool)GetValue(SupportsMoreColorsProperty); }
            set { SetValue(SupportsMoreColorsProperty, value); }
        }

        public int MaxRecentColorCount
        {
            get { return (int)GetValue(MaxRecentColorCountProperty); }
            set { SetValue(MaxRecentColorCountProperty, value); }
        }

        public IList<ColorItem> SpecialColors
        {
            get { return (IList<ColorItem>)GetValue(SpecialColorsProperty); }
            set { SetValue(SpecialColorsProperty, value); }
        }

        public IList<ColorItem> TrueColors
        {
            get { return (IList<ColorItem>)GetValue(TrueColorsProperty); }
            set { SetValue(TrueColorsProperty, value); }
        }

        public IList<ColorItem> IndexColors
        {
            get { return (IList<ColorItem>)GetValue(IndexColorsProperty); }
            set { SetValue(IndexColorsProperty, value); }
        }

        public IList<ColorItem> RecentColors
        {
            get { return (IList<ColorItem>)GetValue(RecentColorsProperty); }
            set { SetValue(RecentColorsProperty, value); }
        }

        public ColorItem CurrentColor
        {
            get { return (ColorItem)GetValue(CurrentColorProperty); }
            set { SetValue(CurrentColorProperty, value); }
        }

        public DataTemplate SelectionBoxItemTemplate
        {
            get { return (DataTemplate)GetValue(SelectionBoxItemTemplateProperty); }
            set { SetValue(SelectionBoxItemTemplateProperty, value); }
        }

        private ColorItem PreviewSafeColor
        {
            get { return (ColorItem)GetValue(PreviewSafeColorProperty); }
            set { SetValue(PreviewSafeColorProperty, value); }
        }

        public EvnoTec.Internal.Windows.HighlightMode Highlight
        {
            get { return (EvnoTec.Internal.Windows.HighlightMode)GetValue(HighlightProperty); }
            set { SetValue(HighlightProperty, value); }
        }

        static ColorComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorComboBox), new FrameworkPropertyMetadata(typeof(ColorComboBox)));
        }
        /// <summary>
        /// Forwards the static property-change callback to the instance method. The cast skips
        /// objects that are not a ColorComboBox.
        /// </summary>
        private static void CurrentColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ColorComboBox)?.CurrentColorChanged();
        }

        public EvnoTec.ZaldeLix.Colors.Color CurrentAcadColor
        {
            get { return CurrentColor?.AcadColor; }
            // Every assignment creates a new ColorItem, so even an equal color sets CurrentColor
            // again and runs the callback when the new item does not compare equal to the old one.
            set { CurrentColor = new ColorItem(value); }
        }

        public EvnoTec.ZaldeLix.Colors.Color PreviewSafeAcadColor
        {
            get { return PreviewSafeColor?.AcadColor; }
            set
            {
                // Compares with the == operator of the ZaldeLix color type, so an unchanged color
                // does not replace PreviewSafeColor with a fresh wrapper.
                if (PreviewSafeAcadColor != value)
                {
                    PreviewSafeColor = new ColorItem(value);
                }
            }
        }

        internal void ClosePopup()
        {
            // FindName returns null when no template is applied or the template has no part by
            // that name, and in that case the method does nothing.
            var part_Popup = (Template?.FindName("PART_Popup", this)) as System.Windows.Controls.Primitives.Popup;
            if (part_Popup != null)
                part_Popup.IsOpen = false;
        }
        private void CurrentColorChanged()
        {
            var coloritem = CurrentColor;
            // Fixed colors (ByBlock, ByLayer, None, UseCurrent) and colors already present in
            // IndexColors or TrueColors are never added to the recent list.
            if (IsPredefined(coloritem))
            { 
                return;
            }
            try
            {
                if (null == coloritem)
                    return;
                var recentcolors = RecentColors;
                // Contains relies on ColorItem.Equals, which compares AcadColor, so a new wrapper
                // around a color already in the list is not added a second time.
                if (null != recentcolors && !recentcolors.Contains(coloritem))
                {
                    // Removes exactly one item before each insert. With a cap of 9 and 9 items,
                    // the last item goes and the new one becomes item 0, so the count stays at 9.
                    // A list already longer than the cap keeps its length.
                    if (recentcolors.Count >= MaxRecentColorCount)
                    {
                        recentcolors.RemoveAt(recentcolors.Count - 1);
                    }
                    recentcolors.Insert(0, coloritem);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception thrown while editing the list is passed to the ribbon exception
                // handler, so a failing collection does not escape the property-change callback.
                EvnoTec.ZaldeLix.Ribbon.RibbonServices.NetExceptionProcess(ex);
            }
        }

        /// <summary>
        /// A null item counts as not predefined, and the caller then returns early at its own null
        /// check.
        /// </summary>
        private bool IsPredefined(ColorItem coloritem)
        {
            if (coloritem == null)
                return false;
            // Equals is used here, so an item built separately whose AcadColor compares equal to
            // one of these singletons also counts as predefined.
            if (coloritem.Equals(ColorItem.ByBlock) ||
                coloritem.Equals(ColorItem.ByLayer) ||
                coloritem.Equals(ColorItem.None) ||
                coloritem.Equals(ColorItem.UseCurrent))
            {
                return true;
            }
            if (IndexColors != null && IndexColors.Contains(coloritem))
            {
                return true;
            }
            if (TrueColors != null && TrueColors.Contains(coloritem))
            {
                return true;
            }
            return false;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Copies the binding that is already on CurrentColor, so PreviewSafeColor reads from
            // the same source as CurrentColor.
            var binding = BindingOperations.GetBindingBase(this, CurrentColorProperty);
            if (null == binding)
            {
                // When CurrentColor has no binding, PreviewSafeColor is bound to this control's
                // own CurrentColor instead.
                binding = new Binding("CurrentColor") { Source = this };
            }
            BindingOperations.SetBinding(this, PreviewSafeColorProperty, binding);
        }

        /// <summary>
        /// Each read of these properties creates a new command object bound to this control.
        /// </summary>
        public ICommand MoreColorsCommand { get { return new MoreColorsCommand(this); } }
        public ICommand RecoverColorsCommand { get { return new RecoverColorsCommand(this); } }
    }

    /// <summary>
    /// Gives XAML a non-generic collection type for ColorItems, because XAML markup cannot directly
    /// name a closed generic type such as ObservableCollection of ColorItem.
    /// </summary>
    public class ColorItemCollection : System.Collections.ObjectModel.ObservableCollection<ColorItem>
    {
    }

    /// <summary>
    /// The TypeConverter attribute lets XAML attribute strings and bindings turn values into
    /// ColorItems through ColorItemConverter.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(ColorItemConverter))]
    public sealed class ColorItem
    {
        /// <summary>
        /// Static field initializers run in textual order, so mDefaultSelColor (declared below) is
        /// still null while these four items are built. The constructor calls LocalName, so moving
        /// these lines changes what LocalName sees during their construction.
        /// </summary>
        private static ColorItem mByBlock = new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.ByBlock, 0));
        private static ColorItem mByLayer = new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256));
        private static ColorItem mNone = new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.None, 257));
        /// <summary>
        /// A null color is what marks an item as "use current". Of the four predefined items,
        /// ToString matches only this instance by reference as "UseCurrent".
        /// </summary>
        private static ColorItem mUseCurrent = new ColorItem(null);
        /// <summary>
        /// The selection-highlight default (55, 105, 255). IsByDefaultSel compares against it, and
        /// DefaultSelMediaColor repeats the same RGB values as a WPF media color.
        /// </summary>
        private static readonly EvnoTec.ZaldeLix.Colors.Color mDefaultSelColor = EvnoTec.ZaldeLix.Colors.Color.FromRgb(55, 105, 255);

        /// <summary>
        /// A DependencyObject whose Value follows the LayerColor path on the application UI
        /// bindings object. One instance is shared by everything that reads ColorItem.ByLayerColor.
        /// </summary>
        private class ByLayerColorMonitor : DependencyObject
        {
            public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register("Value", typeof(ColorItem), typeof(ByLayerColorMonitor), new PropertyMetadata(null));

            public ColorItem Value
            {
                get { return (ColorItem)GetValue(ValueProperty); }
                set { SetValue(ValueProperty, value); }
            }

            public ByLayerColorMonitor()
            {
                // A binding needs a dependency property as its target, which is why this monitor
                // derives from DependencyObject.
                var layerBinding = new Binding("BindingInfo.CommonProperty.LayerColor") { Source = EvnoTec.ZaldeLix.ApplicationServices.Application.UIBindings };
                BindingOperations.SetBinding(this, ValueProperty, layerBinding);
            }
        }
        /// <summary>
        /// Works like ByLayerColorMonitor, but follows the UseCurrentColor path.
        /// </summary>
        private class UseCurrentMonitor : DependencyObject
        {
            public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register("Value", typeof(ColorItem), typeof(UseCurrentMonitor), new PropertyMetadata(null));

            public ColorItem Value
            {
                get { return (ColorItem)GetValue(ValueProperty); }
                set { SetValue(ValueProperty, value); }
            }

            public UseCurrentMonitor()
            {
                var currentBinding = new Binding("BindingInfo.CommonProperty.UseCurrentColor") { Source = EvnoTec.ZaldeLix.ApplicationServices.Application.UIBindings };
                BindingOperations.SetBinding(this, ValueProperty, currentBinding);
            }
        }

        /// <summary>
        /// Exposed as object through ByLayerColor and UseCurrentColor. Callers read the monitor's
        /// Value property, which the binding keeps in step with the source.
        /// </summary>
        private static object mByLayerColor = new ByLayerColorMonitor();
        private static object mUseCurrentColor = new UseCurrentMonitor();

        public static System.Windows.Media.Color DefaultSelMediaColor { get { return System.Windows.Media.Color.FromRgb(55, 105, 255); } }
        public string Name { get; set; }
        public System.Windows.Media.Color Color { get; set; }

        public EvnoTec.ZaldeLix.Colors.Color AcadColor { get; set; }

        public bool IsByBlock => AcadColor != null && AcadColor.IsByBlock;
        public bool IsByLayer => AcadColor != null && AcadColor.IsByLayer;
        public bool IsNone => AcadColor != null && AcadColor.IsNone;
        /// <summary>
        /// A null AcadColor alone means "use current", so every item built from null reports true
        /// here, not only the UseCurrent singleton.
        /// </summary>
        public bool IsUseCurrent => AcadColor == null;
        /// <summary>
        /// Returns false when AcadColor is null. Otherwise it uses the color type's Equals against
        /// the fixed selection color.
        /// </summary>
        public bool IsByDefaultSel =>  AcadColor?.Equals(mDefaultSelColor)??false;
        public static ColorItem ByBlock => mByBlock;
        public static ColorItem ByLayer => mByLayer;
        public static ColorItem None => mNone;
        public static ColorItem UseCurrent => mUseCurrent;
        public static object ByLayerColor => mByLayerColor;
        public static object UseCurrentColor => mUseCurrentColor;

        /// <summary>
        /// The branch order matters. The null (use current) check has to come first, because the
        /// other tests read AcadColor, and the special kinds are checked before the generic display
        /// name.
        /// </summary>
        public string LocalName
        {
            get
            {
                if (IsUseCurrent)
                {
                    return EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB4405"];
                }
                else if (IsByLayer)
                {
                    return EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB4303"];
                }
                else if (IsByBlock)
                {
                    return EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB4304"];
                }
                else if (IsNone)
                {
                    return EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB4387"];
                }
                else if (IsByDefaultSel)
                {
                    // For the default selection color, the localized caption is shown only when
                    // the option flag is set. Otherwise the flag asking for a refresh of the
                    // default color is raised as a side effect of reading this property.
                    if (Data.OthertabsPropertyInfo.FromSELECTIONEFFECTCOLOR)
                    {
                        return EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB3548"];
                    }
                    else
                    {
                        // AcadColor is non-null in this branch, so the fallback runs only when
                        // ColorNameForDisplay is null.
                        Data.OthertabsPropertyInfo.NeedRefreshDefaultColor = true;
                        return AcadColor?.ColorNameForDisplay ?? EvnoTec.ZaldeLix.ApplicationServices.Application.UIBindings.GetLocalColorName(AcadColor);
                    }
                }
                else if (AcadColor != null)
                {
                    return AcadColor.ColorNameForDisplay;
                }
                return EvnoTec.ZaldeLix.ApplicationServices.Application.UIBindings.GetLocalColorName(AcadColor);
            }
        }

        /// <summary>
        /// Name is fixed at construction time. Later changes to AcadColor or to the localized
        /// strings do not update it, but LocalName is computed again on every read.
        /// </summary>
        public ColorItem(EvnoTec.ZaldeLix.Colors.Color color)
        {
            AcadColor = color;
            if (color == null)
            {
                // The "use current" item gets the same localized caption as LocalName and a white
                // swatch.
                Name = EvnoTec.ZaldeLix.Ribbon.ObservableThemedImageSource.Instance.TextStrs["ID_RB4405"];
                Color = System.Windows.Media.Colors.White;
            }
            else
            {
                // Must come after AcadColor is assigned, because LocalName reads only AcadColor.
                Name = this.LocalName;
                if (color.IsByBlock)
                {
                    Color = System.Windows.Media.Colors.White;
                }
                else
                {
                    var argb = color.ColorValue;
                    // FromRgb gives an alpha of 255, so any alpha in ColorValue is dropped.
                    // ByBlock items skip this step and show a white swatch.
                    Color = System.Windows.Media.Color.FromRgb(argb.R, argb.G, argb.B);
                }
            }
        }

        public override string ToString()
        {
            // The && binds tighter than ||, so any item with a null AcadColor except the
            // UseCurrent singleton prints "None". For example, ColorItemConverter's final fallback
            // new ColorItem(null) prints "None", not "UseCurrent".
            if ((this == None && string.IsNullOrEmpty(Name) || AcadColor == null) && this != UseCurrent)
                return "None";
            else if (this == UseCurrent)
                return "UseCurrent";
            else
            {
                var converter = new EvnoTec.ZaldeLix.Colors.ColorConverter();
                // All other items are formatted by the ZaldeLix color converter.
                // ColorItemConverter.ConvertTo uses this for string output.
                return converter.ConvertToString(AcadColor);
            }
        }

        public override bool Equals(object obj)
        {
            var coloritem = obj as ColorItem;
            if (coloritem == null)
                return false;
            // The == on ColorItem is a reference comparison, since the class does not overload it.
            // That makes this a shortcut for the same instance.
            if (coloritem == this)
                return true;
            // Two distinct items are equal when their AcadColor values compare equal through the
            // color type's == operator. Two "use current" items built from null are therefore
            // equal.
            return AcadColor == coloritem.AcadColor;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Wraps an indexed (ByAci) color. For example, index 1 gives a ZaldeLix color from
        /// FromColorIndex(ByAci, 1).
        /// </summary>
        public static ColorItem GetIndexColorItem(short index)
        {
            return new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.ByAci, index));
        }

        /// <summary>
        /// Only R, G and B are copied, so a half-transparent media color becomes an opaque true
        /// color.
        /// </summary>
        public static ColorItem GetTrueColorItem(System.Windows.Media.Color color)
        {
            return new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromRgb(color.R, color.G, color.B));
        }
    }

    /// <summary>
    /// Converts ColorItems to and from three types: ZaldeLix colors, WPF media colors, and strings.
    /// </summary>
    public sealed class ColorItemConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// One ZaldeLix ColorConverter per converter instance. ConvertFrom uses it only to ask
        /// whether it can convert the type of the incoming value.
        /// </summary>
        internal EvnoTec.ZaldeLix.Colors.ColorConverter AcadColorConverter { get; } = new EvnoTec.ZaldeLix.Colors.ColorConverter();
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(EvnoTec.ZaldeLix.Colors.Color) ||
                sourceType == typeof(System.Windows.Media.Color) ||
                sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// A null input returns null, not an item. The checks run in order: media color, then
        /// ZaldeLix color, then string keywords, hex and index, then the ZaldeLix converter, then a
        /// fallback.
        /// </summary>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object unkowncolor)
        {
            if (null == unkowncolor)
                return null;

            // Media colors become true-color items with alpha dropped, through GetTrueColorItem.
            if (unkowncolor is System.Windows.Media.Color)
            {
                var colorVal = (System.Windows.Media.Color)unkowncolor;
                return ColorItem.GetTrueColorItem(colorVal);
            }

            if (unkowncolor is EvnoTec.ZaldeLix.Colors.Color)
            {
                var color = unkowncolor as EvnoTec.ZaldeLix.Colors.Color;
                // A None-method color whose display name is exactly "UnKnown" becomes a fresh None
                // item with index 257, matching the predefined None. Every other ZaldeLix color is
                // wrapped unchanged.
                if (string.Equals("UnKnown", color.ColorNameForDisplay) && (color.ColorMethod == ColorMethod.None))
                {
                    return new ColorItem(EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.None, 257));
                }
                else
                {
                    return new ColorItem(color);
                }
            }
            var colorstring = unkowncolor as string;
            if (colorstring != null)
            {
                // Keyword matching is exact and case-sensitive, so "none" does not match and goes
                // on to the later checks.
                switch (colorstring)
                {
                    case "UseCurrent":
                        return ColorItem.UseCurrent;
                    case "None":
                    // An empty string is treated as None.
                    case "":
                        return ColorItem.None;
                    default:
                        // Every string that starts with "#" returns from inside this block and
                        // never reaches the index parse. For example, "#FF102030" gives R=0x10,
                        // G=0x20, B=0x30.
                        if (colorstring.StartsWith("#"))
                        {
                            // WPF's ColorConverter.ConvertFromString parses the named or hex form.
                            // A null result hands the value to the base TypeConverter.
                            var media_color = System.Windows.Media.ColorConverter.ConvertFromString(colorstring);
                            if (media_color == null)
                                return base.ConvertFrom(context, culture, unkowncolor);
                            else
                                return ColorItem.GetTrueColorItem((System.Windows.Media.Color)media_color);
                        }
                        break;
                }
                short colorindex;
                // Only strings that parse as a short become index items. For example, "7" gives
                // ACI 7, while "70000" overflows the short range and falls through.
                if (short.TryParse(colorstring, out colorindex))
                {
                    return ColorItem.GetIndexColorItem(colorindex);
                }
            }
            // The value passed on is cast to string, so a non-string value that this converter
            // accepts arrives as null. A null result becomes the None color with index 257.
            if (AcadColorConverter.CanConvertFrom(unkowncolor.GetType()))
            {
                var color = EvnoTec.ZaldeLix.Windows.Data.PropertyInfoBase.StringToZcCmColorEx(unkowncolor as string);
                if (null == color)
                {
                    color = EvnoTec.ZaldeLix.Colors.Color.FromColorIndex(ColorMethod.None, 257);
                }
                return new ColorItem(color);
            }
            // The final fallback builds a new item with a null color. IsUseCurrent reports true
            // for it, but it is not the UseCurrent singleton.
            return new ColorItem(null);
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(EvnoTec.ZaldeLix.Colors.Color) ||
                destinationType == typeof(System.Windows.Media.Color) ||
                destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns null for a null value. A ColorItem is mapped by the target type: AcadColor, the
        /// media Color, or ToString. Anything else goes to the base TypeConverter.
        /// </summary>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
        {
            if (null == value)
                return null;
            var coloritem = value as ColorItem;
            if (coloritem != null)
            {
                if (type == typeof(EvnoTec.ZaldeLix.Colors.Color))
                    return coloritem.AcadColor;
                if (type == typeof(System.Windows.Media.Color))
                    return coloritem.Color;
                if (type == typeof(string))
                    return coloritem.ToString();
            }
            return base.ConvertTo(context, culture, value, type);
        }
    }
}
