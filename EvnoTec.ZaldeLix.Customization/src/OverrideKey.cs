using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// The key of a temporary override: a keyboard scan code (0x100 marks an extended key),
	/// plus MODIFIER_SHIFT when it is pressed with SHIFT, written as hexadecimal text ("0x2A").
	/// </summary>
	[XmlType]
	public class OverrideKey : ElementDataMgd
	{
		/// <summary>
		/// The SHIFT modifier sits above the 9-bit scan code.
		/// </summary>
		internal const uint MODIFIER_SHIFT = 0x00010000;
		/// <summary>
		/// Keeps the scan code and the 0x100 extended bit and drops MODIFIER_SHIFT: 0x1002A &amp;
		/// 0x1FF = 0x2A.
		/// </summary>
		private const uint SCANCODE_MASK = 0x1FF;
		private const uint LEFT_SHIFT = 0x2A;
		private const uint RIGHT_SHIFT = 0x36;

		private static readonly string[] KeyNames =
		{
			null, "ESC", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "BACKSPACE", "TAB",
			"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "[", "]", "ENTER", "CTRL", "A", "S",
			"D", "F", "G", "H", "J", "K", "L", ";", "'", "`", "SHIFT", "\\", "Z", "X", "C", "V",
			"B", "N", "M", ",", ".", "/", "RIGHT SHIFT", "NUM *", "ALT", "SPACE", "CAPS LOCK", "F1", "F2", "F3", "F4", "F5",
			"F6", "F7", "F8", "F9", "F10", "PAUSE", "SCROLL LOCK", "NUM 7", "NUM 8", "NUM 9", "NUM -", "NUM 4", "NUM 5", "NUM 6", "NUM +", "NUM 1",
			"NUM 2", "NUM 3", "NUM 0", "NUM DEL", "SYS REQ", null, "\\", "F11", "F12"
		};

		/// <summary>
		/// The key code as written in the file.
		/// </summary>
		[XmlAttribute]
		public string Code
		{
			get { return Str["mOverrideKeyCode"]; }
		}

		private uint KeyCode
		{
			// Base-16 parsing accepts the "0x" prefix: "0x1002A" gives 65578. Non-hex text throws
			// FormatException.
			get { return string.IsNullOrEmpty(Code) ? 0 : Convert.ToUInt32(Code, 16); }
		}

		public OverrideKey(string code)
		{
			Str["mOverrideKeyCode"] = code;
		}

		public OverrideKey(uint code)
		{
			// Written as uppercase hex with a prefix: 0x1002A becomes "0x1002A".
			Str["mOverrideKeyCode"] = "0x" + code.ToString("X");
		}

		/// <summary>
		/// Name of the key with a given scan code (0x100 marks an extended key), empty if it has none.
		/// </summary>
		public static string GetKeyNameString(uint keyCode)
		{
			// Extended codes are checked first. Any other code loses the 0x100 bit below and takes
			// the name of the plain key with the same low byte.
			switch (keyCode)
			{
				case 0x11C: return "NUM ENTER";
				case 0x11D: return "RIGHT CTRL";
				case 0x135: return "NUM /";
				case 0x137: return "PRNT SCRN";
				case 0x138: return "RIGHT ALT";
				case 0x145: return "NUM LOCK";
				case 0x146: return "BREAK";
				case 0x147: return "HOME";
				case 0x148: return "UP";
				case 0x149: return "PAGE UP";
				case 0x14B: return "LEFT";
				case 0x14D: return "RIGHT";
				case 0x14F: return "END";
				case 0x150: return "DOWN";
				case 0x151: return "PAGE DOWN";
				case 0x152: return "INSERT";
				case 0x153: return "DELETE";
				case 0x15B: return "LEFT WINDOWS";
				case 0x15C: return "RIGHT WINDOWS";
				case 0x15D: return "APPLICATION";
			}
			uint scanCode = keyCode & 0xFF;
			// Codes past the table or on a null entry give an empty string, never null.
			return scanCode < KeyNames.Length ? KeyNames[scanCode] ?? string.Empty : string.Empty;
		}

		public bool isShiftKey()
		{
			return isLeftShiftKey() || isRightShiftKey();
		}

		public bool isLeftShiftKey()
		{
			// The mask ignores MODIFIER_SHIFT, so 0x1002A still counts as left SHIFT.
			return (KeyCode & SCANCODE_MASK) == LEFT_SHIFT;
		}

		public bool isRightShiftKey()
		{
			return (KeyCode & SCANCODE_MASK) == RIGHT_SHIFT;
		}

		/// <summary>
		/// The key as typed in the override's shortcut text: "SHIFT", "F8", "SHIFT+A"; empty for no key.
		/// </summary>
		public override string ToString()
		{
			uint code = KeyCode;
			// Scan code 0 means no key, even when the SHIFT modifier is set.
			if ((code & SCANCODE_MASK) == 0)
				return string.Empty;
			// Either SHIFT key shows as plain "SHIFT", whatever the modifier bit.
			if (isShiftKey())
				return "SHIFT";
			string name = GetKeyNameString(code & SCANCODE_MASK);
			// A code of 0x10000 plus a scan code gives "SHIFT+" followed by that key's name.
			return (code & MODIFIER_SHIFT) != 0 ? "SHIFT+" + name : name;
		}
	}
}
