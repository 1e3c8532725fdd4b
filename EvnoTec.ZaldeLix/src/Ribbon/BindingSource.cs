/*
 * Wraps one object value in a WPF dependency property and offers it to data binding in several
 * forms: the raw value, an ExactValue property typed by the value's runtime type, and
 * indexer-based checkers that compare the value with a string key. Setting BindingValue, directly
 * or through IValue.Value, runs the change callback, which raises ValueChanged and then
 * PropertyChanged for Value, ExactValue and each checker name. The checkers keep a reference to
 * the owning source and read its Value on every index, sharing VerifyBase's comparison. Name-based
 * property lookup goes through a descriptor collection that builds the ExactValue descriptor on
 * first request.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Ribbon
{
	/// <summary>
	/// Lets VerifyBase read and write a value without depending on BindingSource itself.
	/// </summary>
	public interface IValue
	{
		object Value { get; set; }
	}

	/// <summary>
	/// Content placed inside the element in XAML is assigned to BindingValue.
	/// </summary>
	[ContentProperty("BindingValue")]
	public class BindingSource : DependencyObject, IValue, ICustomTypeDescriptor, INotifyPropertyChanged
	{
		public static readonly DependencyProperty BindingValueProperty =
			DependencyProperty.Register("BindingValue",
			typeof(object),
			typeof(BindingSource),
			new FrameworkPropertyMetadata(ValuePropertyChangedCallback));

		/// <summary>
		/// All four checkers share this instance as their source and differ only in whether the
		/// match result is inverted.
		/// </summary>
		public BindingSource()
		{
			SelfValidFor = new VerifyChecker(this, false);
			SelfValidForNot = new VerifyChecker(this, true);
			EqualTo = new EqualityChecker(this, false);
			NotEqualTo = new EqualityChecker(this, true);
			Properties = new CustomBindingProperties(this);
		}

		public object BindingValue
		{
			get { return GetValue(BindingValueProperty); }
			set { SetValue(BindingValueProperty, value); }
		}

		/// <summary>
		/// Alias for BindingValue, so writes through IValue also go through the dependency property
		/// and fire the change callback.
		/// </summary>
		public object Value
		{
			get { return BindingValue; }
			set { BindingValue = value; }
		}

		/// <summary>
		/// The checker objects never change, so their indexers reflect the current Value only
		/// because ValuePropertyChanged raises PropertyChanged for their names.
		/// </summary>
		public VerifyChecker SelfValidFor { get; private set; }
		public VerifyChecker SelfValidForNot { get; private set; }
		public EqualityChecker EqualTo { get; private set; }
		public EqualityChecker NotEqualTo { get; private set; }

		internal CustomBindingProperties Properties { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;
		public event DependencyPropertyChangedEventHandler ValueChanged;

		/// <summary>
		/// The as-cast returns null for any other DependencyObject, and the null-conditional call
		/// then does nothing.
		/// </summary>
		static void ValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as BindingSource)?.ValuePropertyChanged(e);
		}

		void OnNormalPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// ValueChanged is raised first, with the old and new values, before the name-based
		/// notifications that make bound readers re-query Value, ExactValue and the checker
		/// indexers.
		/// </summary>
		void ValuePropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			this.ValueChanged?.Invoke(this, e);

			this.OnNormalPropertyChanged("Value"); //  the BindingValue also is `Value` of this class                  
			this.OnNormalPropertyChanged("ExactValue");

			this.OnNormalPropertyChanged("EqualTo");
			this.OnNormalPropertyChanged("NotEqualTo");
			this.OnNormalPropertyChanged("SelfValidFor");
			this.OnNormalPropertyChanged("SelfValidForNot");
		}

		#region ICustomTypeDescriptor implementation

		/// <summary>
		/// Of the ICustomTypeDescriptor members, only the two GetProperties overloads work; every
		/// other member throws NotSupportedException.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			throw new NotSupportedException();
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			throw new NotSupportedException();
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			throw new NotSupportedException();
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			throw new NotSupportedException();
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			throw new NotSupportedException();
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			throw new NotSupportedException();
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			throw new NotSupportedException();
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			throw new NotSupportedException();
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			throw new NotSupportedException();
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			throw new NotSupportedException();
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return this.Properties;
		}

		/// <summary>
		/// The attribute filter is ignored; both overloads return the same collection.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return this.Properties;
		}

		#endregion ICustomTypeDescriptor implementation

		/// <summary>
		/// Starts empty because base(null) is passed; entries are added only when Find is asked for
		/// ExactValue.
		/// </summary>
		internal class CustomBindingProperties : PropertyDescriptorCollection
		{
			BindingSource Component { get; set; }

			public CustomBindingProperties(BindingSource component) : base(null) { this.Component = component; }

			/// <summary>
			/// The first Find("ExactValue") adds the descriptor so later calls get it from
			/// base.Find. If an entry of that name has another type, a new descriptor is returned
			/// without replacing it. The name test uses case-sensitive ==, so "exactvalue" gets
			/// only what base.Find returns, even with ignoreCase true.
			/// </summary>
			public override PropertyDescriptor Find(string name, bool ignoreCase)
			{
				PropertyDescriptor pd = base.Find(name, ignoreCase);

				if (name == ExactValuePropertyDescriptor.PROPERTY_NAME)
				{
					if (pd == null)
					{
						pd = new ExactValuePropertyDescriptor(Component);
						this.Add(pd);
					}
					else if (!(pd is ExactValuePropertyDescriptor))
						pd = new ExactValuePropertyDescriptor(Component);
				}
				return pd;
			}

			internal class ExactValuePropertyDescriptor : PropertyDescriptor
			{
				public const string PROPERTY_NAME = "ExactValue";

				internal BindingSource Component { get; set; }

				/// <summary>
				/// Follows the current value, for example Int32 after Value = 5, and object while
				/// Value is null.
				/// </summary>
				public override Type PropertyType { get { return GetValue(this.Component) != null ? GetValue(this.Component).GetType() : typeof(object); } }
				public override string Name { get { return PROPERTY_NAME; } }
				public override Type ComponentType { get { return typeof(BindingSource); } }
				public override bool IsReadOnly { get { return false; } }

				public ExactValuePropertyDescriptor(BindingSource component) : base(PROPERTY_NAME, null) { Component = component; }

				public override bool CanResetValue(object component) { return false; }
				public override void ResetValue(object component) { return; }
				public override object GetValue(object component)
				{
					// The check is by reference, so only the owning BindingSource is accepted; any
					// other object throws.
					if (component != this.Component) throw new NotSupportedException();
					return this.Component.Value;
				}

				public override void SetValue(object component, object value)
				{
					if (component != this.Component) throw new NotSupportedException();
					Component.Value = value;
				}

				public override bool ShouldSerializeValue(object component) { return true; }
			}
		}
	}

	/// <summary>
	/// Gives a bool for each key, for example with Value "Red", EqualTo["red"] is true and
	/// NotEqualTo["red"] is false.
	/// </summary>
	public class EqualityChecker : VerifyBase
	{
		public bool this[string str]
		{
			get { return VerifySource(str) != null; }
		}

		public EqualityChecker(IValue iv, bool bVerifyNot) : base(iv, bVerifyNot) { }
	}

	/// <summary>
	/// Returns the source object when the key matches, after inversion if VerifyNot is set, and
	/// null otherwise.
	/// </summary>
	public class VerifyChecker : VerifyBase
	{
		public object this[string str]
		{
			get { return VerifySource(str); }
		}

		public VerifyChecker(IValue iv, bool bVerifyNot) : base(iv, bVerifyNot) { }
	}

	public class VerifyBase
	{
		internal IValue Source { get; set; }
		internal bool VerifyNot { get; set; }

		protected VerifyBase(IValue iv, bool bVerifyNot)
		{
			this.Source = iv;
			this.VerifyNot = bVerifyNot;
		}

		/// <summary>
		/// VerifyNot flips the raw match before the result is turned into the source or null.
		/// </summary>
		protected object VerifySource(string str)
		{
			bool verify = VerifyValue(str);
			if (VerifyNot)
				verify = !verify;

			if (!verify)
				return null;

			return Source;
		}

		/// <summary>
		/// The key must not be null, because Equals is called on it. A null Value matches the text
		/// "null" in any case, strings compare case-insensitively in the current culture, and other
		/// values compare by ToString, so a Value of 3 matches "3" and true matches "true".
		/// </summary>
		protected bool VerifyValue(string str)
		{
			if (this.Source.Value == null)
				return str.Equals("null", System.StringComparison.CurrentCultureIgnoreCase);

			if (this.Source.Value is string)
				return str.Equals(Source.Value as string, StringComparison.CurrentCultureIgnoreCase);

			return str.Equals(Source.Value.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
#pragma warning restore 1591
