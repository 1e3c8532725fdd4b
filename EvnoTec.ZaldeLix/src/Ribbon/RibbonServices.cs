using System;

namespace EvnoTec.ZaldeLix.Ribbon
{
  public static class RibbonServices
  {
    /// <summary>
    /// Hands an exception caught in the ribbon user interface to the host.
    /// </summary>
    public static void NetExceptionProcess(Exception e)
    {
      // Forwards the exception unchanged; nothing is caught or logged here.
      EvnoTec.ZaldeLix.Windows.Data.RibbonUpdataEngine.NetExceptionProcess(e);
    }
  }
}
