using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// This is our collection class for macros.  It overrides the .NET base class
	/// CollectionBase. </summary>
	public class MacroCollection : CollectionBase
	{

		/// <summary>
		/// Creates a new instance of the MacroCollection class.  </summary>
		public MacroCollection()
		{
		}

		/// <summary>
		/// Get the Macro at the specified index. </summary>
		/// <value>Returns a Macro</value>
		public Macro this[int index]
		{
			get
			{
				// The cast throws InvalidCastException if something other than a Macro was stored.
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
				return ((Macro)(List[index]));
			}
		}
		
		// Methods

		/// <summary>
		/// Adds a Macro to the end of the collection. </summary>
		/// <param name="macro">The Macro that is being added to the collection</param>
		/// <returns>Returns an int the value of the index at which the object was stored</returns>
		public int Add(Macro macro)
		{
			// Count is read before the insert, so it is the slot the macro ends up in. With 3
			// macros already held, Add returns 3.
			int result = List.Count;
			List.Insert(List.Count, macro);
			return result;
		}
		/// <summary>
		/// Accessor that returns a boolean that indicates if the requested value
		/// is held by the list </summary>
		/// <param name="value">Requested object you are attempting to find</param>
		/// <returns>Returns a BOOLEAN </returns>
		public bool Contains(Macro value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Accessor that returns the index at which the object is stored </summary>
		/// <param name="value">Requested object to find </param>
		/// <returns>Returns the value of the index at which the object is stored according 
		/// to our base class accessor </returns>
		public int IndexOf(Macro value)
		{
			return List.IndexOf(value);
		}
	
		/// <summary>
		/// Given an index, will remove the object stored at that index from the collection </summary>
		/// <param name="index">The Index of the value that is to be removed</param>
		public void Remove(int index)
		{
			// There is no bounds check here. An index outside 0..Count-1 throws
			// ArgumentOutOfRangeException.
			List.RemoveAt(index);
		}

		/// <summary>
		/// Copies the macros of the collection into the given array </summary>
		/// <param name="array">The array that is being copied</param>
		/// <param name="index">The index into which it is being copied</param>
		public void CopyTo(System.Array array, int index)
		{
			List.CopyTo(array, index);
		}

		#region OPM properties
		public bool IsSynchronized
		{
			get
			{
				return List.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				return List.SyncRoot;
			} 
		}


		#endregion
	
	}
}
