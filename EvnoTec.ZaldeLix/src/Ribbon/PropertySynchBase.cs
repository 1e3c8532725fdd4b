using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Markup;

namespace EvnoTec.ZaldeLix.Ribbon
{
  /// <summary>
  /// A base class for effective synch
  /// </summary>
  public abstract class PropertySynchBase
  {
    /// <summary>
    /// Replecament for IProvideValue
    /// </summary>
    /// <param name="serviceProvider"></param>
    /// <returns></returns>
    public abstract System.Object ProvideValue(System.IServiceProvider serviceProvider);

    /// <summary>
    /// Binding object suplied by derived classes
    /// As usual markup extension does.
    /// </summary>
    protected BindingBase Binding
    {
      get;
      private set;
    }


    /// <summary>
    /// When a new object is cloned, this methos is invoked. Derived classes
    /// can override this to provide own haldling for this event.
    /// </summary>
    /// <param name="e"></param>
    public virtual void OnObjectCloned(ObjectClonedEventArgs e)
    {
    }


    /// <summary>
    /// The target property providing by derived classes.
    /// </summary>
    protected Object Property
    {
      get;
      private set;
    }

    #region HookedObjects to provide Hooked Objects

    /// <summary>
    /// Weak references let hooked targets be collected; TraverseHookedObjects drops dead and
    /// repeated entries.
    /// </summary>
    internal List<WeakReference> HookedObjects
    {
      get;
      set;
    }

    #endregion // #region HookedObjects to provide Hooked Objects

    #region Initialized

    /// <summary>
    /// Constructor, tuner is intended to tune derived class with 
    /// target object, property and the binding supplied by markup extension
    /// </summary>
    /// <param name="targetObj">Target object</param>
    /// <param name="targetProperty">Target property</param>
    /// <param name="binding"></param>
    protected PropertySynchBase(Object targetObj, Object targetProperty, BindingBase binding)
    {
      // The list must exist before AddHookedTarget; Binding and Property are set before the first
      // target is hooked.
      HookedObjects = new List<WeakReference>();
      Binding = binding;

      Property = targetProperty;
      AddHookedTarget(targetObj);
      SetForClonableObject(targetObj as INotifyObjectCloned);
    }


    /// <summary>
    /// Handle a new added target. If the target suport clone operation
    /// we use this to handle the object cloned event.
    /// </summary>
    /// <param name="targetObj">Target object for markup extension</param>
    /// <returns>Result for adding target</returns>
    private Boolean AddHookedTarget(Object targetObj)
    {
      // A null target adds no entry and returns false, so ObjectCloned subscribes nothing for it.
      if (targetObj == null)
        return false;
      //
      // Always add (weak)link to target object
      //
      HookedObjects.Add(new WeakReference(targetObj));
      return true;
    }
    #endregion // #region Initialization

    /// <summary>
    /// THe delegate of traversing hooked object by aim of set markup extension functionalty
    /// </summary>
    /// <typeparam name="TActive"></typeparam>
    /// <param name="targetObject"></param>
    /// <param name="args"></param>
    protected delegate void OnTraversingActive<TArgs>(Object targetObject, TArgs args);

    /// <summary>
    /// Traverse the target object looking for the hooked object to set by callback
    /// </summary>
    /// <typeparam name="TActive">Active type that could be data context or mult value source</typeparam>
    /// <param name="onTraversingCallBack">Callback for hooked object to set callback</param>
    /// <param name="args">The args to handle callback(in our case it is weak link to dispatcher object element</param>
    protected void TraverseHookedObjects<TArgs>(OnTraversingActive<TArgs> onTraversingCallBack, TArgs args)
    {
      List<Object> visitedTargets = new List<Object>();
      // Only entries present now are visited; targets hooked by a callback wait for the next pass.
      int totalCount = HookedObjects.Count;
      //
      // Enumerate the collection of hooked object and remove dead objects.
      // Because we dont have methods like EnumerateAndRemove, because in some 
      // cases we could iterate two times the same object. Because after first
      // iteration the collection could be updated. This method could be improved later.
      //
      for (int i = totalCount - 1; i >= 0; i--)
      {
        // Going from the end lets RemoveAt(i) leave the unvisited lower indexes in place; of two
        // entries for one target, the later one is kept and the earlier removed.
        WeakReference wrLink = HookedObjects[i];
        if (wrLink.IsAlive)
        {
          //
          // Get the target object for hooked target
          //
          Object target = wrLink.Target;
          //
          // Check if target object is hooked, it means 
          // that we have more wrlink to the same target 
          // and we avoid doing the same again, the code 
          // prooves to be more efficent.
          //
          if (!visitedTargets.Exists(o => Object.ReferenceEquals(o, target)))
          {
            visitedTargets.Add(target);
            // Callbacks run in reverse hooking order, once per live target.
            onTraversingCallBack(wrLink.Target, args);
            continue;
          }
        }
        //
        // Dead or repeated object, remove from collection
        //
        HookedObjects.RemoveAt(i);
      }
    }

    #region IObjectCloned implementation for clonable objects

    /// <summary>
    /// Register this for object cloned event, if object is clonable.
    /// </summary>
    /// <param name="iNOC"></param>
    private void SetForClonableObject(INotifyObjectCloned iNOC)
    {
      if (iNOC != null)
        iNOC.ObjectCloned += new EventHandler<ObjectClonedEventArgs>(ObjectCloned);
    }

    /// <summary>
    /// Object cloned event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ObjectCloned(object sender, ObjectClonedEventArgs e)
    {
      //
      // Call virtual method to let the ability to --
      // extend synch feature
      //
      OnObjectCloned(e);

      // OnObjectCloned has already run, so overrides see HookedObjects without the clone. The
      // clone is then hooked and, if clonable itself, subscribed, so clones of clones follow too.
      if (e != null && e.Target != null)
        if (AddHookedTarget(e.Target))

          //
          // We are soon informed that valu
          // have been changed for normal property
          // because we have added reference to target
          // in hooked object we are sure that any 
          // cahnge now will rene reflected to target
          // object (deref weak link, and set the value).
          //
          SetForClonableObject(e.Target as INotifyObjectCloned);
    }

    #endregion // #region IObjectCloned implementation for clonable objects
  }
}
