/*
 * Holds one shared object, reached through Instance, that carries a fixed read-only table of
 * ribbon texts keyed by ID.
 */
using System.Collections.Generic;

namespace EvnoTec.ZaldeLix.Ribbon
{
  public class ObservableThemedImageSource
  {
    /// <summary>
    /// Private, so Instance is the only object.
    /// </summary>
    private ObservableThemedImageSource()
    {
    }

    public static ObservableThemedImageSource Instance { get; } = new ObservableThemedImageSource();

    /// <summary>
    /// The ribbon's texts by id.
    /// </summary>
    public IReadOnlyDictionary<string, string> TextStrs { get; } = new Dictionary<string, string>
    {
      { "ID_RB3548", "Default" },
      { "ID_RB4303", "ByLayer" },
      { "ID_RB4304", "ByBlock" },
      { "ID_RB4387", "None" },
      { "ID_RB4405", "Use Current" },
    };
  }
}
