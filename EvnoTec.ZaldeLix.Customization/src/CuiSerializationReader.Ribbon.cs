/*
 * Reads the ribbon part of a customization XML document into Panel, ToolPanelRef, RibbonRoot,
 * panel source and ribbon item objects, one method per element kind, all sharing the same Reader.
 * LoadRibbonRoot dispatches to the collection loaders, and LoadRibbonPanelSourceCollection loads
 * each panel source. LoadRibbonPanelSource offers every child it does not itself recognize to
 * LoadRibbonItem, which picks a loader by element name and can recurse back into
 * LoadRibbonPanelSource. Each loader takes the same steps in the same order: optional null check,
 * optional xsi:type check, attributes, an early return for an empty element, then child elements
 * up to and including the end tag. Revision elements are routed by CUIParser.CurrentFileVersion,
 * and the FirstImageControlInPanelFinded field is cleared when a panel source's content starts, so
 * that LoadRibbonItem can mark one control per panel.
 */
namespace EvnoTec.ZaldeLix.Customization {
    using System;
    using System.Xml;
    
    
    internal partial class CuiSerializationReader : XmlSerializationDataMgd {
        /// <summary>
        /// Builds a new Panel from the element the reader is on and leaves the reader just after
        /// that element. ReadNull is consulted only when bCanNull is true. When bCheckXsi is true,
        /// an explicit xsi:type whose name is not this.Panel throws, while an element without
        /// xsi:type passes. Each paramsRead slot records that one field has been read, so a second
        /// occurrence of a guarded child goes to UnknownNode instead of overwriting the first.
        /// </summary>
        private Panel LoadPanel(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (bCheckXsi) {
                xsiType = this.GetXsiType();
                // ReferenceEquals on strings matches only the very same string object, so
                // this.Panel and the other name fields must be the same instances the reader hands
                // back for those names; equal text held in a different string object would not
                // match.
                if (((xsiType != null) 
                            && (object.ReferenceEquals(xsiType.Name, this.Panel) == false))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            global::EvnoTec.ZaldeLix.Customization.Panel obj = new global::EvnoTec.ZaldeLix.Customization.Panel();
            // Slot 7 guards the UIDName attribute, and slots 0 to 6 guard the child elements, with
            // slots 4 and 5 taking the first and the second ToolPanelRef.
            bool[] paramsRead = new bool[8];
            // Visits every attribute of the element. Only UIDName in the this.Item namespace is
            // read, and xmlns declarations are passed over without being reported.
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[7] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[7] = true;
                }
                else {
                    // Any other attribute, such as UIDName in a different namespace, is reported
                    // through UnknownNode with the panel as the owning object.
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(obj);
                    }
                }
            }
            // Returns from the last attribute to the element node, because IsEmptyElement and
            // ReadStartElement both need the reader positioned on the element itself.
            this.Reader.MoveToElement();
            // A self-closing element has no children and no end tag to consume, so Skip moves past
            // it and the panel keeps only its attribute values.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return obj;
            }
            // Consumes the start tag. MoveToContent then skips whitespace, comments and processing
            // instructions, so the loop below starts on an element or on the end tag.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Runs until the panel's own end tag. Each branch has to move the reader past the
            // current node, or the loop never ends. A text node placed directly inside the panel
            // is not an element, so it goes to UnknownNode.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        // The file version decides where the first Revision goes: a file older
                        // than PostRioFileVer stores it as SerializedRevision, a newer one as
                        // CompatibilityRevision. In an older file that has both Revision and
                        // ModifiedRev, both elements write SerializedRevision, and whichever of
                        // the two comes later wins.
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        // ModifiedRev has no paramsRead slot, so every occurrence loads a revision
                        // and replaces SerializedRevision. In a file at or above PostRioFileVer,
                        // it is the only child that sets SerializedRevision here.
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if ((!paramsRead[1] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.LocalName) == true))) {
                                // Only the first LocalName child is read, with its xsi:type
                                // checked. A second LocalName reaches UnknownNode because slot 1
                                // is already set.
                                obj.SerializedName = this.LoadXlateString(false, true);
                                paramsRead[1] = true;
                            }
                            else {
                                // Alias children are not guarded, so each one appends its text to
                                // Aliases; three Alias children give three entries in document
                                // order. ReadElementString also moves the reader past the Alias
                                // end tag.
                                if ((object.ReferenceEquals(this.Reader.LocalName, this.Alias) == true)) {
                                    obj.Aliases.Add(this.Reader.ReadElementString());
                                }
                                else {
                                    if ((!paramsRead[6] 
                                                && (object.ReferenceEquals(this.Reader.LocalName, this.Description) == true))) {
                                        obj.SerializedDescription = this.LoadXlateString(false, true);
                                        paramsRead[6] = true;
                                    }
                                    else {
                                        if ((!paramsRead[2] 
                                                    && (object.ReferenceEquals(this.Reader.LocalName, this.SmallImage) == true))) {
                                            // SmallImage and LargeImage each accept a single
                                            // occurrence through ReadImage, and a repeat of either
                                            // goes to UnknownNode.
                                            obj.SmallImage = this.ReadImage(false, true);
                                            paramsRead[2] = true;
                                        }
                                        else {
                                            if ((!paramsRead[3] 
                                                        && (object.ReferenceEquals(this.Reader.LocalName, this.LargeImage) == true))) {
                                                obj.LargeImage = this.ReadImage(false, true);
                                                paramsRead[3] = true;
                                            }
                                            else {
                                                // Both ToolPanelRef branches test the same element
                                                // name, so position decides the role. The first
                                                // ToolPanelRef sets slot 4 and becomes UpperPanel.
                                                // The second fails this test and becomes LowerPanel.
                                                // A third matches neither branch and goes to
                                                // UnknownNode.
                                                if ((!paramsRead[4] 
                                                            && (object.ReferenceEquals(this.Reader.LocalName, this.ToolPanelRef) == true))) {
                                                    obj.UpperPanel = this.LoadPanelRef(false, true);
                                                    paramsRead[4] = true;
                                                }
                                                else {
                                                    if ((!paramsRead[5] 
                                                                && (object.ReferenceEquals(this.Reader.LocalName, this.ToolPanelRef) == true))) {
                                                        obj.LowerPanel = this.LoadPanelRef(false, true);
                                                        paramsRead[5] = true;
                                                    }
                                                    else {
                                                        // Reached by any element whose name matches none of
                                                        // the tests above, or whose slot is already set.
                                                        this.UnknownNode(obj);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            // Called on this rather than on Reader. It consumes the panel's end tag, so the caller
            // resumes at the next sibling.
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Reads a ToolPanelRef element in the same steps LoadPanel uses for a panel. Its only
        /// recognized attribute is UIDName, stored as PanelReference, and its only recognized
        /// children are Revision and ModifiedRev. LoadPanel calls it with bCanNull false and
        /// bCheckXsi true, so ReadNull is never consulted on that path, and a mismatched xsi:type
        /// throws.
        /// </summary>
        private ToolPanelRef LoadPanelRef(bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (bCheckXsi) {
                xsiType = this.GetXsiType();
                if (((xsiType != null) 
                            && (object.ReferenceEquals(xsiType.Name, this.ToolPanelRef) == false))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            global::EvnoTec.ZaldeLix.Customization.ToolPanelRef obj = new global::EvnoTec.ZaldeLix.Customization.ToolPanelRef();
            // Slot 1 guards the UIDName attribute and slot 0 guards the Revision child.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.PanelReference = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                        this.UnknownNode(obj);
                    }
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
                    // Uses the same version routing as LoadPanel. For example, with a version
                    // below PostRioFileVer, a Revision child followed by a ModifiedRev child both
                    // land in SerializedRevision, and the ModifiedRev value is the one kept.
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            // Every other child, including a second Revision, is reported through
                            // UnknownNode.
                            this.UnknownNode(obj);
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                // After each child, MoveToContent skips whitespace between siblings, so the loop
                // test sees the next element or the end tag.
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return obj;
        }
        /// <summary>
        /// Fills the RibbonRoot supplied by the caller instead of creating one. A null or empty
        /// element therefore leaves obj unchanged, and the method returns nothing. The xsi:type
        /// test goes through IsNotA on the RibbonRoot name, and GetXsiType is called a second time
        /// only to build the exception.
        /// </summary>
        private void LoadRibbonRoot(bool bCanNull, bool bCheckXsi, RibbonRoot obj) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                this.RibbonRoot.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // This element has no recognized attributes, so every attribute except an xmlns
            // declaration is reported through UnknownNode against the root.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(obj);
                }
            }
            this.Reader.MoveToElement();
            // An empty root element loads no collections and leaves whatever the root already
            // holds.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Child collections have no paramsRead guards, so a collection element that appears
            // twice is loaded twice into the same root. For panel sources, the second set of
            // sources is appended after the first.
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonPanelSourceCollection) == true)) {
                        this.LoadRibbonPanelSourceCollection(false, true, obj);
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonTabSourceCollection) == true)) {
                            // LoadRibbonTabSourceCollection and LoadRibbonTabSelectors also
                            // receive obj directly, and nothing they return is used here.
                            this.LoadRibbonTabSourceCollection(false, true, obj);
                        }
                        else {
                            if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonTabSelectors) == true)) {
                                this.LoadRibbonTabSelectors(false, true, obj);
                            }
                            else {
                                this.UnknownNode(obj);
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(obj);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Loads the panel sources of one collection element straight into
        /// dbRibbonRoot.RibbonPanelSources. Unknown attributes and children are reported against
        /// that collection object rather than the root.
        /// </summary>
        private void LoadRibbonPanelSourceCollection(bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            if ((bCheckXsi && 
                this.RibbonPanelSourceCollection.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(dbRibbonRoot.RibbonPanelSources);
                }
            }
            this.Reader.MoveToElement();
            // An empty collection element adds nothing and leaves the existing entries in
            // RibbonPanelSources untouched.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((object.ReferenceEquals(this.Reader.LocalName, this.RibbonPanelSource) == true)) {
                        // The root's MenuGroup is handed down, so LoadRibbonItem and every item
                        // loader under this source receive it.
                        EvnoTec.ZaldeLix.Customization.RibbonPanelSource elem = this.LoadRibbonPanelSource(false, true, dbRibbonRoot.MenuGroup);
                        // An incompatible source is still read through its end tag, which keeps
                        // the reader in step, but it is not added. For example, with sources A
                        // (compatible), B (not compatible) and C (compatible), the collection
                        // gains A and C.
                        if (elem.IsCompatible) {
                            dbRibbonRoot.RibbonPanelSources.Add(elem);
                        }
                    }
                    else {
                        this.UnknownNode(dbRibbonRoot.RibbonPanelSources);
                    }
                }
                else {
                    this.UnknownNode(dbRibbonRoot.RibbonPanelSources);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
        }
        /// <summary>
        /// Builds one RibbonPanelSource. It is reached from the collection loader and, for a nested
        /// panel source, from LoadRibbonItem. Attributes set the id, the editor visibility flag,
        /// the text and the key tip. Unrecognized child elements are tried as ribbon items, and
        /// dbMenuGroup is passed on to them.
        /// </summary>
        private RibbonPanelSource LoadRibbonPanelSource(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonPanelSource.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonPanelSource dbRibbonPanelSource = new EvnoTec.ZaldeLix.Customization.RibbonPanelSource();
            // Slot 0 guards the Revision child, and slots 1 to 4 guard the UIDName,
            // HiddenInEditor, Text and KeyTip attributes.
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    dbRibbonPanelSource.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.HiddenInEditor) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        // The value is lowercased before XmlConvert.ToBoolean, so True and TRUE
                        // are accepted along with true, false, 1 and 0. Any other text makes
                        // ToBoolean throw a FormatException, which propagates out of this method.
                        dbRibbonPanelSource.IsHiddenInEditor = System.Xml.XmlConvert.ToBoolean(this.Reader.Value.ToLower());
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            // An empty Text value is ignored, leaving Text as the new object
                            // already had it, but slot 3 is still marked as read.
                            if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                                dbRibbonPanelSource.Text = this.Reader.Value;
                            }
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                dbRibbonPanelSource.KeyTip = this.Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(dbRibbonPanelSource);
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty panel source returns before the flag below is cleared, so it carries only
            // its attribute values and has no items.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return dbRibbonPanelSource;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Cleared before the children are read, so that LoadRibbonItem marks the first of its
            // listed control kinds within this panel source. It is a single field on the reader
            // rather than one per panel, and the content of each panel source clears it on entry.
            this.FirstImageControlInPanelFinded = false;
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            dbRibbonPanelSource.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            dbRibbonPanelSource.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            dbRibbonPanelSource.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if ((object.ReferenceEquals(this.Reader.LocalName, this.Alias) == true)) {
                                dbRibbonPanelSource.Aliases.Add(this.Reader.ReadElementString());
                            }
                            else {
                                // Unlike in LoadPanel, LocalName here is not guarded and is read
                                // without an xsi:type check, so each occurrence replaces
                                // SerializedName and the last one wins.
                                if ((object.ReferenceEquals(this.Reader.LocalName, this.LocalName) == true)) {
                                    dbRibbonPanelSource.SerializedName = this.LoadXlateString(false, false);
                                }
                                else {
                                    // The launcher object already exists on the panel source and
                                    // is filled in place. bCanNull and bCheckXsi are both false,
                                    // so neither the null check nor the xsi:type check runs.
                                    if ((object.ReferenceEquals(this.Reader.LocalName, this.DialogBoxLauncher) == true)) {
                                        this.LoadRibbonDialogBoxLauncher(dbRibbonPanelSource.DialogBoxLauncher, false, false);
                                    }
                                    else {
                                        // Every remaining element name is offered to
                                        // LoadRibbonItem. It returns null when the name matches no
                                        // item type, and only then is the element reported as
                                        // unknown. An item whose IsCompatible is false has still
                                        // been read through its end tag; it is simply not added.
                                        EvnoTec.ZaldeLix.Customization.RibbonItem o = this.LoadRibbonItem(this.Reader.LocalName, false, true, dbMenuGroup);
                                        if ((o != null)) {
                                            if (o.IsCompatible) {
                                                dbRibbonPanelSource.Items.Add(((EvnoTec.ZaldeLix.Customization.RibbonItem)(o)));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(dbRibbonPanelSource);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(dbRibbonPanelSource);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return dbRibbonPanelSource;
        }
        /// <summary>
        /// Fills an existing RibbonDialogBoxLauncher in place. Unlike the other loaders, it takes
        /// the target object first and the two flags after it. Its attributes set ElementID,
        /// CommandID, KeyTip and CommandType, and its only recognized children are the revision
        /// elements.
        /// </summary>
        private void LoadRibbonDialogBoxLauncher(RibbonDialogBoxLauncher obj, bool bCanNull, bool bCheckXsi) {
            if ((bCanNull && this.ReadNull())) {
                return;
            }
            System.Xml.XmlQualifiedName xsiType;
            if (bCheckXsi) {
                xsiType = this.GetXsiType();
                if (this.DialogBoxLauncher.IsNotA(xsiType)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            bool[] paramsRead = new bool[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    obj.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.CommandId) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        obj.CommandID = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            obj.KeyTip = this.Reader.Value;
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.CommandType) == true)) 
                                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                // LoadCommandType accepts only three exact spellings. A misspelled
                                // or lower-case CommandType throws, and the exception propagates
                                // out of this method.
                                obj.CommandType = this.LoadCommandType(this.Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(obj);
                                }
                            }
                        }
                    }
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
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            obj.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            obj.SerializedRevision = this.LoadRevision(false, true);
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
        }
        /// <summary>
        /// Maps CommandType attribute text to HolderCommandType by exact, case-sensitive
        /// comparison. For example, macro or MACRO does not match Macro, so either one ends in the
        /// exception from CreateUnknownConstantException. LoadRibbonButtonStyle and
        /// LoadRibbonSeparatorStyle, by contrast, fall back to a default value.
        /// </summary>
        private HolderCommandType LoadCommandType(string sText) {
            if ((sText == "Undetermined")) {
                return HolderCommandType.Undetermined;
            }
            else {
                if ((sText == "Macro")) {
                    return HolderCommandType.Macro;
                }
                else {
                    if ((sText == "RibbonCommand")) {
                        return HolderCommandType.RibbonCommand;
                    }
                    else {
                        throw this.CreateUnknownConstantException(sText, typeof(EvnoTec.ZaldeLix.Customization.HolderCommandType));
                    }
                }
            }
        }
        /// <summary>
        /// Chooses an item loader by comparing nodename with the known element names, then marks
        /// the first of the listed control kinds in the current panel. These comparisons use string
        /// ==, so they match by value, unlike the reference checks inside the loaders. A name that
        /// matches no type returns null without moving the reader, which leaves the caller to
        /// report the element. Each loader consumes its whole element.
        /// </summary>
        private RibbonItem LoadRibbonItem(string nodename, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            EvnoTec.ZaldeLix.Customization.RibbonItem dbRibbonItem = null;
            // A panel source can appear as an item of another panel source. In that case the call
            // recurses into LoadRibbonPanelSource with the same MenuGroup.
            if ((nodename == this.RibbonPanelSource)) {
                dbRibbonItem = this.LoadRibbonPanelSource(bCanNull, bCheckXsi, dbMenuGroup);
            }
            else {
                if ((nodename == this.RibbonButton)) {
                    dbRibbonItem = this.LoadRibbonButton(bCanNull, bCheckXsi, dbMenuGroup);
                }
                else {
                    if ((nodename == this.RibbonCommandButton)) {
                        dbRibbonItem = this.LoadRibbonCommandButton(bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    else {
                        if ((nodename == this.RibbonToggleButton)) {
                            dbRibbonItem = this.LoadRibbonToggleButton(bCanNull, bCheckXsi, dbMenuGroup);
                        }
                        else {
                            if ((nodename == this.RibbonSeparator)) {
                                dbRibbonItem = this.LoadRibbonSeparator(bCanNull, bCheckXsi, dbMenuGroup);
                            }
                            else {
                                if ((nodename == this.RibbonGalleryControl)) {
                                    dbRibbonItem = this.LoadRibbonGalleryControl(bCanNull, bCheckXsi, dbMenuGroup);
                                }
                                else {
                                    if ((nodename == this.RibbonControl)) {
                                        dbRibbonItem = this.LoadRibbonControl(bCanNull, bCheckXsi, dbMenuGroup);
                                    }
                                    else {
                                        if ((nodename == this.RibbonRow)) {
                                            dbRibbonItem = this.LoadRibbonRow(bCanNull, bCheckXsi, dbMenuGroup);
                                        }
                                        else {
                                            if ((nodename == this.RibbonRowPanel)) {
                                                dbRibbonItem = this.LoadRibbonRowPanel(bCanNull, bCheckXsi, dbMenuGroup);
                                            }
                                            else {
                                                if ((nodename == this.RibbonFoldPanel)) {
                                                    dbRibbonItem = this.LoadRibbonFoldPanel(bCanNull, bCheckXsi, dbMenuGroup);
                                                }
                                                else {
                                                    if ((nodename == this.RibbonSplitButton)) {
                                                        dbRibbonItem = this.LoadRibbonSplitButton(bCanNull, bCheckXsi, dbMenuGroup);
                                                    }
                                                    else {
                                                        if ((nodename == this.RibbonDataBoundDropDown)) {
                                                            dbRibbonItem = this.LoadRibbonDataBoundDropDown(bCanNull, bCheckXsi, dbMenuGroup);
                                                        }
                                                        else {
                                                            if ((nodename == this.RibbonPanelBreak)) {
                                                                dbRibbonItem = this.LoadRibbonPanelBreak(bCanNull, bCheckXsi, dbMenuGroup);
                                                            }
                                                            else {
                                                                if ((nodename == this.QuickAccessToolbarStandardItem)) {
                                                                    dbRibbonItem = this.LoadQuickAccessToolbarStandardItem(bCanNull, bCheckXsi, dbMenuGroup);
                                                                }
                                                                else {
                                                                    if ((nodename == this.RibbonControlBase)) {
                                                                        dbRibbonItem = this.LoadRibbonControlBase(bCanNull, bCheckXsi, dbMenuGroup);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Only the seven kinds named below take part. Separators, rows, row panels, fold
            // panels, panel breaks, nested panel sources, quick access items and RibbonControlBase
            // neither get the mark nor set the flag. For example, with children RibbonSeparator,
            // RibbonButton and RibbonToggleButton, the button gets IsFirstImageControlInPanel and
            // the toggle button does not, because the flag is set by then.
            if ((this.FirstImageControlInPanelFinded == false)) {
                if ((((((((nodename == this.RibbonButton) 
                            || (nodename == this.RibbonCommandButton)) 
                            || (nodename == this.RibbonToggleButton)) 
                            || (nodename == this.RibbonGalleryControl)) 
                            || (nodename == this.RibbonControl)) 
                            || (nodename == this.RibbonSplitButton)) 
                            || (nodename == this.RibbonDataBoundDropDown))) {
                    // The flag stays set until the content of the next panel source clears it.
                    dbRibbonItem.IsFirstImageControlInPanel = true;
                    this.FirstImageControlInPanelFinded = true;
                }
            }
            return dbRibbonItem;
        }
        /// <summary>
        /// Builds a RibbonButton from its UIDName, Id, Text, ButtonStyle and KeyTip attributes, all
        /// taken from the this.Item namespace, and from its Revision, ModifiedRev and GroupName
        /// children.
        /// </summary>
        private RibbonButton LoadRibbonButton(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonButton.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonButton dbRibbonButton = new EvnoTec.ZaldeLix.Customization.RibbonButton();
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    dbRibbonButton.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        dbRibbonButton.Id = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                                dbRibbonButton.Text = this.Reader.Value;
                            }
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.ButtonStyle) == true)) 
                                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                // LoadRibbonButtonStyle never throws: any unrecognized style
                                // becomes LargeWithText.
                                dbRibbonButton.ButtonStyle = this.LoadRibbonButtonStyle(this.Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if (((!paramsRead[5] 
                                            && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                    dbRibbonButton.KeyTip = this.Reader.Value;
                                    paramsRead[5] = true;
                                }
                                else {
                                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                        this.UnknownNode(dbRibbonButton);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return dbRibbonButton;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            dbRibbonButton.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            dbRibbonButton.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            dbRibbonButton.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            // GroupName is not guarded, so the last GroupName child decides
                            // SerializedGroupName.
                            if ((object.ReferenceEquals(this.Reader.LocalName, this.GroupName) == true)) {
                                dbRibbonButton.SerializedGroupName = this.LoadXlateString(false, false);
                            }
                            else {
                                this.UnknownNode(dbRibbonButton);
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(dbRibbonButton);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return dbRibbonButton;
        }
        /// <summary>
        /// Maps ButtonStyle text to RibbonButtonStyle by exact, case-sensitive match, with
        /// LargeWithText as the default. For example, SmallWithText gives SmallWithText, but
        /// smallwithtext, an empty string or null all give LargeWithText. The result for unknown
        /// text therefore cannot be told apart from an explicit LargeWithText.
        /// </summary>
        private EvnoTec.ZaldeLix.Customization.RibbonButtonStyle LoadRibbonButtonStyle(string sText) {
            if ((sText == "LargeWithText")) {
                return RibbonButtonStyle.LargeWithText;
            }
            else {
                if ((sText == "LargeWithHorizontalText")) {
                    return RibbonButtonStyle.LargeWithHorizontalText;
                }
                else {
                    if ((sText == "SmallWithText")) {
                        return RibbonButtonStyle.SmallWithText;
                    }
                    else {
                        if ((sText == "SmallWithoutText")) {
                            return RibbonButtonStyle.SmallWithoutText;
                        }
                        else {
                            if ((sText == "LargeWithoutText")) {
                                return RibbonButtonStyle.LargeWithoutText;
                            }
                            else {
                                return RibbonButtonStyle.LargeWithText;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a command button in the same way LoadRibbonButton reads a button. It also reads
        /// the MenuMacroIDName attribute, stored as MacroID, and a TooltipTitle child.
        /// </summary>
        private RibbonCommandButton LoadRibbonCommandButton(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonCommandButton.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonCommandButton dbRibbonCommandButton = new EvnoTec.ZaldeLix.Customization.RibbonCommandButton();
            bool[] paramsRead = new bool[12];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    dbRibbonCommandButton.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        dbRibbonCommandButton.Id = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                                dbRibbonCommandButton.Text = this.Reader.Value;
                            }
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.MenuMacroIDName) == true)) 
                                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                dbRibbonCommandButton.MacroID = this.Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if (((!paramsRead[5] 
                                            && (object.ReferenceEquals(this.Reader.LocalName, this.ButtonStyle) == true)) 
                                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                    dbRibbonCommandButton.ButtonStyle = this.LoadRibbonButtonStyle(this.Reader.Value);
                                    paramsRead[5] = true;
                                }
                                else {
                                    if (((!paramsRead[6] 
                                                && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                        dbRibbonCommandButton.KeyTip = this.Reader.Value;
                                        paramsRead[6] = true;
                                    }
                                    else {
                                        if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                            this.UnknownNode(dbRibbonCommandButton);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return dbRibbonCommandButton;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            dbRibbonCommandButton.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            dbRibbonCommandButton.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            dbRibbonCommandButton.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            if ((object.ReferenceEquals(this.Reader.LocalName, this.GroupName) == true)) {
                                dbRibbonCommandButton.SerializedGroupName = this.LoadXlateString(false, false);
                            }
                            else {
                                // TooltipTitle, like GroupName above, is not guarded and is read
                                // without an xsi:type check, so a repeat replaces the earlier
                                // value.
                                if ((object.ReferenceEquals(this.Reader.LocalName, this.TooltipTitle) == true)) {
                                    dbRibbonCommandButton.SerializedTooltipTitle = this.LoadXlateString(false, false);
                                }
                                else {
                                    this.UnknownNode(dbRibbonCommandButton);
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(dbRibbonCommandButton);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return dbRibbonCommandButton;
        }
        /// <summary>
        /// Takes the same attributes as LoadRibbonButton, but its only recognized children are
        /// Revision and ModifiedRev, so a GroupName child here is reported through UnknownNode.
        /// </summary>
        private RibbonToggleButton LoadRibbonToggleButton(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonToggleButton.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonToggleButton dbRibbonToggleButton = new EvnoTec.ZaldeLix.Customization.RibbonToggleButton();
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    dbRibbonToggleButton.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        dbRibbonToggleButton.Id = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.Text) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            if ((string.IsNullOrEmpty(this.Reader.Value) == false)) {
                                dbRibbonToggleButton.Text = this.Reader.Value;
                            }
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4] 
                                        && (object.ReferenceEquals(this.Reader.LocalName, this.ButtonStyle) == true)) 
                                        && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                dbRibbonToggleButton.ButtonStyle = this.LoadRibbonButtonStyle(this.Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if (((!paramsRead[5] 
                                            && (object.ReferenceEquals(this.Reader.LocalName, this.KeyTip) == true)) 
                                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                                    dbRibbonToggleButton.KeyTip = this.Reader.Value;
                                    paramsRead[5] = true;
                                }
                                else {
                                    if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                        this.UnknownNode(dbRibbonToggleButton);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return dbRibbonToggleButton;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            dbRibbonToggleButton.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            dbRibbonToggleButton.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            dbRibbonToggleButton.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            this.UnknownNode(dbRibbonToggleButton);
                        }
                    }
                }
                else {
                    this.UnknownNode(dbRibbonToggleButton);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return dbRibbonToggleButton;
        }
        /// <summary>
        /// Reads a separator's UIDName, Id and SeparatorStyle attributes and its revision children.
        /// Text and KeyTip are not recognized for separators, so those attributes go to
        /// UnknownNode.
        /// </summary>
        private RibbonSeparator LoadRibbonSeparator(bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((bCanNull && this.ReadNull())) {
                return null;
            }
            if ((bCheckXsi && 
                this.RibbonSeparator.IsNotA(this.GetXsiType()))) {
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            EvnoTec.ZaldeLix.Customization.RibbonSeparator dbRibbonSeparator = new EvnoTec.ZaldeLix.Customization.RibbonSeparator();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] 
                            && (object.ReferenceEquals(this.Reader.LocalName, this.UIDName) == true)) 
                            && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                    dbRibbonSeparator.ElementID = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Id) == true)) 
                                && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                        dbRibbonSeparator.Id = this.Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if (((!paramsRead[3] 
                                    && (object.ReferenceEquals(this.Reader.LocalName, this.SeparatorStyle) == true)) 
                                    && (object.ReferenceEquals(this.Reader.NamespaceURI, this.Item) == true))) {
                            // The style text is matched case-insensitively, so spacer and SPACER
                            // both give Spacer.
                            dbRibbonSeparator.SeparatorStyle = this.LoadRibbonSeparatorStyle(this.Reader.Value);
                            paramsRead[3] = true;
                        }
                        else {
                            if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                this.UnknownNode(dbRibbonSeparator);
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return dbRibbonSeparator;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            while ((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && (object.ReferenceEquals(this.Reader.LocalName, this.Revision) == true))) {
                        if ((EvnoTec.ZaldeLix.Customization.CUIParser.CurrentFileVersion < 
                                PostRioFileVer)) {
                            dbRibbonSeparator.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            dbRibbonSeparator.CompatibilityRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if ((object.ReferenceEquals(this.Reader.LocalName, this.ModifiedRev) == true)) {
                            dbRibbonSeparator.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else {
                            this.UnknownNode(dbRibbonSeparator);
                        }
                    }
                }
                else {
                    this.UnknownNode(dbRibbonSeparator);
                }
                this.Reader.MoveToContent();
            }
            this.ReadEndElement();
            return dbRibbonSeparator;
        }
        /// <summary>
        /// Compares with ignoreCase set to true, so letter case does not matter. Any other text,
        /// including an empty value, falls back to Line. string.Compare orders null before every
        /// string, so a null sText also yields Line.
        /// </summary>
        private RibbonSeparatorStyle LoadRibbonSeparatorStyle(string sText) {
            if ((string.Compare(sText, "Line", true) == 0)) {
                return RibbonSeparatorStyle.Line;
            }
            if ((string.Compare(sText, "Spacer", true) == 0)) {
                return RibbonSeparatorStyle.Spacer;
            }
            return RibbonSeparatorStyle.Line;
        }
    }
}
