using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Windows.Controls;

namespace EvnoTec.ZaldeLix.Customization
{
    internal partial class CuiSerializationReader : XmlSerializationDataMgd
    {

        #region Legacy - System Variable Buttons

        /// <summary>
        /// Builds a RibbonDataBoundDropDown from a legacy system variable element. Some attribute
        /// values go straight onto the drop-down and others into locals that are combined after the
        /// pass, so the button style and the Id do not depend on attribute order.
        /// </summary>
        private RibbonDataBoundDropDown LoadLegacySystemVariableDropDownButton(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            // With bCanNull set, a nil element reported by ReadNull yields null before any
            // attribute is read.
            if (bCanNull && ReadNull())
            {
                return null;
            }
            // With bCheckXsi set, an xsi type that IsNotA reports as different from name throws
            // the exception built by CreateUnknownTypeException, so no partial object is returned.
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Filled in place during the attribute pass and returned as is when the element is
            // empty.
            RibbonDataBoundDropDown ddToggleButton = new RibbonDataBoundDropDown();
            // These are the defaults when the matching attribute is absent. An absent
            // ListImageSize keeps Large, while a present but unrecognized value becomes Standard
            // through LoadRibbonImageSize.
            RibbonImageSize listImageSize = RibbonImageSize.Large;
            bool showText = false;
            // Slots 1 to 12 each mark one attribute as read, so a second copy of the same
            // attribute skips its branch and reaches the unknown-node check; slot 0 marks the
            // first child Revision element.
            bool[] flagArray = new bool[13];
            // Stays empty unless a SystemVariableName attribute supplies a real name, and an empty
            // name leaves the drop-down Id untouched.
            string sysVarName = "";
            Orientation orientation = Orientation.Horizontal;
            // Created only when a version attribute appears, so an element without any of them
            // does not replace the drop-down's SerializedRevision.
            Revision revision = null;

            // MoveToNextAttribute walks the attributes in document order and leaves the reader on
            // an attribute, which is why MoveToElement is needed before the children are read.
            while (Reader.MoveToNextAttribute())
            {
                // Each branch requires the attribute to be in the Item namespace as well as to
                // have the expected local name; a matching name in another namespace falls through
                // to the unknown-node check.
                if (!flagArray[1] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    // UIDName supplies the element ID, while the Id is built separately from the
                    // system variable name after the pass.
                    ddToggleButton.ElementID = Reader.Value;
                    flagArray[1] = true;
                    continue;
                }


                if (!flagArray[2] && Reader.LocalName == Text && Reader.NamespaceURI == Item)
                {
                    ddToggleButton.Text = Reader.Value;
                    flagArray[2] = true;
                    continue;
                }

                if (!flagArray[3] && Reader.LocalName == ResourceImage_ImageResourceId && Reader.NamespaceURI == Item)
                {
                    // The plain image resource attribute becomes SmallImage and the large one
                    // LargeImage, both kept as the raw attribute text.
                    ddToggleButton.SmallImage = Reader.Value;
                    flagArray[3] = true;
                    continue;
                }

                if (!flagArray[4] && Reader.LocalName == ResourceImage_LargeImageResourceId && Reader.NamespaceURI == Item)
                {
                    ddToggleButton.LargeImage = Reader.Value;
                    flagArray[4] = true;
                    continue;
                }

                if (!flagArray[5] && Reader.LocalName == ListStyle && Reader.NamespaceURI == Item)
                {
                    // ListStyle text is converted by LoadRibbonSplitButtonListStyle and stored at
                    // once, unlike the image size, which waits for the button style computation.
                    ddToggleButton.ListStyle = LoadRibbonSplitButtonListStyle(Reader.Value);

                    flagArray[5] = true;
                    continue;
                }

                if (!flagArray[6] && Reader.LocalName == ListImageSize && Reader.NamespaceURI == Item)
                {
                    // Kept in a local because the image size is only used to compute the button
                    // style once all attributes are read.
                    listImageSize = LoadRibbonImageSize(Reader.Value);
                    flagArray[6] = true;
                    continue;
                }

                if (!flagArray[7] && Reader.LocalName == SystemVariableName && Reader.NamespaceURI == Item)
                {
                    // The markup null marker {x:Null} counts as no name, so sysVarName stays empty
                    // and no Id is generated.
                    if ("{x:Null}" != Reader.Value)
                    {
                        sysVarName = Reader.Value;
                    }

                    flagArray[7] = true;
                    continue;
                }

                // MajorVersion, MinorVersion and UserVersion each fill one part of the same lazily
                // created Revision; XmlConvert.ToInt32 throws on text that is not an integer or is
                // outside the Int32 range, such as 2147483648.
                if (!flagArray[8] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[8] = true;
                    continue;
                }
                if (!flagArray[9] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[9] = true;
                    continue;
                }
                if (!flagArray[10] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[10] = true;
                    continue;
                }

                if (!flagArray[11] && Reader.LocalName == ShowText && Reader.NamespaceURI == Item)
                {
                    // The value is lower-cased first because XmlConvert.ToBoolean accepts only
                    // true, false, 1 and 0, so True parses as true instead of throwing.
                    showText = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    flagArray[11] = true;
                    continue;
                }

                if (!flagArray[12] && (object)Reader.LocalName == (object)OrientationType && Reader.NamespaceURI == Item)
                {
                    // LoadControlOrientation converts the text; Horizontal applies when the
                    // attribute is absent.
                    orientation = LoadControlOrientation(Reader.Value);
                    flagArray[12] = true;
                    continue;
                }
                // Namespace declaration attributes are ignored; any other attribute not consumed
                // above, including a repeated one, goes to UnknownNode.
                if (!base.IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(null);
                }
            }

            // Computed after the attribute pass so that ShowText, ListImageSize and the
            // orientation can appear in any order.
            ddToggleButton.ButtonStyle = RibbonUtil.GetButtonStyle(showText, listImageSize, orientation);
            if (!String.IsNullOrEmpty(sysVarName))
            {
                // The Id is derived from the system variable name, so a SystemVariableName of ABC
                // gives the Id ZcABCDataBoundDropDown.
                ddToggleButton.Id = "Zc" + sysVarName + "DataBoundDropDown"; 
            }           

            if (revision != null)
            {
                ddToggleButton.SerializedRevision = revision;
            }

            // Returns the reader from the last attribute to the element node so IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no children; Skip moves past it and the drop-down is
            // returned with only its attribute values.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ddToggleButton;
            }

            // The loop runs until the matching end tag. MoveToContent at the end of each pass
            // skips whitespace, comments and processing instructions, so the type checks see
            // content nodes.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Only the first Revision child is handled here; a later one has flagArray[0]
                    // already set and goes to the branch below like any other child.
                    if (!flagArray[0] && Reader.LocalName == Revision)
                    {
                        // Rev information in 10.0 dash files was stored as children nodes
                        // Here, we have to take this into account as well
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            // For files older than PostRioFileVer, the child revision becomes
                            // SerializedRevision and replaces any revision built from version
                            // attributes. For newer files it is kept separately as
                            // CompatibilityRevision.
                            ddToggleButton.SerializedRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                        else
                        {
                            ddToggleButton.CompatibilityRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else
                    {
                        // ModifiedRev has no flag, so every ModifiedRev child is loaded and the
                        // last one read sets SerializedRevision, overriding a Revision child that
                        // came before it.
                        if (Reader.LocalName == ModifiedRev)
                        {
                            ddToggleButton.SerializedRevision = LoadRevision(false, true);
                        }
                        else
                        {
                            // Any other child element is handed to UnknownNode with the drop-down
                            // as the object being read.
                            UnknownNode(ddToggleButton);
                        }
                    }
                }
                else
                {
                    // Non-element content such as text inside the element is reported through
                    // UnknownNode as well.
                    UnknownNode(ddToggleButton);
                }
                Reader.MoveToContent();
            }
            // Consumes the end tag, leaving the reader after this element for the caller.
            base.ReadEndElement();
            return ddToggleButton;
        
        }

        /// <summary>
        /// Maps the three known names exactly and case-sensitively; any other text, including
        /// lower-case large or an empty string, gives Standard.
        /// </summary>
        private RibbonImageSize LoadRibbonImageSize(string sText)
        {
            switch (sText)
            {
                case "None":
                    return RibbonImageSize.None;
                case "Standard":
                    return RibbonImageSize.Standard;
                case "Large":
                    return RibbonImageSize.Large;
                default:
                    return RibbonImageSize.Standard;
            }
        }


        #endregion

        #region Legacy - HWND Controls (Dynamic Block Control)

        /// <summary>
        /// Builds a RibbonControl for a window-hosted legacy control from its Id, width limits,
        /// element ID and version attributes. A Module of ZcDashboard.zrx marks it as the dynamic
        /// block control, whose Id is then prefixed.
        /// </summary>
        private RibbonItem LoadLegacyRibbonHwndControl(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            if (bCanNull && ReadNull())
            {
                return null;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Filled in place; Id, width limits and element ID are set directly during the
            // attribute pass.
            RibbonControl hwndControl = new RibbonControl();
            // Slots 1 to 8 track the attributes and slot 0 the first child Revision element.
            bool[] flagArray = new bool[10];
            bool dynamicBlockControl = false;
            Revision revision = null;

            while (Reader.MoveToNextAttribute())
            {

                // ControlName sets the Id at once; the Zc prefix for the dynamic block control is
                // added only after the whole pass, so Module may come before or after ControlName.
                if (!flagArray[1] && Reader.LocalName == ControlName && Reader.NamespaceURI == Item)
                {
                    // May be replaced by the prefixed form after the pass when the module marks a
                    // dynamic block control.
                    hwndControl.Id = Reader.Value;
                    flagArray[1] = true;
                    continue;
                }

                if (!flagArray[2] && Reader.LocalName == MinWidth && Reader.NamespaceURI == Item)
                {
                    hwndControl.MinWidth = XmlConvert.ToDouble(Reader.Value);
                    flagArray[2] = true;
                    continue;
                }

                if (!flagArray[3] && Reader.LocalName == MaxWidth && Reader.NamespaceURI == Item)
                {
                    hwndControl.MaxWidth = XmlConvert.ToDouble(Reader.Value);
                    flagArray[3] = true;
                    continue;
                }

                if (!flagArray[4] && Reader.LocalName == Module && Reader.NamespaceURI == Item)
                {
                    // The module name is compared ignoring case, so ZCDASHBOARD.ZRX also marks the
                    // control; any other module value only sets the flag.
                    if (String.Compare(Reader.Value, "ZcDashboard.zrx", true) == 0)
                    {
                        dynamicBlockControl = true;
                    }
                    flagArray[4] = true;
                    continue;
                }

                // Version attributes fill a Revision created on first use, as in the drop-down
                // loader.
                if (!flagArray[5] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[5] = true;
                    continue;
                }
                if (!flagArray[6] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[6] = true;
                    continue;
                }
                if (!flagArray[7] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[7] = true;
                    continue;
                }

                if (!flagArray[8] && (object)Reader.LocalName == (object)UIDName && (object)Reader.NamespaceURI == Item)
                {
                    // The element ID is taken as written, with no prefix.
                    hwndControl.ElementID = Reader.Value;
                    flagArray[8] = true;
                    continue;
                }

                if (!base.IsXmlnsAttribute(Reader.Name))
                {
                    base.UnknownNode(0);
                }
            }

            if (revision != null)
            {
                hwndControl.SerializedRevision = revision;
            }

            // For example, a ControlName of BlockEdit together with the dashboard module gives the
            // Id ZcBlockEdit.
            if (dynamicBlockControl)
            {
                hwndControl.Id = "Zc" + hwndControl.Id;
            }

            // An empty element returns here with only its attribute values.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return hwndControl;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // As in the drop-down loader, the first Revision child goes to
                    // SerializedRevision for files older than PostRioFileVer and to
                    // CompatibilityRevision otherwise. Later Revision children fall to the branch
                    // below.
                    if (!flagArray[0] && Reader.LocalName == Revision)
                    {
                        // Rev information in 10.0 dash files was stored as children nodes
                        // Here, we have to take this into account as well
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            hwndControl.SerializedRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                        else
                        {
                            hwndControl.CompatibilityRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else
                    {
                        // Each ModifiedRev child overwrites SerializedRevision, so the last one
                        // wins.
                        if (Reader.LocalName == ModifiedRev)
                        {
                            hwndControl.SerializedRevision = LoadRevision(false, true);
                        }
                        else
                        {
                            UnknownNode(hwndControl);
                        }
                    }
                }
                else
                {
                    UnknownNode(hwndControl);
                }
                Reader.MoveToContent();
            }
            // Reads the end tag so the caller resumes at the next sibling.
            ReadEndElement();
            return hwndControl;

        }

        #endregion

        #region Legacy - Other Controls

        /// <summary>
        /// Reads a generic legacy ribbon control whose concrete type depends on its attributes. The
        /// attributes are first collected into locals; only then is a RibbonToggleButton or a
        /// RibbonControl created, given an Id, sized and added to RibbonControlItems.
        /// </summary>
        private RibbonItem LoadLegacyRibbonControl(string name, bool bCanNull, bool bCheckXsi, MenuGroup dbMenuGroup)
        {
            if (bCanNull && ReadNull())
            {
                return null;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Locals hold every attribute until the pass ends, because the object type is chosen
            // only once SourceItemName, the element name and the style values are all known.
            string alias = "";
            string text = "";
            bool showText = false;
            RibbonItemSize size = RibbonItemSize.Standard;
            string sourceItemName = "";
            Orientation orientation = Orientation.Horizontal;
            // NaN marks a size attribute as absent. Only minWidth and maxWidth are later copied to
            // the control, and only when they are not NaN, so a written value of NaN behaves as if
            // the attribute were missing.
            double minWidth = Double.NaN;
            double maxWidth = Double.NaN;
            double width = Double.NaN;
            double minHeight = Double.NaN;
            double maxHeight = Double.NaN;
            double height = Double.NaN;
            double extendedMinWidth = Double.NaN;
            string id = "";
            string uidName = "";


            // Slots 1 to 18 mark attributes read once and slot 0 the first child Revision element.
            bool[] flagArray = new bool[19];
            Revision revision = null;

            while (Reader.MoveToNextAttribute())
            {

                if (!flagArray[1] && Reader.LocalName == Alias && Reader.NamespaceURI == Item)
                {
                    alias = Reader.Value;
                    flagArray[1] = true;
                    continue;
                }

                if (!flagArray[2] && Reader.LocalName == ShowText && Reader.NamespaceURI == Item)
                {
                    // Lower-casing lets XmlConvert.ToBoolean accept True or FALSE, which it would
                    // otherwise reject.
                    showText = XmlConvert.ToBoolean(Reader.Value.ToLower());

                    flagArray[2] = true;
                    continue;
                }

                if (!flagArray[3] && Reader.LocalName == Size && Reader.NamespaceURI == Item)
                {
                    // The size comes from LoadRibbonItemSize and feeds only the toggle button
                    // style; it does not affect a RibbonControl.
                    size = LoadRibbonItemSize(Reader.Value);
                    flagArray[3] = true;
                    continue;
                }

                if (!flagArray[4] && Reader.LocalName == SourceItemName && Reader.NamespaceURI == Item)
                {
                    // SourceItemName decides the object type and, unless the element name is
                    // IPEToggleButton, also the Id.
                    sourceItemName = Reader.Value;
                    flagArray[4] = true;
                    continue;
                }

                if (!flagArray[5] && Reader.LocalName == OrientationType && Reader.NamespaceURI == Item)
                {
                    orientation = LoadControlOrientation(Reader.Value);
                    flagArray[5] = true;
                    continue;
                }

                if (!flagArray[6] && Reader.LocalName == Text && Reader.NamespaceURI == Item)
                {
                    text = Reader.Value;
                    flagArray[6] = true;
                    continue;
                }

                if (!flagArray[7] && Reader.LocalName == MinWidth && Reader.NamespaceURI == Item)
                {
                    minWidth = XmlConvert.ToDouble(Reader.Value);
                    flagArray[7] = true;
                    continue;
                }


                if (!flagArray[8] && Reader.LocalName == MaxWidth && Reader.NamespaceURI == Item)
                {
                    maxWidth = XmlConvert.ToDouble(Reader.Value);
                    flagArray[8] = true;
                    continue;
                }

                if (!flagArray[9] && Reader.LocalName == Width && Reader.NamespaceURI == Item)
                {
                    width = XmlConvert.ToDouble(Reader.Value);
                    flagArray[9] = true;
                    continue;
                }

                if (!flagArray[10] && Reader.LocalName == MinHeight && Reader.NamespaceURI == Item)
                {
                    minHeight = XmlConvert.ToDouble(Reader.Value);
                    flagArray[10] = true;
                    continue;
                }


                if (!flagArray[11] && Reader.LocalName == MaxHeight && Reader.NamespaceURI == Item)
                {
                    maxHeight = XmlConvert.ToDouble(Reader.Value);
                    flagArray[11] = true;
                    continue;
                }

                if (!flagArray[12] && Reader.LocalName == Height && Reader.NamespaceURI == Item)
                {
                    height = XmlConvert.ToDouble(Reader.Value);
                    flagArray[12] = true;
                    continue;
                }

                if (!flagArray[13] && Reader.LocalName == ExtendedMinWidth && Reader.NamespaceURI == Item)
                {
                    extendedMinWidth = XmlConvert.ToDouble(Reader.Value);
                    flagArray[13] = true;
                    continue;
                }

                // The Id attribute is used only when the element name is IPEToggleButton and the
                // source name does not make a toggle button.
                if (!flagArray[14] && Reader.LocalName == Id && Reader.NamespaceURI == Item)
                {
                    id = Reader.Value;
                    flagArray[14] = true;
                    continue;
                }

                if (!flagArray[15] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[15] = true;
                    continue;
                }
                if (!flagArray[16] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[16] = true;
                    continue;
                }
                if (!flagArray[17] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[17] = true;
                    continue;
                }

                // UIDName is held until the item exists and is then always written to ElementID,
                // as an empty string when absent.
                if (!flagArray[18] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
                {
                    uidName = Reader.Value;
                    flagArray[18] = true;
                    continue;
                }

                if (!base.IsXmlnsAttribute(Reader.Name))
                {
                    base.UnknownNode(null);
                }
            }


            RibbonItem ribbonItem = null;

            // This is a substring match, so any source name containing RibbonCommandToggleButton
            // becomes a toggle button whose Id is the full source name. An empty source name fails
            // the test and yields a RibbonControl.
            if (sourceItemName.Contains("RibbonCommandToggleButton"))
            {
                var ribbonToggleButton = new RibbonToggleButton();
                ribbonToggleButton.Id = sourceItemName;
                // The button style combines ShowText, the item size and the orientation, which
                // default to false, Standard and Horizontal when absent.
                ribbonToggleButton.ButtonStyle = RibbonUtil.GetButtonStyle(showText, size, orientation);
                ribbonItem = ribbonToggleButton;
            }
            else
            {
                // Any source name without the toggle substring produces a RibbonControl.
                var control = new RibbonControl();

                // Compared against the name argument from the caller, not the xsi type, so a
                // caller passing IPEToggleButton gets the Id attribute as the control Id.
                if (name == "IPEToggleButton")
                {
                    control.Id = id;
                }
                else
                {
                    // Four known source names get a Zc prefix; for instance,
                    // StrokeButtonRibbonItem becomes ZcStrokeButtonRibbonItem. Every other name,
                    // including an empty one, is used unchanged.
                    switch (sourceItemName)
                    {
                        case "StrokeButtonRibbonItem":
                            control.Id = "Zc" + sourceItemName;
                            break;
                        case "WhatToOpenComboRibbonItem":
                            control.Id = "Zc" + sourceItemName;
                            break;
                        case "WindowButtonRibbonItem":
                            control.Id = "Zc" + sourceItemName;
                            break;
                        case "PlotStyleTableComboRibbonItem":
                            control.Id = "Zc" + sourceItemName;
                            break;
                        default:
                            control.Id = sourceItemName;
                            break;
                    }
                }

                // Width limits are set only when present, leaving the control's own values
                // otherwise; the toggle button branch does not receive them.
                if (!Double.IsNaN(minWidth))
                {
                    control.MinWidth = minWidth;
                }

                if (!Double.IsNaN(maxWidth))
                {
                    control.MaxWidth = maxWidth;
                }

                ribbonItem = control;
            }

            // Attribute version parts replace SerializedRevision only if at least one of them was
            // present.
            if (revision != null)
            {
                ribbonItem.SerializedRevision = revision;
            }

            // An empty or missing Text attribute leaves the item's text as the constructor set it.
            if (ribbonItem != null && !string.IsNullOrEmpty(text))
            {
                ribbonItem.Text = text;
            }

            ribbonItem.ElementID = uidName;
            // The item is added to RibbonControlItems before its child elements are read, whether
            // or not the element turns out to be empty.
            RibbonControlItems.Add(ribbonItem);

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonItem;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Revision children follow the same routing as in the drop-down loader. A
                    // Revision or ModifiedRev child may still replace the revision set from
                    // attributes.
                    if (!flagArray[0] && Reader.LocalName == Revision)
                    {
                        // Rev information in 10.0 dash files was stored as children nodes
                        // Here, we have to take this into account as well
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ribbonItem.SerializedRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                        else
                        {
                            ribbonItem.CompatibilityRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else
                    {
                        if (Reader.LocalName == ModifiedRev)
                        {
                            ribbonItem.SerializedRevision = LoadRevision(false, true);
                        }
                        else
                        {
                            UnknownNode(ribbonItem);
                        }
                    }
                }
                else
                {
                    UnknownNode(ribbonItem);
                }
                Reader.MoveToContent();
            }
            // Reads the end tag of the control element.
            ReadEndElement();

            return ribbonItem;

        }

        #endregion

        #region Legacy - Workspaces

        /// <summary>
        /// Reads a legacy workspace collection element, which takes no attributes of its own. Each
        /// RibbonWorkspace child is passed to LoadLegacyRibbonWorkspace, so its tabs can be
        /// attached to workspaces already in workspaces.
        /// </summary>
        private void LoadLegacyRibbonWorkspaceCollection(string name, bool bCanNull, bool bCheckXsi, WorkspaceCollection workspaces)
        {
            if (bCanNull && ReadNull())
            {
                return;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Every attribute other than a namespace declaration is unexpected here and is
            // reported with the collection as context.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(workspaces);
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            // Enters the collection content; MoveToContent skips whitespace and comments before
            // the first child is tested.
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Child names are compared with literal strings; each RibbonWorkspace child is
                    // read without a nil check and with an xsi type check.
                    if (Reader.LocalName == "RibbonWorkspace")
                    {
                        LoadLegacyRibbonWorkspace("RibbonWorkspace", false, true, workspaces);
                    }
                    else
                    {
                        UnknownNode(workspaces);
                    }
                }
                else
                {
                    UnknownNode(workspaces);
                }
                Reader.MoveToContent();
            }
            // Consumes the collection end tag.
            ReadEndElement();
        }

        /// <summary>
        /// Reads one legacy workspace. Its Id and Title attributes select which existing workspaces
        /// to update, and the nested Tabs markup supplies tab references that are appended to each
        /// matching workspace's ribbon root.
        /// </summary>
        private void LoadLegacyRibbonWorkspace(string name, bool bCanNull, bool bCheckXsi, WorkspaceCollection workspaces)
        {
            if (bCanNull && ReadNull())
            {
                return;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Both stay empty when their attribute is missing, which affects the workspace match
            // below.
            string elementId = "";
            string title = "";
            // Slots 1 and 2 track Id and Title; no child Revision is read here, so slot 0 stays
            // false.
            bool[] flagArray = new bool[3];

            while (Reader.MoveToNextAttribute())
            {

                if (!flagArray[1] && Reader.LocalName == Id && Reader.NamespaceURI == Item)
                {
                    elementId = Reader.Value;
                    flagArray[1] = true;
                    continue;
                }

                // This branch uses else instead of continue. A repeated Title or a repeated Id
                // ends up in the else branch and is reported.
                if (!flagArray[2] && Reader.LocalName == Title && Reader.NamespaceURI == Item)
                {
                    title = Reader.Value;
                    flagArray[2] = true;
                }
                else
                {
                    if (!base.IsXmlnsAttribute(Reader.Name))
                    {
                        base.UnknownNode(null);
                    }
                }
            }

            Reader.MoveToElement();
            // An empty workspace element has no tabs, so nothing is attached to any workspace.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            // Created only when the first non-empty RibbonWorkspaceTab is met, so null here later
            // means no tab was found.
            WorkspaceRibbonTabCollection wsRibbonTabCollection = null;

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // The expected nesting is RibbonWorkspace.Tabs, then
                    // RibbonWorkspaceTabCollection, then RibbonWorkspaceTab wrapping a tab
                    // element. Each level skips an empty element and reports unexpected names or
                    // nodes with no object context.
                    if (Reader.LocalName == "RibbonWorkspace.Tabs")
                    {
                        if (!Reader.IsEmptyElement)
                        {
                            Reader.ReadStartElement();
                            while (Reader.NodeType != XmlNodeType.EndElement)
                            {
                                if (Reader.NodeType == XmlNodeType.Element)
                                {
                                    if (Reader.LocalName == "RibbonWorkspaceTabCollection")
                                    {
                                        if (!Reader.IsEmptyElement)
                                        {
                                            Reader.ReadStartElement();
                                            while (Reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                if (Reader.NodeType == XmlNodeType.Element)
                                                {
                                                    if (Reader.LocalName == "RibbonWorkspaceTab")
                                                    {
                                                        if (!Reader.IsEmptyElement)
                                                        {
                                                            // Enters the RibbonWorkspaceTab wrapper, reads the
                                                            // single tab element inside it, then reads the
                                                            // wrapper's end tag.
                                                            Reader.ReadStartElement();

                                                            if (wsRibbonTabCollection == null)
                                                            {
                                                                wsRibbonTabCollection = new WorkspaceRibbonTabCollection();
                                                            }

                                                            // The tab reference is parsed with an xsi type check
                                                            // against RibbonTab and without nil handling.
                                                            WSRibbonTabSourceReference tabSourceRef = LoadRibbonWSRibbonTab("RibbonTab", false, true);

                                                            if (tabSourceRef != null)
                                                            {
                                                                wsRibbonTabCollection.Add(tabSourceRef);
                                                            }
                                                            
                                                            // Consumes the RibbonWorkspaceTab end tag.
                                                            Reader.ReadEndElement();
                                                        }
                                                        else
                                                        {
                                                            // An empty RibbonWorkspaceTab is skipped without
                                                            // creating the tab collection.
                                                            Reader.Skip();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        UnknownNode(null);
                                                    }
                                                }
                                                else
                                                {
                                                    UnknownNode(null);
                                                }
                                                Reader.MoveToContent();
                                            }
                                            // Closes the RibbonWorkspaceTabCollection element.
                                            Reader.ReadEndElement();
                                        }
                                        else
                                        {
                                            Reader.Skip();
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null);
                                    }
                                }
                                else
                                {
                                    UnknownNode(null);
                                }
                                Reader.MoveToContent();
                            }
                            // Closes the RibbonWorkspace.Tabs element.
                            Reader.ReadEndElement();
                        }
                        else
                        {
                            Reader.Skip();
                        }
                    }
                    else
                    {
                        UnknownNode(null);
                    }
                }
                else
                {
                    UnknownNode(null);
                }
                Reader.MoveToContent();
            }

            // Consumes the workspace end tag before any workspace is changed, so the reader ends
            // in the same place whether or not tabs are attached.
            ReadEndElement();

            // Without any tab reference there is nothing to attach, and the workspaces are left
            // unchanged.
            if (wsRibbonTabCollection == null || wsRibbonTabCollection.Count <= 0)
            {
                return;
            }

            foreach (Workspace workspace in workspaces)
            {
                // A workspace matches on an equal ElementID, or on a non-empty Name equal to the
                // Title. A missing Id attribute leaves elementId empty, which matches a workspace
                // whose ElementID is also empty.
                if (workspace.ElementID == elementId || 
                    (!String.IsNullOrEmpty(workspace.Name) && workspace.Name == title))
                {
                    foreach (WSRibbonTabSourceReference wsTabRef in wsRibbonTabCollection)
                    {

                        // A tab Id that carries a menu group name is split: the group goes to
                        // MenuGroup, and the rest from RibbonUtil.ExtractId replaces TabId.
                        // Otherwise TabId stays, and MenuGroup falls back to the menu group name
                        // of the customization section that owns the collection.
                        var menuGroupName = RibbonUtil.ExtractMenuGroupName(wsTabRef.TabId);
                        if (string.IsNullOrEmpty(menuGroupName))
                        {
                            wsTabRef.MenuGroup =
                                workspaces.Owner.CustomizationSection.MenuGroupName;
                        }
                        else
                        {
                            wsTabRef.MenuGroup = menuGroupName;
                            wsTabRef.TabId = RibbonUtil.ExtractId(wsTabRef.TabId);
                        }

                        // After this assignment, MenuGroup is the extracted group name when there
                        // is one and the owning section's group name when there is not.
                        wsTabRef.MenuGroup = String.IsNullOrEmpty(menuGroupName)
                            ? (workspaces.Owner.CustomizationSection.MenuGroupName)
                            : menuGroupName;


                        // Appended to the matched workspace's list of ribbon root tabs.
                        workspace.WorkspaceRibbonRoot.WorkspaceTabs.Add(wsTabRef);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one workspace tab reference: the Id attribute becomes TabId, and children may
        /// carry a revision, a modified revision or RibbonPanel references that are added to
        /// Panels.
        /// </summary>
        private WSRibbonTabSourceReference LoadRibbonWSRibbonTab(string name, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull())
            {
                return null;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Filled during the attribute pass and by the child loop; an empty element returns it
            // with at most TabId set.
            WSRibbonTabSourceReference ribbonWSTab = new WSRibbonTabSourceReference();
            bool[] flagArray = new bool[3];

            // Only the Id attribute is recognized; there are no version attributes, so a revision
            // can come only from child elements.
            while (Reader.MoveToNextAttribute())
            {
                if (!flagArray[1] && Reader.LocalName == Id && Reader.NamespaceURI == Item)
                {
                    ribbonWSTab.TabId = Reader.Value;
                    flagArray[1] = true;
                }
                else
                {
                    if (!base.IsXmlnsAttribute(Reader.Name))
                    {
                        base.UnknownNode(ribbonWSTab);
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonWSTab;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // The first Revision child is routed by file version as in the control
                    // loaders; each ModifiedRev child overwrites SerializedRevision.
                    if (!flagArray[0] && Reader.LocalName == Revision)
                    {
                        // Rev information in 10.0 dash files was stored as children nodes
                        // Here, we have to take this into account as well
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ribbonWSTab.SerializedRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                        else
                        {
                            ribbonWSTab.CompatibilityRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else
                    {
                        if (Reader.LocalName == ModifiedRev)
                        {
                            ribbonWSTab.SerializedRevision = LoadRevision(false, true);
                        }
                        else
                        {
                            // Each RibbonPanel child is read by LoadLegacyWSRibbonPanel with an
                            // xsi type check; panels have no flag, so any number may appear.
                            if (Reader.LocalName == "RibbonPanel")
                            {
                                WSRibbonPanelSourceReference panelSourceRef = LoadLegacyWSRibbonPanel("RibbonPanel", false, true);
                                if (panelSourceRef != null)
                                {
                                    // Added to the tab's Panels as each panel is read.
                                    ribbonWSTab.Panels.Add(panelSourceRef);
                                }
                            }
                            else
                            {
                                UnknownNode(ribbonWSTab);
                            }
                        }
                    }
                }
                else
                {
                    UnknownNode(ribbonWSTab);
                }
                Reader.MoveToContent();
            }
            // Reads the tab end tag before the reference is returned to the wrapper loop.
            ReadEndElement();

            return ribbonWSTab;
        }

        /// <summary>
        /// Reads one legacy panel reference inside a workspace tab. Its source Id, visibility,
        /// docking state, floating position and version parts come from attributes, and its
        /// revisions come from children.
        /// </summary>
        private WSRibbonPanelSourceReference LoadLegacyWSRibbonPanel(string name, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull())
            {
                return null;
            }
            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // Filled in place during the attribute pass.
            WSRibbonPanelSourceReference ribbonWSPanel = new WSRibbonPanelSourceReference();
            // Slots 1 to 7 mark attributes and slot 0 the first child Revision element.
            bool[] flagArray = new bool[8];
            Revision revision = null;

            while (Reader.MoveToNextAttribute())
            {

                if (!flagArray[1] && Reader.LocalName == SourceId && Reader.NamespaceURI == Item)
                {
                    string newId;
                    // RenamedPanelIds maps old panel Ids to current ones; an Id found there is
                    // replaced by its new value, and any other Id is kept as written.
                    if (RenamedPanelIds.TryGetValue(Reader.Value, out newId))
                    {
                        ribbonWSPanel.PanelId = newId;
                    }
                    else
                    {
                        ribbonWSPanel.PanelId = Reader.Value;
                    }

                    flagArray[1] = true;
                    continue;
                }


                if (!flagArray[2] && Reader.LocalName == IsVisibleInTab && Reader.NamespaceURI == Item)
                {
                    // Visibility in the tab maps straight to Show after lower-casing for
                    // XmlConvert.ToBoolean.
                    ribbonWSPanel.Show = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    flagArray[2] = true;
                    continue;
                }

                if (!flagArray[3] && Reader.LocalName == IsFloating && Reader.NamespaceURI == Item)
                {
                    bool isFloating = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    // IsFloating false gives Docked and true gives Floating; without the
                    // attribute, Orientation keeps its initial value.
                    ribbonWSPanel.Orientation = (isFloating == false) ? RibbonPanelOrient.Docked : RibbonPanelOrient.Floating;
                    flagArray[3] = true;
                    continue;
                }

                if (!flagArray[4] && Reader.LocalName == InitialFloatingLocation && Reader.NamespaceURI == Item)
                {
                    char[] separator = new char[]
                    {
                        ','
                    };
                    // The location is x,y text. With exactly two parts, each is parsed as a double
                    // and cast to int, which truncates toward zero, so 120.7,-45.9 gives X 120 and
                    // Y -45. One part or three parts leave both coordinates unchanged, and a
                    // non-numeric part throws.
                    string[] coordinates = Reader.Value.Split(separator);

                    if (coordinates != null && coordinates.Length == 2)
                    {
                        ribbonWSPanel.XCoordinate = (int)XmlConvert.ToDouble(coordinates[0]);
                        ribbonWSPanel.YCoordinate = (int)XmlConvert.ToDouble(coordinates[1]);
                    }

                    flagArray[4] = true;
                    continue;
                }

                // Version parts fill a Revision created on first use, as in the other loaders.
                if (!flagArray[5] && Reader.LocalName == MajorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[5] = true;
                    continue;
                }
                if (!flagArray[6] && Reader.LocalName == MinorVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[6] = true;
                    continue;
                }
                if (!flagArray[7] && Reader.LocalName == UserVersion && Reader.NamespaceURI == Item)
                {
                    if (revision == null)
                    {
                        revision = new Revision();
                    }
                    revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    flagArray[7] = true;
                    continue;
                }

                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(ribbonWSPanel);
                }
            }

            // Set only when a version attribute was present; a child Revision or ModifiedRev read
            // below can still replace it.
            if (revision != null)
            {
                ribbonWSPanel.SerializedRevision = revision;
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonWSPanel;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();

            // Children follow the same Revision and ModifiedRev routing as the control loaders;
            // any other child is reported with the panel as context.
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    if (!flagArray[0] && Reader.LocalName == Revision)
                    {
                        // Rev information in 10.0 dash files was stored as children nodes
                        // Here, we have to take this into account as well
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ribbonWSPanel.SerializedRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                        else
                        {
                            ribbonWSPanel.CompatibilityRevision = LoadRevision(false, true);
                            flagArray[0] = true;
                        }
                    }
                    else
                    {
                        if (Reader.LocalName == ModifiedRev)
                        {
                            ribbonWSPanel.SerializedRevision = LoadRevision(false, true);
                        }
                        else
                        {
                            UnknownNode(ribbonWSPanel);
                        }
                    }
                }
                else
                {
                    UnknownNode(ribbonWSPanel);
                }
                Reader.MoveToContent();
            }

            // Consumes the panel end tag, returning the reader to the enclosing tab loop.
            ReadEndElement();

            return ribbonWSPanel;

        }

        #endregion

        #region Legacy - RibbonItemMetaDataCollection

        /// <summary>
        /// Reads a legacy metadata collection and adds each RibbonItemMetaData child to items by
        /// Id; items is filled in place and nothing is returned.
        /// </summary>
        private void LoadLegacyRibbonItemMetaDataCollection(string name, bool bCanNull, bool bCheckXsi, Dictionary<string, RibbonItem> items)
        {
            if (bCanNull && ReadNull())
            {
                return;
            }

            if (bCheckXsi)
            {
                XmlQualifiedName xsiType = GetXsiType();
                if (name.IsNotA(xsiType))
                {
                    throw CreateUnknownTypeException(xsiType);
                }
            }

            // The collection takes no attributes; any attribute other than a namespace declaration
            // is reported.
            while (Reader.MoveToNextAttribute())
            {
                if (!base.IsXmlnsAttribute(Reader.Name))
                {
                    base.UnknownNode(null);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != XmlNodeType.EndElement)
            {
                if (Reader.NodeType == XmlNodeType.Element)
                {
                    // Only RibbonItemMetaData children are read; other elements and nodes are
                    // reported with no object context.
                    if (Reader.LocalName == "RibbonItemMetaData")
                    {

                        // LoadLegacyRibbonItemMetaData parses one child, with an xsi type check
                        // against RibbonItemMetaData.
                        RibbonItem item = LoadLegacyRibbonItemMetaData("RibbonItemMetaData", false, true);
                        // Items without an Id are skipped. When two children share an Id, the
                        // first one read is kept, since ContainsKey stops the later Add, which
                        // would otherwise throw on a duplicate key.
                        if (item != null && !String.IsNullOrEmpty(item.Id) && !items.ContainsKey(item.Id))
                        {
                            items.Add(item.Id, item);
                        }
                    }
                    else
                    {
                        UnknownNode(null);
                    }
                }
                else
                {
                    UnknownNode(null);
                }
                Reader.MoveToContent();
            }
            // Consumes the collection end tag.
            ReadEndElement();

        }
        #endregion
    }


 }
