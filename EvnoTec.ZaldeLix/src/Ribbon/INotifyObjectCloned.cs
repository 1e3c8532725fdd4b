using System;

namespace EvnoTec.ZaldeLix.Ribbon
{
  /// <summary>
  /// Implemented by objects that tell when they have been cloned.
  /// </summary>
  public interface INotifyObjectCloned
  {
    /// <summary>
    /// PropertySynchBase subscribes here so that clones of a hooked target get hooked too.
    /// </summary>
    event EventHandler<ObjectClonedEventArgs> ObjectCloned;
  }
}
