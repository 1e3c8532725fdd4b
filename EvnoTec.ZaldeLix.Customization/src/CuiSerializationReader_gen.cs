/*
 * Reads customization XML into object graphs by walking an XmlReader by hand. Root loaders
 * (LoadOverrideRoot, LoadButtonRoot, LoadPopMenuRoot) fill a collection passed in by the caller
 * and hand each child element to a per-element loader, which calls smaller readers for revisions,
 * translated strings, key combos and macro references. Every element loader runs the same steps in
 * the same order: an optional nil check, an optional xsi:type check, a pass over the attributes,
 * an early return for an empty element, then a loop over child nodes up to the matching end tag.
 * Element and attribute names are matched by string reference against name fields of the class, so
 * those fields must hold the same string instances the reader returns. Loaded objects whose
 * IsCompatible is false are dropped instead of being added, and where a Revision element is stored
 * depends on CUIParser.CurrentFileVersion.
 */
namespace EvnoTec.ZaldeLix.Customization {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    
    
    internal partial class CuiSerializationReader : XmlSerializationDataMgd {
        
        /// <summary>
        /// Builds an AcceleratorKeyCombo from up to four attributes of the current element. The
        /// element's children carry no data: every child node is passed to UnknownNode. The reader
        /// must be on the element's start tag, and on return it sits just past the element's end.
        /// </summary>
        private AcceleratorKeyCombo LoadAccelKeyCombo(bool bCanNull, bool bCheckXsi) {
            // The nil check runs only when the caller allows a null result; every call in this
            // document passes false, so ReadNull is skipped there.
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            // A missing xsi:type is accepted. A present one must have a local name that is the
            // same string instance as AccelKeyCombo. Its namespace is not compared.
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.AccelKeyCombo) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            // Slots 0 to 3 record whether AccKeys, AccelChar, VirtualChar and IsUseVirtual have
            // been taken. Once a slot is set, a second attribute with that name fails its test and
            // falls through to the unknown-attribute branch.
            bool[] paramsRead = new bool[4];
            AcceleratorKey accKeys_ = AcceleratorKey.NONE;
            string accelChar_ = null;
            string virtualChar_ = null;
            while (Reader.MoveToNextAttribute()) {
                // The name and namespace are compared with ReferenceEquals, not string equality. A
                // match therefore needs the reader to return the very string instances stored in
                // AccKeys and Item, which holds when both come from the same atomized name table.
                if (((paramsRead[0] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.AccKeys) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    // The raw attribute text goes through LoadAccelKeys, which throws on anything
                    // it does not recognize. One bad modifier string therefore aborts the whole
                    // read.
                    accKeys_ = this.LoadAccelKeys(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((paramsRead[1] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.AccelChar) == true) 
                                && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                        // The attribute text is kept as is, with no trimming or length check; an
                        // empty attribute gives an empty string, not null.
                        accelChar_ = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((paramsRead[2] == false) 
                                    && (object.ReferenceEquals(Reader.LocalName, this.VirtualChar) == true) 
                                    && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                            virtualChar_ = Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if (((paramsRead[3] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.IsUseVirtual) == true) 
                                        && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                                // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0"
                                // (surrounding whitespace allowed) and throws FormatException on
                                // anything else, so this attribute must be well-formed for the
                                // read to succeed.
                                bool isUseVirtual_ = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                                paramsRead[3] = true;
                            }
                            else {
                                // Namespace declarations are passed over silently. Every other
                                // unmatched attribute is reported to UnknownNode with null,
                                // because the result object does not exist yet at this point.
                                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                    this.UnknownNode(null);
                                }
                            }
                        }
                    }
                }
            }
            // The object is built only after all attributes have been seen, so attribute order
            // does not matter. Missing attributes leave AcceleratorKey.NONE and null strings.
            AcceleratorKeyCombo o = new AcceleratorKeyCombo(accKeys_, accelChar_, virtualChar_);
            // The attribute loop leaves the reader on the last attribute. Moving back to the
            // element is needed so that IsEmptyElement and ReadStartElement act on the element
            // itself.
            Reader.MoveToElement();
            // For a self-closing element, Skip consumes it and the combo built from the attributes
            // alone is returned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Each pass must move the reader past the current node, here through UnknownNode. If a
            // branch ever left the reader where it was, MoveToContent would not advance it and the
            // loop would never end.
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o);
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consuming the end tag leaves the reader on the next sibling, which is what the
            // calling loader's own loop expects.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps modifier text to an AcceleratorKey value without regard to letter case or modifier
        /// order. For example, "Alt+Ctrl" becomes "ALT+CTRL" and returns CTRLALT. Spaces are not
        /// removed, so "Ctrl + Shift" matches no case and reaches the default branch.
        /// </summary>
        private AcceleratorKey LoadAccelKeys(string sText) {
            switch (sText.ToUpperInvariant()) {
                case "NONE":
                    return AcceleratorKey.NONE;
                case "SHIFT":
                    return AcceleratorKey.SHIFT;
                case "CTRL":
                    return AcceleratorKey.CTRL;
                case "ALT":
                    return AcceleratorKey.ALT;
                case "CTRL+SHIFT":
                case "SHIFT+CTRL":
                    return AcceleratorKey.SHIFTCTRL;
                case "ALT+SHIFT":
                case "SHIFT+ALT":
                    return AcceleratorKey.SHIFTALT;
                case "ALT+CTRL":
                case "CTRL+ALT":
                    return AcceleratorKey.CTRLALT;
                // All six orderings of the three modifiers are listed, so any permutation maps to
                // SHIFTCTRLALT.
                case "ALT+SHIFT+CTRL":
                case "ALT+CTRL+SHIFT":
                case "CTRL+SHIFT+ALT":
                case "CTRL+ALT+SHIFT":
                case "SHIFT+ALT+CTRL":
                case "SHIFT+CTRL+ALT":
                    return AcceleratorKey.SHIFTCTRLALT;
                // CreateUnknownConstantException builds the exception and this line throws it. The
                // message is built from the original text, not the upper-cased form.
                default:
                    throw this.CreateUnknownConstantException(sText, typeof(AcceleratorKey));
            }
        }
        
        /// <summary>
        /// Returns the macro identifier held in a nested MacroRef child, or null when there is no
        /// such child or the element is empty. The element's own attributes carry no data and are
        /// all reported as unknown.
        /// </summary>
        private string ReadMacroID(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.MenuItem) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            string stringValue_ = null;
            // Only slot 1 is used, to mark that a MacroRef child has been taken. A second MacroRef
            // is reported to UnknownNode, so the first one wins.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    // The current result, still null here, is what UnknownNode receives as
                    // context.
                    this.UnknownNode(stringValue_);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // An empty element has no MacroRef child, so null is returned.
                return stringValue_;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[1] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.MacroRef) == true))) {
                        // The child is read with nulls disallowed and its xsi:type checked against
                        // MacroRef; that call consumes the whole MacroRef element.
                        stringValue_ = this.ReadMacroRef(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        this.UnknownNode(stringValue_);
                    }
                }
                else {
                    // Text, comments and other non-element content inside the element go to
                    // UnknownNode, which also moves the reader on.
                    this.UnknownNode(stringValue_);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return stringValue_;
        }
        
        /// <summary>
        /// Returns the value of the MenuMacroIDName attribute, or null when it is missing. Any
        /// content inside the element is reported and ignored.
        /// </summary>
        private string ReadMacroRef(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.MacroRef) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            string menuMacroIDName_ = null;
            // Only slot 1 is used; it marks that MenuMacroIDName has been taken, so a repeated
            // attribute is reported instead of replacing the first value.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.MenuMacroIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    menuMacroIDName_ = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        // The partly read value is passed as context; it may still be null if the
                        // unknown attribute comes before MenuMacroIDName.
                        this.UnknownNode(menuMacroIDName_);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // For the common self-closing form the attribute value alone is the result.
                return menuMacroIDName_;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // Every child node, whatever its kind, is sent to UnknownNode, which must consume
                // it for the loop to move forward.
                this.UnknownNode(menuMacroIDName_);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return menuMacroIDName_;
        }
        
        /// <summary>
        /// Reads Override children into the caller's collection in document order and returns
        /// nothing. An empty or nil element leaves the collection unchanged.
        /// </summary>
        private void LoadOverrideRoot(bool bCanNull, bool bCheckXsi, TemporaryOverrideCollection obj) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.OverrideRoot) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            // The root element has no attributes of its own; everything except namespace
            // declarations is reported with the collection as context.
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Override children are matched by reference, and any number of them is
                    // accepted, unlike the single-use fields in the element loaders.
                    if ((object.ReferenceEquals(Reader.LocalName, this.Override) == true)) {
                        // With no collection to fill, each Override subtree is skipped whole so
                        // that the reader still ends up on the next sibling.
                        if ((obj == null)) {
                            Reader.Skip();
                        }
                        else {
                            // The child is read completely before its compatibility is checked. An
                            // incompatible item is still consumed from the stream and then
                            // dropped.
                            TemporaryOverride loaded = this.LoadOverride(false, true);
                            if ((loaded.IsCompatible == true)) {
                                obj.Add(loaded);
                            }
                        }
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                Reader.MoveToContent();
            }
            // Consumes the root's end tag so the caller continues after it.
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a TemporaryOverride from a UIDName attribute and from child elements for
        /// revisions, key, name, description and up to two OverrideItem entries.
        /// </summary>
        private TemporaryOverride LoadOverride(bool bCanNull, bool bCheckXsi) {
            // Counts OverrideItem children seen so far. The first one fills DownOverride and every
            // later one fills UpOverride, so with three items the third replaces the second.
            int nNestingLevel = 0;
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.Override) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            TemporaryOverride o = new TemporaryOverride();
            // Slots 0 to 4 track Revision, Key, LocalName, Description and UIDName, so each of
            // these is taken only once and repeats go to UnknownNode.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[4] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    // The UIDName attribute becomes ElementID; without it ElementID keeps whatever
                    // the constructor set.
                    o.ElementID = Reader.Value;
                    paramsRead[4] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(o);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // Files older than PostRioFileVer store Revision as the serialized
                        // revision. Newer files store it as the compatibility revision and carry
                        // the serialized one in ModifiedRev.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        // ModifiedRev has no once-only flag, so every occurrence overwrites
                        // SerializedRevision. In an old-format file, a ModifiedRev that follows
                        // Revision replaces the value Revision stored.
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            // The Key child is turned into an OverrideKey built from its Code
                            // attribute.
                            if (((paramsRead[1] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.Key) == true))) {
                                o.Key = this.LoadOverrideKey(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                // This.LocalName is the class's field holding an element name, not
                                // the reader's property; the check matches a child whose name is
                                // that string instance.
                                if (((paramsRead[2] == false) 
                                            && (object.ReferenceEquals(Reader.LocalName, this.LocalName) == true))) {
                                    o.SerializedName = this.LoadXlateString(false, true);
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((paramsRead[3] == false) 
                                                && (object.ReferenceEquals(Reader.LocalName, this.Description) == true))) {
                                        o.SerializedDescription = this.LoadXlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        // Unlike the other tests, this one compares names by value
                                        // with String.CompareTo, which is culture-sensitive. It
                                        // matches an equal string even when it is not the same
                                        // instance.
                                        if ((Reader.LocalName.CompareTo(this.OverrideItem) == 0)) {
                                            if ((nNestingLevel == 0)) {
                                                o.DownOverride = this.LoadOverrideItem(false, true);
                                                nNestingLevel++;
                                            }
                                            else {
                                                o.UpOverride = this.LoadOverrideItem(false, true);
                                                nNestingLevel++;
                                            }
                                        }
                                        else {
                                            // Any child that fits none of the tests is reported
                                            // with the partly built override as context.
                                            this.UnknownNode(o);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an OverrideKey from its Code attribute. The key is built before the children are
        /// examined, and the children are all reported as unknown.
        /// </summary>
        private OverrideKey LoadOverrideKey(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.OverrideKey) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            string code_ = null;
            // Only slot 1 is used, marking that Code has been taken; a repeated Code attribute
            // falls to the unknown branch.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.Code) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    code_ = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        // Null is passed as context because the OverrideKey has not been built
                        // yet.
                        this.UnknownNode(null);
                    }
                }
            }
            // A missing Code attribute passes null to the constructor.
            OverrideKey o = new OverrideKey(code_);
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // Any content inside the key element is reported, with the finished key as
                // context.
                this.UnknownNode(o);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an OverrideItem from a KeyState attribute and an optional MenuItem child whose
        /// nested MacroRef supplies MacroID.
        /// </summary>
        private OverrideItem LoadOverrideItem(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.OverrideItem) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            OverrideItem o = new OverrideItem();
            // Slot 2 marks KeyState and slot 1 marks MenuItem; both are taken once, and repeats
            // are reported.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[2] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.KeyState) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    // The key-state text is stored raw, with no parsing or validation at this
                    // point.
                    o.SerializedKeyState = Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(o);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[1] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.MenuItem) == true))) {
                        // ReadMacroID returns null when the MenuItem has no MacroRef child, so
                        // MacroID can end up null even when the element is present.
                        o.MacroID = this.ReadMacroID(false, true);
                        paramsRead[1] = true;
                    }
                    else {
                        this.UnknownNode(o);
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ButtonGroup children into a button collection. For mouse and digitizer buttons it
        /// first sets the collection's prefix, which is how one element layout serves two button
        /// kinds.
        /// </summary>
        private void LoadButtonRoot(bool bCanNull, bool bCheckXsi, CuiSerializationReader.ButtonType buttonType, ButtonGroupCollection obj) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.ButtonRoot) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            // MouseButton sets the AUX prefix and DigitizerButton sets the BUTTONS prefix, both on
            // the collection the caller passed in.
            switch (buttonType) {
                case CuiSerializationReader.ButtonType.MouseButton:
                    obj.InternalPrefix = BUTTONPREFIX.AUX;
                    break;
                case CuiSerializationReader.ButtonType.DigitizerButton:
                    obj.InternalPrefix = BUTTONPREFIX.BUTTONS;
                    break;
                // Any other button type points the parameter at a new collection created in this
                // call, so the groups read below are added to that collection, not the caller's.
                default:
                    obj = new ButtonGroupCollection();
                    break;
            }
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Any number of ButtonGroup children are accepted, and they are added in
                    // document order.
                    if ((object.ReferenceEquals(Reader.LocalName, this.ButtonGroup) == true)) {
                        // With no collection, each group subtree is skipped whole so the reader
                        // still moves to the next sibling.
                        if ((obj == null)) {
                            Reader.Skip();
                        }
                        else {
                            ButtonGroup loaded = this.LoadButtonGroup(false, true);
                            // An incompatible group has already been read in full, so the stream
                            // stays in step even though the group is dropped.
                            if ((loaded.IsCompatible == true)) {
                                obj.Add(loaded);
                            }
                        }
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a ButtonGroup from its UIDName attribute and from child Revision, ModifiedRev,
        /// Alias and ButtonItem elements.
        /// </summary>
        private ButtonGroup LoadButtonGroup(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.ButtonGroup) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            ButtonGroup o = new ButtonGroup();
            // Slot 3 marks UIDName and slot 0 marks Revision. Alias, ButtonItem and ModifiedRev
            // have no flags and may repeat.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[3] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    o.ElementID = Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(o);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // As in the other loaders, the file version picks whether Revision fills
                        // SerializedRevision or CompatibilityRevision.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            // Each ModifiedRev overwrites SerializedRevision, so the last one in
                            // document order wins.
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if ((object.ReferenceEquals(Reader.LocalName, this.Alias) == true)) {
                                // Each Alias adds its text content to Aliases in document order.
                                // ReadElementString moves past the Alias end tag and throws if the
                                // element holds child elements instead of simple text.
                                o.Aliases.Add(Reader.ReadElementString());
                            }
                            else {
                                if ((object.ReferenceEquals(Reader.LocalName, this.ButtonItem) == true)) {
                                    // When the group exposes no ButtonItems collection, each
                                    // ButtonItem subtree is skipped to keep the reader in step.
                                    if ((o.ButtonItems == null)) {
                                        Reader.Skip();
                                    }
                                    else {
                                        ButtonItem loaded1 = this.LoadButtonItem(false, true);
                                        // Incompatible button items are read in full and then
                                        // dropped.
                                        if ((loaded1.IsCompatible == true)) {
                                            o.ButtonItems.Add(loaded1);
                                        }
                                    }
                                }
                                else {
                                    this.UnknownNode(o);
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a ButtonItem from its UIDName attribute and from child Revision, ModifiedRev and
        /// MenuItem elements.
        /// </summary>
        private ButtonItem LoadButtonItem(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.ButtonItem) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            ButtonItem o = new ButtonItem();
            // Slot 3 marks UIDName, slot 0 marks Revision and slot 1 marks MenuItem; each is taken
            // at most once.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[3] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    o.ElementID = Reader.Value;
                    paramsRead[3] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                        this.UnknownNode(o);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // The same version rule decides which revision property a Revision child
                        // fills.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if (((paramsRead[1] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.MenuItem) == true))) {
                                // The MenuItem child is read through ReadMacroID, which digs out
                                // the nested MacroRef's identifier or returns null.
                                o.MacroID = this.ReadMacroID(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                this.UnknownNode(o);
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads PopMenu children into the caller's collection, adding only those that report
        /// IsCompatible.
        /// </summary>
        private void LoadPopMenuRoot(bool bCanNull, bool bCheckXsi, PopMenuCollection obj) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    // This root accepts either of two xsi:type names, so regular and context
                    // pop-menu roots share this loader.
                    if (((object.ReferenceEquals(xmlQualifiedName.Name, this.PopMenuRoot) == false) 
                                && (object.ReferenceEquals(xmlQualifiedName.Name, this.ContextPopMenuRoot) == false))) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Any number of PopMenu children are loaded in document order.
                    if ((object.ReferenceEquals(Reader.LocalName, this.PopMenu) == true)) {
                        // Each child is read in full before its compatibility is checked, so the
                        // reader moves past dropped menus as well.
                        PopMenu loaded = this.LoadPopMenu(false, true);
                        if ((loaded.IsCompatible == true)) {
                            obj.Add(loaded);
                        }
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }
        
        /// <summary>
        /// Builds a PopMenu from its attributes and children, including the items and references it
        /// contains. Legacy mnemonic and diesel attributes are used only to adjust the menu's
        /// displayed name.
        /// </summary>
        private PopMenu LoadPopMenu(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.PopMenu) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            PopMenu o = new PopMenu();
            // The item collection is read once from the new menu. When it is null, every
            // PopMenuItem and PopMenuRef child is skipped instead of loaded.
            PopMenuItemCollection objItems = o.PopMenuItems;
            // Slots used: 0 Revision, 2 LocalName, 3 Description, 6 Mnemonic, 7 MnemonicIndex, 8
            // UIDName and 9 Diesel. Aliases, items, references and ModifiedRev may repeat.
            bool[] paramsRead = new bool[10];
            // The index stays at -1 when the MnemonicIndex attribute is absent, and the two
            // strings stay null when their attributes are absent. All three are passed to
            // FixupLegacyName in those states.
            int nMnenonic = -1;
            string sMnenonic = null;
            string sDiesel = null;
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[6] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.Mnemonic) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    sMnenonic = Reader.Value;
                    paramsRead[6] = true;
                }
                else {
                    if (((paramsRead[7] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.MnemonicIndex) == true) 
                                && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or does not fit
                        // in 32 bits, which aborts the whole read.
                        nMnenonic = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[7] = true;
                    }
                    else {
                        if (((paramsRead[8] == false) 
                                    && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                                    && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                            o.ElementID = Reader.Value;
                            paramsRead[8] = true;
                        }
                        else {
                            if (((paramsRead[9] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.Diesel) == true) 
                                        && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                                sDiesel = Reader.Value;
                                paramsRead[9] = true;
                            }
                            else {
                                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                    this.UnknownNode(o);
                                }
                            }
                        }
                    }
                }
            }
            // All attributes have been read by now, so the fixup further down always sees them, in
            // whatever order they appeared.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // An empty PopMenu keeps only its attribute data; its name is not adjusted because
                // there is no LocalName child.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // The file version chooses the revision property, as in the other loaders.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if ((object.ReferenceEquals(Reader.LocalName, this.Alias) == true)) {
                                // Aliases are appended in document order from each Alias element's
                                // simple text content.
                                o.Aliases.Add(Reader.ReadElementString());
                            }
                            else {
                                if (((paramsRead[2] == false) 
                                            && (object.ReferenceEquals(Reader.LocalName, this.LocalName) == true))) {
                                    // The loaded name text is replaced by FixupLegacyName's
                                    // result, computed from the mnemonic index, mnemonic string
                                    // and diesel string gathered from the attributes.
                                    XlateString localName = this.LoadXlateString(false, true);
                                    localName.Text = XlateStringRef.FixupLegacyName(localName.Text, nMnenonic, sMnenonic, sDiesel);
                                    o.SerializedName = localName;
                                    paramsRead[2] = true;
                                }
                                else {
                                    if (((paramsRead[3] == false) 
                                                && (object.ReferenceEquals(Reader.LocalName, this.Description) == true))) {
                                        o.SerializedDescription = this.LoadXlateString(false, true);
                                        paramsRead[3] = true;
                                    }
                                    else {
                                        // PopMenuItem and PopMenuRef children go into the same
                                        // item collection in document order, so their relative
                                        // order in the file is kept.
                                        if ((object.ReferenceEquals(Reader.LocalName, this.PopMenuItem) == true)) {
                                            if ((objItems == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                PopMenuItemBase loaded = this.LoadPopMenuItem(false, true);
                                                // An item is read in full before its compatibility
                                                // is checked, and an incompatible one is discarded.
                                                if ((loaded.IsCompatible == true)) {
                                                    objItems.Add(loaded);
                                                }
                                            }
                                        }
                                        else {
                                            if ((object.ReferenceEquals(Reader.LocalName, this.PopMenuRef) == true)) {
                                                if ((objItems == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    PopMenuItemBase loaded1 = this.LoadPopMenuRef(false, true);
                                                    if ((loaded1.IsCompatible == true)) {
                                                        objItems.Add(loaded1);
                                                    }
                                                }
                                            }
                                            else {
                                                this.UnknownNode(o);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PopMenuItem from its attributes and from child Revision, ModifiedRev, NameRef
        /// and MenuItem elements. The legacy diesel and mnemonic attributes are kept on the Old
        /// properties and not interpreted here.
        /// </summary>
        private PopMenuItem LoadPopMenuItem(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.PopMenuItem) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            PopMenuItem o = new PopMenuItem();
            // Slots used: 0 Revision, 1 NameRef, 4 StrDiesel, 5 Mnemonic, 6 MnemonicIndex, 7
            // UIDName, 8 MenuItem and 9 Loader. Each flagged name is taken once, and repeats are
            // reported.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[4] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.StrDiesel) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    o.OldDieselString = Reader.Value;
                    paramsRead[4] = true;
                }
                else {
                    if (((paramsRead[5] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Mnemonic) == true) 
                                && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                        o.OldMnemonic = Reader.Value;
                        paramsRead[5] = true;
                    }
                    else {
                        if (((paramsRead[6] == false) 
                                    && (object.ReferenceEquals(Reader.LocalName, this.MnemonicIndex) == true) 
                                    && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                            // ToInt32 throws on non-numeric or out-of-range text, so a bad
                            // MnemonicIndex stops the load.
                            o.OldMnemonicIndex = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[6] = true;
                        }
                        else {
                            if (((paramsRead[7] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                                        && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                                o.ElementID = Reader.Value;
                                paramsRead[7] = true;
                            }
                            else {
                                if (((paramsRead[9] == false) 
                                            && (object.ReferenceEquals(Reader.LocalName, this.Loader) == true) 
                                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                                    // The Loader attribute is copied as raw text.
                                    o.Loader = Reader.Value;
                                    paramsRead[9] = true;
                                }
                                else {
                                    if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                                        this.UnknownNode(o);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            // A self-closing item keeps only its attribute values; it gets no name reference or
            // macro.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // The same file-version rule picks which revision property a Revision
                        // child sets.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if (((paramsRead[1] == false) 
                                        && (object.ReferenceEquals(Reader.LocalName, this.NameRef) == true))) {
                                // NameRef is read as an XlateStringRef: UID and Xlate come from
                                // its attributes and Text from its character content.
                                o.SerializedNameRef = this.LoadMMXlateStringRef(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                if (((paramsRead[8] == false) 
                                            && (object.ReferenceEquals(Reader.LocalName, this.MenuItem) == true))) {
                                    // MenuItem yields MacroID from its nested MacroRef, or null if
                                    // there is none.
                                    o.MacroID = this.ReadMacroID(false, true);
                                    paramsRead[8] = true;
                                }
                                else {
                                    this.UnknownNode(o);
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a reference to a translatable string: UID and Xlate come from attributes and Text
        /// from the element's character content. Child elements are reported and ignored.
        /// </summary>
        private XlateStringRef LoadMMXlateStringRef(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.XStringRef) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            XlateStringRef o = new XlateStringRef();
            // Slot 1 marks UIDName and slot 2 marks Xlate; repeats of either are reported instead
            // of overwriting.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    o.UID = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((paramsRead[2] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Xlate) == true) 
                                && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                        // Xlate must be a valid xs:boolean literal, or XmlConvert throws and the
                        // load stops.
                        o.Xlate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[2] = true;
                    }
                    else {
                        if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                            this.UnknownNode(o);
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // For an empty element, Text keeps its constructed value.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // The variable is reset on every pass, so ReadString always receives null. Text
                // ends up holding the value from the last text run read.
                string __text = null;
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(o);
                }
                else {
                    // Plain text, CDATA, and both kinds of whitespace all count as content, so
                    // whitespace-only content can still set Text.
                    if (((Reader.NodeType == System.Xml.XmlNodeType.Text) 
                                || ((Reader.NodeType == System.Xml.XmlNodeType.CDATA) 
                                || ((Reader.NodeType == System.Xml.XmlNodeType.Whitespace) 
                                || (Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace))))) {
                        // The read result is assigned to both Text and the local variable in one
                        // expression.
                        __text = o.Text = this.ReadString(__text);
                    }
                    else {
                        this.UnknownNode(o);
                    }
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PopMenuRef whose PUIDName attribute names the referenced menu and whose UIDName
        /// gives its own ElementID. Its only meaningful children are Revision and ModifiedRev.
        /// </summary>
        private PopMenuRef LoadPopMenuRef(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull == true)) {
                if ((this.ReadNull() == true)) {
                    return null;
                }
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xmlQualifiedName = this.GetXsiType();
                if (((xmlQualifiedName == null) 
                            == false)) {
                    if ((object.ReferenceEquals(xmlQualifiedName.Name, this.PopMenuRef) == false)) {
                        throw this.CreateUnknownTypeException(xmlQualifiedName);
                    }
                }
            }
            PopMenuRef o = new PopMenuRef();
            // Slot 1 marks PUIDName, slot 2 marks UIDName and slot 0 marks Revision.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && (object.ReferenceEquals(Reader.LocalName, this.PUIDName) == true) 
                            && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                    // The referenced menu's identifier is stored as text. This loader does not
                    // check that the menu exists.
                    o.MenuReference = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((paramsRead[2] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.UIDName) == true) 
                                && (object.ReferenceEquals(Reader.NamespaceURI, this.Item) == true))) {
                        o.ElementID = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                            this.UnknownNode(o);
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (object.ReferenceEquals(Reader.LocalName, this.Revision) == true))) {
                        // The file version decides which revision property the Revision child
                        // fills.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            o.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(Reader.LocalName, this.ModifiedRev) == true)) {
                            // Repeated ModifiedRev children overwrite one another, so the last one
                            // in document order wins.
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            this.UnknownNode(o);
                        }
                    }
                }
                else {
                    this.UnknownNode(o);
                }
                Reader.MoveToContent();
            }
            // Consuming the end tag hands control back to LoadPopMenu's loop on the next sibling.
            ReadEndElement();
            return o;
        }
    }
}
