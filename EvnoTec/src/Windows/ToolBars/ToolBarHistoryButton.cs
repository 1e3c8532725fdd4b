using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace EvnoTec.Windows.ToolBars
{
    public class ToolBarHistoryButton : RibbonItem, ISupportInitialize
    {
        /// <summary>
        /// One entry of the history list: its name, and its snapshot id in Tag.
        /// </summary>
        public class HistoryItemData : RibbonItem
        {
            public HistoryItemData(string globalName, int snapshotId)
            {
                GlobalName = globalName;
                // The snapshot id is kept boxed in Tag, so read it back as (int)Tag.
                Tag = snapshotId;
            }

            public string GlobalName { get; }
        }

        public event EventHandler DropDownOpening;

        public event MouseEventHandler ItemMouseEnterEvent;

        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// The history entries, the most recent first.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public bool EnableUsingCommandHandler { get; set; }

        public ICommand CommandHandler { get; set; }

        /// <summary>
        /// The entries from the top of the history down to the given one.
        /// </summary>
        public IEnumerable<RibbonItem> GetSelectedItems(RibbonItem item)
        {
            var items = new List<RibbonItem>();
            // Cast throws InvalidCastException when an entry is not a RibbonItem. A null
            // ItemsSource gives an empty result.
            if (ItemsSource != null)
                items.AddRange(ItemsSource.Cast<RibbonItem>());
            // IndexOf matches by Equals and gives -1 for an unknown item, so Take(0) returns
            // nothing. An item at index 2 gives the first three entries.
            return items.Take(items.IndexOf(item) + 1);
        }

        protected virtual void OnInitialized(object sender, EventArgs e)
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnInitialized(this, EventArgs.Empty);
        }
    }
}
