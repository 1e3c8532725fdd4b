using System;
using System.Windows;
using System.Windows.Data;


namespace EvnoTec.ZaldeLix.Ribbon
{
  /// <summary>
  /// Synch property between dependecy properties.
  /// When markup extension is provided, the subsequent 
  /// every time the source dependency property changes 
  /// her value, this value is update to be reflected 
  /// into the target dependency property.
  /// </summary>
  public class DependencyPropertySynch : PropertySynchBase
  {
    /// <summary>
    /// The normal .Net proeprty has not a bulid-in 
    /// change notification mechnaim, so we try to provided 
    /// here. 
    /// The restriction is that the normal source property, 
    /// must define an eventual-consistency pattern, i.e.
    /// every change on source proeprty should be reflect 
    /// into target property as soon as possible, but this isn't
    /// ensured as the time the change actualy inflences the target.
    /// This is a problem for instance when we wnat to extend data grid:
    /// Normaly the data grid has a dependency property 'TotalSum', when 
    /// total sum is recalculed the control is responsible to inform 
    /// anyone that source proeprty is chnaged. But using this hack, 
    /// total sum could be a normal .Net proeprty and we wants a guarentee that
    /// target dependency property (expression control) is updated as soon as possible,but
    /// asychnhrone are also possible if needed. 
    /// </summary>
    /// <param name="targetObj">Target tunning</param>
    /// <param name="targetProperty">target property tunning</param>
    /// <param name="binding">Binding</param>
    public DependencyPropertySynch(DependencyObject targetObj, DependencyProperty targetProperty, BindingBase binding)
      : base(targetObj, targetProperty, binding)
    {
    }


    /// <summary>
    /// Provide a value for markup extension.
    /// The idea is to force dependency 
    /// propert to use a binding as its value instead 
    /// of setting a value.
    /// </summary>
    /// <param name="serviceProvider">
    /// The serviceProvider that has support for 
    /// IDependecyObject suplied by markup extesion.
    /// </param>
    /// <returns>Returns the binding</returns>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // Hands back what the wrapped binding itself produces, so the target dependency property
      // ends up bound to the source rather than holding a one-time value.
      return Binding.ProvideValue(serviceProvider);
    }

    /// <summary>
    /// A clone gets the same binding on the same property, so it follows the source as the original
    /// does. A null argument, or a clone that is not a DependencyObject, is ignored.
    /// </summary>
    public override void OnObjectCloned(ObjectClonedEventArgs e)
    {
      //
      // We will reset the Binding for clonable object
      //
      if (e != null)
      {
        DependencyObject depObj = e.Target as DependencyObject;
        if (depObj != null)
          BindingOperations.SetBinding(depObj, Property as DependencyProperty, this.Binding);
      }
    }
  }
}
