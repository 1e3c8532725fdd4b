/*
 * Reads the toolbar, quick-properties and screen-menu sections of a customization XML document,
 * building the in-memory objects and adding them to collections. Each Load method expects the
 * reader on an element start tag: it optionally honours xsi:nil and checks xsi:type, copies the
 * attributes it knows into fields, then walks the child elements and sends each one by local name
 * to a field, a nested Load call or UnknownNode. A paramsRead array in most methods lets a
 * single-valued field be taken from its first occurrence, so repeats fall through to later
 * branches. Objects are added to a collection only when their IsCompatible flag is true. How a
 * Revision child is stored depends on comparing the static CUIParser.CurrentFileVersion with
 * PostRioFileVer, so that version must be set before these methods run.
 */
namespace EvnoTec.ZaldeLix.Customization {
    using System;


    internal partial class CuiSerializationReader : XmlSerializationDataMgd {
        /// <summary>
        /// Fills the collection the caller passes in and returns nothing. Each Toolbar child is
        /// read with LoadToolbar and added only if compatible. Any other child goes to UnknownNode
        /// with obj as the owner. On return the reader has moved past this element, whether it was
        /// empty or had an end tag.
        /// </summary>
        private void LoadToolbarRoot(bool bCanNull, bool bCheckXsi, ToolbarCollection obj) { 
            // ReadNull is only called when bCanNull is true, because && stops early. A null
            // element leaves obj exactly as it was passed in.
            if (((bCanNull && this.ReadNull()) == true)) { 
                return;
            }
            // A missing xsi:type passes this check. A present one whose Name differs from
            // ToolbarRoot throws before any attribute is read.
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.ToolbarRoot) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // The root element defines no attributes of its own. Every attribute that is not a
            // namespace declaration, by name or by the xmlns namespace URI, is reported to
            // UnknownNode.
            while (base.Reader.MoveToNextAttribute()) {
                if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(obj, null);
                }
            }
            // The attribute loop leaves the reader on the last attribute. Moving back to the
            // element is needed before IsEmptyElement and ReadStartElement, which only work from
            // the element node.
            base.Reader.MoveToElement();
            // An element written as a single self-closing tag has no end tag. Skip consumes it in
            // one step, and ReadEndElement would fail on it.
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                // MoveToContent at the end of each pass steps over whitespace, comments and
                // processing instructions. Each branch must move the reader past the current node,
                // or this loop would not end.
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if ((base.Reader.LocalName == this.Toolbar)) { 
                            // bCanNull is false, so xsi:nil is not honoured for individual
                            // toolbars, but their xsi:type is still checked.
                            Toolbar o = this.LoadToolbar(false, true);
                            // An incompatible toolbar has still been read in full, so the reader
                            // is past it. It is only left out of the collection.
                            if ((o.IsCompatible == true)) { 
                                obj.Add(o);
                            }
                        }
                        else { 
                            this.UnknownNode(obj, null);
                        }
                    }
                    else { 
                        this.UnknownNode(obj, null);
                    }
                    base.Reader.MoveToContent();
                }
                // Closes this element's end tag, which the loop stopped on.
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
        }
        
        /// <summary>
        /// Same shape as LoadToolbarRoot, but it reads ObjectType entries into an
        /// ObjectTypeCollection. One method serves both quick-properties and rollover-tooltip
        /// sections, which differ only by the collection's IsRooloverTooltip flag. Each kept entry
        /// is adjusted before it is added.
        /// </summary>
        private void LoadQuickPropertiesRoot(bool bCanNull, bool bCheckXsi, ObjectTypeCollection obj) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return;
            }
            // Either QuickPropertiesRoot or RolloverTooltipRoot is accepted as the xsi:type name.
            // Any other present name throws.
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && (((this.GetXsiType().Name == this.QuickPropertiesRoot) 
                        || (this.GetXsiType().Name == this.RolloverTooltipRoot)) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            // As in the toolbar root, no root attributes are recognised.
            while (base.Reader.MoveToNextAttribute()) {
                if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(obj, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if ((base.Reader.LocalName == this.QuickObjectType)) {
                            ObjectType o = this.LoadQuickObjectType(false, true);
                            if ((o.IsCompatible == true)) {
                                // For a tooltip collection the flag is pushed down to the object
                                // type and to each entry of its SubtypeList. Subtypes nested below
                                // those subtypes are not touched by this loop.
                                if ((obj.IsRooloverTooltip == true)) {
                                    o.IsTooltip = true;
                                    foreach (ObjectSubtype item in o.SubtypeList) {
                                        item.IsTooltip = true;
                                    }
                                }
                                // Entries read without an ElementID get their Parent set to the
                                // collection's Owner. They also get a string id issued from the
                                // UIDTable of their CustomizationSection. Entries that do have an
                                // ElementID are added unchanged.
                                if (o.ElementID == null) {
                                    o.Parent = obj.Owner;
                                    // IssueStringID receives the display-name object itself. The
                                    // id it returns is written back into that same object's UID.
                                    o.SerializedDisplayName.UID = o.CustomizationSection.UIDTable.IssueStringID(o.SerializedDisplayName);
                                }
                                obj.Add(o);
                            }
                        }
                        else { 
                            this.UnknownNode(obj, null);
                        }
                    }
                    else { 
                        this.UnknownNode(obj, null);
                    }
                    // Steps past whitespace and similar nodes so the loop test sees the next
                    // element or the closing tag.
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
        }
        
        /// <summary>
        /// Reads one quick-properties object type. It returns a plain ObjectType, or an
        /// ObjectSubtype when a SubtypeGUID attribute is present. It calls itself for entries
        /// inside a Subtypes child, so subtypes are read with the same rules as their parent.
        /// </summary>
        private ObjectType LoadQuickObjectType(bool bCanNull, bool bCheckXsi) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.QuickObjectType) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            // Starts as a plain ObjectType. The attribute scan may replace it before any child
            // element is read.
            ObjectType o = new ObjectType();
            // Caches the property collection of the current o. It must be refreshed whenever o is
            // replaced, or properties would be loaded into the discarded object.
            PropertyCollection objCollectionTemp = o.PropCollection;

            // Flag indexes: 0 SubtypeGUID, 1 HasSubtypes, 2 ModifiedRev, 3 QuickClassName, 4
            // QuickProperties, 5 Subtypes, 6 CustomType, 7 LocalName. Once a flag is set, a
            // repeated child of that name reaches the final UnknownNode branch.
            bool[] paramsRead = new bool[8];
            bool hasSubtypes = false;
            while (base.Reader.MoveToNextAttribute()) {
                // Attributes are matched on both local name and the Item namespace URI. Child
                // elements further down are matched on local name only.
                if (((paramsRead[0] == false) 
                            && ((base.Reader.LocalName == this.SubtypeGUID) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // Swaps o for a fresh ObjectSubtype and re-points objCollectionTemp to match.
                    // Anything set on the earlier o from attributes read before this one stays on
                    // that earlier object, so attribute order affects the result.
                    o = new ObjectSubtype();
                    objCollectionTemp = o.PropCollection;
                    // s is non-null here because o was created as an ObjectSubtype on the line
                    // above. The GUID is stored as the raw attribute text.
                    ObjectSubtype s = o as ObjectSubtype;
                    if ((s != null)) {
                        s.GUID = base.Reader.Value;
                    }
                    paramsRead[0] = true;
                }
                if (((paramsRead[1] == false) 
                            && ((base.Reader.LocalName == this.HasSubtypes) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    string v = base.Reader.Value;
                    // string.Compare with ignoreCase true treats "yes" and "YES" the same as
                    // "Yes". Any other value, including "No" or an empty string, leaves
                    // hasSubtypes false.
                    if ((string.Compare(v, "Yes", true) == 0)) {
                        hasSubtypes = true;
                    }
                    paramsRead[1] = true;
                }
                if (((paramsRead[6] == false) 
                            && ((base.Reader.LocalName == this.CustomType) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    string v = base.Reader.Value;
                    // Only a case-insensitive "Yes" changes IsEntityType, setting it to false.
                    // Otherwise it keeps the value the new object started with.
                    if ((string.Compare(v, "Yes", true) == 0)) {
                        o.IsEntityType = false;
                    }
                    paramsRead[6] = true;
                }
                if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        // Each recognised child is taken once, through its paramsRead flag.
                        if (((paramsRead[2] == false) 
                                    && (base.Reader.LocalName == this.ModifiedRev))) {
                            // Stores the ModifiedRev child as the serialized revision.
                            // LoadRevision is called with bCanNull false and bCheckXsi true.
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[2] = true;
                        }
                        else if (((paramsRead[3] == false) 
                                    && (base.Reader.LocalName == this.QuickClassName))) {
                            // ReadElementString returns the element's text content and leaves the
                            // reader after its end tag.
                            o.ClassName = base.Reader.ReadElementString();
                            paramsRead[3] = true;
                        }
                        else if (((paramsRead[7] == false) 
                                    && (base.Reader.LocalName == this.LocalName))) {
                            o.SerializedDisplayName = this.LoadXlateString(false, true);
                            paramsRead[7] = true;
                        }
                        else if (((paramsRead[4] == false) 
                                    && (base.Reader.LocalName == this.QuickProperties))) 
                        {
                            // With no property collection to fill, the whole QuickProperties
                            // subtree is skipped so the reader still moves on.
                            if ((objCollectionTemp == null)) { 
                                base.Reader.Skip();
                            }
                            else { 
                                // LoadQuickProperties fills the cached collection in place, from
                                // the current element.
                                this.LoadQuickProperties(objCollectionTemp);
                            }
                            paramsRead[4] = true;
                        }
                        else if (((paramsRead[5] == false) 
                                    && (base.Reader.LocalName == this.Subtypes))) {
                            // When the HasSubtypes attribute was not "Yes", nothing here moves the
                            // reader. The flag is still set below, so the next pass meets the same
                            // Subtypes element and sends it to UnknownNode.
                            if (hasSubtypes)
                            {
                                base.Reader.MoveToElement();
                                // An empty Subtypes element has nothing to read and is consumed
                                // whole by Skip.
                                if (base.Reader.IsEmptyElement) { 
                                    base.Reader.Skip();
                                }
                                else {
                                    base.Reader.ReadStartElement();
                                    base.Reader.MoveToContent();
                                    while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                                        if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                                            if ((base.Reader.LocalName == this.QuickObjectType)) {
                                                // A nested entry is kept only if it came back as an
                                                // ObjectSubtype, meaning it carried a SubtypeGUID,
                                                // and is compatible. Nested entries without a
                                                // SubtypeGUID are read and dropped.
                                                ObjectType otype = this.LoadQuickObjectType(false, true);
                                                ObjectSubtype osub = otype as ObjectSubtype;
                                                if (osub != null && otype.IsCompatible == true)
                                                { 
                                                    o.SubtypeList.Add(osub);
                                                }
                                            }
                                            else { 
                                                // Any child of Subtypes other than a QuickObjectType
                                                // element is reported with o as the owner.
                                                this.UnknownNode(o, null);
                                            }
                                        }
                                        else { 
                                            this.UnknownNode(o, null);
                                        }
                                        base.Reader.MoveToContent();
                                    }
                                    this.ReadEndElement();
                                }
                            }
                            paramsRead[5] = true;
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                // Consumes the object type's own end tag once all children are handled.
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            // Callers tell a subtype from a plain type with an as-cast on this result.
            return o;
        }
        
        /// <summary>
        /// Reads a property category with an integer categoryId and its own nested properties. It
        /// returns the base type so the category can sit in the same PropertyCollection as single
        /// properties.
        /// </summary>
        private ObjectPropertyBase LoadQuickObjectPropertyCategory(bool bCanNull, bool bCheckXsi) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.QuickObjectPropertyCategory) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            ObjectPropertyCategory o = new ObjectPropertyCategory();
            PropertyCollection objCollectionTemp = o.PropertyList;

            // Flag indexes: 0 ModifiedRev, 1 LocalName, 2 QuickProperties, 3 CategoryId.
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[3] == false) 
                            && ((base.Reader.LocalName == this.CategoryId) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // XmlConvert.ToInt32 throws for text that is not an integer or that is outside
                    // the Int32 range. For example, "5" gives 5, while "5.0" throws and ends the
                    // load.
                    o.categoryId = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.ModifiedRev))) { 
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else if (((paramsRead[1] == false) 
                                    && (base.Reader.LocalName == this.LocalName))) { 
                            o.SerializedName = this.LoadXlateString(false, true);
                            paramsRead[1] = true;
                        }
                        else if (((paramsRead[2] == false) 
                                    && (base.Reader.LocalName == this.QuickProperties))) 
                        {
                            if ((objCollectionTemp == null)) { 
                                base.Reader.Skip();
                            }
                            else { 
                                // LoadQuickProperties can itself read further categories, so
                                // categories can nest to any depth through this mutual recursion.
                                this.LoadQuickProperties(objCollectionTemp);
                            }
                            paramsRead[2] = true;
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }
        
        /// <summary>
        /// Reads the children of a QuickProperties element into dbPropCollection. Single properties
        /// and categories are accepted, in document order, and only compatible ones are kept. There
        /// is no xsi:nil or xsi:type check here, and the element's attributes are not examined.
        /// </summary>
        private void LoadQuickProperties(PropertyCollection dbPropCollection) { 
            // Callers reach this method with the reader already on the element, so this call keeps
            // it there before the empty-element test.
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if ((base.Reader.LocalName == this.QuickObjectProperty)) { 
                            // With no target collection a known child is skipped whole. Unknown
                            // children are still passed to UnknownNode, with null as the owner.
                            if ((dbPropCollection == null)) { 
                                base.Reader.Skip();
                            }
                            else {
                                // bCanNull is false, so o is not null here and IsCompatible can be
                                // read directly.
                                ObjectPropertyBase o = this.LoadQuickObjectProperty(false, true);
                                if ((o.IsCompatible == true)) {
                                    dbPropCollection.Add(o);
                                }
                            }
                        }
                        else if ((base.Reader.LocalName == this.QuickObjectPropertyCategory)) { 
                            if ((dbPropCollection == null)) { 
                                base.Reader.Skip();
                            }
                            else {
                                // Categories go into the same flat collection as single
                                // properties. Their own properties live inside the category's
                                // PropertyList.
                                ObjectPropertyBase o = this.LoadQuickObjectPropertyCategory(false, true);
                                if ((o.IsCompatible == true)) {
                                    dbPropCollection.Add(o);
                                }
                            }
                        }
                        else { 
                            this.UnknownNode(dbPropCollection, null);
                        }
                    }
                    else { 
                        this.UnknownNode(dbPropCollection, null);
                    }
                    base.Reader.MoveToContent();
                }
                // Consumes the QuickProperties end tag.
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
        }
        
        /// <summary>
        /// Reads one quick property. Its identity comes from three attributes, dispid, guid and
        /// compareByGuid, and its name and revision come from child elements.
        /// </summary>
        private ObjectPropertyBase LoadQuickObjectProperty(bool bCanNull, bool bCheckXsi) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.QuickObjectProperty) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            ObjectProperty o = new ObjectProperty();

            // Flag indexes: 0 ModifiedRev, 1 LocalName, 2 Dispid, 3 Guid, 4 CompareByGuid.
            bool[] paramsRead = new bool[5];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[2] == false) 
                            && ((base.Reader.LocalName == this.Dispid) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.dispid = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((paramsRead[3] == false) 
                            && ((base.Reader.LocalName == this.Guid) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // The guid is stored as the raw attribute text, without parsing or checking
                    // its format.
                    o.guid = base.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && ((base.Reader.LocalName == this.CompareByGuid) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", with surrounding
                    // whitespace trimmed. Any other text, such as "True" or "yes", throws.
                    o.compareByGuid = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.ModifiedRev))) { 
                            o.SerializedRevision = this.LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else if (((paramsRead[1] == false) 
                                    && (base.Reader.LocalName == this.LocalName))) { 
                            // The first LocalName child becomes the property's serialized name.
                            // Later ones go to UnknownNode.
                            o.SerializedName = this.LoadXlateString(false, true);
                            paramsRead[1] = true;
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }
        
        /// <summary>
        /// Reads one toolbar. Layout comes from attributes: orientation, visibility, position, row
        /// count and element id. Its items come from child elements, where flyouts, buttons and
        /// controls are added to ToolbarItems in document order. Aliases and item children may
        /// repeat, while the other children are read once.
        /// </summary>
        private Toolbar LoadToolbar(bool bCanNull, bool bCheckXsi) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.Toolbar) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            Toolbar o = new Toolbar();
            ToolbarItemCollection objCollectionTemp = o.ToolbarItems;

            // Flag indexes used here: 0 Revision, 2 Description, 3 LocalName, 5 TBOrient, 6
            // TBVisible, 7 XVal, 8 YVal, 9 Rows1, 10 UIDName.
            bool[] paramsRead = new bool[11];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[5] == false) 
                            && ((base.Reader.LocalName == this.TBOrient) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.ToolbarOrient = this.LoadToolbarOrient(base.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((paramsRead[6] == false) 
                            && ((base.Reader.LocalName == this.TBVisible) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // Any value other than a case-insensitive "hide" makes the toolbar visible.
                    o.ToolbarVisible = this.LoadToolbarVisible(base.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((paramsRead[7] == false) 
                            && ((base.Reader.LocalName == this.XVal) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // Position and row count are parsed as Int32. For example, "-10" gives -10,
                    // while an empty or fractional value throws.
                    o.XCoordinate = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((paramsRead[8] == false) 
                            && ((base.Reader.LocalName == this.YVal) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.YCoordinate = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[8] = true;
                }
                else if (((paramsRead[9] == false) 
                            && ((base.Reader.LocalName == this.Rows1) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.Rows = System.Xml.XmlConvert.ToInt32(base.Reader.Value);
                    paramsRead[9] = true;
                }
                else if (((paramsRead[10] == false) 
                            && ((base.Reader.LocalName == this.UIDName) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[10] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.Revision))) { 
                            // The first Revision child is stored as the serialized revision when
                            // the file version is below PostRioFileVer. For files at or above that
                            // version it goes into CompatibilityRevision instead.
                            if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                                o.SerializedRevision = this.LoadRevision(false, true);
                            }
                            else {
                                o.CompatibilityRevision = this.LoadRevision(false, true);
                            }
                            paramsRead[0] = true;
                        }
                        else if ((base.Reader.LocalName == this.ModifiedRev)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else if ((base.Reader.LocalName == this.Alias)) {
                            // Each Alias element adds its text to Aliases, keeping document order
                            // and duplicates.
                            o.Aliases.Add(base.Reader.ReadElementString());
                        }
                        else if (((paramsRead[2] == false) 
                                    && (base.Reader.LocalName == this.Description))) { 
                            o.SerializedDescription = this.LoadXlateString(false, true);
                            paramsRead[2] = true;
                        }
                        else if (((paramsRead[3] == false) 
                                    && (base.Reader.LocalName == this.LocalName))) { 
                            o.SerializedName = this.LoadXlateString(false, true);
                            paramsRead[3] = true;
                        }
                        else if ((base.Reader.LocalName == this.ToolbarFlyout)) { 
                            if ((objCollectionTemp == null)) { 
                                base.Reader.Skip();
                            }
                            else {
                                ToolbarItemBase o2 = this.LoadToolbarFlyout(false, true);
                                if ((o2.IsCompatible == true)) {
                                    objCollectionTemp.Add(o2);
                                }
                            }
                        }
                        else if ((base.Reader.LocalName == this.ToolbarButton)) { 
                            if ((objCollectionTemp == null)) { 
                                base.Reader.Skip();
                            }
                            else {
                                ToolbarItemBase o2 = this.LoadToolbarButton(false, true);
                                if ((o2.IsCompatible == true)) {
                                    objCollectionTemp.Add(o2);
                                }
                            }
                        }
                        else if ((base.Reader.LocalName == this.ToolbarControl)) { 
                            if ((objCollectionTemp == null)) { 
                                base.Reader.Skip();
                            }
                            else {
                                // isToolPanel is false for toolbar controls, so the shorter name
                                // table applies. Names found only in the panel table, such as
                                // "PointCloudCropControl", load as CustomControl here.
                                ToolbarItemBase o2 = this.LoadToolbarControl(false, true, false);
                                if ((o2.IsCompatible == true)) {
                                    objCollectionTemp.Add(o2);
                                }
                            }
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }
        
        /// <summary>
        /// Reads one control item. isToolPanel only chooses which name table LoadControlType uses
        /// for the Control attribute.
        /// </summary>
        private ToolbarControl LoadToolbarControl(bool bCanNull, bool bCheckXsi, bool isToolPanel) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.ToolbarControl) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            ToolbarControl o = new ToolbarControl();

            // Flag indexes: 0 Revision, 1 Control, 2 UIDName, 3 Loader.
            bool[] paramsRead = new bool[4];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && ((base.Reader.LocalName == this.Control) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    string customControlName;
                    // customControlName is copied only for CustomControl, so a known control type
                    // leaves CustomControlName at its existing value.
                    o.ControlType = this.LoadControlType(base.Reader.Value, isToolPanel, out customControlName);
                    if ((o.ControlType == ControlType.CustomControl)) {
                        o.CustomControlName = customControlName;
                    }
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && ((base.Reader.LocalName == this.UIDName) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((paramsRead[3] == false) 
                            && ((base.Reader.LocalName == this.Loader) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.Loader = base.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        // Revision handling here matches the toolbar: the file version decides
                        // which property receives the first Revision.
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.Revision))) { 
                            if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                                o.SerializedRevision = this.LoadRevision(false, true);
                            }
                            else {
                                o.CompatibilityRevision = this.LoadRevision(false, true);
                            }
                            paramsRead[0] = true;
                        }
                        else if ((base.Reader.LocalName == this.ModifiedRev)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }

        /// <summary>
        /// Maps a control name to a ControlType through an exact, case-sensitive match. Any name
        /// not in the table, including an empty string or null, gives CustomControl with
        /// customControlName set to the input. For example, "LayerControl" gives LayerControl with
        /// a null name, while "layercontrol" gives CustomControl named "layercontrol".
        /// </summary>
        private ControlType LoadControlType(string sText, bool isPanelControl, out string customControlName)
        {
            // Set up front because an out parameter must be assigned on every return path. Known
            // names return with it still null.
            customControlName = null;
            // The panel table has the same 18 names as the toolbar table plus three more:
            // ZwBlockVisibilitiesCombo, PointCloudDisplayControl and PointCloudCropControl. A name
            // added to the shared part belongs in both switches.
            if (isPanelControl)
            {
                switch (sText)
                {
                    case "LayerControl":
                        return ControlType.LayerControl;
                    case "LineTypeControl":
                        return ControlType.LineTypeControl;
                    case "OPTColorControl":
                        return ControlType.OPTColorControl;
                    case "LineWeightControl":
                        return ControlType.LineWeightControl;
                    case "RefblknameControl":
                        return ControlType.RefblknameControl;
                    case "ArrayEditNameControl":
                        return ControlType.ArrayEditNameControl;
                    case "ViewportScaleControl":
                        return ControlType.ViewportScaleControl;
                    case "ViewControl":
                        return ControlType.ViewControl;
                    case "PlotStyleControl":
                        return ControlType.PlotStyleControl;
                    case "UCSControl":
                        return ControlType.UCSControl;
                    case "DimStyleControl":
                        return ControlType.DimStyleControl;
                    case "UndoSkinnyButtonControl":
                        return ControlType.UndoSkinnyButtonControl;
                    case "RedoSkinnyButtonControl":
                        return ControlType.RedoSkinnyButtonControl;
                    case "TxtStyleControl":
                        return ControlType.TxtStyleControl;
                    case "TblStyleControl":
                        return ControlType.TblStyleControl;
                    case "NamedViewControl":
                        return ControlType.NamedViewControl;
                    case "MldStyleControl":
                        return ControlType.MldStyleControl;
                    case "FindTextControl":
                        return ControlType.FindTextControl;
                    case "ZwBlockVisibilitiesCombo":
                        return ControlType.ZwBlockVisibilitiesCombo;
                    case "PointCloudDisplayControl":
                        return ControlType.PointCloudDisplayControl;
                    case "PointCloudCropControl":
                        return ControlType.PointCloudCropControl;
                    // Unrecognised panel names are kept verbatim so they can be stored as the
                    // custom control's name.
                    default:
                        customControlName = sText;
                        return ControlType.CustomControl;
                }
            }
            else
            {
                switch (sText)
                {
                    case "LayerControl":
                        return ControlType.LayerControl;
                    case "LineTypeControl":
                        return ControlType.LineTypeControl;
                    case "OPTColorControl":
                        return ControlType.OPTColorControl;
                    case "LineWeightControl":
                        return ControlType.LineWeightControl;
                    case "RefblknameControl":
                        return ControlType.RefblknameControl;
                    case "ArrayEditNameControl":
                        return ControlType.ArrayEditNameControl;
                    case "ViewportScaleControl":
                        return ControlType.ViewportScaleControl;
                    case "ViewControl":
                        return ControlType.ViewControl;
                    case "PlotStyleControl":
                        return ControlType.PlotStyleControl;
                    case "UCSControl":
                        return ControlType.UCSControl;
                    case "DimStyleControl":
                        return ControlType.DimStyleControl;
                    case "UndoSkinnyButtonControl":
                        return ControlType.UndoSkinnyButtonControl;
                    case "RedoSkinnyButtonControl":
                        return ControlType.RedoSkinnyButtonControl;
                    case "TxtStyleControl":
                        return ControlType.TxtStyleControl;
                    case "TblStyleControl":
                        return ControlType.TblStyleControl;
                    case "NamedViewControl":
                        return ControlType.NamedViewControl;
                    case "MldStyleControl":
                        return ControlType.MldStyleControl;
                    case "FindTextControl":
                        return ControlType.FindTextControl;
                    // Same fallback as the panel table, over the shorter list.
                    default:
                        customControlName = sText;
                        return ControlType.CustomControl;
                }
            }
        }
        
        /// <summary>
        /// Reads one flyout item. It holds no nested items: the toolbar it shows is named by the
        /// PTargetAlias attribute and stored as ToolbarReference. Name, description and two images
        /// come from child elements.
        /// </summary>
        private ToolbarFlyout LoadToolbarFlyout(bool bCanNull, bool bCheckXsi) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.ToolbarFlyout) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            ToolbarFlyout o = new ToolbarFlyout();

            // Flag indexes used here: 0 Revision, 1 FlyoutName, 2 SmallImage, 3 LargeImage, 4
            // UseOwnIcon, 5 Description, 7 PTargetAlias, 8 UIDName, 9 Loader.
            bool[] paramsRead = new bool[10];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[4] == false) 
                            && ((base.Reader.LocalName == this.UseOwnIcon) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // UseOwnIcon uses the XmlConvert boolean rules, so only "true", "false", "1"
                    // or "0" are accepted.
                    o.UseOwnIcon = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((paramsRead[7] == false) 
                            && ((base.Reader.LocalName == this.PTargetAlias) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // The referenced toolbar name is stored as text only. Nothing here checks that
                    // a matching toolbar exists.
                    o.ToolbarReference = base.Reader.Value;
                    paramsRead[7] = true;
                }
                else if (((paramsRead[8] == false) 
                            && ((base.Reader.LocalName == this.UIDName) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((paramsRead[9] == false) 
                            && ((base.Reader.LocalName == this.Loader) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.Loader = base.Reader.Value;
                    paramsRead[9] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.Revision))) { 
                            if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                                o.SerializedRevision = this.LoadRevision(false, true);
                            }
                            else {
                                o.CompatibilityRevision = this.LoadRevision(false, true);
                            }
                            paramsRead[0] = true;
                        }
                        else if ((base.Reader.LocalName == this.ModifiedRev)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else if (((paramsRead[1] == false) 
                                    && (base.Reader.LocalName == this.FlyoutName))) {
                            o.SerializedFlyoutName = this.LoadXlateString(false, true);
                            paramsRead[1] = true;
                        }
                        else if (((paramsRead[5] == false) 
                                    && (base.Reader.LocalName == this.Description))) { 
                            o.SerializedDescription = this.LoadXlateString(false, true);
                            paramsRead[5] = true;
                        }
                        else if (((paramsRead[2] == false) 
                                    && (base.Reader.LocalName == this.SmallImage))) {
                            // Only the first SmallImage and the first LargeImage children are
                            // read. Repeats go to UnknownNode.
                            o.SmallImage = this.ReadImage(false, true);
                            paramsRead[2] = true;
                        }
                        else if (((paramsRead[3] == false) 
                                    && (base.Reader.LocalName == this.LargeImage))) {
                            o.LargeImage = this.ReadImage(false, true);
                            paramsRead[3] = true;
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }
        
        /// <summary>
        /// Reads one button item. Element id, row-break, loader and separator settings come from
        /// attributes. The revision, the macro reference from a MenuItem child and the display name
        /// come from child elements.
        /// </summary>
        private ToolbarButton LoadToolbarButton(bool bCanNull, bool bCheckXsi) {
            if (((bCanNull && this.ReadNull()) == true)) { 
                return null;
            }
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.ToolbarButton) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }
            
            ToolbarButton o = new ToolbarButton();

            // Flag indexes used here: 0 Revision, 1 MenuItem, 3 UIDName, 4 IsRowBreak, 5 Loader, 6
            // DrawSeparator. Index 2 is tested for LocalName below.
            bool[] paramsRead = new bool[7];
            while (base.Reader.MoveToNextAttribute()) {
                if (((paramsRead[3] == false) 
                            && ((base.Reader.LocalName == this.UIDName) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.ElementID = base.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && ((base.Reader.LocalName == this.IsRowBreak) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    // IsRowBreak and DrawSeparator follow XmlConvert.ToBoolean, so "1" means true
                    // and "yes" throws.
                    o.IsRowBreak = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((paramsRead[5] == false) 
                            && ((base.Reader.LocalName == this.Loader) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.Loader = base.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((paramsRead[6] == false) 
                            && ((base.Reader.LocalName == this.DrawSeparator) 
                            && (base.Reader.NamespaceURI == this.Item)))) {
                    o.DrawSeparator = System.Xml.XmlConvert.ToBoolean(base.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(o, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if (((paramsRead[0] == false) 
                                    && (base.Reader.LocalName == this.Revision))) { 
                            if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                                o.SerializedRevision = this.LoadRevision(false, true);
                            }
                            else {
                                o.CompatibilityRevision = this.LoadRevision(false, true);
                            }
                            paramsRead[0] = true;
                        }
                        else if ((base.Reader.LocalName == this.ModifiedRev)) {
                            o.SerializedRevision = this.LoadRevision(false, true);
                        }
                        else if (((paramsRead[1] == false) 
                                    && (base.Reader.LocalName == this.MenuItem))) {
                            // Only the first MenuItem child supplies the MacroID.
                            o.MacroID = this.ReadMacroID(false, true);
                            paramsRead[1] = true;
                        }
                        else if (((paramsRead[2] == false) 
                                    && (base.Reader.LocalName == this.LocalName))) { 
                            // paramsRead[2] is never set in this branch, so every LocalName child
                            // is read and the last one wins. This call passes bCheckXsi false, so
                            // the name element's xsi:type is not checked.
                            o.SerializedName = this.LoadXlateString(false, false);
                        }
                        else { 
                            this.UnknownNode(o, null);
                        }
                    }
                    else { 
                        this.UnknownNode(o, null);
                    }
                    base.Reader.MoveToContent();
                }
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
            return o;
        }
        
        /// <summary>
        /// The comparison ignores case, so "Hide" and "HIDE" also hide. Any other text shows the
        /// toolbar, and so does null, since string.Compare orders null before any string.
        /// </summary>
        private ToolbarVisible LoadToolbarVisible(string sText) {
            if ((string.Compare(sText, "hide", true) == 0)) { 
                return ToolbarVisible.hide;
            }
            return ToolbarVisible.show;
        }
        
        /// <summary>
        /// Same shape as LoadToolbarRoot, for screen menus. When obj is null, ScreenMenu children
        /// are skipped rather than read, but other children are still reported to UnknownNode with
        /// a null owner.
        /// </summary>
        private void LoadScreenMenuRoot(bool bCanNull, bool bCheckXsi, ScreenMenuCollection obj) { 
            if (((bCanNull && this.ReadNull()) == true)) { 
                return;
            }
            // Only ScreenMenuRoot is accepted as a present xsi:type name.
            if (((bCheckXsi == true) 
                        && ((this.GetXsiType() != null) 
                        && ((this.GetXsiType().Name == this.ScreenMenuRoot) == false)))) { 
                throw this.CreateUnknownTypeException(this.GetXsiType());
            }

            while (base.Reader.MoveToNextAttribute()) {
                if (((this.IsXmlnsAttribute(base.Reader.Name) != true) 
                            && (base.Reader.NamespaceURI != "http://www.w3.org/2000/xmlns/"))) {
                    this.UnknownNode(obj, null);
                }
            }
            base.Reader.MoveToElement();
            if ((base.Reader.IsEmptyElement == false)) { 
                base.Reader.ReadStartElement();
                base.Reader.MoveToContent();
    
                while ((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)) { 
                    if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) { 
                        if ((base.Reader.LocalName == this.ScreenMenu)) { 
                            // Skip moves past the whole screen-menu subtree, so the loop still
                            // advances without reading it.
                            if ((obj == null)) { 
                                base.Reader.Skip();
                            }
                            else { 
                                ScreenMenu o = this.LoadScreenMenu(false, true);
                                // As with toolbars, an incompatible screen menu is consumed from
                                // the reader but not added.
                                if ((o.IsCompatible == true)) {
                                    obj.Add(o);
                                }
                            }
                        }
                        else { 
                            this.UnknownNode(obj, null);
                        }
                    }
                    else { 
                        this.UnknownNode(obj, null);
                    }
                    base.Reader.MoveToContent();
                }
                // Consumes the screen-menu root's end tag.
                this.ReadEndElement();
            }
            else { 
                base.Reader.Skip();
            }
        }
    }
}
