using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class filters the valid keycode from KeyEventArgs for OverRide and Accelerator.
    /// By parsing the modifier and virtual keycode we can implement and check the valid keypresses according to the 
    /// specification. Methods isInvalidKey and isValidAcceleratorKey have the classification logic. 
    /// Methods isValidAcceleratorKey and isValidOverrideKey validate against the key classification.
    /// Methods isShiftAlone, isShiftPressed, isCtrlPressed and isAltPressed provide the key combinations validation. 
    /// </summary>
    public class KeyClassifier
    {
        /// <summary>
        /// Reads the live keyboard state, not the state carried by the event.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        private static extern ushort GetKeyState(int nVirtKey);

        /// <summary>
        /// Converts between virtual-key codes and scan codes.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        #region Properties...
        /// <summary>
        /// Built lazily by ConvertOneKeyCode. It maps a key-name string to its virtual-key code.
        /// </summary>
        internal static Hashtable KeysTable { get; set; }
        static String KeyAlt { get { return "ALT"; } }
        static String KeyCtrl { get { return "CTRL"; } }
        static String KeyShift { get { return "SHIFT"; } }

        #endregion

        #region Keyvalidation And Processing Methods...
        /// <summary>
        /// checks the active Caps Lock state 
        /// </summary>
        private static bool isCapsLockDown()
        {
            return ((GetKeyState((int)Keys.CapsLock) & 0xffff) != 0);
        }

        /// <summary>
        /// Checks to see if the key data contains an alpha character
        /// </summary>
        private static bool isAlpha(Keys key)
        {
            return (Keys.A == key || Keys.B == key ||
                    Keys.C == key || Keys.D == key ||
                    Keys.E == key || Keys.F == key ||
                    Keys.G == key || Keys.H == key ||
                    Keys.I == key || Keys.J == key ||
                    Keys.K == key || Keys.L == key ||
                    Keys.M == key || Keys.N == key ||
                    Keys.O == key || Keys.P == key ||
                    Keys.Q == key || Keys.R == key ||
                    Keys.S == key || Keys.T == key ||
                    Keys.U == key || Keys.V == key ||
                    Keys.W == key || Keys.X == key ||
                    Keys.Y == key || Keys.Z == key);
        }

        /// <summary>
        /// Checks to see if the key data contains a digit 
        /// </summary>
        private static bool isDigit(Keys key)
        {
            return Keys.D0 == key || Keys.D1 == key ||
                Keys.D2 == key || Keys.D3 == key ||
                Keys.D4 == key || Keys.D5 == key ||
                Keys.D6 == key || Keys.D7 == key ||
                Keys.D8 == key || Keys.D9 == key;
        }

        /// <summary>
        /// Checks to see if the key data contains a punctuation.
        /// </summary>
        private static bool isPunct(Keys key)
        {
            return Keys.OemBackslash == key || Keys.OemCloseBrackets == key ||
                Keys.Oemcomma == key || Keys.OemMinus == key ||
                Keys.OemOpenBrackets == key || Keys.OemPeriod == key ||
                Keys.OemPipe == key || Keys.Oemplus == key ||
                Keys.OemQuestion == key || Keys.OemQuotes == key ||
                Keys.OemSemicolon == key || Keys.Oemtilde == key;
        }

        /// <summary>
        /// Checks to see if the key data is a navigation or editing key of the keypad
        /// </summary>
        private static bool isKeyPad(Keys key)
        {
            return Keys.End == key || Keys.Home == key ||
                Keys.Down == key || Keys.Left == key ||
                Keys.Right == key || Keys.Up == key ||
                Keys.Prior == key || Keys.Next == key ||
                Keys.Delete == key || Keys.Insert == key;
        }

        /// <summary>
        /// Checks to see if the key data contains a numpad key
        /// </summary>
        private static bool isNumPadKey(Keys key)
        {
            return Keys.NumPad0 == key || Keys.NumPad1 == key ||
                Keys.NumPad2 == key || Keys.NumPad3 == key ||
                Keys.NumPad4 == key || Keys.NumPad5 == key ||
                Keys.NumPad6 == key || Keys.NumPad7 == key ||
                Keys.NumPad8 == key || Keys.NumPad9 == key;
        }

        /// <summary>
        /// Checks to see if the key data contains a functionkey
        /// </summary>
        private static bool isFunctionKey(Keys key)
        {
            return Keys.F1 == key || Keys.F2 == key ||
                Keys.F3 == key || Keys.F4 == key ||
                Keys.F5 == key || Keys.F6 == key ||
                Keys.F7 == key || Keys.F8 == key ||
                Keys.F9 == key || Keys.F10 == key ||
                Keys.F11 == key || Keys.F12 == key;
        }

        /// <summary>
        /// Checks to see if the key data contains a Alphanumeric
        /// </summary>
        private static bool isAlphaDigit(Keys key)
        {
            return isAlpha(key) || isDigit(key);
        }

        /// <summary>
        /// Checks to see if the key data contains a Alphanumeric / functionkey
        /// </summary>
        private static bool isAlphaDigitFunction(Keys key)
        {
            return isAlphaDigit(key) || isFunctionKey(key);
        }

        /// <summary>
        ///  Checks to see if the key data contains an Alphanumeric / punctuation / numpadkey 
        /// </summary>
        private static bool isAlphaDigitPunct(Keys key)
        {
            return isAlphaDigit(key) || isPunct(key) || isNumPadKey(key);
        }

        /// <summary>
        ///   Checks to see if the key data is a Modifier Key or Abbreviation of the Modifier Key
        /// </summary>
        private static bool isNakedModifier(Keys key)
        {
            return Keys.ControlKey == key || Keys.Menu == key || Keys.ShiftKey == key;
        }

        /// <summary>
        ///   checks to see if the key is the combination of the parameter
        /// </summary>
        private static bool isKeyPressed(Keys combination, Keys key)
        {
            // The two values are simply ANDed, so argument order does not matter. The result is
            // true if any bit of the mask is set.
            return (key & combination) != 0;
        }

        /// <summary>
        ///  coombines the key with check of shift and caps lock state 
        /// </summary>
        private static bool isShiftPressed(Keys key)
        {
            // checking Shift key XOR Upper case, if they differ then we should record shift key or case check to true
            // and then merge record with the rest of key, for instence, with the ctrl
            return isKeyPressed(key, Keys.Shift) ^ isCapsLockDown();
        }

        /// <summary>
        /// checks to see if the key is the combination of Control
        /// </summary>
        private static bool isCtrlPressed(Keys key)
        {
            // checking if control key pressed checks Control only
            return isKeyPressed(key, Keys.Control);
        }

        /// <summary>
        /// checks to see if the key is the combination of Alt
        /// </summary>
        private static bool isAltPressed(Keys key)
        {
            // checking if Alt key pressed checks Alt only
            return isKeyPressed(key, Keys.Alt);
        }

        /// <summary>
        ///  checks the key is combined with Shift only, without Ctrl and Alt
        /// </summary>
        private static bool isShiftAlone(Keys key)
        {
            // Caps Lock is XORed in. With Caps Lock on, a plain key counts as Shift-alone and
            // Shift+key does not.
            return isShiftPressed(key) && !isCtrlPressed(key) && !isAltPressed(key);
        }

        /// <summary>
        /// checks the key data is accelerator or invalidkey or else
        /// </summary>
        private static bool isValidAcceleratorKey(KeyEventArgs e)
        {
            // Valid key combinations are:
            // F keys, with or without Shift
            // CTRL + Alpha / Digit / F key
            // SHIFT + Alpha / Digit / F key
            // CTRL + KeyPad
            // NumPadKey
            // Escape
            if ((isFunctionKey(e.KeyData & ~Keys.Shift) ||
                (isKeyPressed(e.Modifiers, Keys.Control) && isAlphaDigitFunction(e.KeyCode)) ||
                 (e.Modifiers == Keys.Shift && isAlphaDigitFunction(e.KeyCode))) ||
                (isCtrlPressed(e.KeyData) && isKeyPad(e.KeyCode)) || isNumPadKey(e.KeyCode) || Keys.Escape == e.KeyCode)
            {
                // Reached for: an F key alone or with Shift only; Ctrl (with any other modifiers)
                // plus a letter, digit or F key; exactly Shift plus a letter, digit or F key; Ctrl
                // plus a navigation key; a numpad digit or Escape with any modifiers.
                return true;
            }
            return false;
        }

        /// <summary>
        /// checks the key code results is accelerator or invalidkey or else
        /// </summary>
        internal static bool isValidAcceleratorKey(uint combineCode)
        {
            // Zero never counts as an accelerator.
            if (combineCode == 0)
            {
                return false;
            }
            // combineCode uses the Keys layout, and KeyEventArgs splits it into KeyCode and
            // Modifiers bits.
            var eventArgs = new KeyEventArgs(((Keys)((int)combineCode)));

            return isValidAcceleratorKey(eventArgs) && !isInvalidKey(eventArgs.KeyData);
        }

        /// <summary>
        /// checks the key data results is override or invalidkey or else
        /// </summary>
        private static bool isValidOverrideKey(KeyEventArgs e)
        {
            // Valid overrides are:
            return (0 == ((int)e.KeyData) ||
                 isFunctionKey(e.KeyData) ||
                 (isShiftAlone(e.Modifiers) && (isAlphaDigitPunct(e.KeyCode) || Keys.ShiftKey == e.KeyCode))
                );
        }

        /// <summary>
        /// checks the key code results is override or invalidkey or else
        /// </summary>
        internal static bool isValidOverrideKey(uint code)
        {
            // Zero is not special-cased here. KeyData 0 passes isValidOverrideKey, so "no
            // override" is valid.
            var eventArgs = new KeyEventArgs(((Keys)((int)code)));

            return isValidOverrideKey(eventArgs) && !isInvalidKey(eventArgs.KeyData);
        }

        /// <summary>
        /// filters the invalidkey combinations 
        /// These are invalid KEYCODE values, but since naked alt, ctrl, and shift keys are checked for
        /// directly, we don’t need to check for Control +Alt, Control + Shift, or Shift +Alt here;
        /// </summary>
        private static bool isInvalidKey(Keys keys)
        {
            // Only exact matches are caught; a listed combination with one more modifier is not.
            return keys == (Keys.F4 | Keys.Alt) ||
                keys == (Keys.F1 | Keys.Control) ||
                keys == (Keys.F4 | Keys.Control) ||
                keys == (Keys.F6 | Keys.Control) ||
                keys == (Keys.F10 | Keys.Control) ||
                keys == (Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control | Keys.Alt) ||
                keys == (Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift) ||
                keys == (Keys.MButton | Keys.ShiftKey | Keys.Shift) ||
                keys == (Keys.LWin | Keys.Shift) ||
                keys == (Keys.RWin | Keys.Shift) ||
                keys == (Keys.LButton | Keys.ShiftKey | Keys.F17 | Keys.Shift) ||
                keys == (Keys.LButton | Keys.RButton | Keys.ShiftKey | Keys.Shift) ||
                keys == (Keys.LButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift) ||
                keys == (Keys.LButton | Keys.Space | Keys.Shift) ||
                keys == (Keys.RButton | Keys.Space | Keys.Shift) ||
                keys == (Keys.ShiftKey | Keys.F17 | Keys.Shift) ||
                keys == (Keys.Apps | Keys.Shift) ||              /* APPS KEY */
                keys == (Keys.Back | Keys.Shift);
        }

        /// <summary>
        /// Checks whether the key requires the Control modifier.
        /// The keys that require it are the navigation and editing keys of the keypad.
        /// </summary>
        private static bool requiresControlKey(Keys key)
        {
            return isKeyPad(key);
        }

        /// <summary>
        /// Checks the keydata in the overriding event and accelerator event is the valid to be there in CUI 
        /// </summary>
        /// <param name="e">Keyevents that gets as parameter to the textbox events OverrideKey and AcceleraterKey</param>
        /// <param name="bForAccelerator">Determine whether the event is for OverrideKey or AcceleratorKey</param>
        public static string GetValidKeyText(KeyEventArgs e, bool bForAccelerator, ref uint scancode)
        {
                var rawCode = e.KeyData;

                // Validate the event as either an acceld or an overide, and post-filter for bad key combinations.
                bool isValidKeyPress = (!isInvalidKey(rawCode) &&
                                         (bForAccelerator ? isValidAcceleratorKey(e) : isValidOverrideKey(e))) || Keys.Back == rawCode || Keys.Delete == rawCode;

                // Back and Delete skip validation. convertKey turns them into an empty string with
                // scancode 0, which clears the key. Other rejected presses also return an empty
                // string but leave scancode unchanged.
                if (isValidKeyPress)
                {
                    return convertKey(rawCode, bForAccelerator, ref scancode);
                }
                else
                {
                    return "";
                }
        }

        /// <summary>
        /// Convert naked keys different from KeysConverter.GetString(...)
        /// </summary>
        private static string convertNakedKey(Keys key, ref uint keycode)
        {   
            // Map type 0 translates a virtual-key code to a scan code. It gives 0 when there is no
            // mapping.
            keycode = MapVirtualKey((uint)key, 0x0);
            if (isKeyPad(key)) // Keypad keys are different in that they can be distinguished from their non-keypad counterparts 
            {                  // (e.g., keypad ENTER versus regular ENTER or keypad 1 versus regular 1 (KeySIGN, KeyENTEREX)), so we need implement Rightkey flag.
                keycode |= 0x100;
            }

            return OverrideKey.GetKeyNameString(keycode);
        }

        /// <summary>
        /// If the pareameter is a valid key, we can get the keycode and string name of the key
        /// </summary>
        internal static string convertKey(Keys key, bool bForAccelerator, ref uint keycode)
        {
            // The key code with all modifier bits removed.
            var naked = key & Keys.KeyCode;

            //Forbid Back/Delete key, but it seems it's still valid key for overkey.
            //Before input, the text is empty, so we can't do processsing such as "backspace" manually like overkey.
            if (Keys.Back == key || Keys.Delete == key)
            {
                // Only bare Back or Delete. With a modifier they fall through to normal handling.
                keycode = 0;
                return string.Empty;
            }
            if (isNakedModifier(naked)) // we need additional check is it naked modifiers
            {
                if (bForAccelerator || !isShiftAlone(key))
                {
                    // Naked modifiers are not allowed with accelerators
                    // to define override keys, only the modifier is allowed/required and no other key
                    return string.Empty;
                }

                // Format is SCAN & SHIFT -> use the shift scan code (SHIFT & SHIFT)
                keycode = 0x002A;
                return KeyShift;
            }
            // Applies to both accelerators and overrides: a navigation key needs Ctrl.
            if (requiresControlKey(naked) && (key & Keys.Control) == 0) //Keypad keys are different in that they can be distinguished from their non-keypad counterparts
            {                                   // (e.g., keypad ENTER versus regular ENTER or keypad 1 versus regular 1 (KeySIGN, KeyENTEREX)). so We need additional checks. 
                return string.Empty;
            }
            if (!bForAccelerator)
            {
                if (isFunctionKey(naked)) // contains F1-F12
                {
                    // Any difference means at least one modifier bit is set.
                    if (key != naked)
                    {
                        // No F keys with ANY modifier keys. So Forbidden: Ctrl+F1, Shift+F2, etc.
                        return string.Empty;
                    }
                }
                else //Number or Alpha
                {
                    // A numpad digit passes with any modifiers. Letters, digits and punctuation
                    // need Shift alone, and that test depends on Caps Lock.
                    if (!isNumPadKey(key) && !isShiftAlone(key)) //Numpad and Shift+key should be valid keygroup for overkey
                    {
                        // Only F keys, Shift, or Numpad keys allowed
                        return string.Empty;
                    }
                }
            }

            var scanCode = convertNakedKey(naked, ref keycode);
            // When no name is found, no modifier prefixes are added and an empty string is
            // returned.
            if (0 < scanCode.Length)
            {
                // The order is always CTRL, SHIFT, ALT; Ctrl+Alt+F5 gives "CTRL+ALT+" followed by
                // F5's name. "SHIFT+" follows the Caps Lock XOR, not just the Shift bit.
                scanCode = (isCtrlPressed(key) ? KeyCtrl + "+" : "") + 
                    (isShiftPressed(key) ? KeyShift + "+" : "") +
                    (isAltPressed(key) ? KeyAlt + "+" : "") + scanCode;
            }
            return scanCode;
        }
        #endregion

        private static void AddCodeToTable(uint code)
        {
            // Uses the same scan-code mapping and keypad flag as convertNakedKey, so the names
            // match in both directions.
            uint keycode = MapVirtualKey(code, 0x0);
            if (isKeyPad((Keys)code)) // Keypad keys are different in that they can be distinguished from their non-keypad counterparts 
            {
                keycode |= 0x100;
            }
            var key = OverrideKey.GetKeyNameString(keycode);
            // When two codes give the same name, the first one added stays.
            if (!KeysTable.ContainsKey(key))
                KeysTable.Add(key, code);
        }
        private static Hashtable InitKeyStringTable()
        {
            // Assigned before the adds, because AddCodeToTable writes into KeysTable.
            KeysTable = new Hashtable();

            // Letters and digits are not listed; ConvertOneKeyCode handles single characters
            // separately.
            AddCodeToTable((uint)Keys.Escape);
            AddCodeToTable((uint)Keys.OemBackslash);
            AddCodeToTable((uint)Keys.OemCloseBrackets);
            AddCodeToTable((uint)Keys.OemOpenBrackets);
            AddCodeToTable((uint)Keys.Oemcomma);
            AddCodeToTable((uint)Keys.OemMinus);
            AddCodeToTable((uint)Keys.OemPeriod);
            AddCodeToTable((uint)Keys.Oemplus);
            AddCodeToTable((uint)Keys.OemQuestion);
            AddCodeToTable((uint)Keys.OemQuotes);
            AddCodeToTable((uint)Keys.OemSemicolon);
            AddCodeToTable((uint)Keys.Oemtilde);
            AddCodeToTable((uint)Keys.PageUp);
            AddCodeToTable((uint)Keys.PageDown);
            AddCodeToTable((uint)Keys.End);
            AddCodeToTable((uint)Keys.Home);      
            AddCodeToTable((uint)Keys.Left);  
            AddCodeToTable((uint)Keys.Up);      
            
            AddCodeToTable((uint)Keys.Right);       
            AddCodeToTable((uint)Keys.Down);
            AddCodeToTable((uint)Keys.Insert);
            AddCodeToTable((uint)Keys.Delete);

            // NumPad-0~NumPad-9
            AddCodeToTable((uint)Keys.NumPad0);        
            AddCodeToTable((uint)Keys.NumPad1);        
            AddCodeToTable((uint)Keys.NumPad2);        
            AddCodeToTable((uint)Keys.NumPad3);        
            AddCodeToTable((uint)Keys.NumPad4);        
            AddCodeToTable((uint)Keys.NumPad5);        
            AddCodeToTable((uint)Keys.NumPad6);        
            AddCodeToTable((uint)Keys.NumPad7);        
            AddCodeToTable((uint)Keys.NumPad8);        
            AddCodeToTable((uint)Keys.NumPad9);
                                       
            // Functionkeys F1-F12
            AddCodeToTable((uint)Keys.F1);  
            AddCodeToTable((uint)Keys.F2);  
            AddCodeToTable((uint)Keys.F3);  
            AddCodeToTable((uint)Keys.F4);  
            AddCodeToTable((uint)Keys.F5);   
            AddCodeToTable((uint)Keys.F6);    
            AddCodeToTable((uint)Keys.F7);    
            AddCodeToTable((uint)Keys.F8);    
            AddCodeToTable((uint)Keys.F9);    
            AddCodeToTable((uint)Keys.F10);   
            AddCodeToTable((uint)Keys.F11);
            AddCodeToTable((uint)Keys.F12);

            return KeysTable;
        }
        internal static uint ConvertOneKeyCode(string key)
        {
            if(string.IsNullOrEmpty(key))
            {
                return 0;
            }
            // The lookup uses the upper-cased text.
            var pCode = key.ToUpper();
            if(null == KeysTable)
            {
                InitKeyStringTable();
            }
            if (KeysTable.ContainsKey(pCode))
            {
                return (uint)KeysTable[pCode];
            }
            else if(1 == key.Length) {
                // A single letter or digit maps to its own character code. "a" gives 'A' = 65 =
                // Keys.A, and "7" gives 55 = Keys.D7. Anything else returns 0.
                var c = pCode[0];
                if((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
                {
                    return (uint)c;
                }
            }
            return 0;
        }
        public static uint ParseOverrideKeyString(string keys)
        {
            uint mods = 0;
            uint ascKeyCode = 0;
            // Only the exact text "SHIFT" (case-sensitive) yields the Shift flag together with
            // ShiftKey.
            if (keys == KeyShift)
            {
                return OverrideKey.MODIFIER_SHIFT | (uint)Keys.ShiftKey;
            }
            if (AcceleratorKeyCombo.ParseKeyCode(keys, ref mods, ref ascKeyCode))
            {
                return ascKeyCode | mods;
            }
            // 0 means the text could not be parsed. isValidOverrideKey treats 0 as "no key".
            return 0;
        }
    }
}
