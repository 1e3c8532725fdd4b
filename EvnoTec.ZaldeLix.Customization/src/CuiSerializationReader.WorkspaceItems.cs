/*
 * Reads the workspace part of a customization XML file: pop menus, toolbars, dockable windows and
 * the ribbon with its tab and panel references. Each root loader checks the element's xsi:type,
 * skips an empty element, then walks the child elements and hands each recognized one to a
 * matching item loader. Each item loader reads its attributes from the namespace held in Item,
 * then its child elements, where the Revision element is routed by CUIParser.CurrentFileVersion.
 * The small string-to-enum helpers turn attribute text into toggles and orientations; some of them
 * throw on unknown text and others fall back to a default. Every loader leaves the Reader just
 * past the element it started on, so the caller's loop can move on to the next sibling.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EvnoTec.ZaldeLix.Customization {
	internal partial class CuiSerializationReader : XmlSerializationDataMgd {

		/// <summary>
		/// Fills the caller's collection from a pop-menu root element; it creates no collection of
		/// its own, so items are appended to whatever the collection already holds.
		/// </summary>
		private void LoadWSPopRoot(WorkspacePopMenuCollection dbWSPopMenuCollection,
		bool bCanNull, bool bCheckXsi) {
			// With bCanNull set, ReadNull can treat the element as nil and end the read here,
			// leaving the collection unchanged.
			if (bCanNull && ReadNull())
				return;
			// A missing xsi:type passes; a different type name throws before any attribute or
			// child is consumed.
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSPopRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] bNonEnumAttrState = new bool[3];
			// The root element takes no attributes of its own, so every attribute except an xmlns
			// declaration goes to UnknownNode.
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(dbWSPopMenuCollection);
			}

			// The attribute loop leaves the Reader on an attribute node; moving back to the
			// element is needed before IsEmptyElement gives a meaningful answer.
			Reader.MoveToElement();
			// An empty root element such as <root/> has no end tag to read, so Skip consumes it
			// and the collection gets no items.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return;
			}

			// MoveToContent skips whitespace, comments and processing instructions, so the loop
			// below only stops on elements or the closing tag.
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (Reader.LocalName == WSPop) {
						// The child loader consumes the whole child element. An item whose
						// IsCompatible is false is still read through, so the Reader stays in
						// step, but it is left out of the collection.
						WorkspacePopMenu obj = LoadWSPop(false, true);
						if (obj.IsCompatible)
							dbWSPopMenuCollection.Add(obj);
					}
					else
						UnknownNode(dbWSPopMenuCollection);
				}
				else
					UnknownNode(dbWSPopMenuCollection);
				// Repositions after each child (or after UnknownNode) so the loop test sees the
				// next element or the parent's end tag.
				Reader.MoveToContent();
			}
			// Consumes the root's end tag, which leaves the Reader on the node after the root for
			// the caller.
			ReadEndElement();
			return;
		}

		/// <summary>
		/// Builds one pop-menu item from its attributes and from its Revision and ModifiedRev
		/// children. bCheckXsi rejects an element whose xsi:type names something else.
		/// </summary>
		private WorkspacePopMenu LoadWSPop(bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return null;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSPop)
					throw CreateUnknownTypeException(xsiType);
			}

			WorkspacePopMenu obj = new WorkspacePopMenu();
			// Slot 0 marks the first Revision child and slots 1 to 5 mark the five attributes;
			// once a slot is set, a repeat of that name falls through to UnknownNode instead of
			// overwriting the value.
			bool[] bNonEnumAttrState = new bool[6];
			while (Reader.MoveToNextAttribute()) {
				if (!bNonEnumAttrState[1] && (Reader.LocalName == MenuGroup) && (Reader.NamespaceURI == Item)) {
					obj.MenuGroup = Reader.Value;
					bNonEnumAttrState[1] = true;
				}
				else if (!bNonEnumAttrState[2] && (Reader.LocalName == PUIDName) && (Reader.NamespaceURI == Item)) {
					obj.PopMenuID = Reader.Value;
					bNonEnumAttrState[2] = true;
				}
				else if (!bNonEnumAttrState[3] && (Reader.LocalName == RevisionLabel) && (Reader.NamespaceURI == Item)) {
					obj.RevisionLabel = Reader.Value;
					bNonEnumAttrState[3] = true;
				}
				else if (!bNonEnumAttrState[4] && (Reader.LocalName == Display) && (Reader.NamespaceURI == Item)) {
					// XmlConvert.ToInt32 throws a FormatException on non-numeric text and an
					// OverflowException outside the Int32 range, and either one stops the whole
					// load.
					obj.Display = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[4] = true;
				}
				else if (!bNonEnumAttrState[5] && (Reader.LocalName == UIDName) && (Reader.NamespaceURI == Item)) {
					obj.ElementID = Reader.Value;
					bNonEnumAttrState[5] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return obj;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					// Only the first Revision child is taken. With a file version below
					// PostRioFileVer it becomes SerializedRevision; otherwise it becomes
					// CompatibilityRevision. Any later Revision element goes to UnknownNode.
					if (!bNonEnumAttrState[0] && (Reader.LocalName == Revision)) {
						if (CUIParser.CurrentFileVersion < PostRioFileVer) {
							obj.SerializedRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
						else {
							obj.CompatibilityRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev) {
						// ModifiedRev is not guarded by a flag, so each one overwrites
						// SerializedRevision. In an older file, a Revision followed by a
						// ModifiedRev ends with the ModifiedRev value.
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return obj;
		}

		/// <summary>
		/// Same walk as the pop-menu root, but over toolbar children: items that are not compatible
		/// are read and dropped, and unknown nodes go to UnknownNode.
		/// </summary>
		private void LoadWSToolbarRoot(WorkspaceToolbarCollection dbWSToolbarCollection,
		bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSToolbarRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] bNonEnumAttrState = new bool[3];
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(dbWSToolbarCollection);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (Reader.LocalName == WSToolbar) {
						WorkspaceToolbar obj = LoadWSToolbar(false, true);
						if (obj.IsCompatible)
							dbWSToolbarCollection.Add(obj);
					}
					else
						UnknownNode(dbWSToolbarCollection);
				}
				else
					UnknownNode(dbWSToolbarCollection);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return;
		}

		/// <summary>
		/// Builds one toolbar item. Its eleven attributes use flag slots 1 to 11, and the Revision
		/// child uses slot 0.
		/// </summary>
		private WorkspaceToolbar LoadWSToolbar(bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return null;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSToolbar)
					throw CreateUnknownTypeException(xsiType);
			}

			WorkspaceToolbar obj = new WorkspaceToolbar();
			bool[] bNonEnumAttrState = new bool[12];
			while (Reader.MoveToNextAttribute()) {
				if (!bNonEnumAttrState[1] && (Reader.LocalName == MenuGroup) && (Reader.NamespaceURI == Item)) {
					obj.MenuGroup = Reader.Value;
					bNonEnumAttrState[1] = true;
				}
				else if (!bNonEnumAttrState[2] && (Reader.LocalName == PUIDName) && (Reader.NamespaceURI == Item)) {
					obj.ToolbarId = Reader.Value;
					bNonEnumAttrState[2] = true;
				}
				else if (!bNonEnumAttrState[3] && (Reader.LocalName == RevisionLabel) && (Reader.NamespaceURI == Item)) {
					obj.RevisionLabel = Reader.Value;
					bNonEnumAttrState[3] = true;
				}
				else if (!bNonEnumAttrState[4] && (Reader.LocalName == Display) && (Reader.NamespaceURI == Item)) {
					obj.Display = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[4] = true;
				}
				else if (!bNonEnumAttrState[5] && (Reader.LocalName == TBOrient) && (Reader.NamespaceURI == Item)) {
					// The value is lowercased before the lookup, so "Top" and "TOP" both map to
					// top; any text outside the five names throws.
					obj.ToolbarOrient = LoadToolbarOrient(Reader.Value.ToLower());
					bNonEnumAttrState[5] = true;
				}
				else if (!bNonEnumAttrState[6] && (Reader.LocalName == XVal) && (Reader.NamespaceURI == Item)) {
					// Position, row count and dock row or column are plain integers with no range
					// check here; bad text throws through XmlConvert.
					obj.XCoordinate = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[6] = true;
				}
				else if (!bNonEnumAttrState[7] && (Reader.LocalName == YVal) && (Reader.NamespaceURI == Item)) {
					obj.YCoordinate = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[7] = true;
				}
				else if (!bNonEnumAttrState[8] && (Reader.LocalName == Rows1) && (Reader.NamespaceURI == Item)) {
					obj.Rows = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[8] = true;
				}
				else if (!bNonEnumAttrState[9] && (Reader.LocalName == Dockrow) && (Reader.NamespaceURI == Item)) {
					obj.DockRow = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[9] = true;
				}
				else if (!bNonEnumAttrState[10] && (Reader.LocalName == Dockcolumn) && (Reader.NamespaceURI == Item)) {
					obj.DockColumn = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[10] = true;
				}
				else if (!bNonEnumAttrState[11] && (Reader.LocalName == UIDName) && (Reader.NamespaceURI == Item)) {
					obj.ElementID = Reader.Value;
					bNonEnumAttrState[11] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return obj;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					// Same revision routing as for pop menus: the first Revision is routed by file
					// version, and ModifiedRev always overwrites SerializedRevision.
					if (!bNonEnumAttrState[0] && (Reader.LocalName == Revision)) {
						if (CUIParser.CurrentFileVersion < PostRioFileVer) {
							obj.SerializedRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
						else {
							obj.CompatibilityRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev) {
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return obj;
		}

		/// <summary>
		/// Expects lowercase text, which its caller supplies; the match is exact, and unknown text
		/// throws CreateUnknownConstantException.
		/// </summary>
		private ToolbarOrient LoadToolbarOrient(string sText) {
			switch (sText) {
				case "floating":
					return ToolbarOrient.floating;
				case "top":
					return ToolbarOrient.top;
				case "bottom":
					return ToolbarOrient.bottom;
				case "left":
					return ToolbarOrient.left;
				case "right":
					return ToolbarOrient.right;
				default:
					throw CreateUnknownConstantException(sText, typeof(ToolbarOrient));
			}
		}

		/// <summary>
		/// Adds "ignore" to the toolbar set. Its caller passes the attribute text unchanged, so the
		/// match is case-sensitive and "Left" throws.
		/// </summary>
		private DockableWindowOrient LoadESWOrient(string sText) {
			switch (sText) {
				case "floating":
					return DockableWindowOrient.floating;
				case "top":
					return DockableWindowOrient.top;
				case "bottom":
					return DockableWindowOrient.bottom;
				case "left":
					return DockableWindowOrient.left;
				case "right":
					return DockableWindowOrient.right;
				case "ignore":
					return DockableWindowOrient.ignore;
				default:
					throw CreateUnknownConstantException(sText, typeof(DockableWindowOrient));
			}
		}

		/// <summary>
		/// Reads the dockable-window root, which takes a Name attribute onto the collection itself,
		/// then loads each dockable-window child.
		/// </summary>
		private void LoadWSESWRoot(WorkspaceDockableWindowCollection wdwc,
		bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSESWRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] bNonEnumAttrState = new bool[4];
			while (Reader.MoveToNextAttribute()) {
				// Only flag slot 2 is used here; a second Name attribute, or any other non-xmlns
				// attribute, goes to UnknownNode.
				if (!bNonEnumAttrState[2] && (Reader.LocalName == LocalName) && (Reader.NamespaceURI == Item)) {
					wdwc.Name = Reader.Value;
					bNonEnumAttrState[2] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(wdwc);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (Reader.LocalName == WSESW) {
						// LoadWSESW can return null for a window it filters out by class, and such
						// a result is never added to the collection.
						WorkspaceDockableWindow obj = LoadWSESW(false, true);
						if (obj != null) {
							if (obj.IsCompatible)
								wdwc.Add(obj);
						}
						else
							continue;
						
					}
					else
						UnknownNode(wdwc);
				}
				else
					UnknownNode(wdwc);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return;
		}

		/// <summary>
		/// Builds one dockable window from up to 21 attributes and from its Revision, ModifiedRev
		/// and LocalName children, then returns null when the class identifier matches the one
		/// tested at the end.
		/// </summary>
		private WorkspaceDockableWindow LoadWSESW(bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return null;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSESW)
					throw CreateUnknownTypeException(xsiType);
			}

			WorkspaceDockableWindow obj = new WorkspaceDockableWindow();
			// Slot 0 is the Revision child, slot 1 the LocalName child, and slots 2 to 22 the
			// attributes.
			bool[] bNonEnumAttrState = new bool[23];
			while (Reader.MoveToNextAttribute()) {
				if (!bNonEnumAttrState[2] && (Reader.LocalName == Display) && (Reader.NamespaceURI == Item)) {
					// The toggle helpers lowercase the text and map anything unrecognized to
					// ignore, so a misspelled value loads quietly instead of throwing.
					obj.Display = LoadYesNoIgnoreToggle(Reader.Value);
					bNonEnumAttrState[2] = true;
				}
				else if (!bNonEnumAttrState[3] && (Reader.LocalName == DockFloat) && (Reader.NamespaceURI == Item)) {
					obj.DockFloat = LoadDockedFloatingIgnoreToggle(Reader.Value);
					bNonEnumAttrState[3] = true;
				}
				else if (!bNonEnumAttrState[4] && (Reader.LocalName == OrientationType) && (Reader.NamespaceURI == Item)) {
					// Orientation is strict in contrast to the toggles: text outside the six
					// lowercase names throws and ends the load.
					obj.Orientation = LoadESWOrient(Reader.Value);
					bNonEnumAttrState[4] = true;
				}
				else if (!bNonEnumAttrState[5] && (Reader.LocalName == AllowDock) && (Reader.NamespaceURI == Item)) {
					obj.AllowDock = LoadYesNoIgnoreToggle(Reader.Value);
					bNonEnumAttrState[5] = true;
				}
				else if (!bNonEnumAttrState[6] && (Reader.LocalName == AutoHide) && (Reader.NamespaceURI == Item)) {
					obj.AutoHide = LoadOnOffIgnoreToggle(Reader.Value);
					bNonEnumAttrState[6] = true;
				}
				else if (!bNonEnumAttrState[7] && (Reader.LocalName == UseTransparency) && (Reader.NamespaceURI == Item)) {
					obj.UseTransparency = LoadYesNoIgnoreToggle(Reader.Value);
					bNonEnumAttrState[7] = true;
				}
				else if (!bNonEnumAttrState[8] && (Reader.LocalName == TransparencyAmount) && (Reader.NamespaceURI == Item)) {
					obj.TransparencyAmount = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[8] = true;
				}
				else if (!bNonEnumAttrState[9] && (Reader.LocalName == XVal) && (Reader.NamespaceURI == Item)) {
					obj.XCoordinate = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[9] = true;
				}
				else if (!bNonEnumAttrState[10] && (Reader.LocalName == YVal) && (Reader.NamespaceURI == Item)) {
					obj.YCoordinate = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[10] = true;
				}
				else if (!bNonEnumAttrState[11] && (Reader.LocalName == Height) && (Reader.NamespaceURI == Item)) {
					obj.Height = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[11] = true;
				}
				else if (!bNonEnumAttrState[12] && (Reader.LocalName == Width) && (Reader.NamespaceURI == Item)) {
					obj.Width = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[12] = true;
				}
				else if (!bNonEnumAttrState[13] && (Reader.LocalName == Dockxval) && (Reader.NamespaceURI == Item)) {
					// The x dock value fills DockColumn and the y value fills DockRow, the
					// opposite of the order in which the attributes are named.
					obj.DockColumn = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[13] = true;
				}
				else if (!bNonEnumAttrState[14] && (Reader.LocalName == Dockyval) && (Reader.NamespaceURI == Item)) {
					obj.DockRow = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[14] = true;
				}
				else if (!bNonEnumAttrState[15] && (Reader.LocalName == Dockwidth) && (Reader.NamespaceURI == Item)) {
					obj.DockWidth = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[15] = true;
				}
				else if (!bNonEnumAttrState[16] && (Reader.LocalName == Dockheight) && (Reader.NamespaceURI == Item)) {
					obj.DockHeight = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[16] = true;
				}
				else if (!bNonEnumAttrState[17] && (Reader.LocalName == DefaultGroup) && (Reader.NamespaceURI == Item)) {
					obj.DefaultGroup = Reader.Value;
					bNonEnumAttrState[17] = true;
				}
				else if (!bNonEnumAttrState[18] && (Reader.LocalName == ClassName) && (Reader.NamespaceURI == Item)) {
					obj.ClassName = Reader.Value;
					bNonEnumAttrState[18] = true;
				}
				else if (!bNonEnumAttrState[19] && (Reader.LocalName == CommandName) && (Reader.NamespaceURI == Item)) {
					obj.CommandName = Reader.Value;
					bNonEnumAttrState[19] = true;
				}
				else if (!bNonEnumAttrState[20] && (Reader.LocalName == CommandPosition) && (Reader.NamespaceURI == Item)) {
					obj.CommandPosition = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[20] = true;
				}
				else if (!bNonEnumAttrState[21] && (Reader.LocalName == UIDName) && (Reader.NamespaceURI == Item)) {
					obj.ElementID = Reader.Value;
					bNonEnumAttrState[21] = true;
				}
				else if (!bNonEnumAttrState[22] && (Reader.LocalName == AnchorPosition) && (Reader.NamespaceURI == Item)) {
					obj.AnchorPosition = XmlConvert.ToInt32(Reader.Value);
					bNonEnumAttrState[22] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return obj;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (!bNonEnumAttrState[0] && (Reader.LocalName == Revision)) {
						if (CUIParser.CurrentFileVersion < PostRioFileVer) {
							obj.SerializedRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
						else {
							obj.CompatibilityRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev) {
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else if (!bNonEnumAttrState[1] && (Reader.LocalName == LocalName)) {
						// The LocalName child is read as a translatable string, and only its first
						// occurrence is used.
						obj.SerializedName = LoadXlateString(false, true);
						bNonEnumAttrState[1] = true;
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);
				Reader.MoveToContent();
			}
			ReadEndElement();
			// The test runs only after ReadEndElement, so a filtered window is still read to its
			// end tag and the Reader stays aligned. CompareTo returns 0 only for an exact
			// ordinal-equal match of the class string.
			if (obj.ClassName.CompareTo("{12F4DCC5-8FDB-4937-8387-E628D5C2ABBF}") == 0 )
            {
				obj = null;
            }
			return obj;
		}

		/// <summary>
		/// The text is lowercased invariantly; "Docked" gives docked, and empty or unknown text
		/// gives ignore.
		/// </summary>
		private DockedFloatingIgnoreToggle LoadDockedFloatingIgnoreToggle(string sText) {
			switch (sText.ToLowerInvariant()) {
				case "docked":
					return DockedFloatingIgnoreToggle.docked;
				case "floating":
					return DockedFloatingIgnoreToggle.floating;
				case "ignore":
					return DockedFloatingIgnoreToggle.ignore;
				default:
					return DockedFloatingIgnoreToggle.ignore;
			}
		}

		/// <summary>
		/// "YES" gives yes, and anything outside yes, no or ignore also gives ignore, never an
		/// exception.
		/// </summary>
		private YesNoIgnoreToggle LoadYesNoIgnoreToggle(string sText) {
			switch (sText.ToLowerInvariant()) {
				case "yes":
					return YesNoIgnoreToggle.yes;
				case "no":
					return YesNoIgnoreToggle.no;
				case "ignore":
					return YesNoIgnoreToggle.ignore;
				default:
					return YesNoIgnoreToggle.ignore;
			}
		}

		/// <summary>
		/// Same lenient mapping for on and off; unrecognized text gives ignore.
		/// </summary>
		private OnOffIgnoreToggle LoadOnOffIgnoreToggle(string sText) {
			switch (sText.ToLowerInvariant()) {
				case "on":
					return OnOffIgnoreToggle.on;
				case "off":
					return OnOffIgnoreToggle.off;
				case "ignore":
					return OnOffIgnoreToggle.ignore;
				default:
					return OnOffIgnoreToggle.ignore;
			}
		}

		/// <summary>
		/// The match is case-sensitive on the exact names, so "allon" misses and gives
		/// ApplicationOnly, which is also the result for empty text.
		/// </summary>
		private ApplicationAndDrawingStatusBarsToggle LoadApplicationAndDrawingStatusBarsToggle(string sText) {
			switch (sText) {
				case "AllOff":
					return ApplicationAndDrawingStatusBarsToggle.AllOff;
				case "ApplicationOnly":
					return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
				case "AllOn":
					return ApplicationAndDrawingStatusBarsToggle.AllOn;
				case "DrawingStatusBarOnly":
					return ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly;
				default:
					return ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
			}
		}

		/// <summary>
		/// Only "off" in any casing turns the menu bar off; every other value, including empty
		/// text, gives on.
		/// </summary>
		private MenuBarToggle LoadMenuBarToggle(string sText) {
			switch (sText.ToLowerInvariant()) {
				case "on":
					return MenuBarToggle.on;
				case "off":
					return MenuBarToggle.off;
				default:
					return MenuBarToggle.on;
			}
		}

		/// <summary>
		/// Fills a ribbon root object supplied by the caller instead of creating one. It reads four
		/// attributes and then the Revision, ModifiedRev and tab-reference children; the tab
		/// references are appended to WorkspaceTabs.
		/// </summary>
		internal void LoadWSRibbonRoot(WSRibbonRoot obj, bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				// Whether the xsi:type fits is decided by IsNotA on the WSRibbonRoot member, not
				// by the name comparison the other loaders use.
				if (this.WSRibbonRoot.IsNotA(xsiType))
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] bNonEnumAttrState = new bool[8];
			while (Reader.MoveToNextAttribute()) {
				if (!bNonEnumAttrState[2] && (Reader.LocalName == AutoHideMode) && (Reader.NamespaceURI == Item)) {
					obj.AutoHideMode = LoadRibbonAutoHideMode(Reader.Value);
					bNonEnumAttrState[2] = true;
				}
				else if (!bNonEnumAttrState[3] && (Reader.LocalName == LockMode) && (Reader.NamespaceURI == Item)) {
					// Enum.Parse is called with ignoreCase set to true, so "locked" matches a
					// member whose name differs only in case; a name that matches nothing throws
					// ArgumentException.
					obj.LockMode = (RibbonLockModes)Enum.Parse(typeof(RibbonLockModes), Reader.Value, true);
					bNonEnumAttrState[3] = true;
				}
				else if (!bNonEnumAttrState[4] && (Reader.LocalName == ShowPanelTitleInHorizontalOrientation) && (Reader.NamespaceURI == Item)) {
					// Lowercasing lets "True" and "FALSE" through, since XmlConvert.ToBoolean
					// accepts only true, false, 1 and 0.
					obj.ShowPanelTitleInHorizontalOrientation = XmlConvert.ToBoolean(Reader.Value.ToLower());
					bNonEnumAttrState[4] = true;
				}
				else if (!bNonEnumAttrState[5] && (Reader.LocalName == ShowPanelTitleInVerticalOrientation) && (Reader.NamespaceURI == Item)) {
					obj.ShowPanelTitleInVerticalOrientation = XmlConvert.ToBoolean(Reader.Value.ToLower());
					bNonEnumAttrState[5] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (!bNonEnumAttrState[0] && (Reader.LocalName == Revision)) {
						if (CUIParser.CurrentFileVersion < PostRioFileVer) {
							obj.SerializedRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
						else {
							obj.CompatibilityRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
					}
					else if (Reader.LocalName == this.WSRibbonTabSourceReference) {
						// Each tab reference is loaded completely, but only compatible ones are
						// kept. Repeated tab elements are all kept, in document order.
						WSRibbonTabSourceReference obj2 = LoadWSRibbonTabSourceReference(false, true);
						if (obj2.IsCompatible)
							obj.WorkspaceTabs.Add(obj2);
					}
					else if (Reader.LocalName == ModifiedRev) {
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return;
		}

		/// <summary>
		/// The match is case-sensitive; any other text, including "hidepanel", gives None.
		/// </summary>
		private RibbonAutoHideMode LoadRibbonAutoHideMode(string sText) {
			switch (sText) {
				case "None":
					return RibbonAutoHideMode.None;
				case "HidePanelBar":
					return RibbonAutoHideMode.HidePanelBar;
				case "HidePanel":
					return RibbonAutoHideMode.HidePanel;
				case "TruncatePanelBar":
					return RibbonAutoHideMode.TruncatePanelBar;
				default:
					return RibbonAutoHideMode.None;
			}
		}

		/// <summary>
		/// Builds one ribbon tab reference from five attributes and its children: Revision,
		/// ModifiedRev, any number of panel references, and a tool palette group name.
		/// </summary>
		private WSRibbonTabSourceReference LoadWSRibbonTabSourceReference(bool bCanNull, bool bCheckXsi) {
			if (bCanNull && ReadNull())
				return null;
			if (bCheckXsi) {
				XmlQualifiedName xsiType = GetXsiType();
				if (this.WSRibbonTabSourceReference.IsNotA(xsiType))
					throw CreateUnknownTypeException(xsiType);
			}

			WSRibbonTabSourceReference obj = new WSRibbonTabSourceReference();
			bool[] bNonEnumAttrState = new bool[7];
			while (Reader.MoveToNextAttribute()) {
				if (!bNonEnumAttrState[1] && (Reader.LocalName == MenuGroup) && (Reader.NamespaceURI == Item)) {
					obj.MenuGroup = Reader.Value;
					bNonEnumAttrState[1] = true;
				}
				else if (!bNonEnumAttrState[2] && (Reader.LocalName == TabId) && (Reader.NamespaceURI == Item)) {
					obj.TabId = Reader.Value;
					bNonEnumAttrState[2] = true;
				}
				else if (!bNonEnumAttrState[3] && (Reader.LocalName == Show) && (Reader.NamespaceURI == Item)) {
					// These values are passed to XmlConvert.ToBoolean as written, without
					// lowercasing, so here only true, false, 1 and 0 are accepted.
					obj.Show = XmlConvert.ToBoolean(Reader.Value);
					bNonEnumAttrState[3] = true;
				}
				else if (!bNonEnumAttrState[4] && (Reader.LocalName == IsActive) && (Reader.NamespaceURI == Item)) {
					obj.IsActive = XmlConvert.ToBoolean(Reader.Value);
					bNonEnumAttrState[4] = true;
				}
				else if (!bNonEnumAttrState[5] && (Reader.LocalName == UIDName) && (Reader.NamespaceURI == Item)) {
					obj.ElementID = Reader.Value;
					bNonEnumAttrState[5] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return obj;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement) {
				if (Reader.NodeType == XmlNodeType.Element) {
					if (!bNonEnumAttrState[0] && (Reader.LocalName == Revision)) {
						if (CUIParser.CurrentFileVersion < PostRioFileVer) {
							obj.SerializedRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
						else {
							obj.CompatibilityRevision = LoadRevision(false, true);
							bNonEnumAttrState[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev) {
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else if (Reader.LocalName == this.WSRibbonPanelSourceReference) {
						// Panel references are loaded in the same way as tabs: incompatible ones
						// are read through and dropped, and the rest are appended to Panels in
						// order.
						WSRibbonPanelSourceReference obj2 = LoadWSRibbonPanelSourceReference(false, true);
						if (obj2.IsCompatible)
							obj.Panels.Add(obj2);
					}
					else if (Reader.LocalName == ToolPaletteGroup) {
						// Read with xsi type checking turned off, and with no flag guarding it, so
						// a later ToolPaletteGroup element overwrites an earlier one.
						obj.SerializedToolPaletteGroupName = LoadXlateString(false, false);
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return obj;
		}
	}
}
