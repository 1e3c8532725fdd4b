using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    ///   Provides access to local partial menu load information for LISP files and methods used to
    ///   either add a new reference to an LISP file or remove an LISP file from the collection.
    /// </summary>
    public class LspFileCollection : CuiFileCollectionBase
    {
        internal LspFileCollection(MenuGroup owner)
        {
            this.Owner = owner;
        }

        internal virtual void PostProcessCollection(MenuGroup owner)
        {
            this.Owner = owner;
        }

        protected override void OnModified()
        {
            base.OnModified();
            // While a file is being parsed, loading does not mark the owning group as modified.
            if (!CustomizationSection.IsParsing)
                (Owner as MenuGroup)?.SetModifiedItems(MenuGroup.ItemsCollection.LspFile);
        }

        #region public methods...
        /// <summary>
        /// An out-of-range start index appends at the end instead of throwing. Non-string items are
        /// skipped without moving the insert position, so the strings stay contiguous and in their
        /// original order. OnModified fires once, even when nothing was inserted.
        /// </summary>
        public void InsertRange(int startIndex, ArrayList newItems)
        {
            if (startIndex > this.Count || startIndex < 0)
            {
                startIndex = this.Count;
            }
            int count = startIndex;
            for (System.Collections.IEnumerator enumerator = newItems.GetEnumerator(); enumerator.MoveNext(); )
            {
                object obj = enumerator.Current;
                var s = obj as string;
                if (s != null)
                {
                    Insert(count, s);
                    count++;
                }
            }
            OnModified();
        }
        #endregion
    }
}
