/*
 * AcceleratorKeyCombo holds a keyboard shortcut as a modifier enum plus either a one-character
 * accelerator or a longer virtual key name, stored in keyed tables. Text parsing splits on '+'.
 * FindModifierKey builds a modifier name from SHIFT, CTRL and ALT in that fixed order and matches
 * it against the AcceleratorKey member names, and the last part is the key. ParseKeyCode turns the
 * same text into Windows Forms Keys modifier bits and a key code from KeyClassifier, and
 * IsValidKey asks KeyClassifier whether that combination is allowed. ToString joins the modifier
 * description and the key with '+'.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    [XmlType]
    internal class AcceleratorKeyCombo : ElementDataMgd
    {
        [XmlAttribute]
        public string AcceleratorCharacter => this.Str["mAccelChar"];

        [XmlAttribute]
        public string VirtualCharacter => this.Str["mVirtualChar"];

        /// <summary>
        /// This is true whenever the virtual slot is non-null, even for an empty string. ToString
        /// then shows the virtual name instead of the accelerator character.
        /// </summary>
        [XmlAttribute]
        public bool IsUseVirtual => this.Str["mVirtualChar"] != null;

        [XmlAttribute]
        public AcceleratorKey ModifierKey
        {
            get => this.ValueForAcceleratorKey["mAccKey"];
            set => this.ValueForAcceleratorKey["mAccKey"] = value;
        }

        /// <summary>
        /// Example: "Ctrl+Shift+F5" gives modifier SHIFTCTRL and last part "F5". Its length is 2,
        /// so it is stored as a virtual key. "Ctrl+S" stores "S" as the accelerator character. A
        /// null keyStr throws at Split.
        /// </summary>
        public AcceleratorKeyCombo(string keyStr)
        {
            string[] strArray = keyStr.Split(new char[] { '+' });
            this.ValueForAcceleratorKey["mAccKey"] =
              AcceleratorKeyCombo.FindModifierKey(keyStr);
            string str = strArray[strArray.Length - 1].Trim();
            if (1 < str.Length)
                this.Str["mVirtualChar"] = str;
            else
                this.Str["mAccelChar"] = str;
        }

        public AcceleratorKeyCombo(
          AcceleratorKey modifierKey,
          string acceleratorCharacter,
          string virtualCharacter)
        {
            this.ValueForAcceleratorKey["mAccKey"] = modifierKey;
            this.Str["mAccelChar"] = acceleratorCharacter;
            this.Str["mVirtualChar"] = virtualCharacter;
        }

        public AcceleratorKeyCombo(string modifierKey, string key, bool useVirtual)
        {
            // The key text is stored as given. Unlike the string-parsing constructor, it is not
            // trimmed or length-checked, and the slot is chosen only by useVirtual.
            if (string.IsNullOrEmpty(modifierKey))
                this.ValueForAcceleratorKey["mAccKey"] = AcceleratorKey.NONE;
            else
                this.ValueForAcceleratorKey["mAccKey"] =
                  AcceleratorKeyCombo.FindModifierKey(modifierKey);
            if (useVirtual)
                this.Str["mVirtualChar"] = key;
            else
                this.Str["mAccelChar"] = key;
        }

        public AcceleratorKeyCombo(AcceleratorKeyCombo keyCombo)
        {
            // A null source gives an empty accelerator, no virtual key, and modifier NONE.
            if (keyCombo == null)
            {
                this.Str["mAccelChar"] = "";
                this.Str["mVirtualChar"] = null;
                this.ValueForAcceleratorKey["mAccKey"] = AcceleratorKey.NONE;
            }
            else
            {
                this.Str["mAccelChar"] = keyCombo.AcceleratorCharacter;
                this.Str["mVirtualChar"] = keyCombo.VirtualCharacter;
                this.ValueForAcceleratorKey["mAccKey"] = keyCombo.ModifierKey;
            }
        }

        /// <summary>
        /// Example: "ctrl+shift+a" is upper-cased and split into CTRL, SHIFT and A. SHIFT is
        /// checked before CTRL, so the name built is "SHIFTCTRL" no matter what order the input
        /// uses. Parts are compared without trimming, so each modifier must sit directly against a
        /// '+' sign. A built name with no matching enum member returns NONE.
        /// </summary>
        internal static AcceleratorKey FindModifierKey(string keyIn)
        {
            if (string.IsNullOrEmpty(keyIn))
                return AcceleratorKey.NONE;
            string modifierName = "";
            string upper = keyIn.ToUpper();
            string[] parts = upper.Split(new char[] { '+' });
            if (StringArrayUtilities.Contains(parts, AcceleratorKey.SHIFT.ToString(), true))
                modifierName += "SHIFT";
            if (StringArrayUtilities.Contains(parts, AcceleratorKey.CTRL.ToString(), true))
                modifierName += "CTRL";
            if (StringArrayUtilities.Contains(parts, AcceleratorKey.ALT.ToString(), true))
                modifierName += "ALT";
            if (modifierName.Length <= 0)
                return AcceleratorKey.NONE;
            AcceleratorKey modifierKey = AcceleratorKey.NONE;
            foreach (Enum enumValue in Enum.GetValues(typeof(AcceleratorKey)))
            {
                if (enumValue.ToString() == modifierName)
                {
                    modifierKey = (AcceleratorKey)enumValue;
                    break;
                }
            }
            return modifierKey;
        }

        internal static bool IsValidKey(string keys)
        {
            uint modifierCode = 0;
            uint keyCode = 0;
            // This is true only when the key part converts to a non-zero code and KeyClassifier
            // accepts the key code combined with the modifier bits.
            return AcceleratorKeyCombo.ParseKeyCode(keys, ref modifierCode, ref keyCode) &&
                   KeyClassifier.isValidAcceleratorKey(keyCode | modifierCode);
        }

        internal static bool ParseKeyCode(string keys, ref uint modifierCode, ref uint keyCode)
        {
            string[] parts = keys.Split(new char[] { '+' });
            AcceleratorKey modifierKey = AcceleratorKeyCombo.FindModifierKey(keys);
            uint modifiers = 0;
            // The Keys modifier flags sit above the key-code range, so OR-ing them with the key
            // code keeps both parts apart. For example, "Ctrl+Shift+F5" sets Control and Shift
            // here.
            if (modifierKey == AcceleratorKey.CTRL || modifierKey == AcceleratorKey.CTRLALT || modifierKey == AcceleratorKey.SHIFTCTRL || modifierKey == AcceleratorKey.SHIFTCTRLALT)
                modifiers |= (uint)Keys.Control;
            if (modifierKey == AcceleratorKey.ALT || modifierKey == AcceleratorKey.CTRLALT || modifierKey == AcceleratorKey.SHIFTALT || modifierKey == AcceleratorKey.SHIFTCTRLALT)
                modifiers |= (uint)Keys.Alt;
            if (modifierKey == AcceleratorKey.SHIFT || modifierKey == AcceleratorKey.SHIFTALT || modifierKey == AcceleratorKey.SHIFTCTRL || modifierKey == AcceleratorKey.SHIFTCTRLALT)
                modifiers |= (uint)Keys.Shift;
            // The modifier code is written even when the key part later fails to convert.
            modifierCode = modifiers;
            string key = parts[parts.Length - 1].Trim();
            uint code = KeyClassifier.ConvertOneKeyCode(key);
            keyCode = code;
            return (int)code != 0;
        }

        public override string ToString()
        {
            string descriptionFromEnumValue = this.ModifierKey == AcceleratorKey.NONE ? "" : EnumDescConverter.GetEnumDescription(typeof(AcceleratorKey), (Enum)this.ModifierKey);
            string str = this.IsUseVirtual ? this.VirtualCharacter : this.AcceleratorCharacter;
            string empty = "";
            // The '+' appears only when both a modifier description and a key are present. With
            // NONE, only the key is returned.
            if (!string.IsNullOrEmpty(descriptionFromEnumValue) && !string.IsNullOrEmpty(str))
                empty = "+";
            return descriptionFromEnumValue + empty + str;
        }

        /// <summary>
        /// AccKeys returns the same modifier text ToString uses, without the key.
        /// </summary>
        public string AccKeys() => this.ModifierKey == AcceleratorKey.NONE ? "" : EnumDescConverter.GetEnumDescription(typeof(AcceleratorKey), (Enum)this.ModifierKey);
        public string AccelChar() => this.Str["mAccelChar"];
        public string VirtualChar() => this.Str["mVirtualChar"];
    }
}
