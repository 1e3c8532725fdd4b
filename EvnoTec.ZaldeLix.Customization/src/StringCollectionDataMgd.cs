/*
 * Extends StringCollection, so it keeps that list of strings, and adds four named slot stores
 * beside it, for text, booleans, integers and weak references. The slots are separate from the
 * list: writing a slot adds no string, and StringCollection operations such as Clear leave the
 * slots unchanged. Each store is made on first access, and an unset key reads as its type's
 * default, which is then stored.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace EvnoTec.ZaldeLix.Customization;

public class StringCollectionDataMgd : StringCollection
{
	internal class TextField
	{
		private Dictionary<string, string> mFieldDict;

		public string this[string key]
		{
			get
			{
				// A read of a missing key inserts null first, so the getter returns null instead
				// of throwing.
				if (!mFieldDict.ContainsKey(key)) mFieldDict[key] = null;
				return mFieldDict[key];
			}
			set { mFieldDict[key] = value; }
		}

		public TextField()
		{
			mFieldDict = new Dictionary<string, string>();
		}
	}
	private TextField mTextField;

	internal class ReferenceValueForBoolean
	{
		private Dictionary<string, bool> mBooleanDict;
		public bool this[string key]
		{
			get
			{
				// An unset flag reads as false and is then kept as false.
				if (!mBooleanDict.ContainsKey(key)) mBooleanDict[key] = false;
				return mBooleanDict[key];
			}
			set { mBooleanDict[key] = value; }
		}
		public ReferenceValueForBoolean()
		{
			mBooleanDict = new Dictionary<string, bool>();
		}
	}
	private ReferenceValueForBoolean mReferenceValueForBoolean;

	internal class ReferenceValueForInt32
	{
		private Dictionary<string, int> mInt32Dict;
		public int this[string key]
		{
			get
			{
				if (!mInt32Dict.ContainsKey(key)) mInt32Dict[key] = 0;
				return mInt32Dict[key];
			}
			set { mInt32Dict[key] = value; }
		}

		public ReferenceValueForInt32()
		{
			mInt32Dict = new Dictionary<string, int>();
		}
	}
	private ReferenceValueForInt32 mReferenceValueForInt32;

	/// <summary>
	/// Missing keys read as null. A stored WeakReference does not keep its target alive, so the
	/// target can be gone by the time it is read.
	/// </summary>
	internal class ReferenceValueForWeakReference
	{
		private Dictionary<string, System.WeakReference> mDict;
		public System.WeakReference this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForWeakReference()
		{
			mDict = new Dictionary<string, System.WeakReference>();
		}
	}
	private ReferenceValueForWeakReference mReferenceValueForWeakReference;

	internal TextField Str
	{
		get
		{
			if (mTextField == null) mTextField = new TextField();
			return mTextField;
		}
	}
	internal ReferenceValueForBoolean ValueForBoolean
	{
		get
		{
			if (mReferenceValueForBoolean == null) mReferenceValueForBoolean = new ReferenceValueForBoolean();
			return mReferenceValueForBoolean;
		}
	}
	internal ReferenceValueForInt32 ValueForInt32
	{
		get
		{
			if (mReferenceValueForInt32 == null) mReferenceValueForInt32 = new ReferenceValueForInt32();
			return mReferenceValueForInt32;
		}
	}
	/// <summary>
	/// Creates the weak-reference store once and returns that same instance on every later access.
	/// </summary>
	internal ReferenceValueForWeakReference ValueForWeakReference
	{
		get
		{
			if (mReferenceValueForWeakReference == null) mReferenceValueForWeakReference = new ReferenceValueForWeakReference();
			return mReferenceValueForWeakReference;
		}
	}
}
