namespace EvnoTec.ZaldeLix.Ribbon
{
  internal static class ColorImageConverter
  {
    /// <summary>
    /// The CAD true colour of a WPF colour.
    /// </summary>
    public static EvnoTec.ZaldeLix.Colors.Color ConvertColor(System.Windows.Media.Color color)
    {
      // Alpha is dropped; only R, G and B carry over.
      return EvnoTec.ZaldeLix.Colors.Color.FromRgb(color.R, color.G, color.B);
    }
  }
}
