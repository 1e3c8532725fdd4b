/*
 * Reads legacy ribbon XML into the customization model: a collection element of tab sources, each
 * tab source with its panel source references, and standalone ribbon item metadata. It then
 * renames matching controls from that metadata. Every loader follows one pattern: optional null
 * and xsi type checks, attributes read once each under a flag array, then child elements until the
 * end tag, with anything unmatched passed to UnknownNode. Incompatible tab sources and panel
 * references are dropped as they are read. RenamedPanelIds must be filled before panel references
 * are read, and PostProcessLegacyRibbonControls must run after both control collections are
 * populated.
 */
namespace EvnoTec.ZaldeLix.Customization
{
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Security.Permissions;
    internal partial class CuiSerializationReader : XmlSerializationDataMgd {
        
        private FileVersion PostRioFileVer {
            get;
        } = new FileVersion(0, 3, 2, 0);
        
        /// <summary>
        /// Maps a panel id as written in the file to the id it should be read as.
        /// LoadLegacyRibbonPanelSourceReference looks up every PanelSourceId attribute here, so
        /// entries only take effect if they are added before tab sources are read.
        /// </summary>
        private Dictionary<string, string> _renamedPanelIds = new Dictionary<string, string>();
        /// <summary>
        /// The setter replaces the dictionary wholesale; it must not be null by the time panel
        /// references are read, because the lookup calls TryGetValue on it.
        /// </summary>
        internal Dictionary<string, string> RenamedPanelIds {
            get { return _renamedPanelIds; }
            set { _renamedPanelIds = value; }
        }
        
        /// <summary>
        /// Controls whose ids PostProcessLegacyRibbonControls may rewrite; each item with a
        /// non-empty Id is matched against LegacyRibbonMetaDataItems by that Id.
        /// </summary>
        private Collection<RibbonItem> _ribbonControlItems = new Collection<RibbonItem>();
        internal Collection<RibbonItem> RibbonControlItems {
            get { return _ribbonControlItems; }
            set { _ribbonControlItems = value; }
        }
        
        /// <summary>
        /// Metadata items keyed by the id of the control they describe. The value's own Id and its
        /// concrete type decide the new id given to the matching control in
        /// PostProcessLegacyRibbonControls.
        /// </summary>
        private Dictionary<string, RibbonItem> _legacyRibbonMetaDataItems = new Dictionary<string, RibbonItem>();
        internal Dictionary<string, RibbonItem> LegacyRibbonMetaDataItems {
            get { return _legacyRibbonMetaDataItems; }
            set { _legacyRibbonMetaDataItems = value; }
        }

        public CuiSerializationReader() : base() {
        }
        
        private enum ButtonType {
            
            MouseButton = 0,
            
            DigitizerButton = 1,
            
            Unknown = 2,
        }

        /// <summary>
        /// Reads one legacy metadata element and picks the RibbonItem type from its id attribute:
        /// no id gives a bare RibbonControlBase, an id containing RibbonCommandToggleButton gives a
        /// RibbonToggleButton with text, and any other id gives a RibbonControl. It returns null
        /// only when bCanNull is set and the element is null-marked, and it throws when bCheckXsi
        /// is set and Extensions.IsNotA rejects the xsi type for name.
        /// </summary>
        private RibbonItem LoadLegacyRibbonItemMetaData(string name, bool bCanNull, bool bCheckXsi) {
            if ((((bCanNull == true) && (ReadNull() == true)))) {
                return null;
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Empty defaults make a missing attribute behave like an empty one below, where
            // string.IsNullOrEmpty selects the plain RibbonControlBase.
            System.String attrId = "";
            System.String attrDisplayName = "";
            System.String attrText = "";
            // One flag per value, so each attribute or element is taken at most once. Index 0
            // guards the Revision child element, and indexes 1 to 3 guard the id, display name and
            // text attributes.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                // Names are compared by reference, so a match needs the very same string instance
                // as the field it is checked against, not just equal text.
                if ((((paramsRead[1] == false) 
                            && (((object)(Reader.LocalName) == (object)(LocalName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                    attrId = Reader.Value;
                    paramsRead[1] = true;
                }
                if ((((paramsRead[2] == false) 
                            && (((object)(Reader.LocalName) == (object)(DisplayName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                    attrDisplayName = Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if ((((paramsRead[3] == false) 
                                && (((object)(Reader.LocalName) == (object)(Text)) 
                                && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                        attrText = Reader.Value;
                        paramsRead[3] = true;
                    }
                    else {
                        // Namespace declarations are passed over quietly; any other unmatched
                        // attribute is handed to UnknownNode.
                        if ((IsXmlnsAttribute(Reader.Name) == false)) {
                            UnknownNode(null);
                        }
                    }
                }
            }
            RibbonItem result = null;
            if (string.IsNullOrEmpty(attrId)) {
                result = new RibbonControlBase();
            }
            else {
                if (attrId.Contains("RibbonCommandToggleButton")) {
                    var metaControl = new RibbonToggleButton();
                    metaControl.Id = attrId;
                    // Splitting on '!' strips a prefix: "abc!RibbonCommandToggleButton" yields two
                    // parts, so the Id becomes "RibbonCommandToggleButton". An id with no '!', or
                    // with two or more, keeps its full text because the part count is not exactly
                    // 2.
                    string[] idStrings = attrId.Split(new Char[] { '!' });
                    if ((((idStrings != null) && (idStrings.Length == 2)))) {
                        metaControl.Id = idStrings[1];
                    }
                    // The display name is the fallback and a non-empty Text attribute overrides
                    // it. With DisplayName "A" and Text "B" the Text is "B"; with Text empty it
                    // stays "A".
                    metaControl.Text = attrDisplayName;
                    if ((string.IsNullOrEmpty(attrText) == false)) {
                        metaControl.Text = attrText;
                    }
                    result = metaControl;
                }
                else {
                    var metaControl = new RibbonControl();
                    metaControl.Id = attrId;
                    result = metaControl;
                }
            }
            // Attribute reading leaves the reader positioned on the last attribute. It must return
            // to the element node so that IsEmptyElement and ReadStartElement act on the element
            // itself.
            Reader.MoveToElement();
            // A self-closing element has no children, so Skip moves past it and the item is
            // returned with only its attribute values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Loops over children until the parent's end tag. MoveToContent at the bottom skips
            // whitespace, comments and processing instructions, so each pass starts on an element
            // or an end tag.
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(Revision))))) {
                        // Only the first Revision element is used. In files older than
                        // PostRioFileVer it is the item's own revision; in newer files it is kept
                        // as CompatibilityRevision. A second Revision element falls through to the
                        // ModifiedRev test and then to UnknownNode.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            result.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            result.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        // ModifiedRev has no read-once flag, so each occurrence loads and replaces
                        // SerializedRevision and the last one wins. A ModifiedRev after the
                        // Revision element also replaces the revision taken from it in older
                        // files.
                        if (((object)(Reader.LocalName) == (object)(ModifiedRev))) {
                            result.SerializedRevision = LoadRevision(false, true);
                        }
                        else {
                            UnknownNode(result);
                        }
                    }
                }
                else {
                    UnknownNode(result);
                }
                Reader.MoveToContent();
            }
            // Consumes the parent's end tag so the caller's loop resumes at the next sibling.
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a container of RibbonTabSource elements straight into
        /// dbRibbonRoot.RibbonTabSources instead of returning a collection. The container accepts
        /// no attributes of its own apart from namespace declarations. An empty or null-marked
        /// container leaves the existing collection untouched.
        /// </summary>
        private void LoadLegacyRibbonTabSourceCollection(string name, bool bCanNull, bool bCheckXsi, RibbonRoot dbRibbonRoot) {
            if ((((bCanNull == true) && (ReadNull() == true)))) {
                return;
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            while (Reader.MoveToNextAttribute()) {
                if ((IsXmlnsAttribute(Reader.Name) == false)) {
                    // Any attribute other than a namespace declaration is reported with the tab
                    // source collection as context.
                    UnknownNode(dbRibbonRoot.RibbonTabSources);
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
                    if (((object)(Reader.LocalName) == (object)("RibbonTabSource"))) {
                        // Tab sources are loaded with bCanNull false, so the null marker is never
                        // checked and tabSource is never null, which the IsCompatible test right
                        // after depends on. The menu group is passed down to each tab source's
                        // panel references.
                        var tabSource = LoadLegacyRibbonTabSource("RibbonTabSource", false, true, dbRibbonRoot.MenuGroup);
                        // If not compatible, don't add to collection
                        if (tabSource.IsCompatible)
                            dbRibbonRoot.RibbonTabSources.Add(tabSource);
                    }
                    else {
                        // Unrecognized child elements here, and non-element content below, go to
                        // UnknownNode, and the loop then continues with the next node.
                        UnknownNode(dbRibbonRoot.RibbonTabSources);
                    }
                }
                else {
                    UnknownNode(dbRibbonRoot.RibbonTabSources);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Reads one tab source in two phases. First, attributes fill the alias, title text, name,
        /// id and an attribute-built revision. Then child elements add revisions and panel source
        /// references. A repeated attribute fails its read-once flag and ends up at UnknownNode.
        /// </summary>
        private RibbonTabSource LoadLegacyRibbonTabSource(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((((bCanNull == true) && (ReadNull() == true)))) {
                return null;
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            RibbonTabSource result = new RibbonTabSource();
            bool[] paramsRead = new bool[9];
            // Created lazily by the first version attribute, so a tab source without any version
            // attribute leaves SerializedRevision unassigned. MajorVersion="2" alone yields a
            // Revision whose major version is 2, with the other parts as the Revision constructor
            // leaves them.
            Revision dbRevision = null;
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[1] == false) 
                            && (((object)(Reader.LocalName) == (object)(Alias)) 
                            && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                    // Only the first Alias attribute is read, so Aliases gains at most one entry
                    // from this element.
                    result.Aliases.Add(Reader.Value);
                    paramsRead[1] = true;
                }
                else {
                    if ((((paramsRead[2] == false) 
                                && (((object)(Reader.LocalName) == (object)(Title)) 
                                && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                        result.Text = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else {
                        if ((((paramsRead[3] == false) 
                                    && (((object)(Reader.LocalName) == (object)(LocalName)) 
                                    && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                            // The literal "{x:Null}" is the XAML null marker. When the name
                            // attribute holds it, SerializedName is left unset instead of becoming
                            // an XlateString holding that text.
                            if ((string.CompareOrdinal("{x:Null}", Reader.Value) != 0)) {
                                var metaName = new XlateString();
                                metaName.Text = Reader.Value;
                                result.SerializedName = metaName;
                            }
                            paramsRead[3] = true;
                        }
                        else {
                            if ((((paramsRead[4] == false) 
                                        && (((object)(Reader.LocalName) == (object)(Id)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                                result.ElementID = Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if ((((paramsRead[5] == false) 
                                            && (((object)(Reader.LocalName) == (object)(MajorVersion)) 
                                            && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                                    if ((dbRevision == null)) {
                                        dbRevision = new Revision();
                                    }
                                    // XmlConvert.ToInt32 throws on text that is not a valid
                                    // integer, such as "1.5" or an empty value, which aborts the
                                    // whole read.
                                    dbRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                    paramsRead[5] = true;
                                }
                                else {
                                    if ((((paramsRead[6] == false) 
                                                && (((object)(Reader.LocalName) == (object)(MinorVersion)) 
                                                && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                                        if ((dbRevision == null)) {
                                            dbRevision = new Revision();
                                        }
                                        dbRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                        paramsRead[6] = true;
                                    }
                                    else {
                                        if ((((paramsRead[7] == false) 
                                                    && (((object)(Reader.LocalName) == (object)(UserVersion)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                                            if ((dbRevision == null)) {
                                                dbRevision = new Revision();
                                            }
                                            dbRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                            paramsRead[7] = true;
                                        }
                                        else {
                                            if ((IsXmlnsAttribute(Reader.Name) == false)) {
                                                UnknownNode(result);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The version attributes are applied before child elements are read. A Revision
            // element in an older file, or any ModifiedRev element, therefore replaces this
            // attribute-built revision.
            if ((dbRevision != null)) {
                result.SerializedRevision = dbRevision;
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(Revision))))) {
                        // Same rule as for metadata items: the first Revision child is the tab's
                        // own revision below PostRioFileVer, and its CompatibilityRevision from
                        // that version on.
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            result.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            result.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        if (((object)(Reader.LocalName) == (object)(ModifiedRev))) {
                            result.SerializedRevision = LoadRevision(false, true);
                        }
                        else {
                            // Panel source references are loaded with bCanNull false, so they are
                            // never null. References reporting IsCompatible false are dropped, and
                            // the tab keeps the compatible ones in document order.
                            if (((object)(Reader.LocalName) == (object)("RibbonPanelSourceReference"))) {
                                var panelSrcRef = LoadLegacyRibbonPanelSourceReference("RibbonPanelSourceReference", false, true, dbMenuGroup);
                                // If not compatible, don't add to collection
                                if (panelSrcRef.IsCompatible)
                                    result.Items.Add(panelSrcRef);
                            }
                            else {
                                UnknownNode(result);
                            }
                        }
                    }
                }
                else {
                    UnknownNode(result);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads one reference from a tab to a panel source. The PanelSourceId attribute, passed
        /// through RenamedPanelIds, becomes PanelId. Version attributes and Revision or ModifiedRev
        /// child elements set the revisions, following the same order and read-once rules as
        /// LoadLegacyRibbonTabSource.
        /// </summary>
        private RibbonPanelSourceReference LoadLegacyRibbonPanelSourceReference(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup) {
            if ((((bCanNull == true) && (ReadNull() == true)))) {
                return null;
            }
            if ((bCheckXsi == true)) {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            RibbonPanelSourceReference result = new RibbonPanelSourceReference();
            // Index 0 guards the Revision child element, and indexes 1 to 4 guard the
            // PanelSourceId, MajorVersion, MinorVersion and UserVersion attributes.
            bool[] paramsRead = new bool[6];
            Revision dbRevision = null;
            while (Reader.MoveToNextAttribute()) {
                if ((((paramsRead[1] == false) 
                            && (((object)(Reader.LocalName) == (object)(PanelSourceId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                    string renamedPnlId;
                    // A renamed id is substituted: with RenamedPanelIds mapping "P1" to "P2",
                    // PanelSourceId="P1" gives PanelId "P2". An id missing from the map is used as
                    // written.
                    if ((RenamedPanelIds.TryGetValue(Reader.Value, out renamedPnlId) == true)) {
                        result.PanelId = renamedPnlId;
                    }
                    else {
                        result.PanelId = Reader.Value;
                    }
                    paramsRead[1] = true;
                }
                else {
                    if ((((paramsRead[2] == false) 
                                && (((object)(Reader.LocalName) == (object)(MajorVersion)) 
                                && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                        if ((dbRevision == null)) {
                            dbRevision = new Revision();
                        }
                        dbRevision.SerializedMajorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                        paramsRead[2] = true;
                    }
                    else {
                        if ((((paramsRead[3] == false) 
                                    && (((object)(Reader.LocalName) == (object)(MinorVersion)) 
                                    && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                            if ((dbRevision == null)) {
                                dbRevision = new Revision();
                            }
                            dbRevision.SerializedMinorVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[3] = true;
                        }
                        else {
                            if ((((paramsRead[4] == false) 
                                        && (((object)(Reader.LocalName) == (object)(UserVersion)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(Item)))))) {
                                if ((dbRevision == null)) {
                                    dbRevision = new Revision();
                                }
                                dbRevision.SerializedUserVersion = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                paramsRead[4] = true;
                            }
                            else {
                                if ((IsXmlnsAttribute(Reader.Name) == false)) {
                                    UnknownNode(result);
                                }
                            }
                        }
                    }
                }
            }
            // Assigned before child elements are read, so a later Revision element in an older
            // file, or any ModifiedRev element, replaces it.
            if ((dbRevision != null)) {
                result.SerializedRevision = dbRevision;
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(Revision))))) {
                        if ((CUIParser.CurrentFileVersion < PostRioFileVer)) {
                            result.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else {
                            result.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                    }
                    else {
                        // Each ModifiedRev element replaces SerializedRevision again; the last one
                        // in document order wins.
                        if (((object)(Reader.LocalName) == (object)(ModifiedRev))) {
                            result.SerializedRevision = LoadRevision(false, true);
                        }
                        else {
                            UnknownNode(result);
                        }
                    }
                }
                else {
                    UnknownNode(result);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Renames legacy controls to ids derived from their metadata, and does nothing if either
        /// collection is empty. Controls are changed in place, so every holder of those objects
        /// sees the new ids.
        /// </summary>
        private void PostProcessLegacyRibbonControls() {
            if (((RibbonControlItems.Count > 0) 
                        && (LegacyRibbonMetaDataItems.Count > 0))) {
                foreach (RibbonItem item in RibbonControlItems) {
                    RibbonItem metaItem = null;
                    // A control qualifies only when it has a non-empty Id that is also a key in
                    // the metadata dictionary; metaItem then holds the matching entry.
                    bool findDupes = ((string.IsNullOrEmpty(item.Id) == false) 
                                && (LegacyRibbonMetaDataItems.TryGetValue(item.Id, out metaItem) == true));
                    if (findDupes) {
                        // The toggle-button case is tested first and needs both the control and
                        // its metadata to be RibbonToggleButton. For metadata Id "Foo", the
                        // control's Id becomes "ZcFooCommandToggleButton".
                        if (((item as RibbonToggleButton) != null) && ((metaItem as RibbonToggleButton) != null)) {
                            var btn = (item as RibbonToggleButton);
                            var metaBtn = (metaItem as RibbonToggleButton);
                            btn.Id = "Zc" + metaBtn.Id + "CommandToggleButton";
                        }
                        else if (((item as RibbonControl) != null) && ((metaItem as RibbonControl) != null)) {
                            var panelItm = (item as RibbonControl);
                            var metaPanelItm = (metaItem as RibbonControl);
                            panelItm.Id = "Zc" + metaPanelItm.Id;
                        }
                    }
                }
            }
        }
    }
}
