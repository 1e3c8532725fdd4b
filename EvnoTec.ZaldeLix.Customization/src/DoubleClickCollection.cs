/*
 * Typed collection of DoubleClickAction items owned by a MenuGroup, built over the base class's
 * untyped List. Add skips duplicates except while CustomizationSection.IsParsing is set, but
 * Insert never checks. Clone builds a new DoubleClickAction for the owner, and that constructor
 * adds itself to its parent's DoubleClickActions list. PostProcessCollection passes the owner to
 * each action after the base step.
 */
using System.Xml.Serialization;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization {
	/// <summary>
	/// Collection of double-click actions.
	/// </summary>
	public class DoubleClickCollection : MenuGroupItemsCollection {

		#region Indexer
		
		public DoubleClickAction this[int index] {
			get {
				// The cast throws InvalidCastException if the list holds an item of another type.
				return (DoubleClickAction) this.List[index];
			}
			set {
				this.List[index] = value;
			}
		}        

		#endregion

		#region Constructors
		/// <summary>
		/// Instantiates the double-click action collection from a CUI
		/// object model.
		/// </summary>
		/// <param name="owner">
		/// Menu group that owns this collection.
		/// </param>
		internal DoubleClickCollection(MenuGroup owner) : base(owner) {}

		#endregion

		#region Overrideables
	
        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);

            // Null entries are skipped, so a null stored through Insert or the indexer does not
            // stop post-processing.
            foreach (DoubleClickAction dca in this.List)
            {
                if (dca != null)
                    dca.PostProcess(owner);
            }
        }

		#endregion

		#region Methods
		
		// Add
		//
		public void Add(DoubleClickAction doubleClickAction) {
			// Duplicates are allowed while parsing so that loaded data keeps every entry.
			if ( CustomizationSection.IsParsing || !this.Contains (doubleClickAction) )
				this.List.Add (doubleClickAction);
		}
		
		// Contains
		//
		public bool Contains (DoubleClickAction value) {
			return this.List.Contains (value);
		}
		
		// Insert
		//
		public void Insert(int index, DoubleClickAction value) {
			this.List.Insert (index, value);
		}
			
		// IndexOf
		//
		public int IndexOf (DoubleClickAction value) {
			return this.List.IndexOf (value);
		}
		
		// Remove (index)
		//
		public void Remove (int index) {
			// An index outside the list makes RemoveAt throw ArgumentOutOfRangeException.
			this.List.RemoveAt (index);
		}
            
		// Remove (element)
		//
		public void Remove (DoubleClickAction element) {
			if ( this.List.Contains (element) )
				this.List.Remove (element);
		}
		
		// CopyTo
		//
		public void CopyTo (DoubleClickAction[] array, int index) {
			this.List.CopyTo (array, index);
		}

        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            DoubleClickAction sourceDoubleClickAction = source as DoubleClickAction;
            DoubleClickAction insertBeforeDca = insertBefore as DoubleClickAction;

            // Only the source type is enforced; an insertBefore of another type becomes null and
            // the clone is appended.
            if (sourceDoubleClickAction == null)
                throw new System.InvalidCastException("Invalid type.");
            
            return this.Clone(sourceDoubleClickAction, insertBeforeDca);
        }

        public DoubleClickAction Clone(DoubleClickAction sourceDoubleClickAction, DoubleClickAction insertBefore)
        {
            // Stays -1 when insertBefore is null or absent, since IndexOf returns -1; the
            // constructor then appends. If insertBefore sits at position 2, the clone goes to 2
            // and insertBefore moves to 3.
            int index = -1;
            if (insertBefore != null)
                index = this.IndexOf(insertBefore);

            return new DoubleClickAction(this.Owner, sourceDoubleClickAction, index);
        }

		#endregion
	}
}
