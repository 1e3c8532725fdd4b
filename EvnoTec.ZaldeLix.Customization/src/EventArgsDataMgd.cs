/*
 * Gives an event-argument object named value slots, with one store per value type, each backed by
 * a string-keyed dictionary. Each store is created by its accessor property on first use and then
 * kept, so a value written through one access is seen by later ones. Reading a key that was never
 * written inserts that type's default and returns it, so reads also add entries.
 */
using System.Collections.Generic;

namespace EvnoTec.ZaldeLix.Customization;

public class EventArgsDataMgd
{
	/// <summary>
	/// Text slots. After a read of an unset key, that key exists with value null, exactly as if
	/// null had been written to it.
	/// </summary>
	internal class TextField
	{
		private Dictionary<string, string> mFieldDict;

		public string this[string key]
		{
			get
			{
				// Storing the default before returning means this getter never throws
				// KeyNotFoundException. A null key still throws ArgumentNullException from the
				// dictionary.
				if (!mFieldDict.ContainsKey(key)) mFieldDict[key] = null;
				return mFieldDict[key];
			}
			// Setting overwrites any existing value, including a default stored by an earlier
			// read.
			set { mFieldDict[key] = value; }
		}

		public TextField()
		{
			mFieldDict = new Dictionary<string, string>();
		}
	}
	private TextField mTextField;

	/// <summary>
	/// Boolean slots. An unset key reads as false, so an unknown name and a stored false look the
	/// same to the caller.
	/// </summary>
	internal class ReferenceValueForBoolean
	{
		private Dictionary<string, bool> mBooleanDict;
		public bool this[string key]
		{
			get
			{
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

	/// <summary>
	/// Integer slots. An unset key reads as 0, so reading "count" before any write returns 0 and
	/// stores 0 under "count".
	/// </summary>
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
	/// Unlike the other stores, a missing key gets a new CustomizationSection instead of null. That
	/// instance is stored, so a second read of the same key returns the same object rather than
	/// another new one.
	/// </summary>
	internal class ReferenceValueForCustomizationSection
	{
		private Dictionary<string, CustomizationSection> mDict;
		public CustomizationSection this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = new CustomizationSection();
				return mDict[key];
			}
			set { mDict[key] = value; }
		}

		public ReferenceValueForCustomizationSection()
		{
			mDict = new Dictionary<string, CustomizationSection>();
		}
	}
	/// <summary>
	/// Missing keys read as null. A stored WeakReference does not keep its target alive, so the
	/// target may already be collected when the slot is read.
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

	/// <summary>
	/// Quick access toolbar slots. Missing keys read as null.
	/// </summary>
	internal class ReferenceValueForQuickAccessToolbar
	{
		private Dictionary<string, QuickAccessToolbar> mDict;
		public QuickAccessToolbar this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForQuickAccessToolbar()
		{
			mDict = new Dictionary<string, QuickAccessToolbar>();
		}
	}
	private ReferenceValueForQuickAccessToolbar mReferenceValueForQuickAccessToolbar;

	/// <summary>
	/// Macro slots. Missing keys read as null, as in the toolbar stores.
	/// </summary>
	internal class ReferenceValueForMacro
	{
		private Dictionary<string, Macro> mDict;
		public Macro this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForMacro()
		{
			mDict = new Dictionary<string, Macro>();
		}
	}
	private ReferenceValueForMacro mReferenceValueForMacro;

	/// <summary>
	/// Workspace toolbar slots. Missing keys read as null.
	/// </summary>
	internal class ReferenceValueForWorkspaceToolbar
	{
		private Dictionary<string, WorkspaceToolbar> mDict;
		public WorkspaceToolbar this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForWorkspaceToolbar()
		{
			mDict = new Dictionary<string, WorkspaceToolbar>();
		}
	}
	private ReferenceValueForWorkspaceToolbar mReferenceValueForWorkspaceToolbar;

	/// <summary>
	/// Toolbar slots. Missing keys read as null.
	/// </summary>
	internal class ReferenceValueForToolbar
	{
		private Dictionary<string, Toolbar> mDict;
		public Toolbar this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForToolbar()
		{
			mDict = new Dictionary<string, Toolbar>();
		}
	}
	private ReferenceValueForToolbar mReferenceValueForToolbar;

	/// <summary>
	/// Here a missing key reads as ShortcutKeyChangeAction.NameChanged rather than null, so an
	/// unset slot cannot be told apart from one set to NameChanged.
	/// </summary>
	internal class ReferenceValueForShortcutKeyChangeAction
	{
		private Dictionary<string, ShortcutKeyChangeAction> mDict;
		public ShortcutKeyChangeAction this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = ShortcutKeyChangeAction.NameChanged;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForShortcutKeyChangeAction()
		{
			mDict = new Dictionary<string, ShortcutKeyChangeAction>();
		}
	}
	private ReferenceValueForShortcutKeyChangeAction mReferenceValueForShortcutKeyChangeAction;

	/// <summary>
	/// Shortcut key combination slots. Missing keys read as null.
	/// </summary>
	internal class ReferenceValueForIShortcutKeyCombo
	{
		private Dictionary<string, IShortcutKeyCombo> mDict;
		public IShortcutKeyCombo this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForIShortcutKeyCombo()
		{
			mDict = new Dictionary<string, IShortcutKeyCombo>();
		}
	}
	private ReferenceValueForIShortcutKeyCombo mReferenceValueForIShortcutKeyCombo;

	/// <summary>
	/// Double-click action slots. Missing keys read as null.
	/// </summary>
	internal class ReferenceValueForDoubleClickAction
	{
		private Dictionary<string, DoubleClickAction> mDict;
		public DoubleClickAction this[string key]
		{
			get
			{
				if (!mDict.ContainsKey(key)) mDict[key] = null;
				return mDict[key];
			}
			set { mDict[key] = value; }
		}
		public ReferenceValueForDoubleClickAction()
		{
			mDict = new Dictionary<string, DoubleClickAction>();
		}
	}
	private ReferenceValueForDoubleClickAction mReferenceValueForDoubleClickAction;

	/// <summary>
	/// Creates the text store on the first read and returns that same store afterward. There is no
	/// setter, so the store itself cannot be replaced from outside.
	/// </summary>
	internal TextField Str
	{
		get
		{
			if (mTextField == null) mTextField = new TextField();
			return mTextField;
		}
	}
	/// <summary>
	/// Same lazy pattern as Str. Values set through ValueForBoolean["x"] persist because every
	/// access returns the one stored instance.
	/// </summary>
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
	internal ReferenceValueForWeakReference ValueForWeakReference
	{
		get
		{
			if (mReferenceValueForWeakReference == null) mReferenceValueForWeakReference = new ReferenceValueForWeakReference();
			return mReferenceValueForWeakReference;
		}
	}
	internal ReferenceValueForQuickAccessToolbar ValueForQuickAccessToolbar
	{
		get
		{
			if (mReferenceValueForQuickAccessToolbar == null) mReferenceValueForQuickAccessToolbar = new ReferenceValueForQuickAccessToolbar();
			return mReferenceValueForQuickAccessToolbar;
		}
	}
	internal ReferenceValueForMacro ValueForMacro
	{
		get
		{
			if (mReferenceValueForMacro == null) mReferenceValueForMacro = new ReferenceValueForMacro();
			return mReferenceValueForMacro;
		}
	}
	internal ReferenceValueForWorkspaceToolbar ValueForWorkspaceToolbar
	{
		get
		{
			if (mReferenceValueForWorkspaceToolbar == null) mReferenceValueForWorkspaceToolbar = new ReferenceValueForWorkspaceToolbar();
			return mReferenceValueForWorkspaceToolbar;
		}
	}
	internal ReferenceValueForToolbar ValueForToolbar
	{
		get
		{
			if (mReferenceValueForToolbar == null) mReferenceValueForToolbar = new ReferenceValueForToolbar();
			return mReferenceValueForToolbar;
		}
	}
	/// <summary>
	/// Lazily created like the other stores. Its values default to NameChanged rather than null.
	/// </summary>
	internal ReferenceValueForShortcutKeyChangeAction ValueForShortcutKeyChangeAction
	{
		get
		{
			if (mReferenceValueForShortcutKeyChangeAction == null) mReferenceValueForShortcutKeyChangeAction = new ReferenceValueForShortcutKeyChangeAction();
			return mReferenceValueForShortcutKeyChangeAction;
		}
	}
	internal ReferenceValueForIShortcutKeyCombo ValueForIShortcutKeyCombo
	{
		get
		{
			if (mReferenceValueForIShortcutKeyCombo == null) mReferenceValueForIShortcutKeyCombo = new ReferenceValueForIShortcutKeyCombo();
			return mReferenceValueForIShortcutKeyCombo;
		}
	}
	internal ReferenceValueForDoubleClickAction ValueForDoubleClickAction
	{
		get
		{
			if (mReferenceValueForDoubleClickAction == null) mReferenceValueForDoubleClickAction = new ReferenceValueForDoubleClickAction();
			return mReferenceValueForDoubleClickAction;
		}
	}
}
