using System;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Reflection;

namespace EvnoTec.ZaldeLix.Ribbon
{
  /// <summary>
  /// Synch Property is usefull when you want to bind two 
  /// properties in a dependency manner.
  /// If you have a dependency property in the expression object model 
  /// and a normal property into the source object model then, with
  /// Binding, you can wire these two properties, but binding will work the 
  /// dependency property first and then the normal property.
  /// The synch property allows you to use a dependency property as a source 
  /// and a normal property as a target.
  /// 
  /// <example>
  /// In expression simple expression object model 'SimpleArgument'property 'Result' is a 
  /// custom dependency property. This is source for many target dependency properties that displays 
  /// the result of expression.
  /// The 'SimpleAdder' object it depends of two properties (left and right) and has a property 
  /// 'Sum' that reflects the sum of these two priperties.
  /// Suppose, now you need to define a binding between the 'Sum' normal property and the custom dependency proeprty 
  /// so as to reflect every change or the 'Sum' in the 'Result' propetry of SimpleArgument.
  /// You'll coding something like this :
  /// 
  /// 		SimpleArgument arg=new SimpleArgument("-1");
  ///     SimpleAdder adder=new SimpleAdder(1,2);
  ///			arg.SetBinding(SimpleArgument.ResultProperty, new NormalPropertySyncher(adder,
  ///                                                                    new Binding("Sum")));
  ///		
  /// </example>
  /// </summary>
  public class NormalPropertySynch : PropertySynchBase
  {
    /// <summary>
    /// To avoid the infinit loop when properties are changed 
    /// </summary>
    [Flags]
    internal enum SettingFlag
    {
      /// <summary>
      /// Bits mark which side is being written right now. None means neither, so changes flow both
      /// ways.
      /// </summary>
      None = 0x00,
      NormalProperty = 0x01,
      DependencyProperty = 0x02,
    }

    /// <summary>
    /// Each write sets its bit and clears it afterwards. The opposite handler checks the bit and
    /// drops the change event caused by that write, which stops the two sides feeding each other.
    /// </summary>
    internal SettingFlag SettingFlags
    {
      get;
      set;
    }

    /// <summary>
    /// Custom binding to make binding bu using IValueConvert
    /// </summary>
    internal BindingSource CustomBinding
    {
      get;
      set;
    }



    public NormalPropertySynch(Object targetObj, PropertyInfo targetProperty, BindingBase binding)
      : base(targetObj, targetProperty, binding)
    {
    }


    #region Markup Extensions implementation

    /// <summary>
    /// Returns null when there is no IProvideValueTarget. CustomBinding is created on first use and
    /// then reused.
    /// </summary>
    public override Object ProvideValue(IServiceProvider serviceProvider)
    {
      //
      // Get the IProvideValueTarget service from serviceProvider
      //
      IProvideValueTarget provideValueTargetService = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

      if (provideValueTargetService == null)
        return null; // We suppose for any reason it is not there

      if (CustomBinding == null)
        CustomBinding = new BindingSource();

      //
      // Set Binding path for ValueBinding dependency property 
      //
      BindingOperations.SetBinding(CustomBinding, BindingSource.BindingValueProperty, Binding);
      CustomBinding.ValueChanged += new DependencyPropertyChangedEventHandler(CustomBindingValueChanged);
      // Hooking is queued at DataBind priority. The target is held only by a WeakReference, so the
      // queued call does not keep it alive. If it is collected first, no hook is made.
      Dispatcher cDisp = Dispatcher.CurrentDispatcher;
      if (cDisp != null)
        cDisp.BeginInvoke(new Action<WeakReference>(HookPropertyChanged), System.Windows.Threading.DispatcherPriority.DataBind, new WeakReference(provideValueTargetService.TargetObject));
      else
        HookPropertyChanged(provideValueTargetService.TargetObject as INotifyPropertyChanged);
      // This is the value at this moment. Later changes reach the target through
      // CustomBindingValueChanged.
      return CustomBinding.Value;
    }

    #endregion

    void HookPropertyChanged(WeakReference refINotify)
    {
      // If the target is collected between IsAlive and Target, the cast yields null and the
      // overload ignores it.
      if (refINotify != null && refINotify.IsAlive)
        HookPropertyChanged(refINotify.Target as INotifyPropertyChanged);
    }

    //
    //  Hook Property Changed envent
    //
    void HookPropertyChanged(INotifyPropertyChanged iNotify)
    {
      // A target without INotifyPropertyChanged is never hooked, so values only flow from the
      // source to it.
      if (iNotify != null)
        iNotify.PropertyChanged += new PropertyChangedEventHandler(NormalPropertyChanged);
    }

    #region Handle cloanable object event
    public override void OnObjectCloned(ObjectClonedEventArgs e)
    {
      if (e != null && e.Target != null)
        HookPropertyChanged(e.Target as INotifyPropertyChanged);
    }
    #endregion

    #region Hooked method for custom dependency property change

    /// <summary>
    /// Handler for ValueBinding custom dependnecy property 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void CustomBindingValueChanged(Object sender, DependencyPropertyChangedEventArgs e)
    {
      //
      // Avoid the loop 
      //
      if (!IsOnSetting(SettingFlag.DependencyProperty))
      {
        PropertyInfo cProp = Property as PropertyInfo;
        if (cProp != null && cProp.CanWrite)
        {
          // The NormalProperty bit stays set while the setters run. The PropertyChanged they raise
          // is then ignored, not copied back. Read-only properties are skipped.
          SettingFlags |= SettingFlag.NormalProperty;
          this.TraverseHookedObjects(new OnTraversingActive<Object>(OnValueChangedTraversing), e.NewValue);
          SettingFlags &= ~(SettingFlag.NormalProperty);
        }
      }
    }

    private void OnValueChangedTraversing(Object targetObject, Object newValue)
    {
      PropertyInfo cProp = Property as PropertyInfo;
      // The != compares references, so boxed values never match and are always written. Only the
      // same instance skips the setter.
      if (cProp.GetValue(targetObject, null) != newValue)
        cProp.SetValue(targetObject, newValue, null);
    }
    #endregion

    #region Hooked method for normal property change
    void NormalPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      PropertyInfo cProp = Property as PropertyInfo;
      // Ignores changes to other properties, and args with a null name. Null args count as a
      // change to this property.
      if (IsOnSetting(SettingFlag.NormalProperty) || e != null && !String.Equals(e.PropertyName, cProp.Name))
        return;

      DependencyProperty customProperty = BindingSource.BindingValueProperty;
      // Values are copied back only when the binding mode carries them to the source.
      if (customProperty.ReadOnly == false && IsToSourceBinding())
      {
        if (sender != null)
        {
          Object normalValue = cProp.GetValue(sender, null);
          // Object.Equals compares by value here, unlike the reference check when writing the
          // normal property.
          if (!Object.Equals(normalValue, this.CustomBinding.GetValue(customProperty)))
          {
            SettingFlags |= SettingFlag.DependencyProperty;
            this.CustomBinding.SetValue(customProperty, normalValue);
            SettingFlags &= ~(SettingFlag.DependencyProperty);
          }
        }
      }
    }
    #endregion

    #region Properties Traits
    /// <summary>
    /// TwoWay and OneWayToSource give true. Default defers to the metadata's BindsTwoWayByDefault.
    /// Every other case gives false.
    /// </summary>
    bool IsToSourceBinding()
    {
      DependencyProperty customProperty = BindingSource.BindingValueProperty;
      BindingMode bindingMode = GetBindingMode();
      switch (bindingMode)
      {
        case BindingMode.TwoWay:
        case BindingMode.OneWayToSource:
          return true;
        case BindingMode.Default:
          FrameworkPropertyMetadata cMeta = customProperty.GetMetadata(CustomBinding) as FrameworkPropertyMetadata;
          if (cMeta != null)
            return cMeta.BindsTwoWayByDefault;
          break;
      }
      return false;
    }

    /// <summary>
    /// A PriorityBinding uses the mode of its first active child that is a Binding. Without one, or
    /// with no binding at all, OneWay is used.
    /// </summary>
    BindingMode GetBindingMode()
    {
      DependencyProperty dpCustom = BindingSource.BindingValueProperty;
      Binding cBinding = BindingOperations.GetBinding(CustomBinding, dpCustom);
      MultiBinding multBinding = BindingOperations.GetMultiBinding(CustomBinding, dpCustom);
      PriorityBindingExpression prioBinding = BindingOperations.GetPriorityBindingExpression(CustomBinding, dpCustom);
      BindingMode bindingMode = BindingMode.OneWay;
      if (cBinding != null)
      {
        bindingMode = cBinding.Mode;
      }
      else if (multBinding != null)
      {
        bindingMode = multBinding.Mode;
      }
      else if (prioBinding != null)
      {
        foreach (BindingExpressionBase bindingExpression in prioBinding.BindingExpressions)
        {
          if (bindingExpression.Status == BindingStatus.Active)
            return (bindingExpression.ParentBindingBase as Binding) != null ? (bindingExpression.ParentBindingBase as Binding).Mode : bindingMode;
        }
        return bindingMode;
      }
      return bindingMode;
    }

    #endregion // #region Properties Traits

    #region Other methods
    bool IsOnSetting(SettingFlag flags)
    {
      // True only when every requested bit is set. Passing None always gives true.
      return (SettingFlags & flags) == flags;
    }

    #endregion // #region Other methods
  }
}
