/*
 * Reads the ribbon and quick access toolbar parts of a customization XML stream into object
 * graphs, with one loader per element kind. Each loader starts with the reader on its element's
 * start tag and ends with the reader just past that element. Every loader follows the same shape:
 * optionally let ReadNull end the read, optionally check the xsi type, read attributes with a flag
 * array so each known field is taken once, then walk the child elements up to the end tag.
 * Container loaders pass each child to a per-type loader and attach it only when its IsCompatible
 * is true. Revision children are routed by comparing the shared CUIParser.CurrentFileVersion with
 * PostRioFileVer, and the switch helpers at the end turn attribute text into enum values, using a
 * fixed fallback for unrecognised text.
 */
namespace EvnoTec.ZaldeLix.Customization {
    using System;
    using System.Xml;
    
    
    internal partial class CuiSerializationReader : XmlSerializationDataMgd {
        /// <summary>
        /// Appends the text of each LSPFile2 child element to the caller's obj and returns nothing.
        /// When bCanNull is true, a ReadNull result of true ends the read with obj untouched. When
        /// bCheckXsi is true, an xsi type that the LSPFiles type does not accept throws the
        /// exception built by CreateUnknownTypeException.
        /// </summary>
        private void LoadLSPFiles(bool bCanNull, bool bCheckXsi, LspFileCollection obj) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            // The xsi type is read twice, once for the test and once for the exception, so the
            // exception names the same type that failed the test.
            if ((bCheckXsi && 
                this.LSPFiles.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // No attribute is expected on this element. Every attribute except a namespace
            // declaration is passed to UnknownNode, with the collection as context.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            // Moves the reader back from its last attribute to the element node. IsEmptyElement
            // and ReadStartElement only give correct results when the reader is on the element
            // itself.
            this.Reader.MoveToElement();
            // A self-closing element has no end tag to match, so Skip steps past it in place of
            // ReadStartElement and ReadEndElement. The collection stays as it was.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            // MoveToContent skips whitespace, comments and processing instructions. The loop below
            // therefore sees only elements, text or the closing tag.
            this.Reader.MoveToContent();
            // The loop stops at this element's own end tag. Every branch has to move the reader
            // forward, or the same node would be examined again forever.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                // ReferenceEquals matches only when the reader's local name is the very same
                // string instance as the field. The fields and the reader's names therefore have
                // to come from one shared name table, and an equal string built elsewhere would go
                // to UnknownNode.
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.LSPFile2) == true))) {
                    // ReadElementString returns the element's text content and leaves the reader
                    // after its end tag. It throws if the element contains child elements. An
                    // element holding the text abc passes "abc" to obj.Add, in document order.
                    obj.Add(this.Reader.ReadElementString());
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            // Consumes the collection's end tag, so the caller's loop resumes on the node that
            // follows this element.
            this.ReadEndElement();
        }
        /// <summary>
        /// Reads the quick access toolbar container and adds each compatible toolbar directly to
        /// dbMenuGroup.QuickAccessToolbars. The method creates no object of its own for the
        /// container element.
        /// </summary>
        private void LoadQuickAccessToolbarRoot(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            // Same xsi rule as the other loaders: with bCheckXsi true, an element typed as
            // anything the QuickAccessToolbarRoot type rejects throws before any attribute is
            // read.
            if ((bCheckXsi && 
                this.QuickAccessToolbarRoot.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // Stray attributes are reported against the toolbar collection rather than the menu
            // group, so UnknownNode sees the collection as the owner.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbMenuGroup.QuickAccessToolbars);
                }
            }
            this.Reader.MoveToElement();
            // An empty container leaves the menu group's toolbar collection as it was, with
            // nothing added or removed.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.QuickAccessToolbar) == true))) {
                    // bCanNull is false, so LoadQATToolbar always returns an object and never
                    // null. bCheckXsi is true, so every toolbar child still has its xsi type
                    // checked.
                    EvnoTec.ZaldeLix.Customization.QuickAccessToolbar elem = this.LoadQATToolbar(false, true, dbMenuGroup);
                    // A toolbar whose IsCompatible is false has been read completely, so the
                    // reader is already past it. It is dropped rather than added.
                    if (elem.IsCompatible) {
                        dbMenuGroup.QuickAccessToolbars.Add(elem);
                    }
                }
                else {
                    // Text nodes and elements with other names inside the container go to
                    // UnknownNode instead of being read as toolbars.
                    this.UnknownNode(dbMenuGroup.QuickAccessToolbars);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Builds one QuickAccessToolbar. The UID attribute becomes ElementID, and the child
        /// elements supply the revision, aliases, name, description and the toolbar's ribbon items.
        /// dbMenuGroup is only passed on to LoadRibbonItem for those item children.
        /// </summary>
        private QuickAccessToolbar LoadQATToolbar(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                // When bCanNull is set and ReadNull reports a null element, the caller gets null.
                // The container loader above never asks for this.
                return null;
            }
            if ((bCheckXsi && 
                this.QuickAccessToolbar.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.QuickAccessToolbar obj = new EvnoTec.ZaldeLix.Customization.QuickAccessToolbar();
            // Flags for fields that may be read only once. Index 1 marks the UID attribute, 2 the
            // name child and 3 the description child; index 0 is not used in this method. Once a
            // flag is set, a repeat of that field no longer matches its branch and falls through
            // to the next test.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                // The UID attribute is taken only when both its local name and its namespace are
                // the expected string instances. The same local name in another namespace goes to
                // UnknownNode.
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing toolbar element returns an object that carries only what its
            // attributes supplied. It has no revision, aliases, name or items.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // ModifiedRev has no flag, so every occurrence calls LoadRevision again and
                    // the last one in the document wins.
                    if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.Alias) == true)) {
                        // Aliases may repeat, and each alias element's text is added in the order
                        // it appears.
                        obj.Aliases.Add(this.Reader.ReadElementString());
                    }
                    else if ((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.LocalName) == true))) {
                        obj.SerializedName = this.LoadXlateString(false, false);
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Description) == true))) {
                        obj.SerializedDescription = this.LoadXlateString(false, false);
                        paramsRead[3] = true;
                    }
                    else {
                        // Any other element is treated as a possible ribbon item, and its local
                        // name chooses the type inside LoadRibbonItem. A null result sends the
                        // element to UnknownNode. A non-null item that is not compatible is
                        // consumed and dropped.
                        EvnoTec.ZaldeLix.Customization.RibbonItem o = this.LoadRibbonItem(this.Reader.LocalName, false, true, dbMenuGroup);
                        if ((o != null)) {
                            if (o.IsCompatible) {
                                obj.RibbonItems.Add(o);
                            }
                        }
                        else {
                            this.UnknownNode(obj);
                        }
                    }
                }
                else {
                    // Text and other non-element content directly inside the toolbar is reported
                    // to UnknownNode.
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads the tab source container and appends each compatible RibbonTabSource to
        /// dbRibbonRoot.RibbonTabSources. Stray attributes and unexpected children are reported
        /// against that collection.
        /// </summary>
        private void LoadRibbonTabSourceCollection(bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                this.RibbonTabSourceCollection.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbRibbonRoot.RibbonTabSources);
                }
            }
            this.Reader.MoveToElement();
            // An empty container adds nothing to RibbonTabSources.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.RibbonTabSource) == true))) {
                    // Loaded with bCanNull false and the xsi check on, so elem is never null, and
                    // a tab source with a foreign xsi type throws and ends the whole load.
                    EvnoTec.ZaldeLix.Customization.RibbonTabSource elem = this.LoadRibbonTabSource(false, true);
                    // Incompatible tab sources are read fully, so the reader stays in step, but
                    // they are not added to the root.
                    if (elem.IsCompatible) {
                        dbRibbonRoot.RibbonTabSources.Add(elem);
                    }
                }
                else {
                    this.UnknownNode(dbRibbonRoot.RibbonTabSources);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Builds one RibbonTabSource. Six attributes set the ID, text, key tip and three enum
        /// settings. Child elements supply the revision, the localised name, aliases and the panel
        /// references that become the tab's items.
        /// </summary>
        private RibbonTabSource LoadRibbonTabSource(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonTabSource.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonTabSource obj = new EvnoTec.ZaldeLix.Customization.RibbonTabSource();
            // Index 0 marks the Revision child, indices 1 to 6 the six attributes in the order
            // they are tested below, and index 7 the name child. The array must stay one longer
            // than the highest index in use.
            bool[] paramsRead = new bool[8];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // An empty Text attribute leaves obj.Text as the constructor set it. The flag
                    // is still set, so the attribute counts as read either way.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                        obj.Text = this.Reader.Value;
                    }
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // KeyTip is copied as is, even when empty, unlike Text above.
                    obj.KeyTip = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.DefaultDisplayType) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // The enum attributes go through the switch helpers at the end of this file,
                    // so unrecognised text falls back to a default instead of throwing. For
                    // example, DefaultDisplayType="Hidden" gives AddToWorkspace.
                    obj.DefaultDisplay = this.LoadDefaultDisplay(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.WorkspaceBehavior) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Unrecognised behavior text, such as a lowercase "addtabonly", gives
                    // MergeOrAddTab, because the match below is case-sensitive.
                    obj.WorkspaceBehavior = this.LoadWorkspaceBehavior(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.DisplayType) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // The display type text FullWithFocus is stored as
                    // ContextualTabDisplayType.Full by the helper.
                    obj.DisplayType = this.LoadRibbonContextualTabDisplayType(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing tab source returns with only its attribute values set and an empty
            // item list.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        // The first Revision element fills a different property depending on the
                        // static CUIParser.CurrentFileVersion. Below PostRioFileVer it becomes
                        // SerializedRevision; otherwise it becomes CompatibilityRevision. That
                        // static value must already describe the file being read before this
                        // loader runs.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        // Only the first Revision element is routed this way. A second one matches
                        // none of the later tests and goes to UnknownNode.
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else if ((!paramsRead[7] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.LocalName) == true))) {
                        obj.SerializedName = this.LoadXlateString(false, false);
                        paramsRead[7] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.Alias) == true)) {
                        // Aliases may repeat, and each is appended as plain text.
                        obj.Aliases.Add(this.Reader.ReadElementString());
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonPanelSourceReference) == true)) {
                        // Panel references are the tab's items. With bCanNull false the loader
                        // never returns null, so o.IsCompatible can be read directly.
                        EvnoTec.ZaldeLix.Customization.RibbonPanelSourceReference o = this.LoadRibbonPanelSourceReference(false, true);
                        if (o.IsCompatible) {
                            obj.Items.Add(o);
                        }
                    }
                    else {
                        // Unlike a toolbar, a tab source does not offer unknown children to
                        // LoadRibbonItem, so any other element is reported to UnknownNode.
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a reference from a tab to a panel source. ElementID, PanelId and ResizeStyle come
        /// from attributes, and the only children it understands are the two revision elements.
        /// </summary>
        private RibbonPanelSourceReference LoadRibbonPanelSourceReference(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonPanelSourceReference.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonPanelSourceReference obj = new EvnoTec.ZaldeLix.Customization.RibbonPanelSourceReference();
            // Index 0 marks the Revision child; indices 1 to 3 mark UID, PanelId and ResizeStyle
            // in test order.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.PanelId) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // PanelId is stored as raw text. Nothing here checks that a panel with that id
                    // exists.
                    obj.PanelId = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ResizeStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // ResizeStyle text is mapped by LoadRibbonPanelResizeStyle, where anything
                    // unrecognised gives Default.
                    obj.ResizeStyle = this.LoadRibbonPanelResizeStyle(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                // A self-closing reference, which is the usual case when only attributes are
                // needed, returns right after the attributes are read.
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        // Uses the same version rule as the other item kinds: older files put
                        // Revision into SerializedRevision, and newer ones into
                        // CompatibilityRevision.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        // A reference carries no items, so any other child element is reported to
                        // UnknownNode.
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads the tab selector container and appends each compatible RibbonTabSelector to
        /// dbRibbonRoot.RibbonTabSelectors, reporting anything else against that collection.
        /// </summary>
        private void LoadRibbonTabSelectors(bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                this.RibbonTabSelectors.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbRibbonRoot.RibbonTabSelectors);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.RibbonTabSelector) == true))) {
                    // As with tab sources, bCanNull is false, so elem is never null and the
                    // compatibility check can run at once.
                    EvnoTec.ZaldeLix.Customization.RibbonTabSelector elem = this.LoadRibbonTabSelector(false, true);
                    if (elem.IsCompatible) {
                        dbRibbonRoot.RibbonTabSelectors.Add(elem);
                    }
                }
                else {
                    this.UnknownNode(dbRibbonRoot.RibbonTabSelectors);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Builds one RibbonTabSelector from its UID, Rule and Tabs attributes. The only children
        /// read are the revision elements.
        /// </summary>
        private RibbonTabSelector LoadRibbonTabSelector(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonTabSelector.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonTabSelector obj = new EvnoTec.ZaldeLix.Customization.RibbonTabSelector();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Rule) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Rule is stored as raw text with no parsing or checking at this point.
                    obj.Rule = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Tabs) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // The Tabs attribute goes into RibbonSelectorTabs unchanged, as a single
                    // string.
                    obj.RibbonSelectorTabs = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        // The first Revision element follows the file version rule, so the same
                        // XML fills SerializedRevision or CompatibilityRevision depending on
                        // CUIParser.CurrentFileVersion.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        // Selectors have no child items, so every other element goes to
                        // UnknownNode.
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a ribbon row. Its only attribute is the UID. Apart from the revision children,
        /// every element is offered to LoadRibbonItem, so a row can hold any item kind that method
        /// builds from an element name.
        /// </summary>
        private RibbonRow LoadRibbonRow(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonRow.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonRow obj = new EvnoTec.ZaldeLix.Customization.RibbonRow();
            // Two flags: index 0 for the Revision child and index 1 for the UID attribute.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                // An empty row returns with no items.
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A second Revision element is not caught here. It is passed to LoadRibbonItem
                    // like any other child.
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        // The element's local name decides the item type. A null result goes to
                        // UnknownNode, and a compatible item is appended to the row in document
                        // order.
                        EvnoTec.ZaldeLix.Customization.RibbonItem o = this.LoadRibbonItem(this.Reader.LocalName, false, true, dbMenuGroup);
                        if ((o != null)) {
                            if (o.IsCompatible) {
                                obj.Items.Add(o);
                            }
                        }
                        else {
                            this.UnknownNode(obj);
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a row panel. Its attributes set the resize style, resize priority and top
        /// justification, and the only item children it keeps are RibbonRow elements, each built by
        /// LoadRibbonRow with the same menu group.
        /// </summary>
        private RibbonRowPanel LoadRibbonRowPanel(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonRowPanel.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonRowPanel obj = new EvnoTec.ZaldeLix.Customization.RibbonRowPanel();
            // Index 0 is the Revision child, and indices 1 to 4 are UID, ResizeStyle,
            // ResizePriority and TopJustify in test order.
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ResizeStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Unknown resize style text gives RibbonRowPanelResizeStyle.None.
                    obj.ResizeStyle = this.LoadRibbonRowPanelResizeStyle(this.Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ResizePriority) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // ResizePriority goes through XmlConvert.ToInt32, which throws for text that
                    // is not an integer or is out of range. A bad value therefore stops the load
                    // instead of falling back to a default as the enum attributes do.
                    obj.ResizePriority = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.TopJustify) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // ToLower lets "True" and "FALSE" pass, since XmlConvert.ToBoolean accepts
                    // only the lowercase words true and false or the digits 1 and 0. Other text,
                    // such as "yes", throws.
                    obj.TopJustify = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    paramsRead[4] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonRow) == true)) {
                        EvnoTec.ZaldeLix.Customization.RibbonRow o = this.LoadRibbonRow(false, true, dbMenuGroup);
                        // LoadRibbonRow is called with bCanNull false, so o is never null, and
                        // incompatible rows are dropped after being read.
                        if (o.IsCompatible) {
                            obj.Items.Add(o);
                        }
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a fold panel. It has the resize settings of a row panel plus default, maximum and
        /// minimum item sizes, and its children go through LoadRibbonItem as a row's do.
        /// </summary>
        private RibbonFoldPanel LoadRibbonFoldPanel(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonFoldPanel.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonFoldPanel obj = new EvnoTec.ZaldeLix.Customization.RibbonFoldPanel();
            // Index 0 is the Revision child, and indices 1 to 7 are the seven attributes in the
            // order they are tested below.
            bool[] paramsRead = new bool[8];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ResizeStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // LoadRibbonFoldPanelResizeStyle gives None for anything other than None or
                    // DoNotResize.
                    obj.ResizeStyle = this.LoadRibbonFoldPanelResizeStyle(this.Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ResizePriority) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Same integer rule as the row panel: text that is not an integer throws, so
                    // the panel is never created.
                    obj.ResizePriority = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.TopJustify) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Lowercased first, so "True" becomes true. Text other than true, false, 1 or
                    // 0 throws.
                    obj.TopJustify = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.DefaultSize) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // All three size attributes use LoadRibbonFoldPanelItemSize, so any
                    // unrecognised size text, including a lowercase "small", becomes Large.
                    // Nothing here checks that the minimum is at most the maximum.
                    obj.DefaultSize = this.LoadRibbonFoldPanelItemSize(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.MaximumSize) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.MaximumSize = this.LoadRibbonFoldPanelItemSize(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.MinimumSize) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.MinimumSize = this.LoadRibbonFoldPanelItemSize(this.Reader.Value);
                    paramsRead[7] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        // Children other than the revision elements are items chosen by element
                        // name. A null result goes to UnknownNode, and incompatible items are
                        // dropped.
                        EvnoTec.ZaldeLix.Customization.RibbonItem o = this.LoadRibbonItem(this.Reader.LocalName, false, true, dbMenuGroup);
                        if ((o != null)) {
                            if (o.IsCompatible) {
                                obj.Items.Add(o);
                            }
                        }
                        else {
                            this.UnknownNode(obj);
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a split button. Twelve attributes are handled, with the command id and type
        /// written into obj.Command. Two localised children, the revision children and any
        /// remaining child elements become the button's list items through LoadRibbonItem.
        /// </summary>
        private RibbonSplitButton LoadRibbonSplitButton(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonSplitButton.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonSplitButton obj = new EvnoTec.ZaldeLix.Customization.RibbonSplitButton();
            // Fifteen flags: 0 for Revision, 1 to 12 for the attributes in test order, 13 for
            // Description and 14 for TooltipTitle.
            bool[] paramsRead = new bool[15];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.CommandId) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // CommandId and CommandType are written into the object held by obj.Command,
                    // so the constructor has to have given that property an object already.
                    obj.Command.CommandID = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.CommandType) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.Command.CommandType = this.LoadCommandType(this.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // An empty Text attribute keeps the constructor's text, but the flag is still
                    // set.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                        obj.Text = this.Reader.Value;
                    }
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.KeyTip = this.Reader.Value;
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.SmallImage) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Image attributes are stored as raw strings. No image is loaded or checked
                    // here.
                    obj.SmallImage = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.LargeImage) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.LargeImage = this.Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((!paramsRead[9] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Behavior) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Unrecognised Behavior text gives DropDownFollow, and unrecognised ListStyle
                    // text gives IconText, through the helpers below.
                    obj.Behavior = this.LoadRibbonSplitButtonBehavior(this.Reader.Value);
                    paramsRead[9] = true;
                }
                else if (((!paramsRead[10] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ListStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ListStyle = this.LoadRibbonSplitButtonListStyle(this.Reader.Value);
                    paramsRead[10] = true;
                }
                else if (((!paramsRead[11] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ButtonStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // ButtonStyle is mapped by LoadRibbonButtonStyle.
                    obj.ButtonStyle = this.LoadRibbonButtonStyle(this.Reader.Value);
                    paramsRead[11] = true;
                }
                else if (((!paramsRead[12] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Grouping) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // Grouping uses the same lowercase-then-XmlConvert rule as TopJustify, so
                    // "True" is accepted and other words throw.
                    obj.Grouping = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                    paramsRead[12] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The first Revision element follows the file version rule; later ones, not
                    // being caught here, are offered to LoadRibbonItem as possible items.
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else if ((!paramsRead[13] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Description) == true))) {
                        obj.SerializedDescription = this.LoadXlateString(false, false);
                        paramsRead[13] = true;
                    }
                    else if ((!paramsRead[14] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.TooltipTitle) == true))) {
                        obj.SerializedTooltipTitle = this.LoadXlateString(false, false);
                        paramsRead[14] = true;
                    }
                    else {
                        // Remaining child elements are the button's list items, with their types
                        // decided by LoadRibbonItem from the element name. Compatible ones are
                        // appended in document order.
                        EvnoTec.ZaldeLix.Customization.RibbonItem o = this.LoadRibbonItem(this.Reader.LocalName, false, true, dbMenuGroup);
                        if ((o != null)) {
                            if (o.IsCompatible) {
                                obj.Items.Add(o);
                            }
                        }
                        else {
                            this.UnknownNode(obj);
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a data-bound drop-down. Its attributes overlap a split button's but leave out
        /// command, behavior and grouping, and it reads no item children: every child other than
        /// the revision elements goes to UnknownNode.
        /// </summary>
        private RibbonDataBoundDropDown LoadRibbonDataBoundDropDown(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonDataBoundDropDown.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonDataBoundDropDown obj = new EvnoTec.ZaldeLix.Customization.RibbonDataBoundDropDown();
            // Index 0 is the Revision child, and indices 1 to 8 are the eight attributes in test
            // order. Note that KeyTip is tested last here, so its flag is 8.
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // As elsewhere, an empty Text attribute does not overwrite obj.Text.
                    if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                        obj.Text = this.Reader.Value;
                    }
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.SmallImage) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.SmallImage = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.LargeImage) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.LargeImage = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ListStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    // ListStyle reuses the split button's list style mapping, so unknown text
                    // gives IconText.
                    obj.ListStyle = this.LoadRibbonSplitButtonListStyle(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.ButtonStyle) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ButtonStyle = this.LoadRibbonButtonStyle(this.Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.KeyTip = this.Reader.Value;
                    paramsRead[8] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing drop-down returns with only its attributes applied.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a gallery control by adding DisplayMode to the common control attributes. Every
        /// attribute that is not DisplayMode is passed to LoadRibbonControlAttribute, which updates
        /// this method's flag array.
        /// </summary>
        private RibbonGalleryControl LoadRibbonGalleryControl(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonGalleryControl.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonGalleryControl obj = new EvnoTec.ZaldeLix.Customization.RibbonGalleryControl();
            // Ten flags: indices 1 to 8 are set by LoadRibbonControlAttribute, 9 marks
            // DisplayMode, and 0 marks the Revision child. Index 9 is why this array is one longer
            // than RibbonControl's.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                // DisplayMode is tested first, so LoadRibbonControlAttribute never sees it.
                // Unrecognised mode text gives GalleryDisplayMode.Window.
                if ((!paramsRead[9] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.DisplayMode) == true) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.DisplayMode = this.LoadGalleryDisplayMode(this.Reader.Value);
                    paramsRead[9] = true;
                }
                else {
                    // This call also receives namespace declarations and unknown attributes.
                    // LoadRibbonControlAttribute ignores the first and reports the second itself.
                    this.LoadRibbonControlAttribute(obj, paramsRead);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the revision children are read. A gallery has no item children in this
                    // format, so everything else goes to UnknownNode.
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a plain ribbon control. All of its attributes are handled by
        /// LoadRibbonControlAttribute, and the only children it understands are the revision
        /// elements.
        /// </summary>
        private RibbonControl LoadRibbonControl(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonControl.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonControl obj = new EvnoTec.ZaldeLix.Customization.RibbonControl();
            // Nine flags: index 0 for the Revision child and indices 1 to 8, which
            // LoadRibbonControlAttribute sets.
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                // Runs once per attribute while the reader is on that attribute. The helper
                // decides what to do with it, including skipping namespace declarations.
                this.LoadRibbonControlAttribute(obj, paramsRead);
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The first Revision element goes to SerializedRevision or
                    // CompatibilityRevision according to the file version; a second one is
                    // reported to UnknownNode.
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Handles the one attribute the reader is currently on, for RibbonControl and its
        /// subtypes, by setting the matching property and flag in the caller's array. The array
        /// must have at least nine entries. Indices 1 to 8 belong to this method, so a caller must
        /// not use them for its own fields.
        /// </summary>
        private void LoadRibbonControlAttribute(RibbonControl obj, bool[] paramsRead) {
            if (((!paramsRead[1] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                obj.ElementID = this.Reader.Value;
                paramsRead[1] = true;
            }
            else if (((!paramsRead[2] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                obj.Id = this.Reader.Value;
                paramsRead[2] = true;
            }
            else if (((!paramsRead[3] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                // Empty Text leaves the existing text in place, and the flag is set either way.
                if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                    obj.Text = this.Reader.Value;
                }
                paramsRead[3] = true;
            }
            else if (((!paramsRead[4] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.MinWidth) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                // MinWidth and MaxWidth are parsed with the invariant culture, so "12.5" always
                // reads as twelve and a half whatever the machine's locale. Text that is not a
                // number throws and stops the load.
                obj.MinWidth = double.Parse(this.Reader.Value, System.Globalization.CultureInfo.InvariantCulture);
                paramsRead[4] = true;
            }
            else if (((!paramsRead[5] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.MaxWidth) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                obj.MaxWidth = double.Parse(this.Reader.Value, System.Globalization.CultureInfo.InvariantCulture);
                paramsRead[5] = true;
            }
            else if (((!paramsRead[6] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                // KeyTip and the two image attributes are copied as raw strings, even when empty.
                obj.KeyTip = this.Reader.Value;
                paramsRead[6] = true;
            }
            else if (((!paramsRead[7] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.SmallImage) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                obj.SmallImage = this.Reader.Value;
                paramsRead[7] = true;
            }
            else if (((!paramsRead[8] 
                        && (object.ReferenceEquals(this.Reader.LocalName, this.LargeImage) == true)) 
                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                obj.LargeImage = this.Reader.Value;
                paramsRead[8] = true;
            }
            else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                this.UnknownNode(obj);
            }
        }
        /// <summary>
        /// Checks for null and the xsi type, then has LoadRibbonIdItem fill a new RibbonControlBase
        /// from its UID and Id attributes and its revision children.
        /// </summary>
        private RibbonControlBase LoadRibbonControlBase(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonControlBase.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // The generic helper returns the same instance it was given, already typed as
            // RibbonControlBase.
            return this.LoadRibbonIdItem(new EvnoTec.ZaldeLix.Customization.RibbonControlBase());
        }
        /// <summary>
        /// Same pattern as LoadRibbonControlBase, but the xsi check is against the
        /// QuickAccessToolbarStandardItem type.
        /// </summary>
        private QuickAccessToolbarStandardItem LoadQuickAccessToolbarStandardItem(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.QuickAccessToolbarStandardItem.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // The standard item takes only ElementID, Id and revisions. Any other attribute or
            // child goes to UnknownNode inside the helper.
            return this.LoadRibbonIdItem(new EvnoTec.ZaldeLix.Customization.QuickAccessToolbarStandardItem());
        }
        /// <summary>
        /// Same pattern for a panel break, which carries no fields beyond the shared ID pair and
        /// revisions.
        /// </summary>
        private RibbonPanelBreak LoadRibbonPanelBreak(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonPanelBreak.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            return this.LoadRibbonIdItem(new EvnoTec.ZaldeLix.Customization.RibbonPanelBreak());
        }
        /// <summary>
        /// Shared body for item types that carry only a UID and an Id. It fills the given object in
        /// place and returns that same instance typed as T, so callers need no cast. Flags: 0 for
        /// Revision, 1 for UID, 2 for Id.
        /// </summary>
        private T LoadRibbonIdItem<T>(T obj) where T : RibbonItem {
            bool[] paramsRead = new bool[3];
            // The caller has already done the null and xsi checks, so this loop starts directly on
            // the attributes.
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.Id = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element, the common form for these small items, returns right after
            // its attributes are read.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        // The same version rule as every other item applies: older files fill
                        // SerializedRevision, and newer ones fill CompatibilityRevision.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                        }
                        paramsRead[0] = true;
                    }
                    else if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                        // ModifiedRev is not flagged, so the last one read overwrites any earlier
                        // SerializedRevision.
                        obj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else {
                        this.UnknownNode(obj);
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads the legacy ribbon layout into dbRibbonRoot and then calls
        /// PostProcessLegacyRibbonControls. That call runs only after everything under this
        /// element, nested content sections included, has been read. If ReadNull ends the read
        /// early, post-processing is skipped as well.
        /// </summary>
        private void LoadLegacyRibbon(bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                this.Ribbon.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // Must come before the post-processing call, which works on state gathered while the
            // content is read, such as LegacyRibbonMetaDataItems.
            this.LoadLegacyRibbonContent(dbRibbonRoot);
            this.PostProcessLegacyRibbonControls();
        }
        /// <summary>
        /// Reads one legacy content element and dispatches on each child's name. It has no null or
        /// xsi check of its own, so the same code serves the outer ribbon element and any nested
        /// content section.
        /// </summary>
        private void LoadLegacyRibbonContent(RibbonRoot dbRibbonRoot) {
            // Attributes on a legacy content element are not used. Each one that is not a
            // namespace declaration is reported against the ribbon root.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbRibbonRoot);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The name is captured once because the branch tests below compare it several
                    // times while the reader stays on this element.
                    string name = this.Reader.LocalName;
                    // A child named exactly RibbonContentRoot, or starting with that name followed
                    // by a dot, is read recursively into the same dbRibbonRoot, so nested content
                    // is flattened into one root. If RibbonContentRoot held R, children named R
                    // and R.Extra would recurse, while RExtra would not.
                    if ((object.ReferenceEquals(name, this.RibbonContentRoot) == true) 
                                || name.StartsWith(this.RibbonContentRoot + ".", StringComparison.Ordinal)) {
                        this.LoadLegacyRibbonContent(dbRibbonRoot);
                    }
                    else if ((object.ReferenceEquals(name, this.RibbonPanelSourceCollection) == true)) {
                        // The element's own name is passed so the collection loader can use it for
                        // the xsi type check.
                        this.LoadLegacyRibbonPanelSourceCollection(name, false, true, dbRibbonRoot);
                    }
                    else if ((object.ReferenceEquals(name, this.RibbonTabSourceCollection) == true)) {
                        this.LoadLegacyRibbonTabSourceCollection(name, false, true, dbRibbonRoot);
                    }
                    else if ((object.ReferenceEquals(name, this.RibbonWorkspaceCollection) == true)) {
                        // Workspaces go to the customization section reached through
                        // dbRibbonRoot.MenuGroup, not to the ribbon root. Both MenuGroup and its
                        // CustomizationSection must therefore be set before a legacy load.
                        this.LoadLegacyRibbonWorkspaceCollection(name, false, true, dbRibbonRoot.MenuGroup.CustomizationSection.Workspaces);
                    }
                    else if ((name == "RibbonItemMetaDataCollection")) {
                        this.LoadLegacyRibbonItemMetaDataCollection(name, false, true, this.LegacyRibbonMetaDataItems);
                    }
                    else {
                        // Any other element name inside legacy content is reported to UnknownNode
                        // with the ribbon root as context.
                        this.UnknownNode(dbRibbonRoot);
                    }
                }
                else {
                    this.UnknownNode(dbRibbonRoot);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Reads a legacy panel source collection. The xsi check tests against the element name
        /// passed in by the caller rather than a field, and each compatible panel source is added
        /// to dbRibbonRoot.RibbonPanelSources.
        /// </summary>
        private void LoadLegacyRibbonPanelSourceCollection(string name, bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                name.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // Stray attributes are reported against the panel source collection.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbRibbonRoot.RibbonPanelSources);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.RibbonPanelSource) == true))) {
                    // The current local name is passed on with the root's menu group. With
                    // bCanNull false, elem is never null, and incompatible panel sources are read
                    // and dropped.
                    EvnoTec.ZaldeLix.Customization.RibbonPanelSource elem = this.LoadLegacyRibbonPanelSource(this.Reader.LocalName, false, true, dbRibbonRoot.MenuGroup);
                    if (elem.IsCompatible) {
                        dbRibbonRoot.RibbonPanelSources.Add(elem);
                    }
                }
                else {
                    // Any child other than a panel source is reported to UnknownNode.
                    this.UnknownNode(dbRibbonRoot.RibbonPanelSources);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Maps DefaultDisplay text by exact, case-sensitive match. Anything else, null included,
        /// gives AddToWorkspace, so "DoNotAddToWorkspace" is the only text that yields the other
        /// value.
        /// </summary>
        private DefaultDisplay LoadDefaultDisplay(string sText) {
            switch (sText) {
                case "DoNotAddToWorkspace":
                    return DefaultDisplay.DoNotAddToWorkspace;
                case "AddToWorkspace":
                    return DefaultDisplay.AddToWorkspace;
                default:
                    return DefaultDisplay.AddToWorkspace;
            }
        }
        /// <summary>
        /// Unrecognised text gives MergeOrAddTab, the same value as its own explicit case, so only
        /// AddTabOnly and MergeTabOnly change the result.
        /// </summary>
        private TabWorkspaceBehavior LoadWorkspaceBehavior(string sText) {
            switch (sText) {
                case "AddTabOnly":
                    return TabWorkspaceBehavior.AddTabOnly;
                case "MergeOrAddTab":
                    return TabWorkspaceBehavior.MergeOrAddTab;
                case "MergeTabOnly":
                    return TabWorkspaceBehavior.MergeTabOnly;
                default:
                    return TabWorkspaceBehavior.MergeOrAddTab;
            }
        }
        /// <summary>
        /// FullWithFocus maps to Full, the same value as the fallback. Only Merged and
        /// FullWithoutFocus therefore select something other than Full.
        /// </summary>
        private ContextualTabDisplayType LoadRibbonContextualTabDisplayType(string sText) {
            switch (sText) {
                case "Merged":
                    return ContextualTabDisplayType.Merged;
                case "FullWithFocus":
                    return ContextualTabDisplayType.Full;
                case "FullWithoutFocus":
                    return ContextualTabDisplayType.FullWithoutFocus;
                default:
                    return ContextualTabDisplayType.Full;
            }
        }
        /// <summary>
        /// Unrecognised text gives Default, the same as the explicit "Default" case.
        /// </summary>
        private RibbonPanelResizeStyle LoadRibbonPanelResizeStyle(string sText) {
            switch (sText) {
                case "Default":
                    return RibbonPanelResizeStyle.Default;
                case "CollapseLast":
                    return RibbonPanelResizeStyle.CollapseLast;
                case "NoCollapse":
                    return RibbonPanelResizeStyle.NoCollapse;
                default:
                    return RibbonPanelResizeStyle.Default;
            }
        }
        /// <summary>
        /// Five texts are recognised. "None" and any unrecognised text both give None, so "none" in
        /// lowercase also ends up as None.
        /// </summary>
        private RibbonRowPanelResizeStyle LoadRibbonRowPanelResizeStyle(string sText) {
            switch (sText) {
                case "DoNotResize":
                    return RibbonRowPanelResizeStyle.DoNotResize;
                case "NeverHideText":
                    return RibbonRowPanelResizeStyle.NeverHideText;
                case "NeverShrink":
                    return RibbonRowPanelResizeStyle.NeverShrink;
                case "NeverWrap":
                    return RibbonRowPanelResizeStyle.NeverWrap;
                case "None":
                    return RibbonRowPanelResizeStyle.None;
                default:
                    return RibbonRowPanelResizeStyle.None;
            }
        }
        /// <summary>
        /// Only None and DoNotResize are recognised, and everything else gives None.
        /// </summary>
        private RibbonFoldPanelResizeStyle LoadRibbonFoldPanelResizeStyle(string sText) {
            switch (sText) {
                case "None":
                    return RibbonFoldPanelResizeStyle.None;
                case "DoNotResize":
                    return RibbonFoldPanelResizeStyle.DoNotResize;
                default:
                    return RibbonFoldPanelResizeStyle.None;
            }
        }
        /// <summary>
        /// Unrecognised text, such as "large" or "Huge", falls back to Large. So an attribute with
        /// an unexpected value shows up as the largest size rather than as an error.
        /// </summary>
        private RibbonFoldPanelItemSize LoadRibbonFoldPanelItemSize(string sText) {
            switch (sText) {
                case "Small":
                    return RibbonFoldPanelItemSize.Small;
                case "Medium":
                    return RibbonFoldPanelItemSize.Medium;
                case "Large":
                    return RibbonFoldPanelItemSize.Large;
                default:
                    return RibbonFoldPanelItemSize.Large;
            }
        }
        /// <summary>
        /// Unrecognised mode text gives Window, the first case listed.
        /// </summary>
        private GalleryDisplayMode LoadGalleryDisplayMode(string sText) {
            switch (sText) {
                case "Window":
                    return GalleryDisplayMode.Window;
                case "ComboBox":
                    return GalleryDisplayMode.ComboBox;
                case "LargeButton":
                    return GalleryDisplayMode.LargeButton;
                case "StandardButton":
                    return GalleryDisplayMode.StandardButton;
                default:
                    return GalleryDisplayMode.Window;
            }
        }
        /// <summary>
        /// Unrecognised list style text gives IconText, the middle of the three styles.
        /// </summary>
        private RibbonSplitButtonListStyle LoadRibbonSplitButtonListStyle(string sText) {
            switch (sText) {
                case "Icon":
                    return RibbonSplitButtonListStyle.Icon;
                case "IconText":
                    return RibbonSplitButtonListStyle.IconText;
                case "Descriptive":
                    return RibbonSplitButtonListStyle.Descriptive;
                default:
                    return RibbonSplitButtonListStyle.IconText;
            }
        }
        /// <summary>
        /// Unrecognised behavior text gives DropDownFollow. The match is case-sensitive, so
        /// "splitfollow" in lowercase also becomes DropDownFollow.
        /// </summary>
        private RibbonSplitButtonBehavior LoadRibbonSplitButtonBehavior(string sText) {
            switch (sText) {
                case "DropDownFollow":
                    return RibbonSplitButtonBehavior.DropDownFollow;
                case "DropDownNoFollow":
                    return RibbonSplitButtonBehavior.DropDownNoFollow;
                case "SplitFollow":
                    return RibbonSplitButtonBehavior.SplitFollow;
                case "SplitNoFollow":
                    return RibbonSplitButtonBehavior.SplitNoFollow;
                case "SplitFollowStaticText":
                    return RibbonSplitButtonBehavior.SplitFollowStaticText;
                default:
                    return RibbonSplitButtonBehavior.DropDownFollow;
            }
        }
    }
}
