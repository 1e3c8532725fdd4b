/*
 * Carries the object a clone was made from and the new clone. PropertySynchBase hooks Target, so
 * the clone is kept in synch like the original.
 */
using System;

namespace EvnoTec.ZaldeLix.Ribbon
{
  /// <summary>
  /// Class storing info for cloned objects.
  /// </summary>
  public class ObjectClonedEventArgs : EventArgs
  {
    Object mObjFrom;
    Object mObjTo;

    public Object Source
    {
      get { return mObjFrom; }
    }

    public Object Target
    {
      get { return mObjTo; }
    }


    public ObjectClonedEventArgs(Object objFrom, Object objTo)
    {
      mObjFrom = objFrom;
      mObjTo = objTo;
    }
  }
}
