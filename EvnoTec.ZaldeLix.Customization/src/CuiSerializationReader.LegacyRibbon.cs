/*
 * Reads legacy ribbon markup from the shared XmlReader into ribbon model objects: panel sources,
 * rows, row panels, command buttons, separators and split buttons. Each loader expects the reader
 * on the element's start tag. It can first honour a nil marker and an xsi type check. It then
 * scans the attributes, using a flag array so each recognised attribute is taken once, and gathers
 * the three version attributes into a Revision that is created on first use. Finally it walks
 * child elements up to the matching end tag. Rows send each child through LoadLegacyRibbonItem by
 * element name, so panel sources, rows, row panels and drop-down buttons can nest. Two pieces of
 * shared state are involved: CUIParser.CurrentFileVersion decides where a Revision child element
 * is stored, and RenamedPanelIds collects each panel's old Id against its newly issued ElementID.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Interop;
using System.Windows.Controls;


namespace EvnoTec.ZaldeLix.Customization
{
    internal partial class CuiSerializationReader : XmlSerializationDataMgd
    {
        /// <summary>
        /// Builds a RibbonPanelSource from a legacy panel element and registers a new panel ID in
        /// the menu group's UID table. Child RibbonRow elements become the panel's items, and every
        /// non-empty panel gets exactly one RibbonPanelBreak. The break goes before the first
        /// compatible slide-out row, or at the end if there is none. An empty element returns the
        /// panel with its attributes applied and no items at all, not even a break.
        /// </summary>
        private RibbonPanelSource LoadLegacyRibbonPanelSource(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            // When nulls are allowed and ReadNull reports a nil element, the method returns before
            // any object is created. Callers in this file pass false, so a nil element there is
            // read like any other.
            if (bCanNull && ReadNull())
            {
                return null;
            }

            // The xsi type check stops the read with the exception built by
            // CreateUnknownTypeException whenever IsNotA reports a mismatch against the expected
            // name.
            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }

            RibbonPanelSource cuilegRibbonPanelSourceObj = new RibbonPanelSource();
            // Slot 0 guards the Revision child element and slots 1 to 8 guard attributes. Once a
            // slot is set, a repeat of that attribute no longer matches its branch and drops
            // through to the xmlns/unknown handling at the end of the chain.
            Boolean[] readAttrs_cuilegRibbonPanelSourceObj = new Boolean[10];
            Revision serializedRevisionOfcuilegRibbonPanelSourceObj = null;
            // Holds the raw Id attribute so the derived ElementID can be built from it. It stays
            // empty when the element has no Id.
            string sRenamedID = "";
            // Attributes are handled in whatever order they appear. Nothing here depends on one
            // attribute being read before another.
            while (Reader.MoveToNextAttribute())
            {
                if (!readAttrs_cuilegRibbonPanelSourceObj[1] && Reader.LocalName == Alias && Reader.NamespaceURI == Item)
                {
                    // Only the first Alias attribute is added to Aliases, because the flag set
                    // next makes any later Alias skip this branch.
                    cuilegRibbonPanelSourceObj.Aliases.Add(Reader.Value);
                    readAttrs_cuilegRibbonPanelSourceObj[1] = true;
                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[2] && Reader.LocalName == Title && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonPanelSourceObj.Text = Reader.Value;
                    readAttrs_cuilegRibbonPanelSourceObj[2] = true;
                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[3] && Reader.LocalName == Id && Reader.NamespaceURI == Item)
                {
                    sRenamedID = Reader.Value;
                    // The candidate ID drops every "ID_" occurrence and puts "ID_RBPS" in front.
                    // For example, Id "ID_Draw" gives "ID_RBPSDraw", and "Draw" gives the same
                    // result.
                    string strElementID = "ID_RBPS" + sRenamedID.Replace("ID_", "");
                    // The string IssueUID returns replaces the candidate. That returned value, not
                    // the candidate, is what gets recorded and assigned below.
                    strElementID = dbMenuGroup.CustomizationSection.UIDTable.IssueUID(strElementID, "ID_Panel", cuilegRibbonPanelSourceObj);
                    RenamedPanelIds.Add(Reader.Value, strElementID);
                    cuilegRibbonPanelSourceObj.ElementID = strElementID;
                    readAttrs_cuilegRibbonPanelSourceObj[3] = true;
                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[4] && Reader.LocalName == LocalName && Reader.NamespaceURI == Item)
                {
                    // The literal "{x:Null}", matched case-sensitively, leaves SerializedName
                    // unset. Any other value, including an empty one, is wrapped in an
                    // XlateString. The flag is set either way, so a second LocalName attribute is
                    // never taken.
                    if (string.CompareOrdinal("{x:Null}", Reader.Value) != 0)
                    {
                        XlateString strXlateName = new XlateString();
                        strXlateName.Text = Reader.Value;
                        cuilegRibbonPanelSourceObj.SerializedName = strXlateName;
                    }
                    readAttrs_cuilegRibbonPanelSourceObj[4] = true;

                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[5] && Reader.LocalName == RibbonProperty_HiddenInEditor && Reader.NamespaceURI == Item)
                {
                    // Lower-casing first lets values such as "True" pass XmlConvert.ToBoolean,
                    // which accepts only "true", "false", "1" and "0". Other text throws a
                    // FormatException.
                    cuilegRibbonPanelSourceObj.IsHiddenInEditor = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    readAttrs_cuilegRibbonPanelSourceObj[5] = true;
                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[6] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    // The Revision is created only when the first version attribute appears. An
                    // element without MajorVersion, MinorVersion or UserVersion therefore never
                    // touches SerializedRevision through attributes.
                    if (serializedRevisionOfcuilegRibbonPanelSourceObj == null)
                    {
                        serializedRevisionOfcuilegRibbonPanelSourceObj = new Revision();
                    }

                    // XmlConvert.ToInt32 throws for non-numeric text or values outside the Int32
                    // range, and that ends the whole load.
                    serializedRevisionOfcuilegRibbonPanelSourceObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonPanelSourceObj[6] = true;

                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[7] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonPanelSourceObj == null)
                    {
                        serializedRevisionOfcuilegRibbonPanelSourceObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonPanelSourceObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonPanelSourceObj[7] = true;

                }
                else
                if (!readAttrs_cuilegRibbonPanelSourceObj[8] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonPanelSourceObj == null)
                    {
                        serializedRevisionOfcuilegRibbonPanelSourceObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonPanelSourceObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonPanelSourceObj[8] = true;

                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    // Namespace declarations are passed over silently. Every other unmatched
                    // attribute, including a repeated known one, is handed to UnknownNode with the
                    // panel as context.
                    UnknownNode(cuilegRibbonPanelSourceObj);
                }
            }
            // SerializedRevision is assigned only if at least one version attribute was present. A
            // Revision or ModifiedRev child element read later can still overwrite it.
            if (serializedRevisionOfcuilegRibbonPanelSourceObj != null)
            {
                cuilegRibbonPanelSourceObj.SerializedRevision = serializedRevisionOfcuilegRibbonPanelSourceObj;
            }

            cuilegRibbonPanelSourceObj.Parent = dbMenuGroup;
            // The reader is still on the last attribute, so it must return to the element before
            // IsEmptyElement and Skip can describe the element itself.
            Reader.MoveToElement();

            // A self-closing panel returns here, before the break logic at the end of the method,
            // so it ends up with no RibbonPanelBreak.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonPanelSourceObj;
            }

            // ReadStartElement consumes the start tag, and MoveToContent skips whitespace,
            // comments and processing instructions so the loop sees the first real child or the
            // end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();

            // Ensures at most one break is inserted for slide-out rows, however many rows are
            // flagged.
            bool bBreakAdded = false;
            // The loop ends only at the panel's end tag, so every branch must consume its node.
            // That is why each is followed by MoveToContent to step over non-content nodes.
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Only the first Revision child is taken. A second one fails this test,
                    // matches none of the later names, and goes to UnknownNode.
                    if (!readAttrs_cuilegRibbonPanelSourceObj[0] && Reader.LocalName == Revision)
                    {
                        // Older files store this element as the item's own revision. Files at or
                        // after PostRioFileVer store it as CompatibilityRevision, leaving
                        // SerializedRevision to the attributes or ModifiedRev.
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            cuilegRibbonPanelSourceObj.SerializedRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonPanelSourceObj[0] = true;
                        }
                        else
                        {
                            cuilegRibbonPanelSourceObj.CompatibilityRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonPanelSourceObj[0] = true;
                        }

                    }
                    else
                    if (Reader.LocalName == "RibbonRow")
                    {
                        // Rows are loaded with bCanNull false, so the shown row loader always
                        // returns an object and IsCompatible can be read without a null check.
                        RibbonRow obj = LoadLegacyRibbonRow("RibbonRow", false, true, dbMenuGroup);
                        if (obj.IsCompatible)
                        {
                            // With rows A (not slide-out), B (slide-out) and C (slide-out), Items
                            // becomes A, break, B, C. Only the first compatible slide-out row
                            // triggers the break.
                            if (!bBreakAdded && obj.IsInSlideoutPanel)
                            {
                                RibbonPanelBreak ribbonPanelBreak = new RibbonPanelBreak();
                                cuilegRibbonPanelSourceObj.Items.Add(ribbonPanelBreak);
                                bBreakAdded = true;
                            }
                            cuilegRibbonPanelSourceObj.Items.Add(obj);
                        }
                        // The slide-out flag is cleared on every row, kept or not, once it has
                        // been used for break placement. The break item alone carries that
                        // information afterwards.
                        obj.IsInSlideoutPanel = false;
                    }
                    else
                    if (Reader.LocalName == ModifiedRev)
                    {
                        // ModifiedRev has no flag, so each occurrence replaces SerializedRevision,
                        // and the last one in document order wins over both the attributes and an
                        // older-format Revision child.
                        cuilegRibbonPanelSourceObj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else
                    {
                        UnknownNode(cuilegRibbonPanelSourceObj);
                    }
                }
                else
                {
                    // Text, CDATA and other non-element content inside the panel also goes to
                    // UnknownNode.
                    UnknownNode(cuilegRibbonPanelSourceObj);
                }
                Reader.MoveToContent();
            }
            // Uses the base class ReadEndElement to consume the panel's closing tag, leaving the
            // reader on the node after the panel.
            ReadEndElement();
            // When no slide-out row was seen, the break is appended last. For example, rows A and
            // B give Items A, B, break.
            if (!bBreakAdded)
            {
                RibbonPanelBreak ribbonPanelBreak = new RibbonPanelBreak();
                cuilegRibbonPanelSourceObj.Items.Add(ribbonPanelBreak);
            }
            return cuilegRibbonPanelSourceObj;
        }
        /// <summary>
        /// Reads one legacy row. Its attributes supply the slide-out flag and the version numbers,
        /// and each child element is loaded by name through LoadLegacyRibbonItem. Only items
        /// reporting IsCompatible are kept in Items, but incompatible ones are still fully read so
        /// the reader stays in step.
        /// </summary>
        private RibbonRow LoadLegacyRibbonRow(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            if (bCanNull && ReadNull())
            {
                return null;
            }

            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }

            RibbonRow cuilegRibbonRowObj = new RibbonRow();
            // Slots 1 to 4 guard IsInSlideoutPanel and the three version attributes. Slot 0 is
            // never set because rows have no Revision child branch.
            Boolean[] readAttrs_cuilegRibbonRowObj = new Boolean[5];
            Revision serializedRevisionOfcuilegRibbonRowObj = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!readAttrs_cuilegRibbonRowObj[1] && Reader.LocalName == IsInSlideoutPanel && Reader.NamespaceURI == Item)
                {
                    // This flag is only recorded here. The panel source loader reads it to decide
                    // where the break goes, then clears it.
                    cuilegRibbonRowObj.IsInSlideoutPanel = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    readAttrs_cuilegRibbonRowObj[1] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowObj[2] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowObj[2] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowObj[3] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowObj[3] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowObj[4] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowObj[4] = true;

                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(cuilegRibbonRowObj);
                }
            }
            if (serializedRevisionOfcuilegRibbonRowObj != null)
            {
                cuilegRibbonRowObj.SerializedRevision = serializedRevisionOfcuilegRibbonRowObj;
            }

            Reader.MoveToElement();

            // A self-closing row returns with an empty Items collection. The panel loader can
            // still add it if it is compatible.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonRowObj;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // The element's own local name picks the loader. A row can therefore hold
                    // nested panel sources, rows, row panels and drop-down buttons, and the
                    // recursion follows the markup depth.
                    RibbonItem obj = LoadLegacyRibbonItem(Reader.LocalName, false, true, dbMenuGroup);
                    if (obj != null)
                    {
                        // Incompatible items are dropped after being read, so the reader has still
                        // moved past their elements.
                        if (obj.IsCompatible)
                        {
                            cuilegRibbonRowObj.Items.Add(obj);
                        }
                    }
                    else
                    {
                        // A null result means the name matched no case in LoadLegacyRibbonItem.
                        // Because bCanNull is false there, that is the only way to get null here,
                        // and the element is left to UnknownNode.
                        UnknownNode(cuilegRibbonRowObj);
                    }
                }
                else
                {
                    UnknownNode(cuilegRibbonRowObj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();

            return cuilegRibbonRowObj;
        }
        /// <summary>
        /// Maps a legacy element name to its loader and returns the built item, or null for any
        /// name it does not list. The null-allowing and xsi-check arguments are passed through
        /// unchanged. A caller that passes bCanNull true can also get null from a nil element.
        /// </summary>
        private RibbonItem LoadLegacyRibbonItem(string nodename, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            RibbonItem ribbonItem = null;
            switch (nodename)
            {
                case "RibbonPanelSource":
                    {
                        // A panel source nested in a row is loaded by the same method as a
                        // top-level panel. It gets its own ID through the UID table and its own
                        // RenamedPanelIds entry.
                        ribbonItem = LoadLegacyRibbonPanelSource("RibbonPanelSource", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;

                case "RibbonCommandButton":
                    {
                        ribbonItem = LoadLegacyRibbonCommandButton("RibbonCommandButton", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;

                case "RibbonSeparator":
                    {
                        ribbonItem = LoadLegacyRibbonSeparator("RibbonSeparator", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;

                case "RibbonRow":
                    {
                        ribbonItem = LoadLegacyRibbonRow("RibbonRow", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;
                case "RibbonRowPanel":
                    {
                        ribbonItem = LoadLegacyRibbonRowPanel("RibbonRowPanel", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;

                case "RibbonDropDownButton":
                    {
                        ribbonItem = LoadLegacyRibbonDropDownButton("RibbonDropDownButton", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;
                case "SystemVariableDropDownButton":
                    {
                        ribbonItem = LoadLegacySystemVariableDropDownButton("SystemVariableDropDownButton", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;
                case "RibbonHwndControl":
                    {
                        ribbonItem = LoadLegacyRibbonHwndControl("RibbonHwndControl", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;

                case "RibbonItem":
                    {
                        // RibbonItem, RibbonLabel and IPEToggleButton all share
                        // LoadLegacyRibbonControl and differ only in the name used for the type
                        // check and in the Id handling after it.
                        ribbonItem = LoadLegacyRibbonControl("RibbonItem", bCanNull, bCheckXsi, dbMenuGroup);
                    }
                    break;
                case "RibbonLabel":
                    {
                        ribbonItem = LoadLegacyRibbonControl("RibbonLabel", bCanNull, bCheckXsi, dbMenuGroup);
                        // The null check covers a nil element when bCanNull is true. It leaves the
                        // switch without touching Id.
                        if (ribbonItem == null)
                        {
                            break;
                        }
                        // Every label gets the same fixed Id, overwriting whatever the control
                        // loader assigned.
                        ribbonItem.Id = "ZcRibbonLabel";
                    }
                    break;
                case "IPEToggleButton":
                    {
                        ribbonItem = LoadLegacyRibbonControl("IPEToggleButton", bCanNull, bCheckXsi, dbMenuGroup);
                        if(ribbonItem != null)
                        {
                            // Each "ID_" in the loaded Id becomes "Zc", then "IPEToggleButton" is
                            // appended. For example, "ID_Snap" becomes "ZcSnapIPEToggleButton".
                            ribbonItem.Id = ribbonItem.Id.Replace("ID_", "Zc") + "IPEToggleButton";
                        }
                         
                    }
                    break;
            }

            // Names outside the switch return the initial null without reading anything, so the
            // reader is still on the unrecognised element for the caller to handle.
            return ribbonItem;
        }

        /// <summary>
        /// Reads a legacy command button. Size, text visibility and orientation are collected first
        /// and then combined into a single ButtonStyle. Child elements may carry revision data and
        /// nothing else.
        /// </summary>
        private RibbonCommandButton LoadLegacyRibbonCommandButton(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            if (bCanNull && ReadNull())
            {
                return null;
            }

            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }

            RibbonCommandButton cuilegRibbonCommandButtonObj = new RibbonCommandButton();
            Boolean[] readAttrs_cuilegRibbonCommandButtonObj = new Boolean[10];
            Revision serializedRevisionOfcuilegRibbonCommandButtonObj = null;
            // These defaults apply when the matching attribute is absent: text hidden, standard
            // size, horizontal layout.
            bool bShowText = false;
            RibbonItemSize ribbonItemSize = RibbonItemSize.Standard;
            Orientation controlOrientation = Orientation.Horizontal;
            while (Reader.MoveToNextAttribute())
            {
                if (!readAttrs_cuilegRibbonCommandButtonObj[1] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    // The UID is stored verbatim. Unlike panel sources, buttons are not given a
                    // new ID through the UID table and are not recorded in RenamedPanelIds.
                    cuilegRibbonCommandButtonObj.ElementID = Reader.Value;
                    readAttrs_cuilegRibbonCommandButtonObj[1] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[2] && Reader.LocalName == Text && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonCommandButtonObj.Text = Reader.Value;
                    readAttrs_cuilegRibbonCommandButtonObj[2] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[3] && Reader.LocalName == Size && Reader.NamespaceURI == Item)
                {
                    // An unrecognised Size value throws from LoadRibbonItemSize and ends the load.
                    ribbonItemSize = LoadRibbonItemSize(Reader.Value);
                    readAttrs_cuilegRibbonCommandButtonObj[3] = true;
                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[4] && Reader.LocalName == ShowText && Reader.NamespaceURI == Item)
                {
                    bShowText = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    readAttrs_cuilegRibbonCommandButtonObj[4] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[5] && Reader.LocalName == RibbonContent_MenuMacroId && Reader.NamespaceURI == Item)
                {
                    // The macro reference is copied as-is and is not checked against anything
                    // here.
                    cuilegRibbonCommandButtonObj.MacroID = Reader.Value;
                    readAttrs_cuilegRibbonCommandButtonObj[5] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[6] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonCommandButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonCommandButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonCommandButtonObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonCommandButtonObj[6] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[7] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonCommandButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonCommandButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonCommandButtonObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonCommandButtonObj[7] = true;

                }
                else
                if (!readAttrs_cuilegRibbonCommandButtonObj[8] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonCommandButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonCommandButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonCommandButtonObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonCommandButtonObj[8] = true;

                }
                else if (!readAttrs_cuilegRibbonCommandButtonObj[9] && Reader.LocalName == OrientationType && Reader.NamespaceURI == Item)
                {
                    // Orientation never throws. Values other than horizontal or vertical fall back
                    // to Horizontal.
                    controlOrientation = LoadControlOrientation(Reader.Value);
                    readAttrs_cuilegRibbonCommandButtonObj[9] = true;
                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(cuilegRibbonCommandButtonObj);
                }
            }

            // The style is computed only after all attributes are read, so the order of Size,
            // ShowText and Orientation in the markup does not matter. It is also set before the
            // empty-element check, so self-closing buttons get it too. For example, no attributes
            // give GetButtonStyle(false, Standard, Horizontal).
            cuilegRibbonCommandButtonObj.ButtonStyle = RibbonUtil.GetButtonStyle(bShowText, ribbonItemSize, controlOrientation);

            if (serializedRevisionOfcuilegRibbonCommandButtonObj != null)
            {
                cuilegRibbonCommandButtonObj.SerializedRevision = serializedRevisionOfcuilegRibbonCommandButtonObj;
            }

            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonCommandButtonObj;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // The Revision child follows the same rule as for panels: only the first is
                    // taken, and the file version chooses SerializedRevision or
                    // CompatibilityRevision.
                    if (!readAttrs_cuilegRibbonCommandButtonObj[0] && Reader.LocalName == Revision)
                    {

                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            cuilegRibbonCommandButtonObj.SerializedRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonCommandButtonObj[0] = true;
                        }
                        else
                        {
                            cuilegRibbonCommandButtonObj.CompatibilityRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonCommandButtonObj[0] = true;
                        }

                    }
                    else
                    if (Reader.LocalName == ModifiedRev)
                    {
                        // As with panels, ModifiedRev has no flag and the last occurrence sets
                        // SerializedRevision.
                        cuilegRibbonCommandButtonObj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else
                    {
                        UnknownNode(cuilegRibbonCommandButtonObj);
                    }
                }
                else
                {
                    UnknownNode(cuilegRibbonCommandButtonObj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();

            return cuilegRibbonCommandButtonObj;
        }
        /// <summary>
        /// Matching is exact and case-sensitive. "Large" gives Large, while "large" or an empty
        /// string goes to the default branch and throws.
        /// </summary>
        private RibbonItemSize LoadRibbonItemSize(string sText)
        {
            switch (sText)
            {
                case "Standard":
                    return RibbonItemSize.Standard;

                case "Medium":
                    return RibbonItemSize.Medium;

                case "Large":
                    return RibbonItemSize.Large;

                default:
                    // The exception comes from CreateUnknownConstantException and carries the
                    // rejected text.
                    throw CreateUnknownConstantException(sText, typeof(RibbonPanelOrient));
            }
        }

        /// <summary>
        /// Comparison ignores case, so "VERTICAL" gives Vertical. Any unmatched text, including an
        /// empty string, gives Horizontal instead of an error.
        /// </summary>
        private Orientation LoadControlOrientation(string sText)
        {
            if (string.Compare(sText, "Horizontal", true) == 0)
                return Orientation.Horizontal;
            else if (string.Compare(sText, "Vertical", true) == 0)
                return Orientation.Vertical;
            else
                return Orientation.Horizontal;
        }

        /// <summary>
        /// Reads a legacy separator: its UID, style and version attributes, plus optional Revision
        /// and ModifiedRev children. It has no items and no use for the menu group argument.
        /// </summary>
        private RibbonSeparator LoadLegacyRibbonSeparator(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            if (bCanNull && ReadNull())
            {
                return null;
            }

            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }

            RibbonSeparator cuilegRibbonSeparatorObj = new RibbonSeparator();
            Boolean[] readAttrs_cuilegRibbonSeparatorObj = new Boolean[7];
            Revision serializedRevisionOfcuilegRibbonSeparatorObj = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!readAttrs_cuilegRibbonSeparatorObj[1] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonSeparatorObj.ElementID = Reader.Value;
                    readAttrs_cuilegRibbonSeparatorObj[1] = true;

                }
                else
                if (!readAttrs_cuilegRibbonSeparatorObj[2] && Reader.LocalName == SeparatorStyle && Reader.NamespaceURI == Item)
                {
                    // Style parsing is handed to LoadRibbonSeparatorStyle, and its result is
                    // stored directly on the separator.
                    cuilegRibbonSeparatorObj.SeparatorStyle = LoadRibbonSeparatorStyle(Reader.Value);
                    readAttrs_cuilegRibbonSeparatorObj[2] = true;

                }
                else
                if (!readAttrs_cuilegRibbonSeparatorObj[3] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSeparatorObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSeparatorObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSeparatorObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSeparatorObj[3] = true;

                }
                else
                if (!readAttrs_cuilegRibbonSeparatorObj[4] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSeparatorObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSeparatorObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSeparatorObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSeparatorObj[4] = true;

                }
                else
                if (!readAttrs_cuilegRibbonSeparatorObj[5] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSeparatorObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSeparatorObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSeparatorObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSeparatorObj[5] = true;

                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(cuilegRibbonSeparatorObj);
                }
            }
            // As in the other loaders, SerializedRevision is replaced only when some version
            // attribute was present.
            if (serializedRevisionOfcuilegRibbonSeparatorObj != null)
            {
                cuilegRibbonSeparatorObj.SerializedRevision = serializedRevisionOfcuilegRibbonSeparatorObj;
            }

            Reader.MoveToElement();

            // A self-closing separator returns immediately, with the attributes already applied.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonSeparatorObj;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // The first Revision child is stored according to the file version, exactly as
                    // for panels and buttons.
                    if (!readAttrs_cuilegRibbonSeparatorObj[0] && Reader.LocalName == Revision)
                    {

                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            cuilegRibbonSeparatorObj.SerializedRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonSeparatorObj[0] = true;
                        }
                        else
                        {
                            cuilegRibbonSeparatorObj.CompatibilityRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonSeparatorObj[0] = true;
                        }

                    }
                    else
                    if (Reader.LocalName == ModifiedRev)
                    {
                        // ModifiedRev has no flag, so the last occurrence sets SerializedRevision.
                        cuilegRibbonSeparatorObj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else
                    {
                        UnknownNode(cuilegRibbonSeparatorObj);
                    }
                }
                else
                {
                    UnknownNode(cuilegRibbonSeparatorObj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();

            return cuilegRibbonSeparatorObj;
        }
        /// <summary>
        /// Reads a legacy row panel, a container holding rows directly. Compatible child rows are
        /// added to Items. Unlike panel sources, no RibbonPanelBreak is inserted, and the rows'
        /// slide-out flags are left as read.
        /// </summary>
        private RibbonRowPanel LoadLegacyRibbonRowPanel(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            if (bCanNull && ReadNull())
            {
                return null;
            }

            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }

            RibbonRowPanel cuilegRibbonRowPanelObj = new RibbonRowPanel();
            Boolean[] readAttrs_cuilegRibbonRowPanelObj = new Boolean[7];
            Revision serializedRevisionOfcuilegRibbonRowPanelObj = null;
            while (Reader.MoveToNextAttribute())
            {
                // Flag slots 2 to 6 guard Text, the three version attributes and UIDName, and slot
                // 0 guards the Revision child.
                if (!readAttrs_cuilegRibbonRowPanelObj[2] && Reader.LocalName == Text && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonRowPanelObj.Text = Reader.Value;
                    readAttrs_cuilegRibbonRowPanelObj[2] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowPanelObj[3] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowPanelObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowPanelObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowPanelObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowPanelObj[3] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowPanelObj[4] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowPanelObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowPanelObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowPanelObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowPanelObj[4] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowPanelObj[5] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonRowPanelObj == null)
                    {
                        serializedRevisionOfcuilegRibbonRowPanelObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonRowPanelObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonRowPanelObj[5] = true;

                }
                else
                if (!readAttrs_cuilegRibbonRowPanelObj[6] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    // The UID is stored verbatim, with no renaming through the UID table.
                    cuilegRibbonRowPanelObj.ElementID = Reader.Value;
                    readAttrs_cuilegRibbonRowPanelObj[6] = true;

                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(cuilegRibbonRowPanelObj);
                }
            }
            if (serializedRevisionOfcuilegRibbonRowPanelObj != null)
            {
                cuilegRibbonRowPanelObj.SerializedRevision = serializedRevisionOfcuilegRibbonRowPanelObj;
            }

            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonRowPanelObj;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    if (!readAttrs_cuilegRibbonRowPanelObj[0] && Reader.LocalName == Revision)
                    {

                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            cuilegRibbonRowPanelObj.SerializedRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonRowPanelObj[0] = true;
                        }
                        else
                        {
                            cuilegRibbonRowPanelObj.CompatibilityRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonRowPanelObj[0] = true;
                        }

                    }
                    else if (Reader.LocalName == "RibbonRow")
                    {
                        // Rows come back non-null because bCanNull is false. Incompatible rows are
                        // read and then discarded.
                        RibbonRow obj = LoadLegacyRibbonRow("RibbonRow", false, true, dbMenuGroup);
                        if (obj.IsCompatible)
                        {
                            cuilegRibbonRowPanelObj.Items.Add(obj);
                        }
                    }
                    else
                    if (Reader.LocalName == ModifiedRev)
                    {
                        // As elsewhere, the last ModifiedRev child sets SerializedRevision.
                        cuilegRibbonRowPanelObj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else
                    {
                        UnknownNode(cuilegRibbonRowPanelObj);
                    }
                }
                else
                {
                    UnknownNode(cuilegRibbonRowPanelObj);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();

            return cuilegRibbonRowPanelObj;
        }

        /// <summary>
        /// Turns a legacy drop-down button element into a RibbonSplitButton. Several attributes are
        /// first gathered into locals and then combined: button style and list style feed the
        /// split-button Behavior, and size, text and orientation feed ButtonStyle. Items come from
        /// rows inside a nested panel-source wrapper, flattened into one list, so the rows
        /// themselves are not kept.
        /// </summary>
        private RibbonItem LoadLegacyRibbonDropDownButton(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            XmlQualifiedName subType;

            if (bCanNull && ReadNull())
            {
                return null;
            }

            if (bCheckXsi)
            {
                // Check if it is instance of derived Type.
                subType = GetXsiType();

                if (Extensions.IsNotA(name, subType))
                {
                    throw CreateUnknownTypeException(subType);
                }
            }
            // Execution defaults to true when no ButtonStyle attribute is present. Current-item
            // syncing defaults to false unless the attribute, or the Flyout rule applied after the
            // loop, sets it.
            bool clickDefaultButtonImageAndTextToExecute = true;
            bool triggerCurrentItemEvent = false;
            RibbonItemSize ribbonItemSize = RibbonItemSize.Standard;
            string strListStyle = "";
            string buttonStyle = "";
            bool bShowText = false;
            Orientation controlOrientation = Orientation.Horizontal;
            // The split button is built directly and returned through the RibbonItem return type.
            RibbonSplitButton cuilegRibbonSplitButtonObj = new RibbonSplitButton();
            Boolean[] readAttrs_cuilegRibbonSplitButtonObj = new Boolean[17];
            Revision serializedRevisionOfcuilegRibbonSplitButtonObj = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!readAttrs_cuilegRibbonSplitButtonObj[1] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonSplitButtonObj.ElementID = Reader.Value;
                    readAttrs_cuilegRibbonSplitButtonObj[1] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[2] && Reader.LocalName == Text && Reader.NamespaceURI == Item)
                {                    
                    // An empty Text attribute leaves the split button's default text unchanged,
                    // but the flag still stops any later Text attribute from being taken.
                    if (!string.IsNullOrEmpty(Reader.Value))
                    {
                        cuilegRibbonSplitButtonObj.Text = Reader.Value;
                    }
                    readAttrs_cuilegRibbonSplitButtonObj[2] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[3] && Reader.LocalName == ResourceImage_ImageResourceId && Reader.NamespaceURI == Item)
                {
                    // Image attribute values are copied as strings into SmallImage and LargeImage.
                    cuilegRibbonSplitButtonObj.SmallImage = Reader.Value;
                    readAttrs_cuilegRibbonSplitButtonObj[3] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[4] && Reader.LocalName == ResourceImage_LargeImageResourceId && Reader.NamespaceURI == Item)
                {
                    cuilegRibbonSplitButtonObj.LargeImage = Reader.Value;
                    readAttrs_cuilegRibbonSplitButtonObj[4] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[5] && Reader.LocalName == ButtonStyle && Reader.NamespaceURI == Item)
                {
                    buttonStyle = Reader.Value;
                    // This comparison is case-sensitive: "Flyout" gives true and "flyout" gives
                    // false. The raw value is kept in buttonStyle for the case-insensitive test
                    // after the loop.
                    clickDefaultButtonImageAndTextToExecute = Reader.Value == "Flyout" ? true : false;
                    readAttrs_cuilegRibbonSplitButtonObj[5] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[6] && Reader.LocalName == IsSynchronizedWithCurrentItem && Reader.NamespaceURI == Item)
                {
                    // Reading this attribute sets slot 6, which later keeps the Flyout rule from
                    // overriding the explicit value.
                    triggerCurrentItemEvent = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    readAttrs_cuilegRibbonSplitButtonObj[6] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[7] && Reader.LocalName == ListStyle && Reader.NamespaceURI == Item)
                {
                    // List style is only stored here and is interpreted once all attributes have
                    // been read.
                    strListStyle = Reader.Value;
                    readAttrs_cuilegRibbonSplitButtonObj[7] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[8] && Reader.LocalName == Size && Reader.NamespaceURI == Item)
                {
                    // As for command buttons, an unrecognised Size throws.
                    ribbonItemSize = LoadRibbonItemSize(Reader.Value);
                    readAttrs_cuilegRibbonSplitButtonObj[8] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[9] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSplitButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSplitButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSplitButtonObj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSplitButtonObj[9] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[10] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSplitButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSplitButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSplitButtonObj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSplitButtonObj[10] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[11] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (serializedRevisionOfcuilegRibbonSplitButtonObj == null)
                    {
                        serializedRevisionOfcuilegRibbonSplitButtonObj = new Revision();
                    }

                    serializedRevisionOfcuilegRibbonSplitButtonObj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    readAttrs_cuilegRibbonSplitButtonObj[11] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[12] && Reader.LocalName == ShowText && Reader.NamespaceURI == Item)
                {
                    bShowText = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    readAttrs_cuilegRibbonSplitButtonObj[12] = true;
                }
                else
                if (!readAttrs_cuilegRibbonSplitButtonObj[13] && Reader.LocalName == OrientationType && Reader.NamespaceURI == Item)
                {
                    controlOrientation = LoadControlOrientation(Reader.Value);
                    readAttrs_cuilegRibbonSplitButtonObj[13] = true;
                }
                else

                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(null);
            }

            // "Gallery" maps straight to Descriptive and skips the Flyout rule below. Any other
            // non-empty value goes through LoadRibbonSplitButtonListStyle.
            if (!string.IsNullOrEmpty(strListStyle) && strListStyle == "Gallery")
            {
                cuilegRibbonSplitButtonObj.ListStyle = RibbonSplitButtonListStyle.Descriptive;
            }
            else
            {
                if (!string.IsNullOrEmpty(strListStyle))
                {
                    cuilegRibbonSplitButtonObj.ListStyle = LoadRibbonSplitButtonListStyle(strListStyle);
                }

                // With ButtonStyle "flyout", no IsSynchronizedWithCurrentItem and ListStyle
                // "Icon", triggerCurrentItemEvent becomes true while the case-sensitive test
                // earlier left clickDefault false. GetSplitButtonBehavior then gets (false, true).
                if (!readAttrs_cuilegRibbonSplitButtonObj[6] && string.Compare(buttonStyle, "Flyout", true) == 0)
                {
                    triggerCurrentItemEvent = true;
                }
            }

            if (serializedRevisionOfcuilegRibbonSplitButtonObj != null)
            {
                cuilegRibbonSplitButtonObj.SerializedRevision = serializedRevisionOfcuilegRibbonSplitButtonObj;
            }

            // Both inputs are final at this point, so Behavior reflects attribute values and
            // defaults, not attribute order.
            cuilegRibbonSplitButtonObj.Behavior = RibbonUtil.GetSplitButtonBehavior(clickDefaultButtonImageAndTextToExecute, triggerCurrentItemEvent);
            // ButtonStyle is built the same way as for command buttons, using the defaults when
            // attributes are absent.
            cuilegRibbonSplitButtonObj.ButtonStyle = RibbonUtil.GetButtonStyle(bShowText, ribbonItemSize, controlOrientation);
            // This returns to the element from its last attribute so the empty check and Skip
            // apply to the element itself.
            Reader.MoveToElement();

            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return cuilegRibbonSplitButtonObj;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Revision handling matches the other loaders: the first child only, with the
                    // file version choosing the target field.
                    if (!readAttrs_cuilegRibbonSplitButtonObj[0] && Reader.LocalName == Revision)
                    {

                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            cuilegRibbonSplitButtonObj.SerializedRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonSplitButtonObj[0] = true;
                        }
                        else
                        {
                            cuilegRibbonSplitButtonObj.CompatibilityRevision = LoadRevision(false, true);
                            readAttrs_cuilegRibbonSplitButtonObj[0] = true;
                        }
                    }
                    else
                    if (Reader.LocalName == ModifiedRev)
                    {
                        cuilegRibbonSplitButtonObj.SerializedRevision = this.LoadRevision(false, true);
                    }
                    else if (Reader.LocalName == "RibbonDropDownButton.PanelSource")
                    {
                        // Enters the wrapper element. Its only expected content is one
                        // RibbonPanelSource holding rows.
                        Reader.ReadStartElement();
                        // The inner panel source is not built as a panel object. Its start tag is
                        // consumed and its attributes are ignored, so it gets no ID and no
                        // RenamedPanelIds entry.
                        if(Reader.LocalName == "RibbonPanelSource")
                        {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            while (Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (Reader.NodeType == XmlNodeType.Element && Reader.LocalName == "RibbonRow")
                                {
                                    // Each row is fully loaded, including its nested items, but
                                    // only the row's compatible items move into the split button's
                                    // flat Items list. The row object and its slide-out flag are
                                    // discarded.
                                    RibbonRow obj = LoadLegacyRibbonRow("RibbonRow", false, true, dbMenuGroup);
                                    if (obj!= null)
                                    {
                                        foreach (RibbonItem ribbonItem in obj.Items)
                                        {
                                            if (ribbonItem.IsCompatible)
                                                cuilegRibbonSplitButtonObj.Items.Add(ribbonItem);
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // Any non-row node inside the inner panel source goes to
                                    // UnknownNode with the split button as context.
                                    UnknownNode(cuilegRibbonSplitButtonObj);
                                }
                                Reader.MoveToContent();
                            }
                            // Closes the inner RibbonPanelSource element.
                            Reader.ReadEndElement();
                        }
                        // Closes the wrapper element.
                        Reader.ReadEndElement();
                    }
                    else
                    {
                        UnknownNode(cuilegRibbonSplitButtonObj);
                    }
                }
                else
                {
                    UnknownNode(cuilegRibbonSplitButtonObj);
                }

                Reader.MoveToContent();
            }
            // The base ReadEndElement consumes the drop-down button's own end tag, leaving the
            // reader on the node after it for the calling row loop.
            ReadEndElement();

            return cuilegRibbonSplitButtonObj;
        }
    }
}
