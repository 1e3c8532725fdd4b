/*
 * Keeps values of many different types under string keys, one separate store per type, and each
 * store is created the first time its accessor property is read. Every store follows the same
 * contract: reading a key that is absent inserts a fixed default for that type, then returns it,
 * and writing a key adds it or replaces the old value without any checks. Because a read of a new
 * key writes an entry, reading changes the store, and a default that is a freshly built object
 * becomes the one instance returned for that key from then on. Stores share nothing, so the same
 * key string used in two stores names two unrelated values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using EvnoTec.Private.Windows;
using EvnoTec.Internal.Windows;
using EvnoTec.Internal.Windows.ToolBars;
using EvnoTec.Windows.ToolBars;

namespace EvnoTec.Windows
{
    /// <summary>
    /// Each RibbonDataMgd instance owns its own set of stores, so two instances never see each
    /// other's entries. Each store field below is assigned only inside its own property getter and
    /// is never reset, so a store lives as long as the instance that built it.
    /// </summary>
    public class RibbonDataMgd
    {
        /// <summary>
        /// Stays null until Str is first read. After that it holds the single TextField that Str
        /// hands out.
        /// </summary>
        private TextField mTextField;
        /// <summary>
        /// Like mTextField, this field and every store field after it stays null until its matching
        /// ValueFor property is read. The property then creates the store once and returns that
        /// same object on every later call.
        /// </summary>
        private ReferenceValueForBoolean mReferenceValueForBoolean;
        private ReferenceValueForInt32 mReferenceValueForInt32;
        private ReferenceValueForNullableBoolean mReferenceValueForNullableBoolean;
        private ReferenceValueForNullableInt32 mReferenceValueForNullableInt32;
        private ReferenceValueForDouble mReferenceValueForDouble;
        private ReferenceValueForMenuWindow mReferenceValueForMenuWindow;
        private ReferenceValueForMenuContent mReferenceValueForMenuContent;
        private ReferenceValueForDocumentListType mReferenceValueForDocumentListType;
        private ReferenceValueForDocumentView mReferenceValueForDocumentView;
        private ReferenceValueForDocumentGroupBy mReferenceValueForDocumentGroupBy;
        private ReferenceValueForDocumentGroupByItems mReferenceValueForDocumentGroupByItems;
        private ReferenceValueForICommand mReferenceValueForICommand;
        private ReferenceValueForDataTemplate mReferenceValueForDataTemplate;
        private ReferenceValueForRibbonCommandItemCollection mReferenceValueForRibbonCommandItemCollection;
        private ReferenceValueForSearchableCollection mReferenceValueForSearchableCollection;
        private ReferenceValueForListCollectionView mReferenceValueForListCollectionView;
        private ReferenceValueForDateTime mReferenceValueForDateTime;
        private ReferenceValueForRibbonImageSource mReferenceValueForRibbonImageSource;
        private ReferenceValueForPreviewToolTip mReferenceValueForPreviewToolTip;
        private ReferenceValueForDocumentItemToolTipAttributes mReferenceValueForDocumentItemToolTipAttributes;
        /// <summary>
        /// Declared in a different position from the other fields, but the ValueForUInt64 property
        /// follows the same create-once pattern as all the others.
        /// </summary>
        private ReferenceValueForUInt64 mReferenceValueForUInt64;
        private ReferenceValueForStyle mReferenceValueForStyle;
        private ReferenceValueForRibbonItemCollection mReferenceValueForRibbonItemCollection;
        private ReferenceValueForObservableCollectionObject mReferenceValueForObservableCollectionObject;
        private ReferenceValueForObject mReferenceValueForObject;
        private ReferenceValueForOrientation mReferenceValueForOrientation;
        private ReferenceValueForBindingBase mReferenceValueForBindingBase;
        private ReferenceValueForCommandHandlerBindingTarget mReferenceValueForCommandHandlerBindingTarget;
        private ReferenceValueForRibbonFoldPanelResizeStyle mReferenceValueForRibbonFoldPanelResizeStyle;
        private ReferenceValueForRibbonFoldPanelSize mReferenceValueForRibbonFoldPanelSize;
        private ReferenceValueForGalleryDisplayMode mReferenceValueForGalleryDisplayMode;
        private ReferenceValueForHighlightMode mReferenceValueForHighlightMode;
        private ReferenceValueForIContentResolver mReferenceValueForIContentResolver;
        private ReferenceValueForRibbonItemResizeStyles mReferenceValueForRibbonItemResizeStyles;
        private ReferenceValueForRibbonItemHostControls mReferenceValueForRibbonItemHostControls;
        private ReferenceValueForRibbonToolTip mReferenceValueForRibbonToolTip;
        private ReferenceValueForUri mReferenceValueForUri;
        private ReferenceValueForRibbonItem mReferenceValueForRibbonItem;
        private ReferenceValueForRibbonItemSize mReferenceValueForRibbonItemSize;
        private ReferenceValueForRibbonItemGroupLocation mReferenceValueForRibbonItemGroupLocation;
        private ReferenceValueForRibbonItemBindings mReferenceValueForRibbonItemBindings;
        private ReferenceValueForRibbonListButtonSynchronizeOption mReferenceValueForRibbonListButtonSynchronizeOption;
        private ReferenceValueForRibbonSubPanelSource mReferenceValueForRibbonSubPanelSource;
        private ReferenceValueForRibbonRowPanelResizeStyle mReferenceValueForRibbonRowPanelResizeStyle;
        private ReferenceValueForRibbonSeparatorStyle mReferenceValueForRibbonSeparatorStyle;
        private ReferenceValueForBrush mReferenceValueForBrush;
        private ReferenceValueForDoubleCollection mReferenceValueForDoubleCollection;
        private ReferenceValueForVisibility mReferenceValueForVisibility;
        private ReferenceValueForTickPlacement mReferenceValueForTickPlacement;
        private ReferenceValueForRibbonSplitButtonListStyle mReferenceValueForRibbonSplitButtonListStyle;
        private ReferenceValueForRibbonImageSize mReferenceValueForRibbonImageSize;
        private ReferenceValueForRibbonTextBoxImageLocation mReferenceValueForRibbonTextBoxImageLocation;
        private ReferenceValueForKeyTipLevel mReferenceValueForKeyTipLevel;
        private ReferenceValueForMouseProcHook mReferenceValueForMouseProcHook;
        private ReferenceValueForCallWindowProcHook mReferenceValueForCallWindowProcHook;
        private ReferenceValueForDependencyObjectCollection mReferenceValueForDependencyObjectCollection;
        private ReferenceValueForIEnumerable mReferenceValueForIEnumerable;
        private ReferenceValueForIPersistentObjectSource mReferenceValueForIPersistentObjectSource;
        private ReferenceValueForThickness mReferenceValueForThickness;
        private ReferenceValueForQuickAccessStandardCommands mReferenceValueForQuickAccessStandardCommands;
        private ReferenceValueForValidatingRibbonItemCollection mReferenceValueForValidatingRibbonItemCollection;
        private ReferenceValueForRibbonCommandItem mReferenceValueForRibbonCommandItem;
        private ReferenceValueForQASCRibbonItemDic mReferenceValueForQASCRibbonItemDic;
        private ReferenceValueForRibbonItemStyle mReferenceValueForRibbonItemStyle;
        private ReferenceValueForToolBarShareButton mReferenceValueForToolBarShareButton;
        private ReferenceValueForHorizontalAlignment mReferenceValueForHorizontalAlignment;
        private ReferenceValueForRibbonToggleButton mReferenceValueForRibbonToggleButton;
        private ReferenceValueForToolBarTheme mReferenceValueForToolBarTheme;
        private ReferenceValueForToolBarSourceCollection mReferenceValueForToolBarSourceCollection;
        private ReferenceValueForResizeStyle mReferenceValueForResizeStyle;
        private ReferenceValueForRibbonItemEnumerator mReferenceValueForRibbonItemEnumerator;
        private ReferenceValueForRibbonItemEnumeratorOption mReferenceValueForRibbonItemEnumeratorOption;
        private ReferenceValueForRibbonListButtonStyle mReferenceValueForRibbonListButtonStyle;

        /// <summary>
        /// Builds the TextField on the first read and caches it, so text written through one read
        /// of Str is visible through every later read.
        /// </summary>
        internal TextField Str
        {
            get
            {
                // The null test alone decides when the store is created. Because nothing in this
                // class sets mTextField back to null, the store is built at most once per
                // RibbonDataMgd.
                if (this.mTextField == null)
                {
                    this.mTextField = new TextField();
                }
                return this.mTextField;
            }
        }

        /// <summary>
        /// Maps string keys to string values, and an absent key reads as null. Unlike a plain
        /// Dictionary indexer, a missing key never throws KeyNotFoundException here.
        /// </summary>
        internal class TextField
        {
            private Dictionary<string, string> mFieldDict;

            public string this[string key]
            {
                get
                {
                    // On a miss, null is stored under the key before it is returned. After one
                    // read of "X", the inner dictionary contains "X" even though nothing was ever
                    // assigned to it. A null key makes ContainsKey throw ArgumentNullException.
                    if (!this.mFieldDict.ContainsKey(key))
                    {
                        this.mFieldDict[key] = null;
                    }
                    return this.mFieldDict[key];
                }
                set
                {
                    // Adds the key or overwrites its value. Assigning null keeps the key present
                    // with a null value, which reads back exactly like a key that was never set.
                    this.mFieldDict[key] = value;
                }
            }

            public TextField()
            {
                // The inner dictionary uses the default string comparer, which compares ordinally
                // and is case-sensitive, so "Name" and "name" are two separate keys in this store
                // and in every other store in the class.
                this.mFieldDict = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Returns the bool store, creating it on the first call and returning the cached instance
        /// after that.
        /// </summary>
        internal ReferenceValueForBoolean ValueForBoolean
        {
            get
            {
                if (this.mReferenceValueForBoolean == null)
                {
                    this.mReferenceValueForBoolean = new ReferenceValueForBoolean();
                }
                return this.mReferenceValueForBoolean;
            }
        }

        /// <summary>
        /// Stores bool flags by key and defaults to false. Reading alone cannot tell a flag that
        /// was never set from one that was set to false.
        /// </summary>
        internal class ReferenceValueForBoolean
        {
            private Dictionary<string, bool> mBooleanDict;

            public bool this[string key]
            {
                get
                {
                    if (!this.mBooleanDict.ContainsKey(key))
                    {
                        // Example: on an empty store, reading ValueForBoolean["A"] writes false
                        // under "A" and returns false. A later assignment of true replaces that
                        // entry, and every read after that returns true.
                        this.mBooleanDict[key] = false;
                    }
                    return this.mBooleanDict[key];
                }
                set
                {
                    // Nothing is validated here. Setting the same key repeatedly just keeps the
                    // last value.
                    this.mBooleanDict[key] = value;
                }
            }

            public ReferenceValueForBoolean()
            {
                this.mBooleanDict = new Dictionary<string, bool>();
            }
        }

        /// <summary>
        /// Returns the int store, created on the first access and reused after that.
        /// </summary>
        internal ReferenceValueForInt32 ValueForInt32
        {
            get
            {
                if (this.mReferenceValueForInt32 == null)
                {
                    this.mReferenceValueForInt32 = new ReferenceValueForInt32();
                }
                return this.mReferenceValueForInt32;
            }
        }

        /// <summary>
        /// Stores int values by key. An unknown key reads as 0 and is recorded with that value.
        /// </summary>
        internal class ReferenceValueForInt32
        {
            private Dictionary<string, int> mInt32Dict;

            public int this[string key]
            {
                get
                {
                    if (!this.mInt32Dict.ContainsKey(key))
                    {
                        // Example: the first read of ValueForInt32["Count"] returns 0. Writing
                        // ValueForInt32["Count"] += 1 runs this getter first, which stores 0, and
                        // then the setter, which stores 1.
                        this.mInt32Dict[key] = 0;
                    }
                    return this.mInt32Dict[key];
                }
                set
                {
                    // The value is stored as given with no range check, so negative numbers and
                    // int.MinValue are kept unchanged.
                    this.mInt32Dict[key] = value;
                }
            }

            public ReferenceValueForInt32()
            {
                this.mInt32Dict = new Dictionary<string, int>();
            }
        }

        /// <summary>
        /// Returns the ulong store. Like every ValueFor property, it builds the store on demand and
        /// so never returns null.
        /// </summary>
        internal ReferenceValueForUInt64 ValueForUInt64
        {
            get
            {
                if (this.mReferenceValueForUInt64 == null)
                {
                    this.mReferenceValueForUInt64 = new ReferenceValueForUInt64();
                }
                return this.mReferenceValueForUInt64;
            }
        }

        /// <summary>
        /// Stores unsigned 64-bit values by key, and an absent key defaults to 0.
        /// </summary>
        internal class ReferenceValueForUInt64
        {
            private Dictionary<string, ulong> mDict;

            public ulong this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: ValueForUInt64["Id"]-- on a new key reads 0 here. In an
                        // unchecked context, decrementing that unsigned zero wraps to
                        // 18446744073709551615 before the setter stores it.
                        this.mDict[key] = 0uL;
                    }
                    return this.mDict[key];
                }
                set
                {
                    // The full ulong range is accepted, so stored values can exceed anything an
                    // int or long key counter could hold.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForUInt64()
            {
                this.mDict = new Dictionary<string, ulong>();
            }
        }

        /// <summary>
        /// Returns the bool? store, creating it on first use.
        /// </summary>
        internal ReferenceValueForNullableBoolean ValueForNullableBoolean
        {
            get
            {
                if (this.mReferenceValueForNullableBoolean == null)
                {
                    this.mReferenceValueForNullableBoolean = new ReferenceValueForNullableBoolean();
                }
                return this.mReferenceValueForNullableBoolean;
            }
        }

        /// <summary>
        /// A three-state store whose values are true, false or null, with null as the default for
        /// any key not yet written.
        /// </summary>
        internal class ReferenceValueForNullableBoolean
        {
            private Dictionary<string, bool?> mDict;

            public bool? this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // default(bool?) is null, so the first read returns null and also records
                        // it. HasValue stays false until a real value is assigned.
                        this.mDict[key] = default(bool?);
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Assigning null is accepted and leaves the key present, so after that its
                    // entry looks the same as one created by a first read.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForNullableBoolean()
            {
                this.mDict = new Dictionary<string, bool?>();
            }
        }

        /// <summary>
        /// Returns the int? store, creating it on first use.
        /// </summary>
        internal ReferenceValueForNullableInt32 ValueForNullableInt32
        {
            get
            {
                if (this.mReferenceValueForNullableInt32 == null)
                {
                    this.mReferenceValueForNullableInt32 = new ReferenceValueForNullableInt32();
                }
                return this.mReferenceValueForNullableInt32;
            }
        }

        /// <summary>
        /// Stores int? values. An unknown key reads as null rather than 0, so callers can tell an
        /// explicit 0 apart from a key that was never given a number.
        /// </summary>
        internal class ReferenceValueForNullableInt32
        {
            private Dictionary<string, int?> mDict;

            public int? this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: on an empty store, ValueForNullableInt32["W"] stores and
                        // returns null. The expression ValueForNullableInt32["W"] ?? 5 then yields
                        // 5 without writing 5 back, so the entry stays null.
                        this.mDict[key] = default(int?);
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForNullableInt32()
            {
                this.mDict = new Dictionary<string, int?>();
            }
        }

        /// <summary>
        /// Returns the double store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDouble ValueForDouble
        {
            get
            {
                if (this.mReferenceValueForDouble == null)
                {
                    this.mReferenceValueForDouble = new ReferenceValueForDouble();
                }
                return this.mReferenceValueForDouble;
            }
        }

        /// <summary>
        /// Stores double values by key, and an absent key reads as 0.0.
        /// </summary>
        internal class ReferenceValueForDouble
        {
            private Dictionary<string, double> mDict;

            public double this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: the first read of "Scale" stores and returns 0.0. Because the
                        // setter checks nothing, NaN or infinities assigned later are stored and
                        // returned unchanged.
                        this.mDict[key] = 0.0;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDouble()
            {
                this.mDict = new Dictionary<string, double>();
            }
        }

        /// <summary>
        /// Returns the MenuWindow store, creating it on first use.
        /// </summary>
        internal ReferenceValueForMenuWindow ValueForMenuWindow
        {
            get
            {
                if (this.mReferenceValueForMenuWindow == null)
                {
                    this.mReferenceValueForMenuWindow = new ReferenceValueForMenuWindow();
                }
                return this.mReferenceValueForMenuWindow;
            }
        }

        /// <summary>
        /// Holds MenuWindow references by key. Absent keys read as null, so callers must test the
        /// result before using it.
        /// </summary>
        internal class ReferenceValueForMenuWindow
        {
            private Dictionary<string, MenuWindow> mDict;

            public MenuWindow this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A miss inserts a null entry and does not build a MenuWindow. Only a
                        // reference assigned through the setter ever appears here.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    // The store keeps the assigned reference itself. Whoever assigned it still
                    // shares that same object, so changes made through either side are seen by
                    // both.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForMenuWindow()
            {
                this.mDict = new Dictionary<string, MenuWindow>();
            }
        }

        /// <summary>
        /// Returns the MenuContent store, creating it on first use.
        /// </summary>
        internal ReferenceValueForMenuContent ValueForMenuContent
        {
            get
            {
                if (this.mReferenceValueForMenuContent == null)
                {
                    this.mReferenceValueForMenuContent = new ReferenceValueForMenuContent();
                }
                return this.mReferenceValueForMenuContent;
            }
        }

        /// <summary>
        /// Holds MenuContent references by key. Null is the default, and the store never creates
        /// content itself.
        /// </summary>
        internal class ReferenceValueForMenuContent
        {
            private Dictionary<string, MenuContent> mDict;

            public MenuContent this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // After this insert, ContainsKey reports the key as present, so an
                        // existence check on the inner dictionary cannot separate "read once" from
                        // "assigned".
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForMenuContent()
            {
                this.mDict = new Dictionary<string, MenuContent>();
            }
        }

        /// <summary>
        /// Returns the DocumentListType store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDocumentListType ValueForDocumentListType
        {
            get
            {
                if (this.mReferenceValueForDocumentListType == null)
                {
                    this.mReferenceValueForDocumentListType = new ReferenceValueForDocumentListType();
                }
                return this.mReferenceValueForDocumentListType;
            }
        }

        /// <summary>
        /// Stores a DocumentListType per key. Its default is a named member of the enum, not
        /// numeric zero.
        /// </summary>
        internal class ReferenceValueForDocumentListType
        {
            private Dictionary<string, DocumentListType> mDict;

            public DocumentListType this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key reads as DocumentListType.RecentDocuments, and that member
                        // is written into the store on the first read, so later reads return it
                        // from the dictionary.
                        this.mDict[key] = DocumentListType.RecentDocuments;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDocumentListType()
            {
                this.mDict = new Dictionary<string, DocumentListType>();
            }
        }

        /// <summary>
        /// Returns the DocumentGroupBy store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDocumentGroupBy ValueForDocumentGroupBy
        {
            get
            {
                if (this.mReferenceValueForDocumentGroupBy == null)
                {
                    this.mReferenceValueForDocumentGroupBy = new ReferenceValueForDocumentGroupBy();
                }
                return this.mReferenceValueForDocumentGroupBy;
            }
        }

        /// <summary>
        /// Stores a DocumentGroupBy per key, with DocumentGroupBy.Ordered as the default.
        /// </summary>
        internal class ReferenceValueForDocumentGroupBy
        {
            private Dictionary<string, DocumentGroupBy> mDict;

            public DocumentGroupBy this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: reading "grp" on an empty store records and returns
                        // DocumentGroupBy.Ordered. If another member is assigned afterwards, it
                        // replaces that recorded entry.
                        this.mDict[key] = DocumentGroupBy.Ordered;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDocumentGroupBy()
            {
                this.mDict = new Dictionary<string, DocumentGroupBy>();
            }
        }

        /// <summary>
        /// Returns the DocumentView store. The mReferenceValueForDocumentView field it fills is
        /// declared before the DocumentGroupBy field, but the two stores are independent.
        /// </summary>
        internal ReferenceValueForDocumentView ValueForDocumentView
        {
            get
            {
                if (this.mReferenceValueForDocumentView == null)
                {
                    this.mReferenceValueForDocumentView = new ReferenceValueForDocumentView();
                }
                return this.mReferenceValueForDocumentView;
            }
        }

        /// <summary>
        /// Stores a DocumentView per key, defaulting to DocumentView.Icons.
        /// </summary>
        internal class ReferenceValueForDocumentView
        {
            private Dictionary<string, DocumentView> mDict;

            public DocumentView this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The default is written on the first read, so a key that has only ever
                        // been read still holds DocumentView.Icons from then on.
                        this.mDict[key] = DocumentView.Icons;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDocumentView()
            {
                this.mDict = new Dictionary<string, DocumentView>();
            }
        }

        /// <summary>
        /// Returns the DocumentGroupByItems store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDocumentGroupByItems ValueForDocumentGroupByItems
        {
            get
            {
                if (this.mReferenceValueForDocumentGroupByItems == null)
                {
                    this.mReferenceValueForDocumentGroupByItems = new ReferenceValueForDocumentGroupByItems();
                }
                return this.mReferenceValueForDocumentGroupByItems;
            }
        }

        /// <summary>
        /// Stores a DocumentGroupByItems value per key, with DocumentGroupByItems.All as the
        /// default.
        /// </summary>
        internal class ReferenceValueForDocumentGroupByItems
        {
            private Dictionary<string, DocumentGroupByItems> mDict;

            public DocumentGroupByItems this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Any key not yet written reads as DocumentGroupByItems.All, and that
                        // value is recorded under the key.
                        this.mDict[key] = DocumentGroupByItems.All;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDocumentGroupByItems()
            {
                this.mDict = new Dictionary<string, DocumentGroupByItems>();
            }
        }

        /// <summary>
        /// Returns the ICommand store, creating it on first use.
        /// </summary>
        internal ReferenceValueForICommand ValueForICommand
        {
            get
            {
                if (this.mReferenceValueForICommand == null)
                {
                    this.mReferenceValueForICommand = new ReferenceValueForICommand();
                }
                return this.mReferenceValueForICommand;
            }
        }

        /// <summary>
        /// Holds ICommand references by key, and an unknown key reads as null. A caller that
        /// invokes Execute or CanExecute on the result needs a null check first.
        /// </summary>
        internal class ReferenceValueForICommand
        {
            private Dictionary<string, ICommand> mDict;

            public ICommand this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Storing null here means a later assignment is the only way to attach a
                        // command to the key.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForICommand()
            {
                this.mDict = new Dictionary<string, ICommand>();
            }
        }

        /// <summary>
        /// Returns the DataTemplate store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDataTemplate ValueForDataTemplate
        {
            get
            {
                if (this.mReferenceValueForDataTemplate == null)
                {
                    this.mReferenceValueForDataTemplate = new ReferenceValueForDataTemplate();
                }
                return this.mReferenceValueForDataTemplate;
            }
        }

        /// <summary>
        /// Holds DataTemplate references by key, defaulting to null, so a template must be assigned
        /// before a read returns one.
        /// </summary>
        internal class ReferenceValueForDataTemplate
        {
            private Dictionary<string, DataTemplate> mDict;

            public DataTemplate this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Only a reference is stored. The same template object can sit under many
                        // keys, and all of them then share it.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDataTemplate()
            {
                this.mDict = new Dictionary<string, DataTemplate>();
            }
        }

        /// <summary>
        /// Returns the RibbonCommandItemCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonCommandItemCollection ValueForRibbonCommandItemCollection
        {
            get
            {
                if (this.mReferenceValueForRibbonCommandItemCollection == null)
                {
                    this.mReferenceValueForRibbonCommandItemCollection = new ReferenceValueForRibbonCommandItemCollection();
                }
                return this.mReferenceValueForRibbonCommandItemCollection;
            }
        }

        /// <summary>
        /// Holds RibbonCommandItemCollection references, with null as the default. This differs
        /// from the ValidatingRibbonItemCollection store, which builds an empty collection on a
        /// miss.
        /// </summary>
        internal class ReferenceValueForRibbonCommandItemCollection
        {
            private Dictionary<string, RibbonCommandItemCollection> mDict;

            public RibbonCommandItemCollection this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Because the default is null, code that adds items to the result must
                        // first assign a collection for that key.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonCommandItemCollection()
            {
                this.mDict = new Dictionary<string, RibbonCommandItemCollection>();
            }
        }

        /// <summary>
        /// Returns the store of ISearchable collections, creating it on first use.
        /// </summary>
        internal ReferenceValueForSearchableCollection ValueForSearchableCollection
        {
            get
            {
                if (this.mReferenceValueForSearchableCollection == null)
                {
                    this.mReferenceValueForSearchableCollection = new ReferenceValueForSearchableCollection();
                }
                return this.mReferenceValueForSearchableCollection;
            }
        }

        /// <summary>
        /// Stores a Collection&lt;ISearchable&gt; per key. The default is null, not an empty
        /// collection, so iterating the result of a fresh key would need a null check.
        /// </summary>
        internal class ReferenceValueForSearchableCollection
        {
            private Dictionary<string, Collection<ISearchable>> mDict;

            public Collection<ISearchable> this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: ValueForSearchableCollection["s"].Add(x) on an empty store
                        // reads null here and then throws NullReferenceException at Add, with a
                        // null entry already recorded for "s".
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForSearchableCollection()
            {
                this.mDict = new Dictionary<string, Collection<ISearchable>>();
            }
        }

        /// <summary>
        /// Returns the ListCollectionView store, creating it on first use.
        /// </summary>
        internal ReferenceValueForListCollectionView ValueForListCollectionView
        {
            get
            {
                if (this.mReferenceValueForListCollectionView == null)
                {
                    this.mReferenceValueForListCollectionView = new ReferenceValueForListCollectionView();
                }
                return this.mReferenceValueForListCollectionView;
            }
        }

        /// <summary>
        /// Holds ListCollectionView references by key. An unknown key reads as null, and no view is
        /// created over any source here.
        /// </summary>
        internal class ReferenceValueForListCollectionView
        {
            private Dictionary<string, ListCollectionView> mDict;

            public ListCollectionView this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A view is present only after one is assigned. A first read only records
                        // null.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForListCollectionView()
            {
                this.mDict = new Dictionary<string, ListCollectionView>();
            }
        }

        /// <summary>
        /// Returns the DateTime store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDateTime ValueForDateTime
        {
            get
            {
                if (this.mReferenceValueForDateTime == null)
                {
                    this.mReferenceValueForDateTime = new ReferenceValueForDateTime();
                }
                return this.mReferenceValueForDateTime;
            }
        }

        /// <summary>
        /// Stores a DateTime per key. Unlike the other value-type stores, its default depends on
        /// when the key is first read.
        /// </summary>
        internal class ReferenceValueForDateTime
        {
            private Dictionary<string, DateTime> mDict;

            public DateTime this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // DateTime.Now is taken only once per key, on the first read, and then
                        // frozen. Example: a key first read at 10:00:00 still returns 10:00:00
                        // when read again at 10:05:00. Only an assignment changes it.
                        this.mDict[key] = DateTime.Now;
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Assigning a value replaces the captured first-read time. Nothing converts
                    // the kind, so local, UTC and unspecified DateTime values are all stored as
                    // given.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDateTime()
            {
                this.mDict = new Dictionary<string, DateTime>();
            }
        }

        /// <summary>
        /// Returns the RibbonImageSource store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonImageSource ValueForRibbonImageSource
        {
            get
            {
                if (this.mReferenceValueForRibbonImageSource == null)
                {
                    this.mReferenceValueForRibbonImageSource = new ReferenceValueForRibbonImageSource();
                }
                return this.mReferenceValueForRibbonImageSource;
            }
        }

        /// <summary>
        /// Holds RibbonImageSource references by key, with null for keys not yet assigned.
        /// </summary>
        internal class ReferenceValueForRibbonImageSource
        {
            private Dictionary<string, RibbonImageSource> mDict;

            public RibbonImageSource this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // No image source is loaded or built on a miss. The null entry only marks
                        // the key as read.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonImageSource()
            {
                this.mDict = new Dictionary<string, RibbonImageSource>();
            }
        }

        /// <summary>
        /// Returns the PreviewToolTip store, creating it on first use.
        /// </summary>
        internal ReferenceValueForPreviewToolTip ValueForPreviewToolTip
        {
            get
            {
                if (this.mReferenceValueForPreviewToolTip == null)
                {
                    this.mReferenceValueForPreviewToolTip = new ReferenceValueForPreviewToolTip();
                }
                return this.mReferenceValueForPreviewToolTip;
            }
        }

        /// <summary>
        /// Holds PreviewToolTip references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForPreviewToolTip
        {
            private Dictionary<string, PreviewToolTip> mDict;

            public PreviewToolTip this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null, so the key exists from then on even though no
                        // tooltip object is attached to it.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForPreviewToolTip()
            {
                this.mDict = new Dictionary<string, PreviewToolTip>();
            }
        }

        /// <summary>
        /// Returns the DocumentItemToolTipAttributes store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDocumentItemToolTipAttributes ValueForDocumentItemToolTipAttributes
        {
            get
            {
                if (this.mReferenceValueForDocumentItemToolTipAttributes == null)
                {
                    this.mReferenceValueForDocumentItemToolTipAttributes = new ReferenceValueForDocumentItemToolTipAttributes();
                }
                return this.mReferenceValueForDocumentItemToolTipAttributes;
            }
        }

        /// <summary>
        /// Stores a DocumentItemToolTipAttributes value per key, defaulting to
        /// DocumentItemToolTipAttributes.All.
        /// </summary>
        internal class ReferenceValueForDocumentItemToolTipAttributes
        {
            private Dictionary<string, DocumentItemToolTipAttributes> mDict;

            public DocumentItemToolTipAttributes this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Any key not yet written reads as DocumentItemToolTipAttributes.All, and
                        // that value is recorded under the key on the first read.
                        this.mDict[key] = DocumentItemToolTipAttributes.All;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDocumentItemToolTipAttributes()
            {
                this.mDict = new Dictionary<string, DocumentItemToolTipAttributes>();
            }
        }

        /// <summary>
        /// Returns the Style store, creating it on first use.
        /// </summary>
        internal ReferenceValueForStyle ValueForStyle
        {
            get
            {
                if (this.mReferenceValueForStyle == null)
                {
                    this.mReferenceValueForStyle = new ReferenceValueForStyle();
                }
                return this.mReferenceValueForStyle;
            }
        }

        /// <summary>
        /// Holds WPF Style references by key, and a key not yet assigned reads as null.
        /// </summary>
        internal class ReferenceValueForStyle
        {
            private Dictionary<string, Style> mDict;

            public Style this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Assigning a null Style to a WPF element's Style property leaves the
                        // element on its default style. Reading a fresh key here therefore gives
                        // the same effect as not styling at all.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForStyle()
            {
                this.mDict = new Dictionary<string, Style>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemCollection ValueForRibbonItemCollection
        {
            get
            {
                if (this.mReferenceValueForRibbonItemCollection == null)
                {
                    this.mReferenceValueForRibbonItemCollection = new ReferenceValueForRibbonItemCollection();
                }
                return this.mReferenceValueForRibbonItemCollection;
            }
        }

        /// <summary>
        /// Holds RibbonItemCollection references, defaulting to null rather than to an empty
        /// collection.
        /// </summary>
        internal class ReferenceValueForRibbonItemCollection
        {
            private Dictionary<string, RibbonItemCollection> mDict;

            public RibbonItemCollection this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Callers that add to the result must first assign a collection for the
                        // key, or they will dereference null.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemCollection()
            {
                this.mDict = new Dictionary<string, RibbonItemCollection>();
            }
        }

        /// <summary>
        /// Returns the ObservableCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForObservableCollectionObject ValueForObservableCollectionObject
        {
            get
            {
                if (this.mReferenceValueForObservableCollectionObject == null)
                {
                    this.mReferenceValueForObservableCollectionObject = new ReferenceValueForObservableCollectionObject();
                }
                return this.mReferenceValueForObservableCollectionObject;
            }
        }

        /// <summary>
        /// Stores an ObservableCollection&lt;object&gt; per key. A miss creates an empty collection
        /// and keeps it, so the result is never null unless null was assigned.
        /// </summary>
        internal class ReferenceValueForObservableCollectionObject
        {
            private Dictionary<string, ObservableCollection<object>> mDict;

            public ObservableCollection<object> this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: ValueForObservableCollectionObject["Items"].Add(x) creates and
                        // stores an empty collection, then adds x to it. Reading "Items" again
                        // returns that same collection, now holding x.
                        this.mDict[key] = new ObservableCollection<object>();
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Replacing the collection for a key does not move CollectionChanged handlers.
                    // Handlers subscribed to the old instance stay on that instance, and the old
                    // instance is no longer reachable through this store.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForObservableCollectionObject()
            {
                this.mDict = new Dictionary<string, ObservableCollection<object>>();
            }
        }

        /// <summary>
        /// Returns the general object store, creating it on first use.
        /// </summary>
        internal ReferenceValueForObject ValueForObject
        {
            get
            {
                if (this.mReferenceValueForObject == null)
                {
                    this.mReferenceValueForObject = new ReferenceValueForObject();
                }
                return this.mReferenceValueForObject;
            }
        }

        /// <summary>
        /// Holds values of any type under string keys, with null as the default. Value types
        /// assigned here are boxed, and callers must cast the result back.
        /// </summary>
        internal class ReferenceValueForObject
        {
            private Dictionary<string, object> mDict;

            public object this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: after ValueForObject["n"] = 3, the expression
                        // (int)ValueForObject["n"] unboxes 3. On a fresh key, the same cast throws
                        // NullReferenceException, because the stored default is null.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForObject()
            {
                this.mDict = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// Returns the Orientation store, creating it on first use.
        /// </summary>
        internal ReferenceValueForOrientation ValueForOrientation
        {
            get
            {
                if (this.mReferenceValueForOrientation == null)
                {
                    this.mReferenceValueForOrientation = new ReferenceValueForOrientation();
                }
                return this.mReferenceValueForOrientation;
            }
        }

        /// <summary>
        /// Stores a WPF Orientation per key, defaulting to Orientation.Horizontal.
        /// </summary>
        internal class ReferenceValueForOrientation
        {
            private Dictionary<string, Orientation> mDict;

            public Orientation this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Orientation.Horizontal is also numeric zero for this enum, so a fresh
                        // key gives the same value that default(Orientation) would.
                        this.mDict[key] = Orientation.Horizontal;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForOrientation()
            {
                this.mDict = new Dictionary<string, Orientation>();
            }
        }

        /// <summary>
        /// Returns the BindingBase store, creating it on first use.
        /// </summary>
        internal ReferenceValueForBindingBase ValueForBindingBase
        {
            get
            {
                if (this.mReferenceValueForBindingBase == null)
                {
                    this.mReferenceValueForBindingBase = new ReferenceValueForBindingBase();
                }
                return this.mReferenceValueForBindingBase;
            }
        }

        /// <summary>
        /// Holds BindingBase references by key, defaulting to null. It stores binding descriptions
        /// only and applies none of them to a target.
        /// </summary>
        internal class ReferenceValueForBindingBase
        {
            private Dictionary<string, BindingBase> mDict;

            public BindingBase this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // No binding is created on a miss. A binding exists only once one has been
                        // assigned to the key.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForBindingBase()
            {
                this.mDict = new Dictionary<string, BindingBase>();
            }
        }

        /// <summary>
        /// Returns the CommandHandlerBindingTarget store, creating it on first use.
        /// </summary>
        internal ReferenceValueForCommandHandlerBindingTarget ValueForCommandHandlerBindingTarget
        {
            get
            {
                if (this.mReferenceValueForCommandHandlerBindingTarget == null)
                {
                    this.mReferenceValueForCommandHandlerBindingTarget = new ReferenceValueForCommandHandlerBindingTarget();
                }
                return this.mReferenceValueForCommandHandlerBindingTarget;
            }
        }

        /// <summary>
        /// Holds CommandHandlerBindingTarget references by key, with null as the default.
        /// </summary>
        internal class ReferenceValueForCommandHandlerBindingTarget
        {
            private Dictionary<string, CommandHandlerBindingTarget> mDict;

            public CommandHandlerBindingTarget this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null, and nothing here builds a target object.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForCommandHandlerBindingTarget()
            {
                this.mDict = new Dictionary<string, CommandHandlerBindingTarget>();
            }
        }

        /// <summary>
        /// Returns the RibbonFoldPanelResizeStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonFoldPanelResizeStyle ValueForRibbonFoldPanelResizeStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonFoldPanelResizeStyle == null)
                {
                    this.mReferenceValueForRibbonFoldPanelResizeStyle = new ReferenceValueForRibbonFoldPanelResizeStyle();
                }
                return this.mReferenceValueForRibbonFoldPanelResizeStyle;
            }
        }

        /// <summary>
        /// Stores a RibbonFoldPanelResizeStyle per key, defaulting to
        /// RibbonFoldPanelResizeStyle.None.
        /// </summary>
        internal class ReferenceValueForRibbonFoldPanelResizeStyle
        {
            private Dictionary<string, RibbonFoldPanelResizeStyle> mDict;

            public RibbonFoldPanelResizeStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key becomes RibbonFoldPanelResizeStyle.None on its first read
                        // and keeps that value until something is assigned.
                        this.mDict[key] = RibbonFoldPanelResizeStyle.None;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonFoldPanelResizeStyle()
            {
                this.mDict = new Dictionary<string, RibbonFoldPanelResizeStyle>();
            }
        }

        /// <summary>
        /// Returns the RibbonFoldPanelSize store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonFoldPanelSize ValueForRibbonFoldPanelSize
        {
            get
            {
                if (this.mReferenceValueForRibbonFoldPanelSize == null)
                {
                    this.mReferenceValueForRibbonFoldPanelSize = new ReferenceValueForRibbonFoldPanelSize();
                }
                return this.mReferenceValueForRibbonFoldPanelSize;
            }
        }

        /// <summary>
        /// Stores a RibbonFoldPanelSize per key, with RibbonFoldPanelSize.Small as the default.
        /// </summary>
        internal class ReferenceValueForRibbonFoldPanelSize
        {
            private Dictionary<string, RibbonFoldPanelSize> mDict;

            public RibbonFoldPanelSize this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: the first read of "p" records and returns
                        // RibbonFoldPanelSize.Small. Later reads return Small until another member
                        // is assigned.
                        this.mDict[key] = RibbonFoldPanelSize.Small;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonFoldPanelSize()
            {
                this.mDict = new Dictionary<string, RibbonFoldPanelSize>();
            }
        }

        /// <summary>
        /// Returns the GalleryDisplayMode store, creating it on first use.
        /// </summary>
        internal ReferenceValueForGalleryDisplayMode ValueForGalleryDisplayMode
        {
            get
            {
                if (this.mReferenceValueForGalleryDisplayMode == null)
                {
                    this.mReferenceValueForGalleryDisplayMode = new ReferenceValueForGalleryDisplayMode();
                }
                return this.mReferenceValueForGalleryDisplayMode;
            }
        }

        /// <summary>
        /// Stores a GalleryDisplayMode per key, defaulting to GalleryDisplayMode.Window.
        /// </summary>
        internal class ReferenceValueForGalleryDisplayMode
        {
            private Dictionary<string, GalleryDisplayMode> mDict;

            public GalleryDisplayMode this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A key not yet written reads as GalleryDisplayMode.Window, and that
                        // member is recorded under the key.
                        this.mDict[key] = GalleryDisplayMode.Window;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForGalleryDisplayMode()
            {
                this.mDict = new Dictionary<string, GalleryDisplayMode>();
            }
        }

        /// <summary>
        /// Returns the HighlightMode store, creating it on first use.
        /// </summary>
        internal ReferenceValueForHighlightMode ValueForHighlightMode
        {
            get
            {
                if (this.mReferenceValueForHighlightMode == null)
                {
                    this.mReferenceValueForHighlightMode = new ReferenceValueForHighlightMode();
                }
                return this.mReferenceValueForHighlightMode;
            }
        }

        /// <summary>
        /// Stores a HighlightMode per key, defaulting to HighlightMode.None.
        /// </summary>
        internal class ReferenceValueForHighlightMode
        {
            private Dictionary<string, HighlightMode> mDict;

            public HighlightMode this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The None member is written on the first read, so the key is present
                        // afterwards with that value.
                        this.mDict[key] = HighlightMode.None;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForHighlightMode()
            {
                this.mDict = new Dictionary<string, HighlightMode>();
            }
        }

        /// <summary>
        /// Returns the IContentResolver store, creating it on first use.
        /// </summary>
        internal ReferenceValueForIContentResolver ValueForIContentResolver
        {
            get
            {
                if (this.mReferenceValueForIContentResolver == null)
                {
                    this.mReferenceValueForIContentResolver = new ReferenceValueForIContentResolver();
                }
                return this.mReferenceValueForIContentResolver;
            }
        }

        /// <summary>
        /// Holds IContentResolver references by key. An unknown key reads as null, so no resolver
        /// is available until one is assigned.
        /// </summary>
        internal class ReferenceValueForIContentResolver
        {
            private Dictionary<string, IContentResolver> mDict;

            public IContentResolver this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Only references are kept. A resolver assigned under several keys is one
                        // shared object.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForIContentResolver()
            {
                this.mDict = new Dictionary<string, IContentResolver>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemResizeStyles store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemResizeStyles ValueForRibbonItemResizeStyles
        {
            get
            {
                if (this.mReferenceValueForRibbonItemResizeStyles == null)
                {
                    this.mReferenceValueForRibbonItemResizeStyles = new ReferenceValueForRibbonItemResizeStyles();
                }
                return this.mReferenceValueForRibbonItemResizeStyles;
            }
        }

        /// <summary>
        /// Stores a RibbonItemResizeStyles value per key, defaulting to
        /// RibbonItemResizeStyles.ResizeWidth.
        /// </summary>
        internal class ReferenceValueForRibbonItemResizeStyles
        {
            private Dictionary<string, RibbonItemResizeStyles> mDict;

            public RibbonItemResizeStyles this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key reads as RibbonItemResizeStyles.ResizeWidth, and that value
                        // is recorded on the first read.
                        this.mDict[key] = RibbonItemResizeStyles.ResizeWidth;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemResizeStyles()
            {
                this.mDict = new Dictionary<string, RibbonItemResizeStyles>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemHostControls store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemHostControls ValueForRibbonItemHostControls
        {
            get
            {
                if (this.mReferenceValueForRibbonItemHostControls == null)
                {
                    this.mReferenceValueForRibbonItemHostControls = new ReferenceValueForRibbonItemHostControls();
                }
                return this.mReferenceValueForRibbonItemHostControls;
            }
        }

        /// <summary>
        /// Stores a RibbonItemHostControls value per key, with RibbonItemHostControls.Ribbon as the
        /// default.
        /// </summary>
        internal class ReferenceValueForRibbonItemHostControls
        {
            private Dictionary<string, RibbonItemHostControls> mDict;

            public RibbonItemHostControls this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The Ribbon member is written on a miss, so every key that has been read
                        // at least once holds a concrete value.
                        this.mDict[key] = RibbonItemHostControls.Ribbon;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemHostControls()
            {
                this.mDict = new Dictionary<string, RibbonItemHostControls>();
            }
        }

        /// <summary>
        /// Returns the RibbonToolTip store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonToolTip ValueForRibbonToolTip
        {
            get
            {
                if (this.mReferenceValueForRibbonToolTip == null)
                {
                    this.mReferenceValueForRibbonToolTip = new ReferenceValueForRibbonToolTip();
                }
                return this.mReferenceValueForRibbonToolTip;
            }
        }

        /// <summary>
        /// Holds RibbonToolTip references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForRibbonToolTip
        {
            private Dictionary<string, RibbonToolTip> mDict;

            public RibbonToolTip this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // No tooltip is built on a miss. The null entry only records that the key
                        // was read.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonToolTip()
            {
                this.mDict = new Dictionary<string, RibbonToolTip>();
            }
        }

        /// <summary>
        /// Returns the Uri store, creating it on first use.
        /// </summary>
        internal ReferenceValueForUri ValueForUri
        {
            get
            {
                if (this.mReferenceValueForUri == null)
                {
                    this.mReferenceValueForUri = new ReferenceValueForUri();
                }
                return this.mReferenceValueForUri;
            }
        }

        /// <summary>
        /// Holds System.Uri references by key, and an unknown key reads as null rather than as an
        /// empty or relative Uri.
        /// </summary>
        internal class ReferenceValueForUri
        {
            private Dictionary<string, Uri> mDict;

            public Uri this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A caller that reads OriginalString or AbsoluteUri from a fresh key's
                        // result will dereference null.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForUri()
            {
                this.mDict = new Dictionary<string, Uri>();
            }
        }

        /// <summary>
        /// Returns the RibbonItem store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItem ValueForRibbonItem
        {
            get
            {
                if (this.mReferenceValueForRibbonItem == null)
                {
                    this.mReferenceValueForRibbonItem = new ReferenceValueForRibbonItem();
                }
                return this.mReferenceValueForRibbonItem;
            }
        }

        /// <summary>
        /// Holds RibbonItem references by key, with null as the default. This contrasts with the
        /// RibbonCommandItem store, which builds a new item on a miss.
        /// </summary>
        internal class ReferenceValueForRibbonItem
        {
            private Dictionary<string, RibbonItem> mDict;

            public RibbonItem this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null and creates no item. Assigning an item is the
                        // only way to fill the key.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItem()
            {
                this.mDict = new Dictionary<string, RibbonItem>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemSize store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemSize ValueForRibbonItemSize
        {
            get
            {
                if (this.mReferenceValueForRibbonItemSize == null)
                {
                    this.mReferenceValueForRibbonItemSize = new ReferenceValueForRibbonItemSize();
                }
                return this.mReferenceValueForRibbonItemSize;
            }
        }

        /// <summary>
        /// Stores a RibbonItemSize per key, defaulting to RibbonItemSize.Standard.
        /// </summary>
        internal class ReferenceValueForRibbonItemSize
        {
            private Dictionary<string, RibbonItemSize> mDict;

            public RibbonItemSize this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: reading "size" on an empty store records and returns
                        // RibbonItemSize.Standard. After assigning another member, reads return
                        // that member instead.
                        this.mDict[key] = RibbonItemSize.Standard;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemSize()
            {
                this.mDict = new Dictionary<string, RibbonItemSize>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemGroupLocation store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemGroupLocation ValueForRibbonItemGroupLocation
        {
            get
            {
                if (this.mReferenceValueForRibbonItemGroupLocation == null)
                {
                    this.mReferenceValueForRibbonItemGroupLocation = new ReferenceValueForRibbonItemGroupLocation();
                }
                return this.mReferenceValueForRibbonItemGroupLocation;
            }
        }

        /// <summary>
        /// Stores a RibbonItemGroupLocation per key, with RibbonItemGroupLocation.Middle as the
        /// default.
        /// </summary>
        internal class ReferenceValueForRibbonItemGroupLocation
        {
            private Dictionary<string, RibbonItemGroupLocation> mDict;

            public RibbonItemGroupLocation this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key reads as RibbonItemGroupLocation.Middle and keeps it until
                        // a different member is assigned.
                        this.mDict[key] = RibbonItemGroupLocation.Middle;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemGroupLocation()
            {
                this.mDict = new Dictionary<string, RibbonItemGroupLocation>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemBindings store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemBindings ValueForRibbonItemBindings
        {
            get
            {
                if (this.mReferenceValueForRibbonItemBindings == null)
                {
                    this.mReferenceValueForRibbonItemBindings = new ReferenceValueForRibbonItemBindings();
                }
                return this.mReferenceValueForRibbonItemBindings;
            }
        }

        /// <summary>
        /// Holds RibbonItemBindings references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForRibbonItemBindings
        {
            private Dictionary<string, RibbonItemBindings> mDict;

            public RibbonItemBindings this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // No bindings object is created on a miss, so the result of a fresh key
                        // must be null-checked before its members are used.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemBindings()
            {
                this.mDict = new Dictionary<string, RibbonItemBindings>();
            }
        }

        /// <summary>
        /// Returns the store for the option type nested in RibbonListButton, creating it on first
        /// use.
        /// </summary>
        internal ReferenceValueForRibbonListButtonSynchronizeOption ValueForRibbonListButtonSynchronizeOption
        {
            get
            {
                if (this.mReferenceValueForRibbonListButtonSynchronizeOption == null)
                {
                    this.mReferenceValueForRibbonListButtonSynchronizeOption = new ReferenceValueForRibbonListButtonSynchronizeOption();
                }
                return this.mReferenceValueForRibbonListButtonSynchronizeOption;
            }
        }

        /// <summary>
        /// Stores a RibbonListButton.RibbonListButtonSynchronizeOption per key. The enum is nested
        /// inside RibbonListButton and so must be named through it.
        /// </summary>
        internal class ReferenceValueForRibbonListButtonSynchronizeOption
        {
            private Dictionary<string, RibbonListButton.RibbonListButtonSynchronizeOption> mDict;

            public RibbonListButton.RibbonListButtonSynchronizeOption this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A key not yet written reads as the All member of that nested option
                        // enum, which is recorded on the first read.
                        this.mDict[key] = RibbonListButton.RibbonListButtonSynchronizeOption.All;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonListButtonSynchronizeOption()
            {
                this.mDict = new Dictionary<string, RibbonListButton.RibbonListButtonSynchronizeOption>();
            }
        }

        /// <summary>
        /// Returns the RibbonSubPanelSource store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonSubPanelSource ValueForRibbonSubPanelSource
        {
            get
            {
                if (this.mReferenceValueForRibbonSubPanelSource == null)
                {
                    this.mReferenceValueForRibbonSubPanelSource = new ReferenceValueForRibbonSubPanelSource();
                }
                return this.mReferenceValueForRibbonSubPanelSource;
            }
        }

        /// <summary>
        /// Holds RibbonSubPanelSource references by key, and an unknown key reads as null.
        /// </summary>
        internal class ReferenceValueForRibbonSubPanelSource
        {
            private Dictionary<string, RibbonSubPanelSource> mDict;

            public RibbonSubPanelSource this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Nothing is built on a miss. A source exists under the key only after one
                        // is assigned.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonSubPanelSource()
            {
                this.mDict = new Dictionary<string, RibbonSubPanelSource>();
            }
        }

        /// <summary>
        /// Returns the RibbonRowPanelResizeStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonRowPanelResizeStyle ValueForRibbonRowPanelResizeStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonRowPanelResizeStyle == null)
                {
                    this.mReferenceValueForRibbonRowPanelResizeStyle = new ReferenceValueForRibbonRowPanelResizeStyle();
                }
                return this.mReferenceValueForRibbonRowPanelResizeStyle;
            }
        }

        /// <summary>
        /// Stores a RibbonRowPanelResizeStyle per key, defaulting to
        /// RibbonRowPanelResizeStyle.None.
        /// </summary>
        internal class ReferenceValueForRibbonRowPanelResizeStyle
        {
            private Dictionary<string, RibbonRowPanelResizeStyle> mDict;

            public RibbonRowPanelResizeStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The None member is written on the first read and returned until another
                        // value is assigned.
                        this.mDict[key] = RibbonRowPanelResizeStyle.None;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonRowPanelResizeStyle()
            {
                this.mDict = new Dictionary<string, RibbonRowPanelResizeStyle>();
            }
        }

        /// <summary>
        /// Returns the RibbonSeparatorStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonSeparatorStyle ValueForRibbonSeparatorStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonSeparatorStyle == null)
                {
                    this.mReferenceValueForRibbonSeparatorStyle = new ReferenceValueForRibbonSeparatorStyle();
                }
                return this.mReferenceValueForRibbonSeparatorStyle;
            }
        }

        /// <summary>
        /// Stores a RibbonSeparatorStyle per key, with RibbonSeparatorStyle.Line as the default.
        /// </summary>
        internal class ReferenceValueForRibbonSeparatorStyle
        {
            private Dictionary<string, RibbonSeparatorStyle> mDict;

            public RibbonSeparatorStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: the first read of "sep" records and returns
                        // RibbonSeparatorStyle.Line, and later reads return the same member.
                        this.mDict[key] = RibbonSeparatorStyle.Line;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonSeparatorStyle()
            {
                this.mDict = new Dictionary<string, RibbonSeparatorStyle>();
            }
        }

        /// <summary>
        /// Returns the Brush store, creating it on first use.
        /// </summary>
        internal ReferenceValueForBrush ValueForBrush
        {
            get
            {
                if (this.mReferenceValueForBrush == null)
                {
                    this.mReferenceValueForBrush = new ReferenceValueForBrush();
                }
                return this.mReferenceValueForBrush;
            }
        }

        /// <summary>
        /// Holds WPF Brush references by key, and an unassigned key reads as null rather than as a
        /// transparent brush.
        /// </summary>
        internal class ReferenceValueForBrush
        {
            private Dictionary<string, Brush> mDict;

            public Brush this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Brush is a Freezable. A frozen brush assigned here stays immutable, and
                        // an unfrozen one can still be changed by whoever else holds it, because
                        // only the reference is stored.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForBrush()
            {
                this.mDict = new Dictionary<string, Brush>();
            }
        }

        /// <summary>
        /// Returns the DoubleCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDoubleCollection ValueForDoubleCollection
        {
            get
            {
                if (this.mReferenceValueForDoubleCollection == null)
                {
                    this.mReferenceValueForDoubleCollection = new ReferenceValueForDoubleCollection();
                }
                return this.mReferenceValueForDoubleCollection;
            }
        }

        /// <summary>
        /// Holds DoubleCollection references by key, defaulting to null rather than to an empty
        /// collection.
        /// </summary>
        internal class ReferenceValueForDoubleCollection
        {
            private Dictionary<string, DoubleCollection> mDict;

            public DoubleCollection this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A caller that adds numbers to a fresh key's result will hit null. A
                        // collection has to be assigned first.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDoubleCollection()
            {
                this.mDict = new Dictionary<string, DoubleCollection>();
            }
        }

        /// <summary>
        /// Returns the Visibility store, creating it on first use.
        /// </summary>
        internal ReferenceValueForVisibility ValueForVisibility
        {
            get
            {
                if (this.mReferenceValueForVisibility == null)
                {
                    this.mReferenceValueForVisibility = new ReferenceValueForVisibility();
                }
                return this.mReferenceValueForVisibility;
            }
        }

        /// <summary>
        /// Stores a WPF Visibility per key. Its default, Visibility.Collapsed, differs from the
        /// Visible that UIElement uses by default.
        /// </summary>
        internal class ReferenceValueForVisibility
        {
            private Dictionary<string, Visibility> mDict;

            public Visibility this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: reading "panel" on an empty store records Collapsed. Binding an
                        // element's Visibility to that value hides the element and frees its
                        // layout space until Visible or Hidden is assigned.
                        this.mDict[key] = Visibility.Collapsed;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForVisibility()
            {
                this.mDict = new Dictionary<string, Visibility>();
            }
        }

        /// <summary>
        /// Returns the TickPlacement store, creating it on first use.
        /// </summary>
        internal ReferenceValueForTickPlacement ValueForTickPlacement
        {
            get
            {
                if (this.mReferenceValueForTickPlacement == null)
                {
                    this.mReferenceValueForTickPlacement = new ReferenceValueForTickPlacement();
                }
                return this.mReferenceValueForTickPlacement;
            }
        }

        /// <summary>
        /// Stores a WPF TickPlacement per key, defaulting to TickPlacement.None.
        /// </summary>
        internal class ReferenceValueForTickPlacement
        {
            private Dictionary<string, TickPlacement> mDict;

            public TickPlacement this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // TickPlacement.None is the member that draws no ticks, and it is recorded
                        // under the key on the first read.
                        this.mDict[key] = TickPlacement.None;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForTickPlacement()
            {
                this.mDict = new Dictionary<string, TickPlacement>();
            }
        }

        /// <summary>
        /// Returns the RibbonSplitButtonListStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonSplitButtonListStyle ValueForRibbonSplitButtonListStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonSplitButtonListStyle == null)
                {
                    this.mReferenceValueForRibbonSplitButtonListStyle = new ReferenceValueForRibbonSplitButtonListStyle();
                }
                return this.mReferenceValueForRibbonSplitButtonListStyle;
            }
        }

        /// <summary>
        /// Stores a RibbonSplitButtonListStyle per key, with RibbonSplitButtonListStyle.List as the
        /// default.
        /// </summary>
        internal class ReferenceValueForRibbonSplitButtonListStyle
        {
            private Dictionary<string, RibbonSplitButtonListStyle> mDict;

            public RibbonSplitButtonListStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key reads as RibbonSplitButtonListStyle.List, and that member
                        // is recorded on the first read.
                        this.mDict[key] = RibbonSplitButtonListStyle.List;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonSplitButtonListStyle()
            {
                this.mDict = new Dictionary<string, RibbonSplitButtonListStyle>();
            }
        }

        /// <summary>
        /// Returns the RibbonImageSize store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonImageSize ValueForRibbonImageSize
        {
            get
            {
                if (this.mReferenceValueForRibbonImageSize == null)
                {
                    this.mReferenceValueForRibbonImageSize = new ReferenceValueForRibbonImageSize();
                }
                return this.mReferenceValueForRibbonImageSize;
            }
        }

        /// <summary>
        /// Stores a RibbonImageSize per key, defaulting to RibbonImageSize.Large.
        /// </summary>
        internal class ReferenceValueForRibbonImageSize
        {
            private Dictionary<string, RibbonImageSize> mDict;

            public RibbonImageSize this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The Large member is written on a miss. This differs from
                        // RibbonFoldPanelSize, whose store defaults to Small, so sizing defaults
                        // are chosen per type.
                        this.mDict[key] = RibbonImageSize.Large;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonImageSize()
            {
                this.mDict = new Dictionary<string, RibbonImageSize>();
            }
        }

        /// <summary>
        /// Returns the RibbonTextBoxImageLocation store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonTextBoxImageLocation ValueForRibbonTextBoxImageLocation
        {
            get
            {
                if (this.mReferenceValueForRibbonTextBoxImageLocation == null)
                {
                    this.mReferenceValueForRibbonTextBoxImageLocation = new ReferenceValueForRibbonTextBoxImageLocation();
                }
                return this.mReferenceValueForRibbonTextBoxImageLocation;
            }
        }

        /// <summary>
        /// Stores a RibbonTextBoxImageLocation per key, defaulting to
        /// RibbonTextBoxImageLocation.Left.
        /// </summary>
        internal class ReferenceValueForRibbonTextBoxImageLocation
        {
            private Dictionary<string, RibbonTextBoxImageLocation> mDict;

            public RibbonTextBoxImageLocation this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A key not yet written reads as the Left member and keeps it until
                        // something else is assigned.
                        this.mDict[key] = RibbonTextBoxImageLocation.Left;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonTextBoxImageLocation()
            {
                this.mDict = new Dictionary<string, RibbonTextBoxImageLocation>();
            }
        }

        /// <summary>
        /// Returns the KeyTipLevel store, creating it on first use.
        /// </summary>
        internal ReferenceValueForKeyTipLevel ValueForKeyTipLevel
        {
            get
            {
                if (this.mReferenceValueForKeyTipLevel == null)
                {
                    this.mReferenceValueForKeyTipLevel = new ReferenceValueForKeyTipLevel();
                }
                return this.mReferenceValueForKeyTipLevel;
            }
        }

        /// <summary>
        /// Stores a KeyTipLevel per key, with KeyTipLevel.Tab as the default.
        /// </summary>
        internal class ReferenceValueForKeyTipLevel
        {
            private Dictionary<string, KeyTipLevel> mDict;

            public KeyTipLevel this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: the first read of "kt" records and returns KeyTipLevel.Tab, and
                        // the entry stays Tab until it is overwritten.
                        this.mDict[key] = KeyTipLevel.Tab;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForKeyTipLevel()
            {
                this.mDict = new Dictionary<string, KeyTipLevel>();
            }
        }

        /// <summary>
        /// Returns the MouseProcHook store, creating it on first use.
        /// </summary>
        internal ReferenceValueForMouseProcHook ValueForMouseProcHook
        {
            get
            {
                if (this.mReferenceValueForMouseProcHook == null)
                {
                    this.mReferenceValueForMouseProcHook = new ReferenceValueForMouseProcHook();
                }
                return this.mReferenceValueForMouseProcHook;
            }
        }

        /// <summary>
        /// Holds MouseProcHook references by key, and an unknown key reads as null. This store
        /// never creates a hook object.
        /// </summary>
        internal class ReferenceValueForMouseProcHook
        {
            private Dictionary<string, MouseProcHook> mDict;

            public MouseProcHook this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null. The store keeps no other state for the key,
                        // so only an assignment puts a hook object under it.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Overwriting an entry only drops this store's reference to the previous hook
                    // object. Nothing is done to that object here.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForMouseProcHook()
            {
                this.mDict = new Dictionary<string, MouseProcHook>();
            }
        }

        /// <summary>
        /// Returns the CallWindowProcHook store, creating it on first use.
        /// </summary>
        internal ReferenceValueForCallWindowProcHook ValueForCallWindowProcHook
        {
            get
            {
                if (this.mReferenceValueForCallWindowProcHook == null)
                {
                    this.mReferenceValueForCallWindowProcHook = new ReferenceValueForCallWindowProcHook();
                }
                return this.mReferenceValueForCallWindowProcHook;
            }
        }

        /// <summary>
        /// Holds CallWindowProcHook references by key, defaulting to null. Like the MouseProcHook
        /// store, it creates no hook object.
        /// </summary>
        internal class ReferenceValueForCallWindowProcHook
        {
            private Dictionary<string, CallWindowProcHook> mDict;

            public CallWindowProcHook this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // After this insert the key is present with no hook, and it stays that way
                        // until a hook object is assigned.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Replacing the entry does nothing to the previously stored object beyond
                    // dropping this reference to it.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForCallWindowProcHook()
            {
                this.mDict = new Dictionary<string, CallWindowProcHook>();
            }
        }

        /// <summary>
        /// Returns the DependencyObject collection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForDependencyObjectCollection ValueForDependencyObjectCollection
        {
            get
            {
                if (this.mReferenceValueForDependencyObjectCollection == null)
                {
                    this.mReferenceValueForDependencyObjectCollection = new ReferenceValueForDependencyObjectCollection();
                }
                return this.mReferenceValueForDependencyObjectCollection;
            }
        }

        /// <summary>
        /// Stores a Collection&lt;DependencyObject&gt; per key. A miss creates an empty collection
        /// and keeps it, so adding to a fresh key works without any setup.
        /// </summary>
        internal class ReferenceValueForDependencyObjectCollection
        {
            private Dictionary<string, Collection<DependencyObject>> mDict;

            public Collection<DependencyObject> this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: ValueForDependencyObjectCollection["d"].Add(obj) stores a new
                        // empty collection and then adds obj. Reading "d" later returns that same
                        // collection, with Count 1.
                        this.mDict[key] = new Collection<DependencyObject>();
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Assigning a different collection, or null, detaches the old one from the
                    // key. Code still holding the old reference keeps changing a collection this
                    // store no longer returns.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForDependencyObjectCollection()
            {
                this.mDict = new Dictionary<string, Collection<DependencyObject>>();
            }
        }

        /// <summary>
        /// Returns the non-generic IEnumerable store, creating it on first use.
        /// </summary>
        internal ReferenceValueForIEnumerable ValueForIEnumerable
        {
            get
            {
                if (this.mReferenceValueForIEnumerable == null)
                {
                    this.mReferenceValueForIEnumerable = new ReferenceValueForIEnumerable();
                }
                return this.mReferenceValueForIEnumerable;
            }
        }

        /// <summary>
        /// Holds any System.Collections.IEnumerable by key, defaulting to null. The sequence is
        /// stored as given and is never enumerated or copied here.
        /// </summary>
        internal class ReferenceValueForIEnumerable
        {
            private Dictionary<string, System.Collections.IEnumerable> mDict;

            public System.Collections.IEnumerable this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A foreach over a fresh key's result throws NullReferenceException,
                        // because the default is null and not an empty sequence.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForIEnumerable()
            {
                this.mDict = new Dictionary<string, System.Collections.IEnumerable>();
            }
        }

        /// <summary>
        /// Returns the IPersistentObjectSource store, creating it on first use.
        /// </summary>
        internal ReferenceValueForIPersistentObjectSource ValueForIPersistentObjectSource
        {
            get
            {
                if (this.mReferenceValueForIPersistentObjectSource == null)
                {
                    this.mReferenceValueForIPersistentObjectSource = new ReferenceValueForIPersistentObjectSource();
                }
                return this.mReferenceValueForIPersistentObjectSource;
            }
        }

        /// <summary>
        /// Holds IPersistentObjectSource references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForIPersistentObjectSource
        {
            private Dictionary<string, IPersistentObjectSource> mDict;

            public IPersistentObjectSource this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null and creates no source. One has to be assigned
                        // before the result can be used.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForIPersistentObjectSource()
            {
                this.mDict = new Dictionary<string, IPersistentObjectSource>();
            }
        }

        /// <summary>
        /// Returns the Thickness store, creating it on first use.
        /// </summary>
        internal ReferenceValueForThickness ValueForThickness
        {
            get
            {
                if (this.mReferenceValueForThickness == null)
                {
                    this.mReferenceValueForThickness = new ReferenceValueForThickness();
                }
                return this.mReferenceValueForThickness;
            }
        }

        /// <summary>
        /// Stores a WPF Thickness per key. Thickness is a struct, so each read returns a copy, and
        /// changing a field of that copy does not change the stored value.
        /// </summary>
        internal class ReferenceValueForThickness
        {
            private Dictionary<string, Thickness> mDict;

            public Thickness this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // default(Thickness) has Left, Top, Right and Bottom all equal to 0.
                        // Example: ValueForThickness["m"].Left reads 0 on a fresh key; setting
                        // Left to 4 requires assigning a whole new Thickness back to the key.
                        this.mDict[key] = default(Thickness);
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForThickness()
            {
                this.mDict = new Dictionary<string, Thickness>();
            }
        }

        /// <summary>
        /// Returns the QuickAccessStandardCommands store, creating it on first use.
        /// </summary>
        internal ReferenceValueForQuickAccessStandardCommands ValueForQuickAccessStandardCommands
        {
            get
            {
                if (this.mReferenceValueForQuickAccessStandardCommands == null)
                {
                    this.mReferenceValueForQuickAccessStandardCommands = new ReferenceValueForQuickAccessStandardCommands();
                }
                return this.mReferenceValueForQuickAccessStandardCommands;
            }
        }

        /// <summary>
        /// Stores a QuickAccessStandardCommands value per key, defaulting to
        /// QuickAccessStandardCommands.All.
        /// </summary>
        internal class ReferenceValueForQuickAccessStandardCommands
        {
            private Dictionary<string, QuickAccessStandardCommands> mDict;

            public QuickAccessStandardCommands this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The All member is recorded for a key on its first read and returned
                        // until another value is assigned.
                        this.mDict[key] = QuickAccessStandardCommands.All;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForQuickAccessStandardCommands()
            {
                this.mDict = new Dictionary<string, QuickAccessStandardCommands>();
            }
        }

        /// <summary>
        /// Returns the ValidatingRibbonItemCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForValidatingRibbonItemCollection ValueForValidatingRibbonItemCollection
        {
            get
            {
                if (this.mReferenceValueForValidatingRibbonItemCollection == null)
                {
                    this.mReferenceValueForValidatingRibbonItemCollection = new ReferenceValueForValidatingRibbonItemCollection();
                }
                return this.mReferenceValueForValidatingRibbonItemCollection;
            }
        }

        /// <summary>
        /// Stores a ValidatingRibbonItemCollection per key. A miss builds one with the
        /// parameterless constructor, so a fresh key yields a usable collection instead of null.
        /// </summary>
        internal class ReferenceValueForValidatingRibbonItemCollection
        {
            private Dictionary<string, ValidatingRibbonItemCollection> mDict;

            public ValidatingRibbonItemCollection this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Whatever that constructor does runs on the first read of each new key,
                        // and only then. Later reads return the stored instance without
                        // constructing again.
                        this.mDict[key] = new ValidatingRibbonItemCollection();
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForValidatingRibbonItemCollection()
            {
                this.mDict = new Dictionary<string, ValidatingRibbonItemCollection>();
            }
        }

        /// <summary>
        /// Returns the RibbonCommandItem store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonCommandItem ValueForRibbonCommandItem
        {
            get
            {
                if (this.mReferenceValueForRibbonCommandItem == null)
                {
                    this.mReferenceValueForRibbonCommandItem = new ReferenceValueForRibbonCommandItem();
                }
                return this.mReferenceValueForRibbonCommandItem;
            }
        }

        /// <summary>
        /// Stores a RibbonCommandItem per key, and a miss constructs a new item. Each distinct key
        /// read therefore gets its own separate item.
        /// </summary>
        internal class ReferenceValueForRibbonCommandItem
        {
            private Dictionary<string, RibbonCommandItem> mDict;

            public RibbonCommandItem this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: reading "a" and then "b" on an empty store creates two
                        // different RibbonCommandItem objects. Reading "a" again returns the first
                        // one, with any changes made to it.
                        this.mDict[key] = new RibbonCommandItem();
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonCommandItem()
            {
                this.mDict = new Dictionary<string, RibbonCommandItem>();
            }
        }

        /// <summary>
        /// Returns the store of per-key QuickAccessStandardCommands-to-RibbonItem dictionaries,
        /// creating it on first use.
        /// </summary>
        internal ReferenceValueForQASCRibbonItemDic ValueForQASCRibbonItemDic
        {
            get
            {
                if (this.mReferenceValueForQASCRibbonItemDic == null)
                {
                    this.mReferenceValueForQASCRibbonItemDic = new ReferenceValueForQASCRibbonItemDic();
                }
                return this.mReferenceValueForQASCRibbonItemDic;
            }
        }

        /// <summary>
        /// A two-level map: the outer string key selects an inner dictionary, which maps
        /// QuickAccessStandardCommands values to RibbonItem references. Inner dictionaries for
        /// different outer keys are separate.
        /// </summary>
        internal class ReferenceValueForQASCRibbonItemDic
        {
            private Dictionary<string, Dictionary<QuickAccessStandardCommands, RibbonItem>> mDict;

            public Dictionary<QuickAccessStandardCommands, RibbonItem> this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: ValueForQASCRibbonItemDic["k"].Add(cmd, item) on an empty store
                        // creates and stores an empty inner dictionary, then adds to it, so a
                        // later read of "k" shows Count 1. Calling Add with the same cmd again
                        // throws ArgumentException.
                        this.mDict[key] = new Dictionary<QuickAccessStandardCommands, RibbonItem>();
                    }
                    return this.mDict[key];
                }
                set
                {
                    // Assigning replaces the whole inner dictionary for the key. Entries added
                    // earlier to the old dictionary are no longer reachable through this store.
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForQASCRibbonItemDic()
            {
                this.mDict = new Dictionary<string, Dictionary<QuickAccessStandardCommands, RibbonItem>>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemStyle ValueForRibbonItemStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonItemStyle == null)
                {
                    this.mReferenceValueForRibbonItemStyle = new ReferenceValueForRibbonItemStyle();
                }
                return this.mReferenceValueForRibbonItemStyle;
            }
        }

        /// <summary>
        /// Holds RibbonItemStyle references by key, and an unknown key reads as null.
        /// </summary>
        internal class ReferenceValueForRibbonItemStyle
        {
            private Dictionary<string, RibbonItemStyle> mDict;

            public RibbonItemStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // No style object is built on a miss. The key becomes present holding
                        // null.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemStyle()
            {
                this.mDict = new Dictionary<string, RibbonItemStyle>();
            }
        }

        /// <summary>
        /// Returns the ToolBarShareButton store, creating it on first use.
        /// </summary>
        internal ReferenceValueForToolBarShareButton ValueForToolBarShareButton
        {
            get
            {
                if (this.mReferenceValueForToolBarShareButton == null)
                {
                    this.mReferenceValueForToolBarShareButton = new ReferenceValueForToolBarShareButton();
                }
                return this.mReferenceValueForToolBarShareButton;
            }
        }

        /// <summary>
        /// Holds ToolBarShareButton references by key, defaulting to null. Unlike the
        /// RibbonToggleButton store, it creates no control on a miss.
        /// </summary>
        internal class ReferenceValueForToolBarShareButton
        {
            private Dictionary<string, ToolBarShareButton> mDict;

            public ToolBarShareButton this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // After a first read the key exists with no button attached. A button
                        // appears only when one is assigned.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForToolBarShareButton()
            {
                this.mDict = new Dictionary<string, ToolBarShareButton>();
            }
        }
        /// <summary>
        /// Returns the HorizontalAlignment store, creating it on first use.
        /// </summary>
        internal ReferenceValueForHorizontalAlignment ValueForHorizontalAlignment
        {
            get
            {
                if (this.mReferenceValueForHorizontalAlignment == null)
                {
                    this.mReferenceValueForHorizontalAlignment = new ReferenceValueForHorizontalAlignment();
                }
                return this.mReferenceValueForHorizontalAlignment;
            }
        }

        /// <summary>
        /// Stores a WPF HorizontalAlignment per key. Its default, HorizontalAlignment.Left, differs
        /// from the Stretch that FrameworkElement uses by default.
        /// </summary>
        internal class ReferenceValueForHorizontalAlignment
        {
            private Dictionary<string, HorizontalAlignment> mDict;

            public HorizontalAlignment this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // HorizontalAlignment.Left is numeric zero for this enum, and it is
                        // recorded under the key on the first read.
                        this.mDict[key] = HorizontalAlignment.Left;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForHorizontalAlignment()
            {
                this.mDict = new Dictionary<string, HorizontalAlignment>();
            }
        }

        /// <summary>
        /// Returns the RibbonToggleButton store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonToggleButton ValueForRibbonToggleButton
        {
            get
            {
                if (this.mReferenceValueForRibbonToggleButton == null)
                {
                    this.mReferenceValueForRibbonToggleButton = new ReferenceValueForRibbonToggleButton();
                }
                return this.mReferenceValueForRibbonToggleButton;
            }
        }

        /// <summary>
        /// Stores a RibbonToggleButton per key, and a miss constructs a new control object. The
        /// first read of each key therefore allocates a control.
        /// </summary>
        internal class ReferenceValueForRibbonToggleButton
        {
            private Dictionary<string, RibbonToggleButton> mDict;

            public RibbonToggleButton this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: two reads of "t" return the same button, while reading "u"
                        // builds a second, separate one. Overwriting "t" later replaces the entry,
                        // and any previous button is no longer reachable from this store.
                        this.mDict[key] = new RibbonToggleButton();
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }
            /// <summary>
            /// The constructor creates only the empty map. No buttons exist until keys are read or
            /// assigned.
            /// </summary>
            public ReferenceValueForRibbonToggleButton()
            {
                this.mDict = new Dictionary<string, RibbonToggleButton>();
            }
        }
        /// <summary>
        /// Returns the ToolBarTheme store, creating it on first use.
        /// </summary>
        internal ReferenceValueForToolBarTheme ValueForToolBarTheme
        {
            get
            {
                if (this.mReferenceValueForToolBarTheme == null)
                {
                    this.mReferenceValueForToolBarTheme = new ReferenceValueForToolBarTheme();
                }
                return this.mReferenceValueForToolBarTheme;
            }
        }

        /// <summary>
        /// Stores a ToolBarTheme per key. The default comes from ToolBarThemes.Default rather than
        /// from the ToolBarTheme type itself.
        /// </summary>
        internal class ReferenceValueForToolBarTheme
        {
            private Dictionary<string, ToolBarTheme> mDict;

            public ToolBarTheme this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // ToolBarThemes.Default is read at the moment a key is first looked up,
                        // and the value obtained then is what stays stored for that key.
                        this.mDict[key] = ToolBarThemes.Default;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForToolBarTheme()
            {
                this.mDict = new Dictionary<string, ToolBarTheme>();
            }
        }

        /// <summary>
        /// Returns the ToolBarSourceCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForToolBarSourceCollection ValueForToolBarSourceCollection
        {
            get
            {
                if (this.mReferenceValueForToolBarSourceCollection == null)
                {
                    this.mReferenceValueForToolBarSourceCollection = new ReferenceValueForToolBarSourceCollection();
                }
                return this.mReferenceValueForToolBarSourceCollection;
            }
        }

        /// <summary>
        /// Stores a ToolBarSourceCollection per key. A miss constructs an empty one, so callers can
        /// add sources to a fresh key without assigning a collection first.
        /// </summary>
        internal class ReferenceValueForToolBarSourceCollection
        {
            private Dictionary<string, ToolBarSourceCollection> mDict;

            public ToolBarSourceCollection this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Each new key gets its own collection, and it is built only on that key's
                        // first read.
                        this.mDict[key] = new ToolBarSourceCollection();
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForToolBarSourceCollection()
            {
                this.mDict = new Dictionary<string, ToolBarSourceCollection>();
            }
        }
        /// <summary>
        /// Returns the ResizeStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForResizeStyle ValueForResizeStyle
        {
            get
            {
                if (this.mReferenceValueForResizeStyle == null)
                {
                    this.mReferenceValueForResizeStyle = new ReferenceValueForResizeStyle();
                }
                return this.mReferenceValueForResizeStyle;
            }
        }

        /// <summary>
        /// Stores a ResizeStyle per key, defaulting to ResizeStyle.ResizeEqually.
        /// </summary>
        internal class ReferenceValueForResizeStyle
        {
            private Dictionary<string, ResizeStyle> mDict;

            public ResizeStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // An unset key reads as the ResizeEqually member, which is recorded under
                        // the key on the first read.
                        this.mDict[key] = ResizeStyle.ResizeEqually;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForResizeStyle()
            {
                this.mDict = new Dictionary<string, ResizeStyle>();
            }
        }
        /// <summary>
        /// Returns the RibbonItemEnumerator store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemEnumerator ValueForRibbonItemEnumerator
        {
            get
            {
                if (this.mReferenceValueForRibbonItemEnumerator == null)
                {
                    this.mReferenceValueForRibbonItemEnumerator = new ReferenceValueForRibbonItemEnumerator();
                }
                return this.mReferenceValueForRibbonItemEnumerator;
            }
        }

        /// <summary>
        /// Holds RibbonItemEnumerator references by key, and an unknown key reads as null. The
        /// store keeps an enumerator object but never advances or resets it.
        /// </summary>
        internal class ReferenceValueForRibbonItemEnumerator
        {
            private Dictionary<string, RibbonItemEnumerator> mDict;

            public RibbonItemEnumerator this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // A first read records null and creates no enumerator. Calling members on
                        // a fresh key's result therefore throws NullReferenceException.
                        this.mDict[key] = null;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemEnumerator()
            {
                this.mDict = new Dictionary<string, RibbonItemEnumerator>();
            }
        }

        /// <summary>
        /// Returns the RibbonItemEnumeratorOption store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonItemEnumeratorOption ValueForRibbonItemEnumeratorOption
        {
            get
            {
                if (this.mReferenceValueForRibbonItemEnumeratorOption == null)
                {
                    this.mReferenceValueForRibbonItemEnumeratorOption = new ReferenceValueForRibbonItemEnumeratorOption();
                }
                return this.mReferenceValueForRibbonItemEnumeratorOption;
            }
        }

        /// <summary>
        /// Stores a RibbonItemEnumeratorOption per key, defaulting to
        /// RibbonItemEnumeratorOption.None.
        /// </summary>
        internal class ReferenceValueForRibbonItemEnumeratorOption
        {
            private Dictionary<string, RibbonItemEnumeratorOption> mDict;

            public RibbonItemEnumeratorOption this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // The None member is written on the first read and returned until another
                        // option is assigned.
                        this.mDict[key] = RibbonItemEnumeratorOption.None;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonItemEnumeratorOption()
            {
                this.mDict = new Dictionary<string, RibbonItemEnumeratorOption>();
            }
        }

        /// <summary>
        /// Returns the RibbonListButtonStyle store, creating it on first use.
        /// </summary>
        internal ReferenceValueForRibbonListButtonStyle ValueForRibbonListButtonStyle
        {
            get
            {
                if (this.mReferenceValueForRibbonListButtonStyle == null)
                {
                    this.mReferenceValueForRibbonListButtonStyle = new ReferenceValueForRibbonListButtonStyle();
                }
                return this.mReferenceValueForRibbonListButtonStyle;
            }
        }

        /// <summary>
        /// Stores a RibbonListButtonStyle per key, with RibbonListButtonStyle.SplitButton as the
        /// default.
        /// </summary>
        internal class ReferenceValueForRibbonListButtonStyle
        {
            private Dictionary<string, RibbonListButtonStyle> mDict;

            public RibbonListButtonStyle this[string key]
            {
                get
                {
                    if (!this.mDict.ContainsKey(key))
                    {
                        // Example: reading "lb" on an empty store records and returns
                        // RibbonListButtonStyle.SplitButton. After another member is assigned,
                        // reads return that member.
                        this.mDict[key] = RibbonListButtonStyle.SplitButton;
                    }
                    return this.mDict[key];
                }
                set
                {
                    this.mDict[key] = value;
                }
            }

            public ReferenceValueForRibbonListButtonStyle()
            {
                this.mDict = new Dictionary<string, RibbonListButtonStyle>();
            }
        }
    }
}
