/*
 * Keeps named values for panel and ribbon state in a set of string-keyed tables, one table per
 * value type, all grouped under a single PanelDataMgd instance. Each table is an inner class that
 * wraps a Dictionary. It is created only when its internal property is first read, and that same
 * table is returned on every later read. A table's indexer answers an unknown key with a fixed
 * default for its type and also stores that default, so reads add entries just as writes do.
 * Callers that share one PanelDataMgd share every value in it, and no shown member removes an
 * entry or discards a table.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using EvnoTec.Private.Windows;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Holds one lazily created table per value type. The tables are independent, so the same key
    /// string can carry a Boolean in ValueForBoolean and an unrelated Point in ValueForPoint
    /// without conflict. Values last as long as this instance and the table that holds them.
    /// </summary>
    public class PanelDataMgd
    {
        /// <summary>
        /// Each table field starts null and is assigned only inside its matching property getter.
        /// Code in this class should therefore read the property rather than the field, because
        /// reading the field before the first property access yields null.
        /// </summary>
        private PanelDataMgd.ReferenceValueForBoolean mReferenceValueForBoolean;

        private PanelDataMgd.ReferenceValueForInt32 mReferenceValueForInt32;

        private PanelDataMgd.ReferenceValueForDragDropResult mReferenceValueForDragDropResult;

        private PanelDataMgd.ReferenceValueForDragDropEffects mReferenceValueForDragDropEffects;

        private PanelDataMgd.ReferenceValueForRibbonTab mReferenceValueForRibbonTab;

        private PanelDataMgd.ReferenceValueForRibbonControl mReferenceValueForRibbonControl;

        private PanelDataMgd.ReferenceValueForRibbonPanelFrame mReferenceValueForRibbonPanelFrame;

        /// <summary>
        /// Backing table for ValueForOrientation. Unlike the enum tables that fall back to a None
        /// member, its unknown-key default is Vertical.
        /// </summary>
        private PanelDataMgd.ReferenceValueForOrientation mReferenceValueForOrientation;

        private PanelDataMgd.ReferenceValueForBrush mReferenceValueForBrush;

        private PanelDataMgd.ReferenceValueForRibbonAutoHideMode mReferenceValueForRibbonAutoHideMode;

        private PanelDataMgd.ReferenceValueForRibbonPanelAnimationMode mReferenceValueForRibbonPanelAnimationMode;

        private PanelDataMgd.ReferenceValueForRibbonPanelDraggableCollection mReferenceValueForRibbonPanelDraggableCollection;

        /// <summary>
        /// Backing table for ValueForPoint. Its values are System.Windows.Point structs, which are
        /// stored by value rather than by reference.
        /// </summary>
        private PanelDataMgd.ReferenceValueForPoint mReferenceValueForPoint;

        private PanelDataMgd.ReferenceValueForRibbonPanelSource mReferenceValueForRibbonPanelSource;

        private PanelDataMgd.ReferenceValueForRibbonImageSource mReferenceValueForRibbonImageSource;

        private PanelDataMgd.ReferenceValueForRibbonResizeStyles mReferenceValueForRibbonResizeStyles;

        private PanelDataMgd.ReferenceValueForRibbonItemCollection mReferenceValueForRibbonItemCollection;

        private PanelDataMgd.ReferenceValueForObject mReferenceValueForObject;

        private PanelDataMgd.ReferenceValueForCollectionViewSource mReferenceValueForCollectionViewSource;

        private PanelDataMgd.ReferenceValueForRibbonCommandItem mReferenceValueForRibbonCommandItem;

        private PanelDataMgd.ReferenceValueForHighlightMode mReferenceValueForHighlightMode;

        private PanelDataMgd.ReferenceValueForRibbonPanelCollection mReferenceValueForRibbonPanelCollection;

        private PanelDataMgd.ReferenceValueForTabTheme mReferenceValueForTabTheme;

        /// <summary>
        /// Backing table for string values. It is reached through Str rather than through a
        /// ValueFor property, but it is created on first read in the same way as the others.
        /// </summary>
        private PanelDataMgd.TextField mTextField;

        /// <summary>
        /// Returns the string table, creating it on the first read. Every later read returns that
        /// same instance, so text stored through one caller is visible to all callers of this
        /// PanelDataMgd.
        /// </summary>
        internal TextField Str
        {
            get
            {
                // This null check is what makes creation lazy: the table and its Dictionary are
                // allocated only if some code actually reads Str.
                if (mTextField == null)
                {
                    mTextField = new PanelDataMgd.TextField();
                }
                return mTextField;
            }
        }

        /// <summary>
        /// Integer table. A key that was never written reads as 0, so a caller cannot tell a stored
        /// zero from a missing key.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForInt32 ValueForInt32
        {
            get
            {
                if (mReferenceValueForInt32 == null)
                {
                    mReferenceValueForInt32 = new PanelDataMgd.ReferenceValueForInt32();
                }
                return mReferenceValueForInt32;
            }
        }

        /// <summary>
        /// Boolean table. An unwritten key reads as false, so flags kept here behave as off until
        /// something sets them to true.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForBoolean ValueForBoolean
        {
            get
            {
                if (mReferenceValueForBoolean == null)
                {
                    mReferenceValueForBoolean = new PanelDataMgd.ReferenceValueForBoolean();
                }
                return mReferenceValueForBoolean;
            }
        }

        /// <summary>
        /// DragDropResult table. Unset keys read as DragDropResult.None, and reading such a key
        /// records None under it.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForDragDropResult ValueForDragDropResult
        {
            get
            {
                if (mReferenceValueForDragDropResult == null)
                {
                    mReferenceValueForDragDropResult = new PanelDataMgd.ReferenceValueForDragDropResult();
                }
                return mReferenceValueForDragDropResult;
            }
        }
        /// <summary>
        /// Table of WPF DragDropEffects values. A missing key reads as DragDropEffects.None, and
        /// because the type is a flags enum, one stored value can hold several effects combined
        /// with bitwise or.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForDragDropEffects ValueForDragDropEffects
        {
            get
            {
                if (mReferenceValueForDragDropEffects == null)
                {
                    mReferenceValueForDragDropEffects = new PanelDataMgd.ReferenceValueForDragDropEffects();
                }
                return mReferenceValueForDragDropEffects;
            }
        }

        /// <summary>
        /// Table of RibbonTab references. The stored value is the reference itself, so changes made
        /// to a tab obtained here affect the same object that every other reader of that key
        /// receives.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonTab ValueForRibbonTab
        {
            get
            {
                if (mReferenceValueForRibbonTab == null)
                {
                    mReferenceValueForRibbonTab = new PanelDataMgd.ReferenceValueForRibbonTab();
                }
                return mReferenceValueForRibbonTab;
            }
        }

        /// <summary>
        /// RibbonControl table. A missing key yields null, so callers must check for null before
        /// using the result.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonControl ValueForRibbonControl
        {
            get
            {
                if (mReferenceValueForRibbonControl == null)
                {
                    mReferenceValueForRibbonControl = new PanelDataMgd.ReferenceValueForRibbonControl();
                }
                return mReferenceValueForRibbonControl;
            }
        }

        /// <summary>
        /// Holds RibbonPanelFrame references from EvnoTec.Internal.Windows. As with the other
        /// reference tables, unset keys give null.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonPanelFrame ValueForRibbonPanelFrame
        {
            get
            {
                if (mReferenceValueForRibbonPanelFrame == null)
                {
                    mReferenceValueForRibbonPanelFrame = new PanelDataMgd.ReferenceValueForRibbonPanelFrame();
                }
                return mReferenceValueForRibbonPanelFrame;
            }
        }

        /// <summary>
        /// Orientation table. Its unknown-key default is Orientation.Vertical, which is not the
        /// enum's zero value Horizontal, so a missing key does not read as default(Orientation).
        /// </summary>
        internal PanelDataMgd.ReferenceValueForOrientation ValueForOrientation
        {
            get
            {
                if (mReferenceValueForOrientation == null)
                {
                    mReferenceValueForOrientation = new PanelDataMgd.ReferenceValueForOrientation();
                }
                return mReferenceValueForOrientation;
            }
        }

        /// <summary>
        /// Brush table. Unset keys return null, so a caller cannot get a usable brush from a key
        /// until one has been stored.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForBrush ValueForBrush
        {
            get
            {
                if (mReferenceValueForBrush == null)
                {
                    mReferenceValueForBrush = new PanelDataMgd.ReferenceValueForBrush();
                }
                return mReferenceValueForBrush;
            }
        }

        /// <summary>
        /// Auto-hide mode table. Keys that were never set read as RibbonAutoHideMode.None.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonAutoHideMode ValueForRibbonAutoHideMode
        {
            get
            {
                if (mReferenceValueForRibbonAutoHideMode == null)
                {
                    mReferenceValueForRibbonAutoHideMode = new PanelDataMgd.ReferenceValueForRibbonAutoHideMode();
                }
                return mReferenceValueForRibbonAutoHideMode;
            }
        }

        /// <summary>
        /// Panel animation mode table. It falls back to RibbonPanelAnimationMode.None for keys not
        /// yet written.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonPanelAnimationMode ValueForRibbonPanelAnimationMode
        {
            get
            {
                if (mReferenceValueForRibbonPanelAnimationMode == null)
                {
                    mReferenceValueForRibbonPanelAnimationMode = new PanelDataMgd.ReferenceValueForRibbonPanelAnimationMode();
                }
                return mReferenceValueForRibbonPanelAnimationMode;
            }
        }

        /// <summary>
        /// Draggable collection table. The collection object is shared by reference, so items added
        /// to a collection obtained here are seen by all readers of the key.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonPanelDraggableCollection ValueForRibbonPanelDraggableCollection
        {
            get
            {
                if (mReferenceValueForRibbonPanelDraggableCollection == null)
                {
                    mReferenceValueForRibbonPanelDraggableCollection = new PanelDataMgd.ReferenceValueForRibbonPanelDraggableCollection();
                }
                return mReferenceValueForRibbonPanelDraggableCollection;
            }
        }

        /// <summary>
        /// Point table. The indexer returns a copy of the stored struct, so changing X or Y on the
        /// result leaves the table unchanged, and an updated point has to be written back through
        /// the indexer.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForPoint ValueForPoint
        {
            get
            {
                if (mReferenceValueForPoint == null)
                {
                    mReferenceValueForPoint = new PanelDataMgd.ReferenceValueForPoint();
                }
                return mReferenceValueForPoint;
            }
        }

        /// <summary>
        /// RibbonPanelSource table. Unset keys yield null.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonPanelSource ValueForRibbonPanelSource
        {
            get
            {
                if (mReferenceValueForRibbonPanelSource == null)
                {
                    mReferenceValueForRibbonPanelSource = new PanelDataMgd.ReferenceValueForRibbonPanelSource();
                }
                return mReferenceValueForRibbonPanelSource;
            }
        }

        /// <summary>
        /// Image source table for EvnoTec.Private.Windows.RibbonImageSource values. A missing key
        /// reads as null.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonImageSource ValueForRibbonImageSource
        {
            get
            {
                if (mReferenceValueForRibbonImageSource == null)
                {
                    mReferenceValueForRibbonImageSource = new PanelDataMgd.ReferenceValueForRibbonImageSource();
                }
                return mReferenceValueForRibbonImageSource;
            }
        }

        /// <summary>
        /// Resize styles table. Unset keys read as RibbonResizeStyles.None.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonResizeStyles ValueForRibbonResizeStyles
        {
            get
            {
                if (mReferenceValueForRibbonResizeStyles == null)
                {
                    mReferenceValueForRibbonResizeStyles = new PanelDataMgd.ReferenceValueForRibbonResizeStyles();
                }
                return mReferenceValueForRibbonResizeStyles;
            }
        }
        /// <summary>
        /// RibbonItemCollection table. Like the other collection tables, it shares the stored
        /// collection instance and gives null for unknown keys.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonItemCollection ValueForRibbonItemCollection
        {
            get
            {
                if (mReferenceValueForRibbonItemCollection == null)
                {
                    mReferenceValueForRibbonItemCollection = new PanelDataMgd.ReferenceValueForRibbonItemCollection();
                }
                return mReferenceValueForRibbonItemCollection;
            }
        }
        /// <summary>
        /// Table of untyped values. Readers must cast the result to whatever type was stored under
        /// the key.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForObject ValueForObject
        {
            get
            {
                if (mReferenceValueForObject == null)
                {
                    mReferenceValueForObject = new PanelDataMgd.ReferenceValueForObject();
                }
                return mReferenceValueForObject;
            }
        }

        /// <summary>
        /// Table of WPF CollectionViewSource references. Unset keys give null.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForCollectionViewSource ValueForCollectionViewSource
        {
            get
            {
                if (mReferenceValueForCollectionViewSource == null)
                {
                    mReferenceValueForCollectionViewSource = new PanelDataMgd.ReferenceValueForCollectionViewSource();
                }
                return mReferenceValueForCollectionViewSource;
            }
        }
        /// <summary>
        /// RibbonCommandItem table. Unset keys give null, and the stored items are shared by
        /// reference.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonCommandItem ValueForRibbonCommandItem
        {
            get
            {
                if (mReferenceValueForRibbonCommandItem == null)
                {
                    mReferenceValueForRibbonCommandItem = new PanelDataMgd.ReferenceValueForRibbonCommandItem();
                }
                return mReferenceValueForRibbonCommandItem;
            }
        }
        /// <summary>
        /// Highlight mode table. Keys that were never written read as HighlightMode.None.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForHighlightMode ValueForHighlightMode
        {
            get
            {
                if (mReferenceValueForHighlightMode == null)
                {
                    mReferenceValueForHighlightMode = new PanelDataMgd.ReferenceValueForHighlightMode();
                }
                return mReferenceValueForHighlightMode;
            }
        }

        /// <summary>
        /// RibbonPanelCollection table. Unknown keys return null rather than an empty collection.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForRibbonPanelCollection ValueForRibbonPanelCollection
        {
            get
            {
                if (mReferenceValueForRibbonPanelCollection == null)
                {
                    mReferenceValueForRibbonPanelCollection = new PanelDataMgd.ReferenceValueForRibbonPanelCollection();
                }
                return mReferenceValueForRibbonPanelCollection;
            }
        }
        /// <summary>
        /// TabTheme table. A missing key yields null, which is the same result as a key explicitly
        /// set to null.
        /// </summary>
        internal PanelDataMgd.ReferenceValueForTabTheme ValueForTabTheme
        {
            get
            {
                if (mReferenceValueForTabTheme == null)
                {
                    mReferenceValueForTabTheme = new PanelDataMgd.ReferenceValueForTabTheme();
                }
                return mReferenceValueForTabTheme;
            }
        }

        /// <summary>
        /// Maps string keys to flags and treats unknown keys as false. This indexer pattern, a
        /// default written on read followed by a plain overwrite on set, is repeated by every table
        /// below.
        /// </summary>
        internal class ReferenceValueForBoolean
        {
            private Dictionary<string, bool> mDict;

            /// <summary>
            /// Keys use the default string equality, which is ordinal and case-sensitive, so "Tab"
            /// and "tab" are separate entries.
            /// </summary>
            public bool this[string key]
            {
                get
                {
                    // The lookup takes two steps, ContainsKey then the indexer. For example,
                    // reading ValueForBoolean["a"] on an empty table stores a=false, returns
                    // false, and leaves one entry behind. A null key makes ContainsKey throw
                    // ArgumentNullException.
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = false;
                    }
                    return mDict[key];
                }
                set
                {
                    // Assignment adds the key or replaces its current value. A second write to the
                    // same key simply overwrites the first, and duplicates raise no error.
                    mDict[key] = value;
                }
            }

            /// <summary>
            /// The dictionary is created here, so the indexer never sees a null mDict.
            /// </summary>
            public ReferenceValueForBoolean()
            {
                mDict = new Dictionary<string, bool>();
            }
        }
        /// <summary>
        /// Result table whose missing keys are filled with DragDropResult.None on first read.
        /// </summary>
        internal class ReferenceValueForDragDropResult
        {
            private Dictionary<string, EvnoTec.Private.Windows.DragDropResult> mDict;

            public EvnoTec.Private.Windows.DragDropResult this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = EvnoTec.Private.Windows.DragDropResult.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForDragDropResult()
            {
                mDict = new Dictionary<string, EvnoTec.Private.Windows.DragDropResult>();
            }
        }
        /// <summary>
        /// Effects table that fills missing keys with DragDropEffects.None. A stored combination of
        /// flags is kept unchanged.
        /// </summary>
        internal class ReferenceValueForDragDropEffects
        {
            private Dictionary<string, System.Windows.DragDropEffects> mDict;

            public System.Windows.DragDropEffects this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = System.Windows.DragDropEffects.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForDragDropEffects()
            {
                mDict = new Dictionary<string, System.Windows.DragDropEffects>();
            }
        }
        /// <summary>
        /// String table behind Str. A key read before any write stores and returns null, so null
        /// means either never set or explicitly set to null.
        /// </summary>
        internal class TextField
        {
            private Dictionary<string, string> mFieldDict;

            public string this[string key]
            {
                get
                {
                    if (!mFieldDict.ContainsKey(key))
                    {
                        // Reading a missing key adds an entry holding null, so the number of
                        // entries grows with every distinct key read, not only with keys written.
                        mFieldDict[key] = null;
                    }
                    return mFieldDict[key];
                }
                set
                {
                    // Storing null is accepted, and the key stays present with a null value.
                    mFieldDict[key] = value;
                }
            }

            public TextField()
            {
                mFieldDict = new Dictionary<string, string>();
            }
        }
        /// <summary>
        /// Integer table that starts every unknown key at 0.
        /// </summary>
        internal class ReferenceValueForInt32
        {
            private Dictionary<string, int> mInt32Dict;

            public int this[string key]
            {
                get
                {
                    // This makes counters work without setup. After the first read of "count" the
                    // table holds count=0, and ValueForInt32["count"] += 1 then reads 0 and writes
                    // 1. A second += gives 2.
                    if (!mInt32Dict.ContainsKey(key))
                    {
                        mInt32Dict[key] = 0;
                    }
                    return mInt32Dict[key];
                }
                set
                {
                    // Overflow follows normal unchecked int arithmetic in the caller: adding 1 to
                    // int.MaxValue stores int.MinValue unless the caller uses a checked context.
                    mInt32Dict[key] = value;
                }
            }

            public ReferenceValueForInt32()
            {
                mInt32Dict = new Dictionary<string, int>();
            }
        }
        /// <summary>
        /// Tab table. Null is written for unknown keys, so later ContainsKey-style presence of a
        /// key says nothing about whether a tab was ever stored.
        /// </summary>
        internal class ReferenceValueForRibbonTab
        {
            private Dictionary<string, RibbonTab> mDict;

            public RibbonTab this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonTab()
            {
                mDict = new Dictionary<string, RibbonTab>();
            }
        }

        /// <summary>
        /// Control table with the same null default and read-then-store behaviour as the other
        /// reference tables.
        /// </summary>
        internal class ReferenceValueForRibbonControl
        {
            private Dictionary<string, RibbonControl> mDict;

            public RibbonControl this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonControl()
            {
                mDict = new Dictionary<string, RibbonControl>();
            }
        }
        /// <summary>
        /// Frame table keyed by string. It holds references, not copies, of RibbonPanelFrame
        /// objects.
        /// </summary>
        internal class ReferenceValueForRibbonPanelFrame
        {
            private Dictionary<string, EvnoTec.Internal.Windows.RibbonPanelFrame> mDict;

            public EvnoTec.Internal.Windows.RibbonPanelFrame this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonPanelFrame()
            {
                mDict = new Dictionary<string, EvnoTec.Internal.Windows.RibbonPanelFrame>();
            }
        }
        /// <summary>
        /// Orientation table with Vertical as its fallback value.
        /// </summary>
        internal class ReferenceValueForOrientation
        {
            private Dictionary<string, System.Windows.Controls.Orientation> mDict;

            public System.Windows.Controls.Orientation this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Vertical is written explicitly. Relying on default(Orientation) would
                        // give Horizontal and change what callers see for unset keys.
                        mDict[key] = System.Windows.Controls.Orientation.Vertical;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForOrientation()
            {
                mDict = new Dictionary<string, System.Windows.Controls.Orientation>();
            }
        }
        /// <summary>
        /// Brush table. The stored Brush objects are shared, so a frozen or modified brush affects
        /// every reader of that key.
        /// </summary>
        internal class ReferenceValueForBrush
        {
            private Dictionary<string, System.Windows.Media.Brush> mDict;

            public System.Windows.Media.Brush this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForBrush()
            {
                mDict = new Dictionary<string, System.Windows.Media.Brush>();
            }
        }
        /// <summary>
        /// Auto-hide table falling back to RibbonAutoHideMode.None.
        /// </summary>
        internal class ReferenceValueForRibbonAutoHideMode
        {
            private Dictionary<string, EvnoTec.Internal.Windows.RibbonAutoHideMode> mDict;

            public EvnoTec.Internal.Windows.RibbonAutoHideMode this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = EvnoTec.Internal.Windows.RibbonAutoHideMode.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonAutoHideMode()
            {
                mDict = new Dictionary<string, EvnoTec.Internal.Windows.RibbonAutoHideMode>();
            }
        }
        /// <summary>
        /// Animation mode table falling back to RibbonPanelAnimationMode.None.
        /// </summary>
        internal class ReferenceValueForRibbonPanelAnimationMode
        {
            private Dictionary<string, EvnoTec.Internal.Windows.RibbonPanelAnimationMode> mDict;

            public EvnoTec.Internal.Windows.RibbonPanelAnimationMode this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = EvnoTec.Internal.Windows.RibbonPanelAnimationMode.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonPanelAnimationMode()
            {
                mDict = new Dictionary<string, EvnoTec.Internal.Windows.RibbonPanelAnimationMode>();
            }
        }
        /// <summary>
        /// Draggable collection table with a null default. The first read of a key does not create
        /// a collection.
        /// </summary>
        internal class ReferenceValueForRibbonPanelDraggableCollection
        {
            private Dictionary<string, EvnoTec.Private.Windows.RibbonPanelDraggableCollection> mDict;

            public EvnoTec.Private.Windows.RibbonPanelDraggableCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonPanelDraggableCollection()
            {
                mDict = new Dictionary<string, EvnoTec.Private.Windows.RibbonPanelDraggableCollection>();
            }
        }
        /// <summary>
        /// Point table whose fallback is the origin.
        /// </summary>
        internal class ReferenceValueForPoint
        {
            private Dictionary<string, System.Windows.Point> mDict;

            public System.Windows.Point this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // new Point(0.0, 0.0) equals default(Point), so an unset key reads as X=0,
                        // Y=0, and that point is stored under the key.
                        mDict[key] = new System.Windows.Point(0.0, 0.0);
                    }
                    return mDict[key];
                }
                set
                {
                    // Because Point is a struct, the value is copied in here, so changing the
                    // caller's variable afterwards does not alter the stored entry.
                    mDict[key] = value;
                }
            }

            public ReferenceValueForPoint()
            {
                mDict = new Dictionary<string, System.Windows.Point>();
            }
        }
        /// <summary>
        /// RibbonPanelSource table with a null default.
        /// </summary>
        internal class ReferenceValueForRibbonPanelSource
        {
            private Dictionary<string, RibbonPanelSource> mDict;

            public RibbonPanelSource this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonPanelSource()
            {
                mDict = new Dictionary<string, RibbonPanelSource>();
            }
        }
        /// <summary>
        /// Image source table with a null default for unknown keys.
        /// </summary>
        internal class ReferenceValueForRibbonImageSource
        {
            private Dictionary<string, EvnoTec.Private.Windows.RibbonImageSource> mDict;

            public EvnoTec.Private.Windows.RibbonImageSource this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonImageSource()
            {
                mDict = new Dictionary<string, EvnoTec.Private.Windows.RibbonImageSource>();
            }
        }
        /// <summary>
        /// Resize styles table falling back to RibbonResizeStyles.None.
        /// </summary>
        internal class ReferenceValueForRibbonResizeStyles
        {
            private Dictionary<string, RibbonResizeStyles> mDict;

            public RibbonResizeStyles this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = RibbonResizeStyles.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonResizeStyles()
            {
                mDict = new Dictionary<string, RibbonResizeStyles>();
            }
        }
        /// <summary>
        /// Item collection table. A null result means no collection has been stored yet.
        /// </summary>
        internal class ReferenceValueForRibbonItemCollection
        {
            private Dictionary<string, RibbonItemCollection> mDict;

            public RibbonItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemCollection()
            {
                mDict = new Dictionary<string, RibbonItemCollection>();
            }
        }
        /// <summary>
        /// Untyped table. Value types are boxed when stored, so reading back requires unboxing to
        /// the exact stored type; for example, an int stored here must be unboxed as int, not as
        /// long.
        /// </summary>
        internal class ReferenceValueForObject
        {
            private Dictionary<string, object> mDict;
            public object this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForObject()
            {
                mDict = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// CollectionViewSource table. It is fully qualified through System.Windows.Data because
        /// that namespace is not imported at the top.
        /// </summary>
        internal class ReferenceValueForCollectionViewSource
        {
            private Dictionary<string, System.Windows.Data.CollectionViewSource> mDict;

            public System.Windows.Data.CollectionViewSource this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
            public ReferenceValueForCollectionViewSource()
            {
                mDict = new Dictionary<string, System.Windows.Data.CollectionViewSource>();
            }
        }
        /// <summary>
        /// Command item table with a null default.
        /// </summary>
        internal class ReferenceValueForRibbonCommandItem
        {
            private Dictionary<string, RibbonCommandItem> mDict;

            public RibbonCommandItem this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonCommandItem()
            {
                mDict = new Dictionary<string, RibbonCommandItem>();
            }
        }
        /// <summary>
        /// Highlight mode table falling back to HighlightMode.None.
        /// </summary>
        internal class ReferenceValueForHighlightMode
        {
            private Dictionary<string, EvnoTec.Internal.Windows.HighlightMode> mDict;

            public EvnoTec.Internal.Windows.HighlightMode this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = EvnoTec.Internal.Windows.HighlightMode.None;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForHighlightMode()
            {
                mDict = new Dictionary<string, EvnoTec.Internal.Windows.HighlightMode>();
            }
        }
        /// <summary>
        /// Panel collection table. The collection reference is shared among all readers of a key.
        /// </summary>
        internal class ReferenceValueForRibbonPanelCollection
        {
            private Dictionary<string, RibbonPanelCollection> mDict;

            public RibbonPanelCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonPanelCollection()
            {
                mDict = new Dictionary<string, RibbonPanelCollection>();
            }
        }
        /// <summary>
        /// Theme table. The first read of an unknown key stores null and returns it.
        /// </summary>
        internal class ReferenceValueForTabTheme
        {
            private Dictionary<string, EvnoTec.Internal.Windows.TabTheme> mDict;

            public EvnoTec.Internal.Windows.TabTheme this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        mDict[key] = null;
                    }
                    return mDict[key];
                }
                set
                {
                    // A theme written here replaces any earlier one for the same key, and every
                    // later read returns the new reference.
                    mDict[key] = value;
                }
            }

            public ReferenceValueForTabTheme()
            {
                mDict = new Dictionary<string, EvnoTec.Internal.Windows.TabTheme>();
            }
        }
    }
}
