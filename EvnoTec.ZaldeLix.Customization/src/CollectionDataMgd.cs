/*
 * Stores extra per-instance values for a CollectionBase-derived collection in string-keyed
 * dictionaries, with one wrapper class per value type. Each wrapper is created only when its
 * property is first read, and each instance gets its own. Every wrapper getter inserts a default
 * for a missing key before returning it, so a read also adds the key. Strings, weak references,
 * ObjectPropertyBase and WorkspaceConfigurationCollection entries default to null, booleans to
 * false and integers to 0. BUTTONPREFIX entries default to -1 cast to the enum, and
 * CustomizationSection entries default to a new instance. The key string is the only link between
 * a writer and a reader, so a mistyped key quietly yields the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Provides the base functionality that brings additional field inside CollectionBase derivyng objects.
    /// The method wraps the access to private fields by providing property that return default value (if available)
    /// in case field is missing in hash.
    /// </summary>
    public class CollectionDataMgd : CollectionBase
    {
        #region Nested Classes

        /// <summary>
        /// String store keyed by field name; a missing key reads as null, and the read inserts that
        /// null entry.
        /// </summary>
        internal class TextField
        {
            // References the field dictionary itself
            //
            Dictionary<string, string> mFieldDict;

            public string this[string key]
            {
                get
                {
                    // A null key makes the Dictionary throw ArgumentNullException here, in both
                    // the check and the setter.
                    if (!mFieldDict.ContainsKey(key))
                        mFieldDict[key] = null;

                    // Returns the stored value, or the null just inserted, so a later ContainsKey
                    // for this key is true.
                    return mFieldDict[key];
                }
                set
                {
                    // Adds or replaces without any check; null is accepted and reads back the same
                    // as a never-set key.
                    mFieldDict[key] = value;
                }
            }

            public TextField()
            {
                this.mFieldDict = new Dictionary<string, string>();
            }
        }

        internal class ReferenceValueForBoolean
        {
            // Dictionary wrapper for bool value
            //
            Dictionary<string, bool> mBooleanDict;

            public bool this[string key]
            {
                get
                {
                    // An unset key and a key explicitly set to false read the same, because the
                    // default is stored as false.
                    if (!mBooleanDict.ContainsKey(key))
                        mBooleanDict[key] = false;

                    return mBooleanDict[key];
                }
                set
                {
                    mBooleanDict[key] = value;
                }
            }

            public ReferenceValueForBoolean()
            {
                this.mBooleanDict = new Dictionary<string, bool>();
            }
        }

        internal class ReferenceValueForInt32
        {
            // Dictionary wrapper for Int32 value
            //
            Dictionary<string, Int32> mInt32Dict;

            public Int32 this[string key]
            {
                get
                {
                    // Unset keys are stored as 0, so reading cannot tell "never set" apart from a
                    // stored 0.
                    if (!mInt32Dict.ContainsKey(key))
                        mInt32Dict[key] = 0;

                    return mInt32Dict[key];
                }
                set
                {
                    mInt32Dict[key] = value;
                }
            }

            public ReferenceValueForInt32()
            {
                this.mInt32Dict = new Dictionary<string, Int32>();
            }
        }

        internal class ReferenceValueForCustomizationSection
        {
            // Dictionary wrapper for any (reference) valued object. Initializes default implementation
            // if available.
            //
            Dictionary<string, CustomizationSection> mDict;

            public CustomizationSection this[string key]
            {
                get
                {
                    // The new CustomizationSection is stored, so repeated reads of the same key
                    // return that one instance rather than a fresh one each time.
                    if (!mDict.ContainsKey(key))
                        mDict[key] = new CustomizationSection();

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForCustomizationSection()
            {
                this.mDict = new Dictionary<string, CustomizationSection>();
            }
        }

        internal class ReferenceValueForWeakReference
        {
            // Dictionary wrapper for any (reference) valued object. Initializes default implementation
            // if available.
            //
            Dictionary<string, System.WeakReference> mDict;

            public System.WeakReference this[string key]
            {
                get
                {
                    // Callers must null-check before using Target; ElementBase.Parent does this
                    // with a null-conditional access.
                    if (!mDict.ContainsKey(key))
                        mDict[key] = null;

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForWeakReference()
            {
                this.mDict = new Dictionary<string, WeakReference>();
            }
        }

        internal class ReferenceValueForObjectPropertyBase
        {
            // Dictionary wrapper for any (reference) valued object. Initializes default implementation
            // if available.
            //
            Dictionary<string, ObjectPropertyBase> mDict;

            public ObjectPropertyBase this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                        mDict[key] = null;

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForObjectPropertyBase()
            {
                this.mDict = new Dictionary<string, ObjectPropertyBase>();
            }
        }

        internal class ReferenceValueForWorkspaceConfigurationCollection
        {
            // Dictionary wrapper for any (reference) valued object. Initializes default implementation
            // if available.
            //
            Dictionary<string, WorkspaceConfigurationCollection> mDict;

            public WorkspaceConfigurationCollection this[string key]
            {
                get
                {
                    if (!mDict.ContainsKey(key))
                        mDict[key] = null;

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForWorkspaceConfigurationCollection()
            {
                this.mDict = new Dictionary<string, WorkspaceConfigurationCollection>();
            }
        }

        internal class ReferenceValueForBUTTONPREFIX
        {
            // Dictionary wrapper for BUTTONPREFIX value
            //
            Dictionary<string, BUTTONPREFIX> mDict;

            /// <summary>
            /// Unset keys read as -1 cast to BUTTONPREFIX rather than the enum's zero value.
            /// </summary>
            public BUTTONPREFIX this[string key]
            {
                get
                {
                    // A cast from an integer to an enum is always allowed, even when no named
                    // member has that value.
                    if (!mDict.ContainsKey(key))
                        mDict[key] = (BUTTONPREFIX)(-1);

                    return mDict[key];
                }
                set
                {
                    mDict[key] = value;
                }
            }

            public ReferenceValueForBUTTONPREFIX()
            {
                this.mDict = new Dictionary<string, BUTTONPREFIX>();
            }
        }

        #endregion

#region Constructor

        /// <summary>
        /// Allocates nothing; each wrapper below is built on first access to its property.
        /// </summary>
        public CollectionDataMgd()
        {
        }

        #endregion

        #region Fields Encapsulation

        // Str[]
        //
        TextField mTextField;
        /// <summary>
        /// Creates the string store on first read; later reads return the same object, so values
        /// persist for the life of this instance.
        /// </summary>
        internal TextField Str
        {
            get
            {
                if (mTextField == null)
                    mTextField = new TextField();

                return mTextField;
            }
        }

        // ValueForBoolean[]
        //
        ReferenceValueForBoolean mReferenceValueForBoolean;
        internal ReferenceValueForBoolean ValueForBoolean
        {
            get
            {
                if (mReferenceValueForBoolean == null)
                    mReferenceValueForBoolean = new ReferenceValueForBoolean();

                return mReferenceValueForBoolean;
            }
        }

        // ValueForInt32[]
        //
        ReferenceValueForInt32 mReferenceValueForInt32;
        internal ReferenceValueForInt32 ValueForInt32
        {
            get
            {
                if (mReferenceValueForInt32 == null)
                    mReferenceValueForInt32 = new ReferenceValueForInt32();

                return mReferenceValueForInt32;
            }
        }

        // ValueForForWeakReference[]
        //
        ReferenceValueForWeakReference mReferenceValueForWeakReference;
        internal ReferenceValueForWeakReference ValueForWeakReference
        {
            get
            {
                // Builds the weak-reference store only when it is first needed, after which the
                // same dictionary is reused.
                if (mReferenceValueForWeakReference == null)
                    mReferenceValueForWeakReference = new ReferenceValueForWeakReference();

                return mReferenceValueForWeakReference;
            }
        }

        // ValueForForObjectPropertyBase[]
        //
        ReferenceValueForObjectPropertyBase mReferenceValueForObjectPropertyBase;
        internal ReferenceValueForObjectPropertyBase ValueForObjectPropertyBase
        {
            get
            {
                if (mReferenceValueForObjectPropertyBase == null)
                    mReferenceValueForObjectPropertyBase = new ReferenceValueForObjectPropertyBase();

                return mReferenceValueForObjectPropertyBase;
            }
        }

        // ValueForForWorkspaceConfigurationCollection[]
        //
        ReferenceValueForWorkspaceConfigurationCollection mReferenceValueForWorkspaceConfigurationCollection;
        internal ReferenceValueForWorkspaceConfigurationCollection ValueForWorkspaceConfigurationCollection
        {
            get
            {
                if (mReferenceValueForWorkspaceConfigurationCollection == null)
                    mReferenceValueForWorkspaceConfigurationCollection = new ReferenceValueForWorkspaceConfigurationCollection();

                return mReferenceValueForWorkspaceConfigurationCollection;
            }
        }

        /// <summary>
        /// Stays null until ValueForBUTTONPREFIX is first read.
        /// </summary>
        ReferenceValueForBUTTONPREFIX mReferenceValueForBUTTONPREFIX;
        internal ReferenceValueForBUTTONPREFIX ValueForBUTTONPREFIX
        {
            get
            {
                // Creates the store only on first read, following the same pattern as the other
                // lazy properties.
                if (mReferenceValueForBUTTONPREFIX == null)
                    mReferenceValueForBUTTONPREFIX = new ReferenceValueForBUTTONPREFIX();

                return mReferenceValueForBUTTONPREFIX;
            }
        }
        #endregion
    }

}
