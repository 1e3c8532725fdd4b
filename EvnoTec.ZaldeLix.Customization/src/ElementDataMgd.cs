/*
 * Holds values produced while parsing, grouped by value type. ElementDataMgd owns one store per
 * type, and each store is created the first time its internal property is read. Each store wraps a
 * string-keyed dictionary behind an indexer. Reading a key that was never written stores that
 * store's default (null, false, 0, 0.0, a fixed named value, a language default or a newly built
 * object) and returns it, so a read of a missing non-null key never throws. Stores are
 * independent, so one key in two stores names two unrelated values. No member removes entries:
 * everything read or written stays for the life of the instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Each instance is its own scope. Two ElementDataMgd objects share no stores, so values parsed
    /// into one cannot be seen through the other. Every backing field starts as null and is filled
    /// only when its property is first read.
    /// </summary>
    public class ElementDataMgd
    {
        // 自动生成中间类
        #region These nested classes are used when parsing intermediate values.

        // 字符串
        private TextField mTextField;
        /// <summary>
        /// Lazy accessor for the string store. The first read builds a TextField and caches it in
        /// mTextField, and every later read returns that same object, so a value written through
        /// one call to Str can be read back through the next.
        /// </summary>
        internal TextField Str {
            get {
                // This null test is the only guard. Nothing resets mTextField, so once the store
                // is created it is kept for the life of this ElementDataMgd.
                if (mTextField == null) {
                    mTextField = new TextField();
                }

                return mTextField;
            }
        }
        /// <summary>
        /// Maps string keys to string values. A key read before any write reads back as null, and
        /// an entry can be addressed either by a number or by its text.
        /// </summary>
        internal class TextField
        {
            /// <summary>
            /// Backing dictionary built with the default string comparer, which is ordinal and
            /// case-sensitive. For example, "Name" and "name" are two separate entries.
            /// </summary>
            private Dictionary<string, string> mFieldDict;

            public TextField()
            {
                mFieldDict = new Dictionary<string, string>();
            }
            /// <summary>
            /// Converts the number with key.ToString() and forwards to the string indexer, so
            /// this[7] and this["7"] reach the same entry. ToString uses the current culture, which
            /// supplies the negative sign, so -2 usually becomes "-2".
            /// </summary>
            public string this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public string this[string key]
            {
                get
                {
                    // A null key makes ContainsKey throw ArgumentNullException. An empty string is
                    // an ordinary key with its own entry.
                    if (!mFieldDict.ContainsKey(key))
                    {
                        // A missing key is stored with null before it is returned, so even a plain
                        // read leaves an entry behind and the store grows with every distinct key
                        // that is looked up.
                        mFieldDict[key] = null;
                    }

                    return mFieldDict[key];
                }
                set
                {
                    // Adds or overwrites without any check. Assigning null is allowed, and a later
                    // read cannot tell it apart from a key that was only read and never set.
                    mFieldDict[key] = value;
                }
            }
        }

        // Boolean
        private ReferenceValueForBoolean mReferenceValueForBoolean;
        /// <summary>
        /// Works like Str. The boolean store is built on first read and cached, so all callers on
        /// this ElementDataMgd share one set of flags.
        /// </summary>
        internal ReferenceValueForBoolean ValueForBoolean {
            get {
                if (mReferenceValueForBoolean == null) {
                    mReferenceValueForBoolean = new ReferenceValueForBoolean();
                }

                return mReferenceValueForBoolean;
            }
        }
        /// <summary>
        /// String-keyed flags whose unset state reads as false. This store has no integer indexer,
        /// so a numeric key must be passed as text.
        /// </summary>
        internal class ReferenceValueForBoolean
        {
            /// <summary>
            /// Holds only the keys that have been read or written. Its entry count therefore
            /// reflects lookups as well as parsed values.
            /// </summary>
            private Dictionary<string, bool> mBooleanDict;

            public ReferenceValueForBoolean()
            {
                mBooleanDict = new Dictionary<string, bool>();
            }
            public bool this[string key]
            {
                get
                {
                    if (!mBooleanDict.ContainsKey(key))
                    {
                        // A key never set reads as false and is recorded as false. From the value
                        // alone, a caller cannot tell a flag parsed as false from one that was
                        // never parsed.
                        mBooleanDict[key] = false;
                    }

                    return mBooleanDict[key];
                }
                set
                {
                    // Overwrites any earlier value. Setting true and then reading returns true
                    // until a later set changes it.
                    mBooleanDict[key] = value;
                }
            }
        }

        // Int32
        private ReferenceValueForInt32 mReferenceValueForInt32;
        /// <summary>
        /// Builds the integer store on first read and returns the cached instance after that, so
        /// counters kept here persist across calls.
        /// </summary>
        internal ReferenceValueForInt32 ValueForInt32 {
            get {
                if (mReferenceValueForInt32 == null) {
                    mReferenceValueForInt32 = new ReferenceValueForInt32();
                }

                return mReferenceValueForInt32;
            }
        }
        /// <summary>
        /// Integers keyed by string or by number. An unset key reads as 0.
        /// </summary>
        internal class ReferenceValueForInt32
        {
            /// <summary>
            /// Each key maps to exactly one int. A second write to "3" replaces the first write
            /// rather than adding to it.
            /// </summary>
            private Dictionary<string, int> mInt32Dict;

            public ReferenceValueForInt32()
            {
                mInt32Dict = new Dictionary<string, int>();
            }
            /// <summary>
            /// this[12] looks up "12" through the string indexer. There is no range check, so
            /// int.MinValue and int.MaxValue are usable keys in their text form.
            /// </summary>
            public int this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public int this[string key]
            {
                get
                {
                    if (!mInt32Dict.ContainsKey(key))
                    {
                        // The default 0 is stored on the first read. A parsed 0 and an unset key
                        // look the same to a reader, and this[k]++ on a new key k leaves 1.
                        mInt32Dict[key] = 0;
                    }

                    return mInt32Dict[key];
                }
                set
                {
                    // Plain assignment with no overflow handling, because the value arrives
                    // already computed. Only the stored entry changes.
                    mInt32Dict[key] = value;
                }
            }
        }

        // RibbonItemCollection
        private ReferenceValueForRibbonItemCollection mReferenceValueForRibbonItemCollection;
        /// <summary>
        /// Lazy accessor for the ribbon item collection store. It is created once per
        /// ElementDataMgd and reused on later reads.
        /// </summary>
        internal ReferenceValueForRibbonItemCollection ValueForRibbonItemCollection {
            get {
                if (mReferenceValueForRibbonItemCollection == null) {
                    mReferenceValueForRibbonItemCollection = new ReferenceValueForRibbonItemCollection();
                }

                return mReferenceValueForRibbonItemCollection;
            }
        }
        /// <summary>
        /// One of the few stores whose default is a new object rather than null, so a reader can
        /// use the result at once without a null test.
        /// </summary>
        internal class ReferenceValueForRibbonItemCollection
        {
            /// <summary>
            /// Holds the collection objects themselves. What the indexer returns is the object kept
            /// here, not a new one built per read.
            /// </summary>
            private Dictionary<string, RibbonItemCollection> mDict;

            public ReferenceValueForRibbonItemCollection()
            {
                mDict = new Dictionary<string, RibbonItemCollection>();
            }
            public RibbonItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss builds a new RibbonItemCollection and keeps it. Reading key
                        // "Tab1" twice yields the same collection both times, holding whatever the
                        // first caller added to it.
                        mDict[key] = new RibbonItemCollection();
                    }

                    return mDict[key];
                }
                set
                {
                    // Setting replaces the stored collection. Objects handed out earlier for that
                    // key stay with their holders but can no longer be reached through this store.
                    mDict[key] = value;
                }
            }
        }

        // AcceleratorKey
        private ReferenceValueForAcceleratorKey mReferenceValueForAcceleratorKey;
        /// <summary>
        /// Returns the accelerator key store, building it on first use. Later reads return the same
        /// instance.
        /// </summary>
        internal ReferenceValueForAcceleratorKey ValueForAcceleratorKey {
            get {
                if (mReferenceValueForAcceleratorKey == null) {
                    mReferenceValueForAcceleratorKey = new ReferenceValueForAcceleratorKey();
                }

                return mReferenceValueForAcceleratorKey;
            }
        }
        /// <summary>
        /// Maps string keys to AcceleratorKey values, with AcceleratorKey.NONE standing in for any
        /// key never set.
        /// </summary>
        internal class ReferenceValueForAcceleratorKey
        {
            private Dictionary<string, AcceleratorKey> mDict;

            public ReferenceValueForAcceleratorKey()
            {
                mDict = new Dictionary<string, AcceleratorKey>();
            }
            public AcceleratorKey this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A missing key reads as AcceleratorKey.NONE, and that value is stored, so
                        // later reads of the key give the same result until it is set.
                        mDict[key] = AcceleratorKey.NONE;
                    }

                    return mDict[key];
                }
                set
                {
                    // Assignment replaces NONE or any earlier value for the key.
                    mDict[key] = value;
                }
            }
        }

        // AliasCollection
        private ReferenceValueForAliasCollection mReferenceValueForAliasCollection;
        /// <summary>
        /// Lazy accessor for the alias collection store. It follows the same create-once,
        /// reuse-after pattern as every other store here.
        /// </summary>
        internal ReferenceValueForAliasCollection ValueForAliasCollection {
            get {
                if (mReferenceValueForAliasCollection == null) {
                    mReferenceValueForAliasCollection = new ReferenceValueForAliasCollection();
                }

                return mReferenceValueForAliasCollection;
            }
        }
        /// <summary>
        /// String-keyed AliasCollection references. Unlike the ribbon item store, it builds nothing
        /// on a miss.
        /// </summary>
        internal class ReferenceValueForAliasCollection
        {
            private Dictionary<string, AliasCollection> mDict;

            public ReferenceValueForAliasCollection()
            {
                mDict = new Dictionary<string, AliasCollection>();
            }
            public AliasCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null, so a caller must test the result before using it.
                        // Adding to the result of a first read would throw NullReferenceException.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // The only way to give a key a usable AliasCollection is to assign one here.
                    mDict[key] = value;
                }
            }
        }

        // BUTTONPREFIX
        private ReferenceValueForBUTTONPREFIX mReferenceValueForBUTTONPREFIX;
        /// <summary>
        /// Returns the BUTTONPREFIX store, created on first read and cached in its backing field.
        /// </summary>
        internal ReferenceValueForBUTTONPREFIX ValueForBUTTONPREFIX {
            get {
                if (mReferenceValueForBUTTONPREFIX == null) {
                    mReferenceValueForBUTTONPREFIX = new ReferenceValueForBUTTONPREFIX();
                }

                return mReferenceValueForBUTTONPREFIX;
            }
        }
        /// <summary>
        /// String-keyed BUTTONPREFIX values. An unset key falls back to BUTTONPREFIX.BUTTONS.
        /// </summary>
        internal class ReferenceValueForBUTTONPREFIX
        {
            private Dictionary<string, BUTTONPREFIX> mDict;

            public ReferenceValueForBUTTONPREFIX()
            {
                mDict = new Dictionary<string, BUTTONPREFIX>();
            }
            public BUTTONPREFIX this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // The default BUTTONPREFIX.BUTTONS is written into the dictionary on a
                        // miss, so a key read once reports BUTTONS until it is overwritten.
                        mDict[key] = BUTTONPREFIX.BUTTONS;
                    }

                    return mDict[key];
                }
                set
                {
                    // Overwrites the default or any earlier value with no validation of the value
                    // passed.
                    mDict[key] = value;
                }
            }
        }

        // PartialCuiFileCollection
        private ReferenceValueForPartialCuiFileCollection mReferenceValueForPartialCuiFileCollection;
        /// <summary>
        /// Lazy accessor for the partial CUI file collection store. Reads after the first return
        /// the same object.
        /// </summary>
        internal ReferenceValueForPartialCuiFileCollection ValueForPartialCuiFileCollection {
            get {
                if (mReferenceValueForPartialCuiFileCollection == null) {
                    mReferenceValueForPartialCuiFileCollection = new ReferenceValueForPartialCuiFileCollection();
                }

                return mReferenceValueForPartialCuiFileCollection;
            }
        }
        /// <summary>
        /// Holds PartialCuiFileCollection references by key. A key with no assigned collection
        /// reads back as null.
        /// </summary>
        internal class ReferenceValueForPartialCuiFileCollection
        {
            private Dictionary<string, PartialCuiFileCollection> mDict;

            public ReferenceValueForPartialCuiFileCollection()
            {
                mDict = new Dictionary<string, PartialCuiFileCollection>();
            }
            public PartialCuiFileCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null and returns it. The key then exists in the dictionary
                        // even though no collection was ever assigned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WeakReference
        private ReferenceValueForWeakReference mReferenceValueForWeakReference;
        /// <summary>
        /// Returns the store of System.WeakReference objects, built on first access.
        /// </summary>
        internal ReferenceValueForWeakReference ValueForWeakReference {
            get {
                if (mReferenceValueForWeakReference == null) {
                    mReferenceValueForWeakReference = new ReferenceValueForWeakReference();
                }

                return mReferenceValueForWeakReference;
            }
        }
        /// <summary>
        /// The dictionary holds each WeakReference object strongly, while the reference itself
        /// tracks its target only weakly. The target can therefore be collected while its entry
        /// here remains.
        /// </summary>
        internal class ReferenceValueForWeakReference
        {
            private Dictionary<string, System.WeakReference> mDict;

            public ReferenceValueForWeakReference()
            {
                mDict = new Dictionary<string, System.WeakReference>();
            }
            public System.WeakReference this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A missing key reads as null rather than as a WeakReference with no
                        // target. Callers must check for null before reading Target or IsAlive.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // Stores the WeakReference as given. A null assignment is kept and reads back
                    // as null.
                    mDict[key] = value;
                }
            }
        }

        // CustomizationSection
        private ReferenceValueForCustomizationSection mReferenceValueForCustomizationSection;
        /// <summary>
        /// Lazy accessor for the CustomizationSection store. One instance serves every later read
        /// on this ElementDataMgd.
        /// </summary>
        internal ReferenceValueForCustomizationSection ValueForCustomizationSection {
            get {
                if (mReferenceValueForCustomizationSection == null) {
                    mReferenceValueForCustomizationSection = new ReferenceValueForCustomizationSection();
                }

                return mReferenceValueForCustomizationSection;
            }
        }
        /// <summary>
        /// Like the ribbon item store, this store builds a real object on a miss instead of
        /// returning null.
        /// </summary>
        internal class ReferenceValueForCustomizationSection
        {
            private Dictionary<string, CustomizationSection> mDict;

            public ReferenceValueForCustomizationSection()
            {
                mDict = new Dictionary<string, CustomizationSection>();
            }
            public CustomizationSection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss constructs a new CustomizationSection with its parameterless
                        // constructor and keeps it. Two reads of the same unset key return one
                        // shared object, not two.
                        mDict[key] = new CustomizationSection();
                    }

                    return mDict[key];
                }
                set
                {
                    // Assigning a section replaces the one built on a miss. Callers still holding
                    // the old object are not updated.
                    mDict[key] = value;
                }
            }
        }

        // HeaderSection
        private ReferenceValueForHeaderSection mReferenceValueForHeaderSection;
        /// <summary>
        /// Returns the header section store, creating it on first read.
        /// </summary>
        internal ReferenceValueForHeaderSection ValueForHeaderSection {
            get {
                if (mReferenceValueForHeaderSection == null) {
                    mReferenceValueForHeaderSection = new ReferenceValueForHeaderSection();
                }

                return mReferenceValueForHeaderSection;
            }
        }
        /// <summary>
        /// String-keyed HeaderSection references that default to null, unlike the
        /// CustomizationSection store, which builds an object on a miss.
        /// </summary>
        internal class ReferenceValueForHeaderSection
        {
            private Dictionary<string, HeaderSection> mDict;

            public ReferenceValueForHeaderSection()
            {
                mDict = new Dictionary<string, HeaderSection>();
            }
            public HeaderSection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is stored for an unknown key. A later read returns null again
                        // rather than a new section.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // MenuGroup
        private ReferenceValueForMenuGroup mReferenceValueForMenuGroup;
        /// <summary>
        /// Lazy accessor for the MenuGroup store. It is built once and cached.
        /// </summary>
        internal ReferenceValueForMenuGroup ValueForMenuGroup {
            get {
                if (mReferenceValueForMenuGroup == null) {
                    mReferenceValueForMenuGroup = new ReferenceValueForMenuGroup();
                }

                return mReferenceValueForMenuGroup;
            }
        }
        /// <summary>
        /// Maps keys to MenuGroup references. A key never assigned reads as null.
        /// </summary>
        internal class ReferenceValueForMenuGroup
        {
            private Dictionary<string, MenuGroup> mDict;

            public ReferenceValueForMenuGroup()
            {
                mDict = new Dictionary<string, MenuGroup>();
            }
            public MenuGroup this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Records null on a miss, so the dictionary gains an entry even when
                        // nothing was ever parsed for the key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // List<System.String>
        private ReferenceValueForListStrs mReferenceValueForListStrs;
        /// <summary>
        /// Returns the store of string lists, built on first access.
        /// </summary>
        internal ReferenceValueForListStrs ValueForListStrs {
            get {
                if (mReferenceValueForListStrs == null) {
                    mReferenceValueForListStrs = new ReferenceValueForListStrs();
                }

                return mReferenceValueForListStrs;
            }
        }
        /// <summary>
        /// Each key maps to a List&lt;string&gt; or to null. A miss does not create an empty list.
        /// </summary>
        internal class ReferenceValueForListStrs
        {
            private Dictionary<string, List<string>> mDict;

            public ReferenceValueForListStrs()
            {
                mDict = new Dictionary<string, List<string>>();
            }
            public List<string> this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read yields null, not an empty list. Calling Add on the result
                        // fails until a list has been assigned for that key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // The list object is stored as given, so later changes made through the
                    // caller's reference show up in reads of this key.
                    mDict[key] = value;
                }
            }
        }

        // CustWrap
        private ReferenceValueForCustWrap mReferenceValueForCustWrap;
        /// <summary>
        /// Lazy accessor for the CustWrap store, reused after the first read.
        /// </summary>
        internal ReferenceValueForCustWrap ValueForCustWrap {
            get {
                if (mReferenceValueForCustWrap == null) {
                    mReferenceValueForCustWrap = new ReferenceValueForCustWrap();
                }

                return mReferenceValueForCustWrap;
            }
        }
        /// <summary>
        /// Holds CustWrap references under string keys, with null for any key never assigned.
        /// </summary>
        internal class ReferenceValueForCustWrap
        {
            private Dictionary<string, CustWrap> mDict;

            public ReferenceValueForCustWrap()
            {
                mDict = new Dictionary<string, CustWrap>();
            }
            public CustWrap this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null before returning it, so ContainsKey inside this store
                        // becomes true after a single read.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // FileVersion
        private ReferenceValueForFileVersion mReferenceValueForFileVersion;
        /// <summary>
        /// Returns the FileVersion store, creating it on first use.
        /// </summary>
        internal ReferenceValueForFileVersion ValueForFileVersion {
            get {
                if (mReferenceValueForFileVersion == null) {
                    mReferenceValueForFileVersion = new ReferenceValueForFileVersion();
                }

                return mReferenceValueForFileVersion;
            }
        }
        /// <summary>
        /// String-keyed FileVersion references that read as null until they are assigned.
        /// </summary>
        internal class ReferenceValueForFileVersion
        {
            private Dictionary<string, FileVersion> mDict;

            public ReferenceValueForFileVersion()
            {
                mDict = new Dictionary<string, FileVersion>();
            }
            public FileVersion this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // The null default is written through, so a read both answers and records
                        // the key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // Hashtable
        private ReferenceValueForHashtable mReferenceValueForHashtable;
        /// <summary>
        /// Lazy accessor for the Hashtable store. The same instance is returned on every later
        /// call.
        /// </summary>
        internal ReferenceValueForHashtable ValueForHashtable {
            get {
                if (mReferenceValueForHashtable == null) {
                    mReferenceValueForHashtable = new ReferenceValueForHashtable();
                }

                return mReferenceValueForHashtable;
            }
        }
        /// <summary>
        /// Maps string keys to whole Hashtable objects, so each key here names a table, not a
        /// single entry.
        /// </summary>
        internal class ReferenceValueForHashtable
        {
            private Dictionary<string, Hashtable> mDict;

            public ReferenceValueForHashtable()
            {
                mDict = new Dictionary<string, Hashtable>();
            }
            public Hashtable this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key reads as null rather than as an empty Hashtable. Callers
                        // need to assign one before adding entries to it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // Stores the Hashtable as given, so entries a caller adds to it later are
                    // visible through this key.
                    mDict[key] = value;
                }
            }
        }

        // XlateString
        private ReferenceValueForXlateString mReferenceValueForXlateString;
        /// <summary>
        /// Returns the XlateString store, building it on first read.
        /// </summary>
        internal ReferenceValueForXlateString ValueForXlateString {
            get {
                if (mReferenceValueForXlateString == null) {
                    mReferenceValueForXlateString = new ReferenceValueForXlateString();
                }

                return mReferenceValueForXlateString;
            }
        }
        /// <summary>
        /// XlateString references addressable by string or by number, defaulting to null.
        /// </summary>
        internal class ReferenceValueForXlateString
        {
            private Dictionary<string, XlateString> mDict;

            public ReferenceValueForXlateString()
            {
                mDict = new Dictionary<string, XlateString>();
            }
            /// <summary>
            /// Forwards to the string indexer through key.ToString(), so this[0] and this["0"]
            /// share one entry and a negative key is formatted with the current culture's sign.
            /// </summary>
            public XlateString this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public XlateString this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Records null for a key not yet seen. A numeric read such as this[5]
                        // leaves an entry under "5".
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DoubleClickCmd
        private ReferenceValueForDoubleClickCmd mReferenceValueForDoubleClickCmd;
        /// <summary>
        /// Lazy accessor for the DoubleClickCmd store. It is created once per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForDoubleClickCmd ValueForDoubleClickCmd {
            get {
                if (mReferenceValueForDoubleClickCmd == null) {
                    mReferenceValueForDoubleClickCmd = new ReferenceValueForDoubleClickCmd();
                }

                return mReferenceValueForDoubleClickCmd;
            }
        }
        /// <summary>
        /// String-keyed DoubleClickCmd references with a null default.
        /// </summary>
        internal class ReferenceValueForDoubleClickCmd
        {
            private Dictionary<string, DoubleClickCmd> mDict;

            public ReferenceValueForDoubleClickCmd()
            {
                mDict = new Dictionary<string, DoubleClickCmd>();
            }
            public DoubleClickCmd this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores and returns null, so a caller must handle null for every
                        // command key it has not assigned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolTipFileReferences
        private ReferenceValueForToolTipFileReference mReferenceValueForToolTipFile;
        /// <summary>
        /// Caches its store in mReferenceValueForToolTipFile, whose name differs from the
        /// property's, while following the same create-on-first-read pattern.
        /// </summary>
        internal ReferenceValueForToolTipFileReference ValueForToolTipFileReferences {
            get {
                if (mReferenceValueForToolTipFile == null) {
                    mReferenceValueForToolTipFile = new ReferenceValueForToolTipFileReference();
                }

                return mReferenceValueForToolTipFile;
            }
        }
        /// <summary>
        /// Holds ToolTipFileReferences objects by key. A key never assigned reads as null.
        /// </summary>
        internal class ReferenceValueForToolTipFileReference
        {
            private Dictionary<string, ToolTipFileReferences> mDict;

            public ReferenceValueForToolTipFileReference()
            {
                mDict = new Dictionary<string, ToolTipFileReferences>();
            }
            public ToolTipFileReferences this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is stored on a miss, so the entry exists from the first read on.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // FileReferences
        private ReferenceValueForFileReferences mReferenceValueForFileReferences;
        /// <summary>
        /// Returns the FileReferences store, creating it when first read.
        /// </summary>
        internal ReferenceValueForFileReferences ValueForFileReferences {
            get {
                if (mReferenceValueForFileReferences == null) {
                    mReferenceValueForFileReferences = new ReferenceValueForFileReferences();
                }

                return mReferenceValueForFileReferences;
            }
        }
        /// <summary>
        /// Maps keys to FileReferences objects, which stay null until assigned.
        /// </summary>
        internal class ReferenceValueForFileReferences
        {
            private Dictionary<string, FileReferences> mDict;

            public ReferenceValueForFileReferences()
            {
                mDict = new Dictionary<string, FileReferences>();
            }
            public FileReferences this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A lookup of an unknown key adds that key with null and returns null.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceCollection
        private ReferenceValueForWorkspaceCollection mReferenceValueForWorkspaceCollection;
        /// <summary>
        /// Lazy accessor for the WorkspaceCollection store. Later reads reuse the same instance.
        /// </summary>
        internal ReferenceValueForWorkspaceCollection ValueForWorkspaceCollection {
            get {
                if (mReferenceValueForWorkspaceCollection == null) {
                    mReferenceValueForWorkspaceCollection = new ReferenceValueForWorkspaceCollection();
                }

                return mReferenceValueForWorkspaceCollection;
            }
        }
        /// <summary>
        /// String-keyed WorkspaceCollection references. Reading an unassigned key yields null.
        /// </summary>
        internal class ReferenceValueForWorkspaceCollection
        {
            private Dictionary<string, WorkspaceCollection> mDict;

            public ReferenceValueForWorkspaceCollection()
            {
                mDict = new Dictionary<string, WorkspaceCollection>();
            }
            public WorkspaceCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Stores null for a first-time key. Nothing here builds an empty
                        // WorkspaceCollection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // CommonConfiguration
        private ReferenceValueForCommonConfiguration mReferenceValueForCommonConfiguration;
        /// <summary>
        /// Returns the CommonConfiguration store, built on first access.
        /// </summary>
        internal ReferenceValueForCommonConfiguration ValueForCommonConfiguration {
            get {
                if (mReferenceValueForCommonConfiguration == null) {
                    mReferenceValueForCommonConfiguration = new ReferenceValueForCommonConfiguration();
                }

                return mReferenceValueForCommonConfiguration;
            }
        }
        /// <summary>
        /// Holds CommonConfiguration references by key, with null as the default for unset keys.
        /// </summary>
        internal class ReferenceValueForCommonConfiguration
        {
            private Dictionary<string, CommonConfiguration> mDict;

            public ReferenceValueForCommonConfiguration()
            {
                mDict = new Dictionary<string, CommonConfiguration>();
            }
            public CommonConfiguration this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss writes null into the dictionary and returns it, leaving the key
                        // present afterward.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ImageMenuItemCollection
        private ReferenceValueForImageMenuItemCollection mReferenceValueForImageMenuItemCollection;
        /// <summary>
        /// Lazy accessor for the ImageMenuItemCollection store, cached after the first read.
        /// </summary>
        internal ReferenceValueForImageMenuItemCollection ValueForImageMenuItemCollection {
            get {
                if (mReferenceValueForImageMenuItemCollection == null) {
                    mReferenceValueForImageMenuItemCollection = new ReferenceValueForImageMenuItemCollection();
                }

                return mReferenceValueForImageMenuItemCollection;
            }
        }
        /// <summary>
        /// String-keyed ImageMenuItemCollection references. Nothing is built on a miss.
        /// </summary>
        internal class ReferenceValueForImageMenuItemCollection
        {
            private Dictionary<string, ImageMenuItemCollection> mDict;

            public ReferenceValueForImageMenuItemCollection()
            {
                mDict = new Dictionary<string, ImageMenuItemCollection>();
            }
            public ImageMenuItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key becomes an entry holding null, and that null is what the
                        // caller receives.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // StringCollection
        private ReferenceValueForStringCollection mReferenceValueForStringCollection;
        /// <summary>
        /// Returns the StringCollection store, creating it on first use.
        /// </summary>
        internal ReferenceValueForStringCollection ValueForStringCollection {
            get {
                if (mReferenceValueForStringCollection == null) {
                    mReferenceValueForStringCollection = new ReferenceValueForStringCollection();
                }

                return mReferenceValueForStringCollection;
            }
        }
        /// <summary>
        /// Maps keys to System.Collections.Specialized.StringCollection objects, which default to
        /// null rather than to empty collections.
        /// </summary>
        internal class ReferenceValueForStringCollection
        {
            private Dictionary<string, StringCollection> mDict;

            public ReferenceValueForStringCollection()
            {
                mDict = new Dictionary<string, StringCollection>();
            }
            public StringCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read yields null, so adding strings needs an assigned
                        // StringCollection first.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // Keeps the caller's StringCollection object, so strings added to it later
                    // appear in reads of this key.
                    mDict[key] = value;
                }
            }
        }

        // ToolTip
        private ReferenceValueForToolTip mReferenceValueForToolTip;
        /// <summary>
        /// Lazy accessor for the ToolTip store. It is built once and then reused.
        /// </summary>
        internal ReferenceValueForToolTip ValueForToolTip {
            get {
                if (mReferenceValueForToolTip == null) {
                    mReferenceValueForToolTip = new ReferenceValueForToolTip();
                }

                return mReferenceValueForToolTip;
            }
        }
        /// <summary>
        /// String-keyed ToolTip references that read as null until set.
        /// </summary>
        internal class ReferenceValueForToolTip
        {
            private Dictionary<string, ToolTip> mDict;

            public ReferenceValueForToolTip()
            {
                mDict = new Dictionary<string, ToolTip>();
            }
            public ToolTip this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Records null on a miss, so the key is counted as present from then on.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // MacroType
        private ReferenceValueForMacroType mReferenceValueForMacroType;
        /// <summary>
        /// Returns the MacroType store, creating it on first read.
        /// </summary>
        internal ReferenceValueForMacroType ValueForMacroType {
            get {
                if (mReferenceValueForMacroType == null) {
                    mReferenceValueForMacroType = new ReferenceValueForMacroType();
                }

                return mReferenceValueForMacroType;
            }
        }
        /// <summary>
        /// Maps keys to MacroType values. An unset key falls back to MacroType.Any.
        /// </summary>
        internal class ReferenceValueForMacroType
        {
            private Dictionary<string, MacroType> mDict;

            public ReferenceValueForMacroType()
            {
                mDict = new Dictionary<string, MacroType>();
            }
            public MacroType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // MacroType.Any is stored for a key never set, so repeated reads stay
                        // consistent until an assignment replaces it.
                        mDict[key] = MacroType.Any;
                    }

                    return mDict[key];
                }
                set
                {
                    // Replaces Any or any earlier value for the key.
                    mDict[key] = value;
                }
            }
        }

        // AcceleratorKeyCombo
        private ReferenceValueForAcceleratorKeyCombo mReferenceValueForAcceleratorKeyCombo;
        /// <summary>
        /// Lazy accessor for the AcceleratorKeyCombo store, cached after creation.
        /// </summary>
        internal ReferenceValueForAcceleratorKeyCombo ValueForAcceleratorKeyCombo {
            get {
                if (mReferenceValueForAcceleratorKeyCombo == null) {
                    mReferenceValueForAcceleratorKeyCombo = new ReferenceValueForAcceleratorKeyCombo();
                }

                return mReferenceValueForAcceleratorKeyCombo;
            }
        }
        /// <summary>
        /// String-keyed AcceleratorKeyCombo references with null as the default.
        /// </summary>
        internal class ReferenceValueForAcceleratorKeyCombo
        {
            private Dictionary<string, AcceleratorKeyCombo> mDict;

            public ReferenceValueForAcceleratorKeyCombo()
            {
                mDict = new Dictionary<string, AcceleratorKeyCombo>();
            }
            public AcceleratorKeyCombo this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key reads as null and is recorded that way. This differs from
                        // the AcceleratorKey store, which defaults to NONE.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // MacroGroupCollection
        private ReferenceValueForMacroGroupCollection mReferenceValueForMacroGroupCollection;
        /// <summary>
        /// Returns the MacroGroupCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForMacroGroupCollection ValueForMacroGroupCollection {
            get {
                if (mReferenceValueForMacroGroupCollection == null) {
                    mReferenceValueForMacroGroupCollection = new ReferenceValueForMacroGroupCollection();
                }

                return mReferenceValueForMacroGroupCollection;
            }
        }
        /// <summary>
        /// Holds MacroGroupCollection references by key. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForMacroGroupCollection
        {
            private Dictionary<string, MacroGroupCollection> mDict;

            public ReferenceValueForMacroGroupCollection()
            {
                mDict = new Dictionary<string, MacroGroupCollection>();
            }
            public MacroGroupCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a first-time key before it is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // AcceleratorCollection
        private ReferenceValueForAcceleratorCollection mReferenceValueForAcceleratorCollection;
        /// <summary>
        /// Lazy accessor for the AcceleratorCollection store. The same instance is returned
        /// afterward.
        /// </summary>
        internal ReferenceValueForAcceleratorCollection ValueForAcceleratorCollection {
            get {
                if (mReferenceValueForAcceleratorCollection == null) {
                    mReferenceValueForAcceleratorCollection = new ReferenceValueForAcceleratorCollection();
                }

                return mReferenceValueForAcceleratorCollection;
            }
        }
        /// <summary>
        /// Maps keys to AcceleratorCollection objects, which default to null.
        /// </summary>
        internal class ReferenceValueForAcceleratorCollection
        {
            private Dictionary<string, AcceleratorCollection> mDict;

            public ReferenceValueForAcceleratorCollection()
            {
                mDict = new Dictionary<string, AcceleratorCollection>();
            }
            public AcceleratorCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null. Callers must assign a collection before adding
                        // accelerators through this key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // TemporaryOverrideCollection
        private ReferenceValueForTemporaryOverrideCollection mReferenceValueForTemporaryOverrideCollection;
        /// <summary>
        /// Returns the TemporaryOverrideCollection store, creating it on first read.
        /// </summary>
        internal ReferenceValueForTemporaryOverrideCollection ValueForTemporaryOverrideCollection {
            get {
                if (mReferenceValueForTemporaryOverrideCollection == null) {
                    mReferenceValueForTemporaryOverrideCollection = new ReferenceValueForTemporaryOverrideCollection();
                }

                return mReferenceValueForTemporaryOverrideCollection;
            }
        }
        /// <summary>
        /// String-keyed TemporaryOverrideCollection references that stay null until assigned.
        /// </summary>
        internal class ReferenceValueForTemporaryOverrideCollection
        {
            private Dictionary<string, TemporaryOverrideCollection> mDict;

            public ReferenceValueForTemporaryOverrideCollection()
            {
                mDict = new Dictionary<string, TemporaryOverrideCollection>();
            }
            public TemporaryOverrideCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Reading an unknown key stores null and returns it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // MouseButtonGroupCollection
        private ReferenceValueForMouseButtonGroupCollection mReferenceValueForMouseButtonGroupCollection;
        /// <summary>
        /// Lazy accessor for the MouseButtonGroupCollection store, reused after the first call.
        /// </summary>
        internal ReferenceValueForMouseButtonGroupCollection ValueForMouseButtonGroupCollection {
            get {
                if (mReferenceValueForMouseButtonGroupCollection == null) {
                    mReferenceValueForMouseButtonGroupCollection = new ReferenceValueForMouseButtonGroupCollection();
                }

                return mReferenceValueForMouseButtonGroupCollection;
            }
        }
        /// <summary>
        /// Holds MouseButtonGroupCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForMouseButtonGroupCollection
        {
            private Dictionary<string, MouseButtonGroupCollection> mDict;

            public ReferenceValueForMouseButtonGroupCollection()
            {
                mDict = new Dictionary<string, MouseButtonGroupCollection>();
            }
            public MouseButtonGroupCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss writes null, so the key is present in the dictionary from its
                        // first read.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DigitizerButtonGroupCollection
        private ReferenceValueForDigitizerButtonGroupCollection mReferenceValueForDigitizerButtonGroupCollection;
        /// <summary>
        /// Returns the DigitizerButtonGroupCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForDigitizerButtonGroupCollection ValueForDigitizerButtonGroupCollection {
            get {
                if (mReferenceValueForDigitizerButtonGroupCollection == null) {
                    mReferenceValueForDigitizerButtonGroupCollection = new ReferenceValueForDigitizerButtonGroupCollection();
                }

                return mReferenceValueForDigitizerButtonGroupCollection;
            }
        }
        /// <summary>
        /// Maps string keys to DigitizerButtonGroupCollection references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForDigitizerButtonGroupCollection
        {
            private Dictionary<string, DigitizerButtonGroupCollection> mDict;

            public ReferenceValueForDigitizerButtonGroupCollection()
            {
                mDict = new Dictionary<string, DigitizerButtonGroupCollection>();
            }
            public DigitizerButtonGroupCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is recorded and returned for any key not yet assigned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // PopMenuCollection
        private ReferenceValueForPopMenuCollection mReferenceValueForPopMenuCollection;
        /// <summary>
        /// Lazy accessor for the PopMenuCollection store. It is created once per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForPopMenuCollection ValueForPopMenuCollection {
            get {
                if (mReferenceValueForPopMenuCollection == null) {
                    mReferenceValueForPopMenuCollection = new ReferenceValueForPopMenuCollection();
                }

                return mReferenceValueForPopMenuCollection;
            }
        }
        /// <summary>
        /// String-keyed PopMenuCollection references with null for keys never set.
        /// </summary>
        internal class ReferenceValueForPopMenuCollection
        {
            private Dictionary<string, PopMenuCollection> mDict;

            public ReferenceValueForPopMenuCollection()
            {
                mDict = new Dictionary<string, PopMenuCollection>();
            }
            public PopMenuCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read of a key stores null and returns it rather than building an
                        // empty collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolbarCollection
        private ReferenceValueForToolbarCollection mReferenceValueForToolbarCollection;
        /// <summary>
        /// Returns the ToolbarCollection store, creating it when first read.
        /// </summary>
        internal ReferenceValueForToolbarCollection ValueForToolbarCollection {
            get {
                if (mReferenceValueForToolbarCollection == null) {
                    mReferenceValueForToolbarCollection = new ReferenceValueForToolbarCollection();
                }

                return mReferenceValueForToolbarCollection;
            }
        }
        /// <summary>
        /// Holds ToolbarCollection references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForToolbarCollection
        {
            private Dictionary<string, ToolbarCollection> mDict;

            public ReferenceValueForToolbarCollection()
            {
                mDict = new Dictionary<string, ToolbarCollection>();
            }
            public ToolbarCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Records null for an unknown key, so later reads return null until a
                        // collection is assigned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // QuickAccessToolbarCollection
        private ReferenceValueForQuickAccessToolbarCollection mReferenceValueForQuickAccessToolbarCollection;
        /// <summary>
        /// Lazy accessor for the QuickAccessToolbarCollection store, cached after creation.
        /// </summary>
        internal ReferenceValueForQuickAccessToolbarCollection ValueForQuickAccessToolbarCollection {
            get {
                if (mReferenceValueForQuickAccessToolbarCollection == null) {
                    mReferenceValueForQuickAccessToolbarCollection = new ReferenceValueForQuickAccessToolbarCollection();
                }

                return mReferenceValueForQuickAccessToolbarCollection;
            }
        }
        /// <summary>
        /// Maps keys to QuickAccessToolbarCollection references, which are null until set.
        /// </summary>
        internal class ReferenceValueForQuickAccessToolbarCollection
        {
            private Dictionary<string, QuickAccessToolbarCollection> mDict;

            public ReferenceValueForQuickAccessToolbarCollection()
            {
                mDict = new Dictionary<string, QuickAccessToolbarCollection>();
            }
            public QuickAccessToolbarCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null. The key then exists with no collection behind it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ScreenMenuCollection
        private ReferenceValueForScreenMenuCollection mReferenceValueForScreenMenuCollection;
        /// <summary>
        /// Returns the ScreenMenuCollection store, built on first use.
        /// </summary>
        internal ReferenceValueForScreenMenuCollection ValueForScreenMenuCollection {
            get {
                if (mReferenceValueForScreenMenuCollection == null) {
                    mReferenceValueForScreenMenuCollection = new ReferenceValueForScreenMenuCollection();
                }

                return mReferenceValueForScreenMenuCollection;
            }
        }
        /// <summary>
        /// String-keyed ScreenMenuCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForScreenMenuCollection
        {
            private Dictionary<string, ScreenMenuCollection> mDict;

            public ReferenceValueForScreenMenuCollection()
            {
                mDict = new Dictionary<string, ScreenMenuCollection>();
            }
            public ScreenMenuCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is written as null and that null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ImageMenuCollection
        private ReferenceValueForImageMenuCollection mReferenceValueForImageMenuCollection;
        /// <summary>
        /// Lazy accessor for the ImageMenuCollection store. Later reads reuse it.
        /// </summary>
        internal ReferenceValueForImageMenuCollection ValueForImageMenuCollection {
            get {
                if (mReferenceValueForImageMenuCollection == null) {
                    mReferenceValueForImageMenuCollection = new ReferenceValueForImageMenuCollection();
                }

                return mReferenceValueForImageMenuCollection;
            }
        }
        /// <summary>
        /// Holds ImageMenuCollection references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForImageMenuCollection
        {
            private Dictionary<string, ImageMenuCollection> mDict;

            public ReferenceValueForImageMenuCollection()
            {
                mDict = new Dictionary<string, ImageMenuCollection>();
            }
            public ImageMenuCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null rather than building a collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // TabletMenuCollection
        private ReferenceValueForTabletMenuCollection mReferenceValueForTabletMenuCollection;
        /// <summary>
        /// Returns the TabletMenuCollection store, creating it on first read.
        /// </summary>
        internal ReferenceValueForTabletMenuCollection ValueForTabletMenuCollection {
            get {
                if (mReferenceValueForTabletMenuCollection == null) {
                    mReferenceValueForTabletMenuCollection = new ReferenceValueForTabletMenuCollection();
                }

                return mReferenceValueForTabletMenuCollection;
            }
        }
        /// <summary>
        /// Maps keys to TabletMenuCollection references, which default to null.
        /// </summary>
        internal class ReferenceValueForTabletMenuCollection
        {
            private Dictionary<string, TabletMenuCollection> mDict;

            public ReferenceValueForTabletMenuCollection()
            {
                mDict = new Dictionary<string, TabletMenuCollection>();
            }
            public TabletMenuCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is stored for a key on its first read.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // LspFileCollection
        private ReferenceValueForLspFileCollection mReferenceValueForLspFileCollection;
        /// <summary>
        /// Lazy accessor for the LspFileCollection store, cached after the first call.
        /// </summary>
        internal ReferenceValueForLspFileCollection ValueForLspFileCollection {
            get {
                if (mReferenceValueForLspFileCollection == null) {
                    mReferenceValueForLspFileCollection = new ReferenceValueForLspFileCollection();
                }

                return mReferenceValueForLspFileCollection;
            }
        }
        /// <summary>
        /// String-keyed LspFileCollection references with null for unset keys.
        /// </summary>
        internal class ReferenceValueForLspFileCollection
        {
            private Dictionary<string, LspFileCollection> mDict;

            public ReferenceValueForLspFileCollection()
            {
                mDict = new Dictionary<string, LspFileCollection>();
            }
            public LspFileCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Reading a new key adds it with null, so the store grows with every
                        // distinct lookup.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ObjectTypeCollection
        private ReferenceValueForObjectTypeCollection mReferenceValueForObjectTypeCollection;
        /// <summary>
        /// Returns the ObjectTypeCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForObjectTypeCollection ValueForObjectTypeCollection {
            get {
                if (mReferenceValueForObjectTypeCollection == null) {
                    mReferenceValueForObjectTypeCollection = new ReferenceValueForObjectTypeCollection();
                }

                return mReferenceValueForObjectTypeCollection;
            }
        }
        /// <summary>
        /// Holds ObjectTypeCollection references by key, defaulting to null.
        /// </summary>
        internal class ReferenceValueForObjectTypeCollection
        {
            private Dictionary<string, ObjectTypeCollection> mDict;

            public ReferenceValueForObjectTypeCollection()
            {
                mDict = new Dictionary<string, ObjectTypeCollection>();
            }
            public ObjectTypeCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss writes null and returns it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DoubleClickCollection
        private ReferenceValueForDoubleClickCollection mReferenceValueForDoubleClickCollection;
        /// <summary>
        /// Lazy accessor for the DoubleClickCollection store. One instance per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForDoubleClickCollection ValueForDoubleClickCollection {
            get {
                if (mReferenceValueForDoubleClickCollection == null) {
                    mReferenceValueForDoubleClickCollection = new ReferenceValueForDoubleClickCollection();
                }

                return mReferenceValueForDoubleClickCollection;
            }
        }
        /// <summary>
        /// Maps keys to DoubleClickCollection references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForDoubleClickCollection
        {
            private Dictionary<string, DoubleClickCollection> mDict;

            public ReferenceValueForDoubleClickCollection()
            {
                mDict = new Dictionary<string, DoubleClickCollection>();
            }
            public DoubleClickCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Records null for an unknown key before returning it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolPanelCollection
        private ReferenceValueForToolPanelCollection mReferenceValueForToolPanelCollection;
        /// <summary>
        /// Returns the ToolPanelCollection store, creating it when first read.
        /// </summary>
        internal ReferenceValueForToolPanelCollection ValueForToolPanelCollection {
            get {
                if (mReferenceValueForToolPanelCollection == null) {
                    mReferenceValueForToolPanelCollection = new ReferenceValueForToolPanelCollection();
                }

                return mReferenceValueForToolPanelCollection;
            }
        }
        /// <summary>
        /// String-keyed ToolPanelCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForToolPanelCollection
        {
            private Dictionary<string, ToolPanelCollection> mDict;

            public ReferenceValueForToolPanelCollection()
            {
                mDict = new Dictionary<string, ToolPanelCollection>();
            }
            public ToolPanelCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read stores null, so callers must assign a collection before
                        // relying on one.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // PanelSetCollection
        private ReferenceValueForPanelSetCollection mReferenceValueForPanelSetCollection;
        /// <summary>
        /// Lazy accessor for the PanelSetCollection store, reused after creation.
        /// </summary>
        internal ReferenceValueForPanelSetCollection ValueForPanelSetCollection {
            get {
                if (mReferenceValueForPanelSetCollection == null) {
                    mReferenceValueForPanelSetCollection = new ReferenceValueForPanelSetCollection();
                }

                return mReferenceValueForPanelSetCollection;
            }
        }
        /// <summary>
        /// Holds PanelSetCollection references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForPanelSetCollection
        {
            private Dictionary<string, PanelSetCollection> mDict;

            public ReferenceValueForPanelSetCollection()
            {
                mDict = new Dictionary<string, PanelSetCollection>();
            }
            public PanelSetCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss writes null into the dictionary and returns it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonRoot
        private ReferenceValueForRibbonRoot mReferenceValueForRibbonRoot;
        /// <summary>
        /// Returns the RibbonRoot store, built on first use.
        /// </summary>
        internal ReferenceValueForRibbonRoot ValueForRibbonRoot {
            get {
                if (mReferenceValueForRibbonRoot == null) {
                    mReferenceValueForRibbonRoot = new ReferenceValueForRibbonRoot();
                }

                return mReferenceValueForRibbonRoot;
            }
        }
        /// <summary>
        /// Maps keys to RibbonRoot references, which stay null until assigned.
        /// </summary>
        internal class ReferenceValueForRibbonRoot
        {
            private Dictionary<string, RibbonRoot> mDict;

            public ReferenceValueForRibbonRoot()
            {
                mDict = new Dictionary<string, RibbonRoot>();
            }
            public RibbonRoot this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is recorded with null, and null is what the caller gets
                        // back.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // BitArray
        private ReferenceValueForBitArray mReferenceValueForBitArray;
        /// <summary>
        /// Lazy accessor for the BitArray store, cached after the first read.
        /// </summary>
        internal ReferenceValueForBitArray ValueForBitArray {
            get {
                if (mReferenceValueForBitArray == null) {
                    mReferenceValueForBitArray = new ReferenceValueForBitArray();
                }

                return mReferenceValueForBitArray;
            }
        }
        /// <summary>
        /// Maps keys to System.Collections.BitArray objects. No array of any length is created on a
        /// miss.
        /// </summary>
        internal class ReferenceValueForBitArray
        {
            private Dictionary<string, BitArray> mDict;

            public ReferenceValueForBitArray()
            {
                mDict = new Dictionary<string, BitArray>();
            }
            public BitArray this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read yields null rather than an empty BitArray, so indexing the
                        // result fails until one is assigned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // Keeps the caller's BitArray object itself, so bits the caller changes later
                    // show up in reads of this key.
                    mDict[key] = value;
                }
            }
        }

        // MODIFICATIONACTION
        private ReferenceValueForMODIFICATIONACTION mReferenceValueForMODIFICATIONACTION;
        /// <summary>
        /// Returns the MODIFICATIONACTION store, creating it on first read.
        /// </summary>
        internal ReferenceValueForMODIFICATIONACTION ValueForMODIFICATIONACTION {
            get {
                if (mReferenceValueForMODIFICATIONACTION == null) {
                    mReferenceValueForMODIFICATIONACTION = new ReferenceValueForMODIFICATIONACTION();
                }

                return mReferenceValueForMODIFICATIONACTION;
            }
        }
        /// <summary>
        /// Maps keys to MODIFICATIONACTION values, with MODIFICATIONACTION.Unknown for keys never
        /// set.
        /// </summary>
        internal class ReferenceValueForMODIFICATIONACTION
        {
            private Dictionary<string, MODIFICATIONACTION> mDict;

            public ReferenceValueForMODIFICATIONACTION()
            {
                mDict = new Dictionary<string, MODIFICATIONACTION>();
            }
            public MODIFICATIONACTION this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Unknown is stored and returned for a new key. A key read once therefore
                        // reports Unknown until it is assigned.
                        mDict[key] = MODIFICATIONACTION.Unknown;
                    }

                    return mDict[key];
                }
                set
                {
                    // Overwrites Unknown or any earlier action for the key.
                    mDict[key] = value;
                }
            }
        }

        // PropertyCollection
        private ReferenceValueForPropertyCollection mReferenceValueForPropertyCollection;
        /// <summary>
        /// Lazy accessor for the PropertyCollection store. Later reads return the same instance.
        /// </summary>
        internal ReferenceValueForPropertyCollection ValueForPropertyCollection {
            get {
                if (mReferenceValueForPropertyCollection == null) {
                    mReferenceValueForPropertyCollection = new ReferenceValueForPropertyCollection();
                }

                return mReferenceValueForPropertyCollection;
            }
        }
        /// <summary>
        /// String-keyed PropertyCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForPropertyCollection
        {
            private Dictionary<string, PropertyCollection> mDict;

            public ReferenceValueForPropertyCollection()
            {
                mDict = new Dictionary<string, PropertyCollection>();
            }
            public PropertyCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null, so the key exists without any properties behind it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ObjectType
        private ReferenceValueForObjectType mReferenceValueForObjectType;
        /// <summary>
        /// Returns the ObjectType store, built on first access.
        /// </summary>
        internal ReferenceValueForObjectType ValueForObjectType {
            get {
                if (mReferenceValueForObjectType == null) {
                    mReferenceValueForObjectType = new ReferenceValueForObjectType();
                }

                return mReferenceValueForObjectType;
            }
        }
        /// <summary>
        /// Holds ObjectType references by key. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForObjectType
        {
            private Dictionary<string, ObjectType> mDict;

            public ReferenceValueForObjectType()
            {
                mDict = new Dictionary<string, ObjectType>();
            }
            public ObjectType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a key on its first read and then returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // List<ObjectSubtype>
        private ReferenceValueForListObjectSubtype mReferenceValueForListObjectSubtype;
        /// <summary>
        /// Lazy accessor for the List&lt;ObjectSubtype&gt; store, cached after creation.
        /// </summary>
        internal ReferenceValueForListObjectSubtype ValueForListObjectSubtype {
            get {
                if (mReferenceValueForListObjectSubtype == null) {
                    mReferenceValueForListObjectSubtype = new ReferenceValueForListObjectSubtype();
                }

                return mReferenceValueForListObjectSubtype;
            }
        }
        /// <summary>
        /// Each key maps to a List&lt;ObjectSubtype&gt; or to null. No empty list is created on a
        /// miss.
        /// </summary>
        internal class ReferenceValueForListObjectSubtype
        {
            private Dictionary<string, List<ObjectSubtype>> mDict;

            public ReferenceValueForListObjectSubtype()
            {
                mDict = new Dictionary<string, List<ObjectSubtype>>();
            }
            public List<ObjectSubtype> this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read returns null, so appending subtypes needs an assigned list
                        // first.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // The list object is kept as given, so later changes made through the caller's
                    // reference appear in reads.
                    mDict[key] = value;
                }
            }
        }

        // OverrideKeyState
        private ReferenceValueForOverrideKeyState mReferenceValueForOverrideKeyState;
        /// <summary>
        /// Returns the OverrideKeyState store, creating it on first read.
        /// </summary>
        internal ReferenceValueForOverrideKeyState ValueForOverrideKeyState {
            get {
                if (mReferenceValueForOverrideKeyState == null) {
                    mReferenceValueForOverrideKeyState = new ReferenceValueForOverrideKeyState();
                }

                return mReferenceValueForOverrideKeyState;
            }
        }
        /// <summary>
        /// Maps keys to OverrideKeyState values. An unset key reads as OverrideKeyState.Down.
        /// </summary>
        internal class ReferenceValueForOverrideKeyState
        {
            private Dictionary<string, OverrideKeyState> mDict;

            public ReferenceValueForOverrideKeyState()
            {
                mDict = new Dictionary<string, OverrideKeyState>();
            }
            public OverrideKeyState this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Down is stored for any key not yet set, and repeated reads return Down
                        // until an assignment.
                        mDict[key] = OverrideKeyState.Down;
                    }

                    return mDict[key];
                }
                set
                {
                    // Replaces Down or any earlier state for the key.
                    mDict[key] = value;
                }
            }
        }

        // ToolPanelRef
        private ReferenceValueForToolPanelRef mReferenceValueForToolPanelRef;
        /// <summary>
        /// Lazy accessor for the ToolPanelRef store, reused after the first call.
        /// </summary>
        internal ReferenceValueForToolPanelRef ValueForToolPanelRef {
            get {
                if (mReferenceValueForToolPanelRef == null) {
                    mReferenceValueForToolPanelRef = new ReferenceValueForToolPanelRef();
                }

                return mReferenceValueForToolPanelRef;
            }
        }
        /// <summary>
        /// String-keyed ToolPanelRef references with null for keys never assigned.
        /// </summary>
        internal class ReferenceValueForToolPanelRef
        {
            private Dictionary<string, ToolPanelRef> mDict;

            public ReferenceValueForToolPanelRef()
            {
                mDict = new Dictionary<string, ToolPanelRef>();
            }
            public ToolPanelRef this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is recorded as null and that null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // PanelCollection
        private ReferenceValueForPanelCollection mReferenceValueForPanelCollection;
        /// <summary>
        /// Returns the PanelCollection store, built on first use.
        /// </summary>
        internal ReferenceValueForPanelCollection ValueForPanelCollection {
            get {
                if (mReferenceValueForPanelCollection == null) {
                    mReferenceValueForPanelCollection = new ReferenceValueForPanelCollection();
                }

                return mReferenceValueForPanelCollection;
            }
        }
        /// <summary>
        /// Holds PanelCollection references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForPanelCollection
        {
            private Dictionary<string, PanelCollection> mDict;

            public ReferenceValueForPanelCollection()
            {
                mDict = new Dictionary<string, PanelCollection>();
            }
            public PanelCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null rather than an empty collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // PopMenuItemCollection
        private ReferenceValueForPopMenuItemCollection mReferenceValueForPopMenuItemCollection;
        /// <summary>
        /// Lazy accessor for the PopMenuItemCollection store, cached after creation.
        /// </summary>
        internal ReferenceValueForPopMenuItemCollection ValueForPopMenuItemCollection {
            get {
                if (mReferenceValueForPopMenuItemCollection == null) {
                    mReferenceValueForPopMenuItemCollection = new ReferenceValueForPopMenuItemCollection();
                }

                return mReferenceValueForPopMenuItemCollection;
            }
        }
        /// <summary>
        /// Maps keys to PopMenuItemCollection references, defaulting to null.
        /// </summary>
        internal class ReferenceValueForPopMenuItemCollection
        {
            private Dictionary<string, PopMenuItemCollection> mDict;

            public ReferenceValueForPopMenuItemCollection()
            {
                mDict = new Dictionary<string, PopMenuItemCollection>();
            }
            public PopMenuItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a first-time key before it is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // XlateStringRef
        private ReferenceValueForXlateStringRef mReferenceValueForXlateStringRef;
        /// <summary>
        /// Returns the XlateStringRef store, creating it when first read.
        /// </summary>
        internal ReferenceValueForXlateStringRef ValueForXlateStringRef {
            get {
                if (mReferenceValueForXlateStringRef == null) {
                    mReferenceValueForXlateStringRef = new ReferenceValueForXlateStringRef();
                }

                return mReferenceValueForXlateStringRef;
            }
        }
        /// <summary>
        /// String-keyed XlateStringRef references with a null default. Unlike the XlateString
        /// store, it has no integer indexer.
        /// </summary>
        internal class ReferenceValueForXlateStringRef
        {
            private Dictionary<string, XlateStringRef> mDict;

            public ReferenceValueForXlateStringRef()
            {
                mDict = new Dictionary<string, XlateStringRef>();
            }
            public XlateStringRef this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null, so the key exists from its first lookup.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // QuickAccessToolbarOrientation
        private ReferenceValueForQuickAccessToolbarOrientation mReferenceValueForQuickAccessToolbarOrientation;
        /// <summary>
        /// Lazy accessor for the QuickAccessToolbarOrientation store. One instance per
        /// ElementDataMgd.
        /// </summary>
        internal ReferenceValueForQuickAccessToolbarOrientation ValueForQuickAccessToolbarOrientation {
            get {
                if (mReferenceValueForQuickAccessToolbarOrientation == null) {
                    mReferenceValueForQuickAccessToolbarOrientation = new ReferenceValueForQuickAccessToolbarOrientation();
                }

                return mReferenceValueForQuickAccessToolbarOrientation;
            }
        }
        /// <summary>
        /// Maps keys given as strings or numbers to QuickAccessToolbarOrientation values. Unset
        /// keys read as Above.
        /// </summary>
        internal class ReferenceValueForQuickAccessToolbarOrientation
        {
            private Dictionary<string, QuickAccessToolbarOrientation> mDict;

            public ReferenceValueForQuickAccessToolbarOrientation()
            {
                mDict = new Dictionary<string, QuickAccessToolbarOrientation>();
            }
            /// <summary>
            /// Forwards through key.ToString(), so this[1] and this["1"] read and write one shared
            /// entry.
            /// </summary>
            public QuickAccessToolbarOrientation this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public QuickAccessToolbarOrientation this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // QuickAccessToolbarOrientation.Above is stored for a new key, so a read
                        // through either indexer fixes the key at Above until it is set.
                        mDict[key] = QuickAccessToolbarOrientation.Above;
                    }

                    return mDict[key];
                }
                set
                {
                    // Overwrites Above or any earlier orientation for the key.
                    mDict[key] = value;
                }
            }
        }

        // UpdateType
        private ReferenceValueForUpdateType mReferenceValueForUpdateType;
        /// <summary>
        /// Returns the UpdateType store, built on first access.
        /// </summary>
        internal ReferenceValueForUpdateType ValueForUpdateType {
            get {
                if (mReferenceValueForUpdateType == null) {
                    mReferenceValueForUpdateType = new ReferenceValueForUpdateType();
                }

                return mReferenceValueForUpdateType;
            }
        }
        /// <summary>
        /// Maps keys to UpdateType values, with UpdateType.None for keys never set.
        /// </summary>
        internal class ReferenceValueForUpdateType
        {
            private Dictionary<string, UpdateType> mDict;

            public ReferenceValueForUpdateType()
            {
                mDict = new Dictionary<string, UpdateType>();
            }
            public UpdateType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // None is written and returned for an unknown key.
                        mDict[key] = UpdateType.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonFoldPanelItemSize
        private ReferenceValueForRibbonFoldPanelItemSize mReferenceValueForRibbonFoldPanelItemSize;
        /// <summary>
        /// Lazy accessor for the RibbonFoldPanelItemSize store, cached after creation.
        /// </summary>
        internal ReferenceValueForRibbonFoldPanelItemSize ValueForRibbonFoldPanelItemSize {
            get {
                if (mReferenceValueForRibbonFoldPanelItemSize == null) {
                    mReferenceValueForRibbonFoldPanelItemSize = new ReferenceValueForRibbonFoldPanelItemSize();
                }

                return mReferenceValueForRibbonFoldPanelItemSize;
            }
        }
        /// <summary>
        /// String-keyed RibbonFoldPanelItemSize values that fall back to
        /// RibbonFoldPanelItemSize.Large.
        /// </summary>
        internal class ReferenceValueForRibbonFoldPanelItemSize
        {
            private Dictionary<string, RibbonFoldPanelItemSize> mDict;

            public ReferenceValueForRibbonFoldPanelItemSize()
            {
                mDict = new Dictionary<string, RibbonFoldPanelItemSize>();
            }
            public RibbonFoldPanelItemSize this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Large is recorded for a first-time key, so a later read returns Large
                        // until an assignment replaces it.
                        mDict[key] = RibbonFoldPanelItemSize.Large;// = 0
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonFoldPanelResizeStyle
        private ReferenceValueForRibbonFoldPanelResizeStyle mReferenceValueForRibbonFoldPanelResizeStyle;
        /// <summary>
        /// Returns the RibbonFoldPanelResizeStyle store, creating it on first read.
        /// </summary>
        internal ReferenceValueForRibbonFoldPanelResizeStyle ValueForRibbonFoldPanelResizeStyle {
            get {
                if (mReferenceValueForRibbonFoldPanelResizeStyle == null) {
                    mReferenceValueForRibbonFoldPanelResizeStyle = new ReferenceValueForRibbonFoldPanelResizeStyle();
                }

                return mReferenceValueForRibbonFoldPanelResizeStyle;
            }
        }
        /// <summary>
        /// Maps keys to RibbonFoldPanelResizeStyle values. Unset keys read as None.
        /// </summary>
        internal class ReferenceValueForRibbonFoldPanelResizeStyle
        {
            private Dictionary<string, RibbonFoldPanelResizeStyle> mDict;

            public ReferenceValueForRibbonFoldPanelResizeStyle()
            {
                mDict = new Dictionary<string, RibbonFoldPanelResizeStyle>();
            }
            public RibbonFoldPanelResizeStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // RibbonFoldPanelResizeStyle.None is stored and returned for a key not yet
                        // assigned.
                        mDict[key] = RibbonFoldPanelResizeStyle.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // GalleryDisplayMode
        private ReferenceValueForGalleryDisplayMode mReferenceValueForGalleryDisplayMode;
        /// <summary>
        /// Lazy accessor for the GalleryDisplayMode store, reused after the first call.
        /// </summary>
        internal ReferenceValueForGalleryDisplayMode ValueForGalleryDisplayMode {
            get {
                if (mReferenceValueForGalleryDisplayMode == null) {
                    mReferenceValueForGalleryDisplayMode = new ReferenceValueForGalleryDisplayMode();
                }

                return mReferenceValueForGalleryDisplayMode;
            }
        }
        /// <summary>
        /// String-keyed GalleryDisplayMode values with GalleryDisplayMode.Window as the default.
        /// </summary>
        internal class ReferenceValueForGalleryDisplayMode
        {
            private Dictionary<string, GalleryDisplayMode> mDict;

            public ReferenceValueForGalleryDisplayMode()
            {
                mDict = new Dictionary<string, GalleryDisplayMode>();
            }
            public GalleryDisplayMode this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Window is written for a new key, so one read fixes the key at Window
                        // until it is set.
                        mDict[key] = GalleryDisplayMode.Window;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonDialogBoxLauncher
        private ReferenceValueForRibbonDialogBoxLauncher mReferenceValueForRibbonDialogBoxLauncher;
        /// <summary>
        /// Returns the RibbonDialogBoxLauncher store, built on first use.
        /// </summary>
        internal ReferenceValueForRibbonDialogBoxLauncher ValueForRibbonDialogBoxLauncher {
            get {
                if (mReferenceValueForRibbonDialogBoxLauncher == null) {
                    mReferenceValueForRibbonDialogBoxLauncher = new ReferenceValueForRibbonDialogBoxLauncher();
                }

                return mReferenceValueForRibbonDialogBoxLauncher;
            }
        }
        /// <summary>
        /// Holds RibbonDialogBoxLauncher references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForRibbonDialogBoxLauncher
        {
            private Dictionary<string, RibbonDialogBoxLauncher> mDict;

            public ReferenceValueForRibbonDialogBoxLauncher()
            {
                mDict = new Dictionary<string, RibbonDialogBoxLauncher>();
            }
            public RibbonDialogBoxLauncher this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null rather than building a launcher.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonPanelResizeStyle
        private ReferenceValueForRibbonPanelResizeStyle mReferenceValueForRibbonPanelResizeStyle;
        /// <summary>
        /// Lazy accessor for the RibbonPanelResizeStyle store, cached after creation.
        /// </summary>
        internal ReferenceValueForRibbonPanelResizeStyle ValueForRibbonPanelResizeStyle {
            get {
                if (mReferenceValueForRibbonPanelResizeStyle == null) {
                    mReferenceValueForRibbonPanelResizeStyle = new ReferenceValueForRibbonPanelResizeStyle();
                }

                return mReferenceValueForRibbonPanelResizeStyle;
            }
        }
        /// <summary>
        /// Maps keys to RibbonPanelResizeStyle values. Unset keys read as
        /// RibbonPanelResizeStyle.Default.
        /// </summary>
        internal class ReferenceValueForRibbonPanelResizeStyle
        {
            private Dictionary<string, RibbonPanelResizeStyle> mDict;

            public ReferenceValueForRibbonPanelResizeStyle()
            {
                mDict = new Dictionary<string, RibbonPanelResizeStyle>();
            }
            public RibbonPanelResizeStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Default is stored for a first-time key and returned on every read until
                        // the key is assigned.
                        mDict[key] = RibbonPanelResizeStyle.Default;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonTabSourceCollection
        private ReferenceValueForRibbonTabSourceCollection mReferenceValueForRibbonTabSourceCollection;
        /// <summary>
        /// Returns the RibbonTabSourceCollection store, creating it on first read.
        /// </summary>
        internal ReferenceValueForRibbonTabSourceCollection ValueForRibbonTabSourceCollection {
            get {
                if (mReferenceValueForRibbonTabSourceCollection == null) {
                    mReferenceValueForRibbonTabSourceCollection = new ReferenceValueForRibbonTabSourceCollection();
                }

                return mReferenceValueForRibbonTabSourceCollection;
            }
        }
        /// <summary>
        /// String-keyed RibbonTabSourceCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForRibbonTabSourceCollection
        {
            private Dictionary<string, RibbonTabSourceCollection> mDict;

            public ReferenceValueForRibbonTabSourceCollection()
            {
                mDict = new Dictionary<string, RibbonTabSourceCollection>();
            }
            public RibbonTabSourceCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is recorded as null and null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonPanelSourceCollection
        private ReferenceValueForRibbonPanelSourceCollection mReferenceValueForRibbonPanelSourceCollection;
        /// <summary>
        /// Lazy accessor for the RibbonPanelSourceCollection store. One instance per
        /// ElementDataMgd.
        /// </summary>
        internal ReferenceValueForRibbonPanelSourceCollection ValueForRibbonPanelSourceCollection {
            get {
                if (mReferenceValueForRibbonPanelSourceCollection == null) {
                    mReferenceValueForRibbonPanelSourceCollection = new ReferenceValueForRibbonPanelSourceCollection();
                }

                return mReferenceValueForRibbonPanelSourceCollection;
            }
        }
        /// <summary>
        /// Holds RibbonPanelSourceCollection references. Keys never assigned read as null.
        /// </summary>
        internal class ReferenceValueForRibbonPanelSourceCollection
        {
            private Dictionary<string, RibbonPanelSourceCollection> mDict;

            public ReferenceValueForRibbonPanelSourceCollection()
            {
                mDict = new Dictionary<string, RibbonPanelSourceCollection>();
            }
            public RibbonPanelSourceCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null, so the key exists without a collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonTabSelectorCollection
        private ReferenceValueForRibbonTabSelectorCollection mReferenceValueForRibbonTabSelectorCollection;
        /// <summary>
        /// Returns the RibbonTabSelectorCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForRibbonTabSelectorCollection ValueForRibbonTabSelectorCollection {
            get {
                if (mReferenceValueForRibbonTabSelectorCollection == null) {
                    mReferenceValueForRibbonTabSelectorCollection = new ReferenceValueForRibbonTabSelectorCollection();
                }

                return mReferenceValueForRibbonTabSelectorCollection;
            }
        }
        /// <summary>
        /// Maps keys to RibbonTabSelectorCollection references, defaulting to null.
        /// </summary>
        internal class ReferenceValueForRibbonTabSelectorCollection
        {
            private Dictionary<string, RibbonTabSelectorCollection> mDict;

            public ReferenceValueForRibbonTabSelectorCollection()
            {
                mDict = new Dictionary<string, RibbonTabSelectorCollection>();
            }
            public RibbonTabSelectorCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a key on its first read.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonRowPanelResizeStyle
        private ReferenceValueForRibbonRowPanelResizeStyle mReferenceValueForRibbonRowPanelResizeStyle;
        /// <summary>
        /// Lazy accessor for the RibbonRowPanelResizeStyle store, cached after creation.
        /// </summary>
        internal ReferenceValueForRibbonRowPanelResizeStyle ValueForRibbonRowPanelResizeStyle {
            get {
                if (mReferenceValueForRibbonRowPanelResizeStyle == null) {
                    mReferenceValueForRibbonRowPanelResizeStyle = new ReferenceValueForRibbonRowPanelResizeStyle();
                }

                return mReferenceValueForRibbonRowPanelResizeStyle;
            }
        }
        /// <summary>
        /// String-keyed RibbonRowPanelResizeStyle values that fall back to
        /// RibbonRowPanelResizeStyle.None.
        /// </summary>
        internal class ReferenceValueForRibbonRowPanelResizeStyle
        {
            private Dictionary<string, RibbonRowPanelResizeStyle> mDict;

            public ReferenceValueForRibbonRowPanelResizeStyle()
            {
                mDict = new Dictionary<string, RibbonRowPanelResizeStyle>();
            }
            public RibbonRowPanelResizeStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // None is stored for an unknown key, so later reads agree until an
                        // assignment.
                        mDict[key] = RibbonRowPanelResizeStyle.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonSplitButtonCommand
        private ReferenceValueForRibbonSplitButtonCommand mReferenceValueForRibbonSplitButtonCommand;
        /// <summary>
        /// Returns the RibbonSplitButtonCommand store, creating it when first read.
        /// </summary>
        internal ReferenceValueForRibbonSplitButtonCommand ValueForRibbonSplitButtonCommand {
            get {
                if (mReferenceValueForRibbonSplitButtonCommand == null) {
                    mReferenceValueForRibbonSplitButtonCommand = new ReferenceValueForRibbonSplitButtonCommand();
                }

                return mReferenceValueForRibbonSplitButtonCommand;
            }
        }
        /// <summary>
        /// Holds RibbonSplitButtonCommand references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForRibbonSplitButtonCommand
        {
            private Dictionary<string, RibbonSplitButtonCommand> mDict;

            public ReferenceValueForRibbonSplitButtonCommand()
            {
                mDict = new Dictionary<string, RibbonSplitButtonCommand>();
            }
            public RibbonSplitButtonCommand this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read records null rather than building a command object.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonPanelSourceReferenceCollection
        private ReferenceValueForRibbonPanelSourceReferenceCollection mReferenceValueForRibbonPanelSourceReferenceCollection;
        /// <summary>
        /// Lazy accessor for the RibbonPanelSourceReferenceCollection store, reused after the first
        /// call.
        /// </summary>
        internal ReferenceValueForRibbonPanelSourceReferenceCollection ValueForRibbonPanelSourceReferenceCollection {
            get {
                if (mReferenceValueForRibbonPanelSourceReferenceCollection == null) {
                    mReferenceValueForRibbonPanelSourceReferenceCollection = new ReferenceValueForRibbonPanelSourceReferenceCollection();
                }

                return mReferenceValueForRibbonPanelSourceReferenceCollection;
            }
        }
        /// <summary>
        /// Maps keys to RibbonPanelSourceReferenceCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForRibbonPanelSourceReferenceCollection
        {
            private Dictionary<string, RibbonPanelSourceReferenceCollection> mDict;

            public ReferenceValueForRibbonPanelSourceReferenceCollection()
            {
                mDict = new Dictionary<string, RibbonPanelSourceReferenceCollection>();
            }
            public RibbonPanelSourceReferenceCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is added with null before null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ContextualTabDisplayType
        private ReferenceValueForContextualTabDisplayType mReferenceValueForContextualTabDisplayType;
        /// <summary>
        /// Returns the ContextualTabDisplayType store, built on first use.
        /// </summary>
        internal ReferenceValueForContextualTabDisplayType ValueForContextualTabDisplayType {
            get {
                if (mReferenceValueForContextualTabDisplayType == null) {
                    mReferenceValueForContextualTabDisplayType = new ReferenceValueForContextualTabDisplayType();
                }

                return mReferenceValueForContextualTabDisplayType;
            }
        }
        /// <summary>
        /// String-keyed ContextualTabDisplayType values. Unset keys read as
        /// ContextualTabDisplayType.Full.
        /// </summary>
        internal class ReferenceValueForContextualTabDisplayType
        {
            private Dictionary<string, ContextualTabDisplayType> mDict;

            public ReferenceValueForContextualTabDisplayType()
            {
                mDict = new Dictionary<string, ContextualTabDisplayType>();
            }
            public ContextualTabDisplayType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Full is written for a new key and returned on later reads until the key
                        // is set.
                        mDict[key] = ContextualTabDisplayType.Full;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ScreenMenuItemCollection
        private ReferenceValueForScreenMenuItemCollection mReferenceValueForScreenMenuItemCollection;
        /// <summary>
        /// Lazy accessor for the ScreenMenuItemCollection store, cached after creation.
        /// </summary>
        internal ReferenceValueForScreenMenuItemCollection ValueForScreenMenuItemCollection {
            get {
                if (mReferenceValueForScreenMenuItemCollection == null) {
                    mReferenceValueForScreenMenuItemCollection = new ReferenceValueForScreenMenuItemCollection();
                }

                return mReferenceValueForScreenMenuItemCollection;
            }
        }
        /// <summary>
        /// Holds ScreenMenuItemCollection references, which stay null until assigned.
        /// </summary>
        internal class ReferenceValueForScreenMenuItemCollection
        {
            private Dictionary<string, ScreenMenuItemCollection> mDict;

            public ReferenceValueForScreenMenuItemCollection()
            {
                mDict = new Dictionary<string, ScreenMenuItemCollection>();
            }
            public ScreenMenuItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null, so callers must assign a collection before adding
                        // items through this key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // TabletMenuItemCollection
        private ReferenceValueForTabletMenuItemCollection mReferenceValueForTabletMenuItemCollection;
        /// <summary>
        /// Returns the TabletMenuItemCollection store, creating it on first read.
        /// </summary>
        internal ReferenceValueForTabletMenuItemCollection ValueForTabletMenuItemCollection {
            get {
                if (mReferenceValueForTabletMenuItemCollection == null) {
                    mReferenceValueForTabletMenuItemCollection = new ReferenceValueForTabletMenuItemCollection();
                }

                return mReferenceValueForTabletMenuItemCollection;
            }
        }
        /// <summary>
        /// Maps keys to TabletMenuItemCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForTabletMenuItemCollection
        {
            private Dictionary<string, TabletMenuItemCollection> mDict;

            public ReferenceValueForTabletMenuItemCollection()
            {
                mDict = new Dictionary<string, TabletMenuItemCollection>();
            }
            public TabletMenuItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is recorded for a first-time key and returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // OverrideKey
        private ReferenceValueForOverrideKey mReferenceValueForOverrideKey;
        /// <summary>
        /// Lazy accessor for the OverrideKey store. One instance per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForOverrideKey ValueForOverrideKey {
            get {
                if (mReferenceValueForOverrideKey == null) {
                    mReferenceValueForOverrideKey = new ReferenceValueForOverrideKey();
                }

                return mReferenceValueForOverrideKey;
            }
        }
        /// <summary>
        /// String-keyed OverrideKey references. Unlike OverrideKeyState, which defaults to Down, a
        /// key here defaults to null.
        /// </summary>
        internal class ReferenceValueForOverrideKey
        {
            private Dictionary<string, OverrideKey> mDict;

            public ReferenceValueForOverrideKey()
            {
                mDict = new Dictionary<string, OverrideKey>();
            }
            public OverrideKey this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null, so the key is present with nothing behind it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolbarOrient
        private ReferenceValueForToolbarOrient mReferenceValueForToolbarOrient;
        /// <summary>
        /// Returns the ToolbarOrient store, built on first access.
        /// </summary>
        internal ReferenceValueForToolbarOrient ValueForToolbarOrient {
            get {
                if (mReferenceValueForToolbarOrient == null) {
                    mReferenceValueForToolbarOrient = new ReferenceValueForToolbarOrient();
                }

                return mReferenceValueForToolbarOrient;
            }
        }
        /// <summary>
        /// Maps keys to ToolbarOrient values. An unset key reads as ToolbarOrient.floating.
        /// </summary>
        internal class ReferenceValueForToolbarOrient
        {
            private Dictionary<string, ToolbarOrient> mDict;

            public ReferenceValueForToolbarOrient()
            {
                mDict = new Dictionary<string, ToolbarOrient>();
            }
            public ToolbarOrient this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // floating is stored for a key never set, and repeated reads return it
                        // until an assignment.
                        mDict[key] = ToolbarOrient.floating;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolbarVisible
        private ReferenceValueForToolbarVisible mReferenceValueForToolbarVisible;
        /// <summary>
        /// Lazy accessor for the ToolbarVisible store, cached after creation.
        /// </summary>
        internal ReferenceValueForToolbarVisible ValueForToolbarVisible {
            get {
                if (mReferenceValueForToolbarVisible == null) {
                    mReferenceValueForToolbarVisible = new ReferenceValueForToolbarVisible();
                }

                return mReferenceValueForToolbarVisible;
            }
        }
        /// <summary>
        /// String-keyed ToolbarVisible values with ToolbarVisible.hide as the default.
        /// </summary>
        internal class ReferenceValueForToolbarVisible
        {
            private Dictionary<string, ToolbarVisible> mDict;

            public ReferenceValueForToolbarVisible()
            {
                mDict = new Dictionary<string, ToolbarVisible>();
            }
            public ToolbarVisible this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // hide is written for an unknown key, so a toolbar key read before any
                        // parse reports hide.
                        mDict[key] = ToolbarVisible.hide;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolbarItemCollection
        private ReferenceValueForToolbarItemCollection mReferenceValueForToolbarItemCollection;
        /// <summary>
        /// Returns the ToolbarItemCollection store, creating it on first read.
        /// </summary>
        internal ReferenceValueForToolbarItemCollection ValueForToolbarItemCollection {
            get {
                if (mReferenceValueForToolbarItemCollection == null) {
                    mReferenceValueForToolbarItemCollection = new ReferenceValueForToolbarItemCollection();
                }

                return mReferenceValueForToolbarItemCollection;
            }
        }
        /// <summary>
        /// Holds ToolbarItemCollection references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForToolbarItemCollection
        {
            private Dictionary<string, ToolbarItemCollection> mDict;

            public ReferenceValueForToolbarItemCollection()
            {
                mDict = new Dictionary<string, ToolbarItemCollection>();
            }
            public ToolbarItemCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null rather than an empty collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ControlType
        private ReferenceValueForControlType mReferenceValueForControlType;
        /// <summary>
        /// Lazy accessor for the ControlType store, reused after the first call.
        /// </summary>
        internal ReferenceValueForControlType ValueForControlType {
            get {
                if (mReferenceValueForControlType == null) {
                    mReferenceValueForControlType = new ReferenceValueForControlType();
                }

                return mReferenceValueForControlType;
            }
        }
        /// <summary>
        /// Maps keys to ControlType values. Unset keys read as ControlType.None.
        /// </summary>
        internal class ReferenceValueForControlType
        {
            private Dictionary<string, ControlType> mDict;

            public ReferenceValueForControlType()
            {
                mDict = new Dictionary<string, ControlType>();
            }
            public ControlType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // None is recorded for a first-time key and returned until the key is
                        // assigned.
                        mDict[key] = ControlType.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // Macro
        private ReferenceValueForMacro mReferenceValueForMacro;
        /// <summary>
        /// Returns the Macro store, built on first use.
        /// </summary>
        internal ReferenceValueForMacro ValueForMacro {
            get {
                if (mReferenceValueForMacro == null) {
                    mReferenceValueForMacro = new ReferenceValueForMacro();
                }

                return mReferenceValueForMacro;
            }
        }
        /// <summary>
        /// String-keyed Macro references with a null default.
        /// </summary>
        internal class ReferenceValueForMacro
        {
            private Dictionary<string, Macro> mDict;

            public ReferenceValueForMacro()
            {
                mDict = new Dictionary<string, Macro>();
            }
            public Macro this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is stored with null and null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolTipDefaultContentSources
        private ReferenceValueForToolTipDefaultContentSources mReferenceValueForToolTipDefaultContentSources;
        /// <summary>
        /// Lazy accessor for the ToolTipDefaultContentSources store, cached after creation.
        /// </summary>
        internal ReferenceValueForToolTipDefaultContentSources ValueForToolTipDefaultContentSources {
            get {
                if (mReferenceValueForToolTipDefaultContentSources == null) {
                    mReferenceValueForToolTipDefaultContentSources = new ReferenceValueForToolTipDefaultContentSources();
                }

                return mReferenceValueForToolTipDefaultContentSources;
            }
        }
        /// <summary>
        /// Holds ToolTipDefaultContentSources references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForToolTipDefaultContentSources
        {
            private Dictionary<string, ToolTipDefaultContentSources> mDict;

            public ReferenceValueForToolTipDefaultContentSources()
            {
                mDict = new Dictionary<string, ToolTipDefaultContentSources>();
            }
            public ToolTipDefaultContentSources this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read records null, so the key exists from then on.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // Revision
        private ReferenceValueForRevision mReferenceValueForRevision;
        /// <summary>
        /// Returns the Revision store, creating it on first read.
        /// </summary>
        internal ReferenceValueForRevision ValueForRevision {
            get {
                if (mReferenceValueForRevision == null) {
                    mReferenceValueForRevision = new ReferenceValueForRevision();
                }

                return mReferenceValueForRevision;
            }
        }
        /// <summary>
        /// Maps keys to Revision references, which stay null until assigned.
        /// </summary>
        internal class ReferenceValueForRevision
        {
            private Dictionary<string, Revision> mDict;

            public ReferenceValueForRevision()
            {
                mDict = new Dictionary<string, Revision>();
            }
            public Revision this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a new key before it is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspacePopMenuCollection
        private ReferenceValueForWorkspacePopMenuCollection mReferenceValueForWorkspacePopMenuCollection;
        /// <summary>
        /// Lazy accessor for the WorkspacePopMenuCollection store. One instance per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForWorkspacePopMenuCollection ValueForWorkspacePopMenuCollection {
            get {
                if (mReferenceValueForWorkspacePopMenuCollection == null) {
                    mReferenceValueForWorkspacePopMenuCollection = new ReferenceValueForWorkspacePopMenuCollection();
                }

                return mReferenceValueForWorkspacePopMenuCollection;
            }
        }
        /// <summary>
        /// String-keyed WorkspacePopMenuCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForWorkspacePopMenuCollection
        {
            private Dictionary<string, WorkspacePopMenuCollection> mDict;

            public ReferenceValueForWorkspacePopMenuCollection()
            {
                mDict = new Dictionary<string, WorkspacePopMenuCollection>();
            }
            public WorkspacePopMenuCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null rather than building a collection.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceToolbarCollection
        private ReferenceValueForWorkspaceToolbarCollection mReferenceValueForWorkspaceToolbarCollection;
        /// <summary>
        /// Returns the WorkspaceToolbarCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForWorkspaceToolbarCollection ValueForWorkspaceToolbarCollection {
            get {
                if (mReferenceValueForWorkspaceToolbarCollection == null) {
                    mReferenceValueForWorkspaceToolbarCollection = new ReferenceValueForWorkspaceToolbarCollection();
                }

                return mReferenceValueForWorkspaceToolbarCollection;
            }
        }
        /// <summary>
        /// Holds WorkspaceToolbarCollection references. Keys never assigned read as null.
        /// </summary>
        internal class ReferenceValueForWorkspaceToolbarCollection
        {
            private Dictionary<string, WorkspaceToolbarCollection> mDict;

            public ReferenceValueForWorkspaceToolbarCollection()
            {
                mDict = new Dictionary<string, WorkspaceToolbarCollection>();
            }
            public WorkspaceToolbarCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is recorded with null and null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceDockableWindowCollection
        private ReferenceValueForWorkspaceDockableWindowCollection mReferenceValueForWorkspaceDockableWindowCollection;
        /// <summary>
        /// Lazy accessor for the WorkspaceDockableWindowCollection store, cached after creation.
        /// </summary>
        internal ReferenceValueForWorkspaceDockableWindowCollection ValueForWorkspaceDockableWindowCollection {
            get {
                if (mReferenceValueForWorkspaceDockableWindowCollection == null) {
                    mReferenceValueForWorkspaceDockableWindowCollection = new ReferenceValueForWorkspaceDockableWindowCollection();
                }

                return mReferenceValueForWorkspaceDockableWindowCollection;
            }
        }
        /// <summary>
        /// Maps keys to WorkspaceDockableWindowCollection references, defaulting to null.
        /// </summary>
        internal class ReferenceValueForWorkspaceDockableWindowCollection
        {
            private Dictionary<string, WorkspaceDockableWindowCollection> mDict;

            public ReferenceValueForWorkspaceDockableWindowCollection()
            {
                mDict = new Dictionary<string, WorkspaceDockableWindowCollection>();
            }
            public WorkspaceDockableWindowCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read stores null, so callers must assign a collection before
                        // adding windows through this key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WSRibbonRoot
        private ReferenceValueForWSRibbonRoot mReferenceValueForWSRibbonRoot;
        /// <summary>
        /// Returns the WSRibbonRoot store, creating it on first read.
        /// </summary>
        internal ReferenceValueForWSRibbonRoot ValueForWSRibbonRoot {
            get {
                if (mReferenceValueForWSRibbonRoot == null) {
                    mReferenceValueForWSRibbonRoot = new ReferenceValueForWSRibbonRoot();
                }

                return mReferenceValueForWSRibbonRoot;
            }
        }
        /// <summary>
        /// String-keyed WSRibbonRoot references. Unset keys read as null.
        /// </summary>
        internal class ReferenceValueForWSRibbonRoot
        {
            private Dictionary<string, WSRibbonRoot> mDict;

            public ReferenceValueForWSRibbonRoot()
            {
                mDict = new Dictionary<string, WSRibbonRoot>();
            }
            public WSRibbonRoot this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Null is written for a key on its first read.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // OnOffIgnoreToggle
        private ReferenceValueForOnOffIgnoreToggle mReferenceValueForOnOffIgnoreToggle;
        /// <summary>
        /// Lazy accessor for the OnOffIgnoreToggle store, reused after the first call.
        /// </summary>
        internal ReferenceValueForOnOffIgnoreToggle ValueForOnOffIgnoreToggle {
            get {
                if (mReferenceValueForOnOffIgnoreToggle == null) {
                    mReferenceValueForOnOffIgnoreToggle = new ReferenceValueForOnOffIgnoreToggle();
                }

                return mReferenceValueForOnOffIgnoreToggle;
            }
        }
        /// <summary>
        /// Maps keys given as strings or numbers to OnOffIgnoreToggle values. Unset keys read as
        /// OnOffIgnoreToggle.on.
        /// </summary>
        internal class ReferenceValueForOnOffIgnoreToggle
        {
            private Dictionary<string, OnOffIgnoreToggle> mDict;

            public ReferenceValueForOnOffIgnoreToggle()
            {
                mDict = new Dictionary<string, OnOffIgnoreToggle>();
            }
            /// <summary>
            /// Forwards through key.ToString(), so this[2] and this["2"] share one entry.
            /// </summary>
            public OnOffIgnoreToggle this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public OnOffIgnoreToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // on is stored for a key never set. A reader sees on both for a key parsed
                        // as on and for a key that was never parsed.
                        mDict[key] = OnOffIgnoreToggle.on;// = 0
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ApplicationAndDrawingStatusBarsToggle
        private ReferenceValueForApplicationAndDrawingStatusBarsToggle mReferenceValueForApplicationAndDrawingStatusBarsToggle;
        /// <summary>
        /// Returns the ApplicationAndDrawingStatusBarsToggle store, built on first use.
        /// </summary>
        internal ReferenceValueForApplicationAndDrawingStatusBarsToggle ValueForApplicationAndDrawingStatusBarsToggle {
            get {
                if (mReferenceValueForApplicationAndDrawingStatusBarsToggle == null) {
                    mReferenceValueForApplicationAndDrawingStatusBarsToggle = new ReferenceValueForApplicationAndDrawingStatusBarsToggle();
                }

                return mReferenceValueForApplicationAndDrawingStatusBarsToggle;
            }
        }
        /// <summary>
        /// Maps keys to ApplicationAndDrawingStatusBarsToggle values, with AllOff for keys never
        /// set.
        /// </summary>
        internal class ReferenceValueForApplicationAndDrawingStatusBarsToggle
        {
            private Dictionary<string, ApplicationAndDrawingStatusBarsToggle> mDict;

            public ReferenceValueForApplicationAndDrawingStatusBarsToggle()
            {
                mDict = new Dictionary<string, ApplicationAndDrawingStatusBarsToggle>();
            }
            public ApplicationAndDrawingStatusBarsToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // AllOff is written for an unknown key and returned on later reads until
                        // an assignment.
                        mDict[key] = ApplicationAndDrawingStatusBarsToggle.AllOff;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ModelLayoutIgnoreToggle
        private ReferenceValueForModelLayoutIgnoreToggle mReferenceValueForModelLayoutIgnoreToggle;
        /// <summary>
        /// Lazy accessor for the ModelLayoutIgnoreToggle store, cached after creation.
        /// </summary>
        internal ReferenceValueForModelLayoutIgnoreToggle ValueForModelLayoutIgnoreToggle {
            get {
                if (mReferenceValueForModelLayoutIgnoreToggle == null) {
                    mReferenceValueForModelLayoutIgnoreToggle = new ReferenceValueForModelLayoutIgnoreToggle();
                }

                return mReferenceValueForModelLayoutIgnoreToggle;
            }
        }
        /// <summary>
        /// String-keyed ModelLayoutIgnoreToggle values. Unset keys read as
        /// ModelLayoutIgnoreToggle.Model.
        /// </summary>
        internal class ReferenceValueForModelLayoutIgnoreToggle
        {
            private Dictionary<string, ModelLayoutIgnoreToggle> mDict;

            public ReferenceValueForModelLayoutIgnoreToggle()
            {
                mDict = new Dictionary<string, ModelLayoutIgnoreToggle>();
            }
            public ModelLayoutIgnoreToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Model is recorded for a first-time key, so every later read returns
                        // Model until the key is set.
                        mDict[key] = ModelLayoutIgnoreToggle.Model;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // MenuBarToggle
        private ReferenceValueForMenuBarToggle mReferenceValueForMenuBarToggle;
        /// <summary>
        /// Returns the MenuBarToggle store, creating it on first read.
        /// </summary>
        internal ReferenceValueForMenuBarToggle ValueForMenuBarToggle {
            get {
                if (mReferenceValueForMenuBarToggle == null) {
                    mReferenceValueForMenuBarToggle = new ReferenceValueForMenuBarToggle();
                }

                return mReferenceValueForMenuBarToggle;
            }
        }
        /// <summary>
        /// Maps keys to MenuBarToggle values, defaulting to MenuBarToggle.off.
        /// </summary>
        internal class ReferenceValueForMenuBarToggle
        {
            private Dictionary<string, MenuBarToggle> mDict;

            public ReferenceValueForMenuBarToggle()
            {
                mDict = new Dictionary<string, MenuBarToggle>();
            }
            public MenuBarToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // off is stored for a key never set, so a read leaves the key at off.
                        mDict[key] = MenuBarToggle.off;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceQuickAccessToolbar
        private ReferenceValueForWorkspaceQuickAccessToolbar mReferenceValueForWorkspaceQuickAccessToolbar;
        /// <summary>
        /// Lazy accessor for the WorkspaceQuickAccessToolbar store. One instance per
        /// ElementDataMgd.
        /// </summary>
        internal ReferenceValueForWorkspaceQuickAccessToolbar ValueForWorkspaceQuickAccessToolbar {
            get {
                if (mReferenceValueForWorkspaceQuickAccessToolbar == null) {
                    mReferenceValueForWorkspaceQuickAccessToolbar = new ReferenceValueForWorkspaceQuickAccessToolbar();
                }

                return mReferenceValueForWorkspaceQuickAccessToolbar;
            }
        }
        /// <summary>
        /// Holds WorkspaceQuickAccessToolbar references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForWorkspaceQuickAccessToolbar
        {
            private Dictionary<string, WorkspaceQuickAccessToolbar> mDict;

            public ReferenceValueForWorkspaceQuickAccessToolbar()
            {
                mDict = new Dictionary<string, WorkspaceQuickAccessToolbar>();
            }
            public WorkspaceQuickAccessToolbar this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss records null rather than building a toolbar object.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ArrayList
        private ReferenceValueForArrayList mReferenceValueForArrayList;
        /// <summary>
        /// Returns the ArrayList store, built on first access.
        /// </summary>
        internal ReferenceValueForArrayList ValueForArrayList {
            get {
                if (mReferenceValueForArrayList == null) {
                    mReferenceValueForArrayList = new ReferenceValueForArrayList();
                }

                return mReferenceValueForArrayList;
            }
        }
        /// <summary>
        /// Maps keys to System.Collections.ArrayList objects. No empty list is created on a miss.
        /// </summary>
        internal class ReferenceValueForArrayList
        {
            private Dictionary<string, ArrayList> mDict;

            public ReferenceValueForArrayList()
            {
                mDict = new Dictionary<string, ArrayList>();
            }
            public ArrayList this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read returns null, so calling Add on the result fails until an
                        // ArrayList has been assigned for the key.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    // Keeps the caller's ArrayList itself, so elements added to it later are
                    // visible through this key.
                    mDict[key] = value;
                }
            }
        }

        // YesNoIgnoreToggle
        private ReferenceValueForYesNoIgnoreToggle mReferenceValueForYesNoIgnoreToggle;
        /// <summary>
        /// Lazy accessor for the YesNoIgnoreToggle store, cached after creation.
        /// </summary>
        internal ReferenceValueForYesNoIgnoreToggle ValueForYesNoIgnoreToggle {
            get {
                if (mReferenceValueForYesNoIgnoreToggle == null) {
                    mReferenceValueForYesNoIgnoreToggle = new ReferenceValueForYesNoIgnoreToggle();
                }

                return mReferenceValueForYesNoIgnoreToggle;
            }
        }
        /// <summary>
        /// YesNoIgnoreToggle values addressable by string or by number. Unset keys read as
        /// YesNoIgnoreToggle.no.
        /// </summary>
        internal class ReferenceValueForYesNoIgnoreToggle
        {
            private Dictionary<string, YesNoIgnoreToggle> mDict;

            public ReferenceValueForYesNoIgnoreToggle()
            {
                mDict = new Dictionary<string, YesNoIgnoreToggle>();
            }
            /// <summary>
            /// Forwards through key.ToString(), so a numeric key such as 4 and the text "4" reach
            /// one entry.
            /// </summary>
            public YesNoIgnoreToggle this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public YesNoIgnoreToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // no is written for an unknown key, so a parsed no and an unset key look
                        // the same to a reader.
                        mDict[key] = YesNoIgnoreToggle.no;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DockedFloatingIgnoreToggle
        private ReferenceValueForDockedFloatingIgnoreToggle mReferenceValueForDockedFloatingIgnoreToggle;
        /// <summary>
        /// Returns the DockedFloatingIgnoreToggle store, creating it on first read.
        /// </summary>
        internal ReferenceValueForDockedFloatingIgnoreToggle ValueForDockedFloatingIgnoreToggle {
            get {
                if (mReferenceValueForDockedFloatingIgnoreToggle == null) {
                    mReferenceValueForDockedFloatingIgnoreToggle = new ReferenceValueForDockedFloatingIgnoreToggle();
                }

                return mReferenceValueForDockedFloatingIgnoreToggle;
            }
        }
        /// <summary>
        /// Maps string or numeric keys to DockedFloatingIgnoreToggle values, with docked as the
        /// default.
        /// </summary>
        internal class ReferenceValueForDockedFloatingIgnoreToggle
        {
            private Dictionary<string, DockedFloatingIgnoreToggle> mDict;

            public ReferenceValueForDockedFloatingIgnoreToggle()
            {
                mDict = new Dictionary<string, DockedFloatingIgnoreToggle>();
            }
            /// <summary>
            /// Converts the number with key.ToString() before the lookup, so this[0] and this["0"]
            /// share storage.
            /// </summary>
            public DockedFloatingIgnoreToggle this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public DockedFloatingIgnoreToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // docked is stored for a key never set and returned on later reads until
                        // the key is assigned.
                        mDict[key] = DockedFloatingIgnoreToggle.docked;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DockableWindowOrient
        private ReferenceValueForDockableWindowOrient mReferenceValueForDockableWindowOrient;
        /// <summary>
        /// Lazy accessor for the DockableWindowOrient store, reused after the first call.
        /// </summary>
        internal ReferenceValueForDockableWindowOrient ValueForDockableWindowOrient {
            get {
                if (mReferenceValueForDockableWindowOrient == null) {
                    mReferenceValueForDockableWindowOrient = new ReferenceValueForDockableWindowOrient();
                }

                return mReferenceValueForDockableWindowOrient;
            }
        }
        /// <summary>
        /// DockableWindowOrient values addressable by string or by number. Unset keys read as the
        /// type's language default.
        /// </summary>
        internal class ReferenceValueForDockableWindowOrient
        {
            private Dictionary<string, DockableWindowOrient> mDict;

            public ReferenceValueForDockableWindowOrient()
            {
                mDict = new Dictionary<string, DockableWindowOrient>();
            }
            /// <summary>
            /// Forwards through key.ToString(), so this[3] reads and writes the entry under "3".
            /// </summary>
            public DockableWindowOrient this[int key] { get => this[key.ToString()]; set => this[key.ToString()] = value; }
            public DockableWindowOrient this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Unlike the other typed stores, this one stores
                        // default(DockableWindowOrient), the language default for the type, rather
                        // than a named member.
                        mDict[key] = default(DockableWindowOrient);// = 0
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceRibbonTabCollection
        private ReferenceValueForWorkspaceRibbonTabCollection mReferenceValueForWorkspaceRibbonTabCollection;
        /// <summary>
        /// Returns the WorkspaceRibbonTabCollection store, built on first use.
        /// </summary>
        internal ReferenceValueForWorkspaceRibbonTabCollection ValueForWorkspaceRibbonTabCollection {
            get {
                if (mReferenceValueForWorkspaceRibbonTabCollection == null) {
                    mReferenceValueForWorkspaceRibbonTabCollection = new ReferenceValueForWorkspaceRibbonTabCollection();
                }

                return mReferenceValueForWorkspaceRibbonTabCollection;
            }
        }
        /// <summary>
        /// String-keyed WorkspaceRibbonTabCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForWorkspaceRibbonTabCollection
        {
            private Dictionary<string, WorkspaceRibbonTabCollection> mDict;

            public ReferenceValueForWorkspaceRibbonTabCollection()
            {
                mDict = new Dictionary<string, WorkspaceRibbonTabCollection>();
            }
            public WorkspaceRibbonTabCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss stores null, so the key exists without a collection behind it.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonAutoHideMode
        private ReferenceValueForRibbonAutoHideMode mReferenceValueForRibbonAutoHideMode;
        /// <summary>
        /// Lazy accessor for the RibbonAutoHideMode store, cached after creation.
        /// </summary>
        internal ReferenceValueForRibbonAutoHideMode ValueForRibbonAutoHideMode {
            get {
                if (mReferenceValueForRibbonAutoHideMode == null) {
                    mReferenceValueForRibbonAutoHideMode = new ReferenceValueForRibbonAutoHideMode();
                }

                return mReferenceValueForRibbonAutoHideMode;
            }
        }
        /// <summary>
        /// Maps keys to RibbonAutoHideMode values. Unset keys read as RibbonAutoHideMode.None.
        /// </summary>
        internal class ReferenceValueForRibbonAutoHideMode
        {
            private Dictionary<string, RibbonAutoHideMode> mDict;

            public ReferenceValueForRibbonAutoHideMode()
            {
                mDict = new Dictionary<string, RibbonAutoHideMode>();
            }
            public RibbonAutoHideMode this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // None is recorded for a first-time key and returned until an assignment
                        // replaces it.
                        mDict[key] = RibbonAutoHideMode.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonLockModes
        private ReferenceValueForRibbonLockModes mReferenceValueForRibbonLockModes;
        /// <summary>
        /// Returns the RibbonLockModes store, creating it on first read.
        /// </summary>
        internal ReferenceValueForRibbonLockModes ValueForRibbonLockModes {
            get {
                if (mReferenceValueForRibbonLockModes == null) {
                    mReferenceValueForRibbonLockModes = new ReferenceValueForRibbonLockModes();
                }

                return mReferenceValueForRibbonLockModes;
            }
        }
        /// <summary>
        /// String-keyed RibbonLockModes values, defaulting to RibbonLockModes.None.
        /// </summary>
        internal class ReferenceValueForRibbonLockModes
        {
            private Dictionary<string, RibbonLockModes> mDict;

            public ReferenceValueForRibbonLockModes()
            {
                mDict = new Dictionary<string, RibbonLockModes>();
            }
            public RibbonLockModes this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // None is written for an unknown key, so a read fixes the key at None
                        // until it is set.
                        mDict[key] = RibbonLockModes.None;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonTabSource
        private ReferenceValueForRibbonTabSource mReferenceValueForRibbonTabSource;
        /// <summary>
        /// Lazy accessor for the RibbonTabSource store. One instance per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForRibbonTabSource ValueForRibbonTabSource {
            get {
                if (mReferenceValueForRibbonTabSource == null) {
                    mReferenceValueForRibbonTabSource = new ReferenceValueForRibbonTabSource();
                }

                return mReferenceValueForRibbonTabSource;
            }
        }
        /// <summary>
        /// Holds RibbonTabSource references. Unassigned keys read as null.
        /// </summary>
        internal class ReferenceValueForRibbonTabSource
        {
            private Dictionary<string, RibbonTabSource> mDict;

            public ReferenceValueForRibbonTabSource()
            {
                mDict = new Dictionary<string, RibbonTabSource>();
            }
            public RibbonTabSource this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A first read records null rather than building a tab source.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // WorkspaceRibbonPanelCollection
        private ReferenceValueForWorkspaceRibbonPanelCollection mReferenceValueForWorkspaceRibbonPanelCollection;
        /// <summary>
        /// Returns the WorkspaceRibbonPanelCollection store, built on first access.
        /// </summary>
        internal ReferenceValueForWorkspaceRibbonPanelCollection ValueForWorkspaceRibbonPanelCollection {
            get {
                if (mReferenceValueForWorkspaceRibbonPanelCollection == null) {
                    mReferenceValueForWorkspaceRibbonPanelCollection = new ReferenceValueForWorkspaceRibbonPanelCollection();
                }

                return mReferenceValueForWorkspaceRibbonPanelCollection;
            }
        }
        /// <summary>
        /// Maps keys to WorkspaceRibbonPanelCollection references with a null default.
        /// </summary>
        internal class ReferenceValueForWorkspaceRibbonPanelCollection
        {
            private Dictionary<string, WorkspaceRibbonPanelCollection> mDict;

            public ReferenceValueForWorkspaceRibbonPanelCollection()
            {
                mDict = new Dictionary<string, WorkspaceRibbonPanelCollection>();
            }
            public WorkspaceRibbonPanelCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // An unknown key is added with null before null is returned.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // HolderCommandType
        private ReferenceValueForHolderCommandType mReferenceValueForHolderCommandType;
        /// <summary>
        /// Lazy accessor for the HolderCommandType store, cached after creation.
        /// </summary>
        internal ReferenceValueForHolderCommandType ValueForHolderCommandType {
            get {
                if (mReferenceValueForHolderCommandType == null) {
                    mReferenceValueForHolderCommandType = new ReferenceValueForHolderCommandType();
                }

                return mReferenceValueForHolderCommandType;
            }
        }
        /// <summary>
        /// String-keyed HolderCommandType values. Unset keys read as
        /// HolderCommandType.Undetermined.
        /// </summary>
        internal class ReferenceValueForHolderCommandType
        {
            private Dictionary<string, HolderCommandType> mDict;

            public ReferenceValueForHolderCommandType()
            {
                mDict = new Dictionary<string, HolderCommandType>();
            }
            public HolderCommandType this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Undetermined is stored for a key never set, and later reads agree until
                        // the key is assigned.
                        mDict[key] = HolderCommandType.Undetermined;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // ToolTipContent
        private ReferenceValueForToolTipContent mReferenceValueForToolTipContent;
        /// <summary>
        /// Returns the ToolTipContent store, creating it on first read.
        /// </summary>
        internal ReferenceValueForToolTipContent ValueForToolTipContent {
            get {
                if (mReferenceValueForToolTipContent == null) {
                    mReferenceValueForToolTipContent = new ReferenceValueForToolTipContent();
                }

                return mReferenceValueForToolTipContent;
            }
        }
        /// <summary>
        /// Holds ToolTipContent references, which stay null until assigned.
        /// </summary>
        internal class ReferenceValueForToolTipContent
        {
            private Dictionary<string, ToolTipContent> mDict;

            public ReferenceValueForToolTipContent()
            {
                mDict = new Dictionary<string, ToolTipContent>();
            }
            public ToolTipContent this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss writes null, so the key is present from its first lookup.
                        mDict[key] = null;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // StatusBarToggle
        private ReferenceValueForStatusBarToggle mReferenceValueForStatusBarToggle;
        /// <summary>
        /// Lazy accessor for the StatusBarToggle store, reused after the first call.
        /// </summary>
        internal ReferenceValueForStatusBarToggle ValueForStatusBarToggle {
            get {
                if (mReferenceValueForStatusBarToggle == null) {
                    mReferenceValueForStatusBarToggle = new ReferenceValueForStatusBarToggle();
                }

                return mReferenceValueForStatusBarToggle;
            }
        }
        /// <summary>
        /// Maps keys to StatusBarToggle values, with StatusBarToggle.off for keys never set.
        /// </summary>
        internal class ReferenceValueForStatusBarToggle
        {
            private Dictionary<string, StatusBarToggle> mDict;

            public ReferenceValueForStatusBarToggle()
            {
                mDict = new Dictionary<string, StatusBarToggle>();
            }
            public StatusBarToggle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // off is recorded for an unknown key and returned on later reads until an
                        // assignment.
                        mDict[key] = StatusBarToggle.off;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // Double
        private ReferenceValueForDouble mReferenceValueForDouble;
        /// <summary>
        /// Returns the double store, built on first use.
        /// </summary>
        internal ReferenceValueForDouble ValueForDouble {
            get {
                if (mReferenceValueForDouble == null) {
                    mReferenceValueForDouble = new ReferenceValueForDouble();
                }

                return mReferenceValueForDouble;
            }
        }
        /// <summary>
        /// String-keyed doubles whose unset state reads as 0.0. Unlike the Int32 store, it has no
        /// integer indexer.
        /// </summary>
        internal class ReferenceValueForDouble
        {
            private Dictionary<string, double> mDict;

            public ReferenceValueForDouble()
            {
                mDict = new Dictionary<string, double>();
            }
            public double this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // 0.0 is stored for a first-time key, so this[k] += 1.5 on a new key k
                        // leaves 1.5, and a parsed 0.0 cannot be told apart from an unset key.
                        mDict[key] = 0.0;
                    }

                    return mDict[key];
                }
                set
                {
                    // Stores the value as given, including NaN or infinity, with no validation.
                    mDict[key] = value;
                }
            }
        }

        // RibbonButtonStyle
        private ReferenceValueForRibbonButtonStyle mReferenceValueForRibbonButtonStyle;
        /// <summary>
        /// Lazy accessor for the RibbonButtonStyle store, cached after creation.
        /// </summary>
        internal ReferenceValueForRibbonButtonStyle ValueForRibbonButtonStyle {
            get {
                if (mReferenceValueForRibbonButtonStyle == null) {
                    mReferenceValueForRibbonButtonStyle = new ReferenceValueForRibbonButtonStyle();
                }

                return mReferenceValueForRibbonButtonStyle;
            }
        }
        /// <summary>
        /// Maps keys to RibbonButtonStyle values. Unset keys read as
        /// RibbonButtonStyle.SmallWithoutText.
        /// </summary>
        internal class ReferenceValueForRibbonButtonStyle
        {
            private Dictionary<string, RibbonButtonStyle> mDict;

            public ReferenceValueForRibbonButtonStyle()
            {
                mDict = new Dictionary<string, RibbonButtonStyle>();
            }
            public RibbonButtonStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // SmallWithoutText is written for a key never set and returned until the
                        // key is assigned.
                        mDict[key] = RibbonButtonStyle.SmallWithoutText;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonSplitButtonListStyle
        private ReferenceValueForRibbonSplitButtonListStyle mReferenceValueForRibbonSplitButtonListStyle;
        /// <summary>
        /// Returns the RibbonSplitButtonListStyle store, creating it on first read.
        /// </summary>
        internal ReferenceValueForRibbonSplitButtonListStyle ValueForRibbonSplitButtonListStyle {
            get {
                if (mReferenceValueForRibbonSplitButtonListStyle == null) {
                    mReferenceValueForRibbonSplitButtonListStyle = new ReferenceValueForRibbonSplitButtonListStyle();
                }

                return mReferenceValueForRibbonSplitButtonListStyle;
            }
        }
        /// <summary>
        /// String-keyed RibbonSplitButtonListStyle values, defaulting to
        /// RibbonSplitButtonListStyle.IconText.
        /// </summary>
        internal class ReferenceValueForRibbonSplitButtonListStyle
        {
            private Dictionary<string, RibbonSplitButtonListStyle> mDict;

            public ReferenceValueForRibbonSplitButtonListStyle()
            {
                mDict = new Dictionary<string, RibbonSplitButtonListStyle>();
            }
            public RibbonSplitButtonListStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // IconText is stored for an unknown key, so one read fixes the key at
                        // IconText until it is set.
                        mDict[key] = RibbonSplitButtonListStyle.IconText;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonSeparatorStyle
        private ReferenceValueForRibbonSeparatorStyle mReferenceValueForRibbonSeparatorStyle;
        /// <summary>
        /// Lazy accessor for the RibbonSeparatorStyle store. One instance per ElementDataMgd.
        /// </summary>
        internal ReferenceValueForRibbonSeparatorStyle ValueForRibbonSeparatorStyle {
            get {
                if (mReferenceValueForRibbonSeparatorStyle == null) {
                    mReferenceValueForRibbonSeparatorStyle = new ReferenceValueForRibbonSeparatorStyle();
                }

                return mReferenceValueForRibbonSeparatorStyle;
            }
        }
        /// <summary>
        /// Maps keys to RibbonSeparatorStyle values. Unset keys read as RibbonSeparatorStyle.Line.
        /// </summary>
        internal class ReferenceValueForRibbonSeparatorStyle
        {
            private Dictionary<string, RibbonSeparatorStyle> mDict;

            public ReferenceValueForRibbonSeparatorStyle()
            {
                mDict = new Dictionary<string, RibbonSeparatorStyle>();
            }
            public RibbonSeparatorStyle this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Line is recorded for a first-time key and returned on every later read
                        // until an assignment.
                        mDict[key] = RibbonSeparatorStyle.Line;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonSplitButtonBehavior
        private ReferenceValueForRibbonSplitButtonBehavior mReferenceValueForRibbonSplitButtonBehavior;
        /// <summary>
        /// Returns the RibbonSplitButtonBehavior store, built on first access.
        /// </summary>
        internal ReferenceValueForRibbonSplitButtonBehavior ValueForRibbonSplitButtonBehavior {
            get {
                if (mReferenceValueForRibbonSplitButtonBehavior == null) {
                    mReferenceValueForRibbonSplitButtonBehavior = new ReferenceValueForRibbonSplitButtonBehavior();
                }

                return mReferenceValueForRibbonSplitButtonBehavior;
            }
        }
        /// <summary>
        /// String-keyed RibbonSplitButtonBehavior values with DropDownFollow as the default.
        /// </summary>
        internal class ReferenceValueForRibbonSplitButtonBehavior
        {
            private Dictionary<string, RibbonSplitButtonBehavior> mDict;

            public ReferenceValueForRibbonSplitButtonBehavior()
            {
                mDict = new Dictionary<string, RibbonSplitButtonBehavior>();
            }
            public RibbonSplitButtonBehavior this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // DropDownFollow is written for a key never set, so a parsed
                        // DropDownFollow and an unset key look the same.
                        mDict[key] = RibbonSplitButtonBehavior.DropDownFollow;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // DefaultDisplay
        private ReferenceValueForDefaultDisplay mReferenceValueForDefaultDisplay;
        /// <summary>
        /// Lazy accessor for the DefaultDisplay store, cached after creation.
        /// </summary>
        internal ReferenceValueForDefaultDisplay ValueForDefaultDisplay {
            get {
                if (mReferenceValueForDefaultDisplay == null) {
                    mReferenceValueForDefaultDisplay = new ReferenceValueForDefaultDisplay();
                }

                return mReferenceValueForDefaultDisplay;
            }
        }
        /// <summary>
        /// Maps keys to DefaultDisplay values. Unset keys read as DefaultDisplay.AddToWorkspace.
        /// </summary>
        internal class ReferenceValueForDefaultDisplay
        {
            private Dictionary<string, DefaultDisplay> mDict;

            public ReferenceValueForDefaultDisplay()
            {
                mDict = new Dictionary<string, DefaultDisplay>();
            }
            public DefaultDisplay this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // AddToWorkspace is stored for an unknown key before it is returned.
                        mDict[key] = DefaultDisplay.AddToWorkspace;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // TabWorkspaceBehavior
        private ReferenceValueForTabWorkspaceBehavior mReferenceValueForTabWorkspaceBehavior;
        /// <summary>
        /// Returns the TabWorkspaceBehavior store, creating it on first read.
        /// </summary>
        internal ReferenceValueForTabWorkspaceBehavior ValueForTabWorkspaceBehavior {
            get {
                if (mReferenceValueForTabWorkspaceBehavior == null) {
                    mReferenceValueForTabWorkspaceBehavior = new ReferenceValueForTabWorkspaceBehavior();
                }

                return mReferenceValueForTabWorkspaceBehavior;
            }
        }
        /// <summary>
        /// String-keyed TabWorkspaceBehavior values, defaulting to
        /// TabWorkspaceBehavior.MergeOrAddTab.
        /// </summary>
        internal class ReferenceValueForTabWorkspaceBehavior
        {
            private Dictionary<string, TabWorkspaceBehavior> mDict;

            public ReferenceValueForTabWorkspaceBehavior()
            {
                mDict = new Dictionary<string, TabWorkspaceBehavior>();
            }
            public TabWorkspaceBehavior this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // MergeOrAddTab is recorded for a first-time key and kept until the key is
                        // assigned.
                        mDict[key] = TabWorkspaceBehavior.MergeOrAddTab;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // RibbonPanelOrient
        private ReferenceValueForRibbonPanelOrient mReferenceValueForRibbonPanelOrient;
        /// <summary>
        /// Lazy accessor for the RibbonPanelOrient store, reused after the first call.
        /// </summary>
        internal ReferenceValueForRibbonPanelOrient ValueForRibbonPanelOrient {
            get {
                if (mReferenceValueForRibbonPanelOrient == null) {
                    mReferenceValueForRibbonPanelOrient = new ReferenceValueForRibbonPanelOrient();
                }

                return mReferenceValueForRibbonPanelOrient;
            }
        }
        /// <summary>
        /// Maps keys to RibbonPanelOrient values. Unset keys read as RibbonPanelOrient.Docked.
        /// </summary>
        internal class ReferenceValueForRibbonPanelOrient
        {
            private Dictionary<string, RibbonPanelOrient> mDict;

            public ReferenceValueForRibbonPanelOrient()
            {
                mDict = new Dictionary<string, RibbonPanelOrient>();
            }
            public RibbonPanelOrient this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Docked is written for a key never set, so later reads return Docked
                        // until an assignment.
                        mDict[key] = RibbonPanelOrient.Docked;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // Orientation
        private ReferenceValueForOrientation mReferenceValueForOrientation;
        /// <summary>
        /// Returns the Orientation store, built on first use.
        /// </summary>
        internal ReferenceValueForOrientation ValueForOrientation {
            get {
                if (mReferenceValueForOrientation == null) {
                    mReferenceValueForOrientation = new ReferenceValueForOrientation();
                }

                return mReferenceValueForOrientation;
            }
        }
        /// <summary>
        /// String-keyed Orientation values with Orientation.Vertical as the default for unset keys.
        /// </summary>
        internal class ReferenceValueForOrientation
        {
            private Dictionary<string, Orientation> mDict;

            public ReferenceValueForOrientation()
            {
                mDict = new Dictionary<string, Orientation>();
            }
            public Orientation this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // Vertical is stored for an unknown key, so a read fixes the key at
                        // Vertical until it is set.
                        mDict[key] = Orientation.Vertical;
                    }

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }
        }

        // UIDTable
        private ReferenceValueForUIDTable mReferenceValueForUIDTable;
        /// <summary>
        /// Lazy accessor for the UIDTable store, created on the first read and returned unchanged
        /// after that.
        /// </summary>
        internal ReferenceValueForUIDTable ValueForUIDTable {
            get {
                if (mReferenceValueForUIDTable == null) {
                    mReferenceValueForUIDTable = new ReferenceValueForUIDTable();
                }

                return mReferenceValueForUIDTable;
            }
        }
        /// <summary>
        /// Like the ribbon item and CustomizationSection stores, this one builds a real object on a
        /// miss rather than returning null.
        /// </summary>
        internal class ReferenceValueForUIDTable
        {
            private Dictionary<string, UIDTable> mDict;

            public ReferenceValueForUIDTable()
            {
                mDict = new Dictionary<string, UIDTable>();
            }
            public UIDTable this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                    {
                        // A miss constructs a new UIDTable with its parameterless constructor and
                        // keeps it, so two reads of the same unset key return one shared table
                        // that the caller can fill in place.
                        mDict[key] = new UIDTable();
                    }

                    return mDict[key];
                }
                set
                {
                    // Assigning a table replaces the one built on a miss. References handed out
                    // earlier still point to the old table.
                    mDict[key] = value;
                }
            }
        }
        #endregion
    }
}
