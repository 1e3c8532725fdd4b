/*
 * Reads the legacy menu sections of a customization XML document into object models by walking the
 * forward-only Reader directly. These sections are screen, image and tablet menus, double-click
 * actions, tool panels and panel sets. Each root loader fills a collection passed in by the caller
 * and calls one element loader per child, which in turn calls an item loader. Every loader reads
 * attributes first, then child elements, and leaves the reader just past its own end tag so the
 * enclosing loop can go on. Element and attribute names are matched by reference against the
 * class's name fields, and Revision elements are routed by CUIParser.CurrentFileVersion. Children
 * whose IsCompatible is false are still read through, keeping the stream in step, but are left out
 * of the result.
 */
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	internal partial class CuiSerializationReader : XmlSerializationDataMgd
	{
        /// <summary>
        /// Builds one ScreenMenu from the element under the reader. StartLine and the element ID
        /// come from attributes; revisions, aliases, name, description and menu items come from
        /// child elements. bCanNull lets a nil element yield null, and bCheckXsi makes a mismatched
        /// xsi:type throw.
        /// </summary>
        private ScreenMenu LoadScreenMenu(bool bCanNull, bool bCheckXsi)
		{
            // When null is allowed and ReadNull reports a nil element, no menu is built and the
            // caller receives null.
            if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				// The object casts make this a reference comparison, so it passes only when the
				// type name is the very same string instance as the ScreenMenu name field. Only
				// the local name is checked; the type's namespace is not.
				if ((object) xsiType.Name != (object)this.ScreenMenu ) throw CreateUnknownTypeException(xsiType);
			}
			ScreenMenu ret = new ScreenMenu();
			// One flag per single-valued field. Once a flag is set, a second occurrence of that
			// attribute or element no longer matches its branch and falls through to UnknownNode
			// instead of overwriting the first value.
			bool[] paramsRead = new bool[7];
			while (Reader.MoveToNextAttribute())
			{
				// An attribute matches only when both its local name and its namespace are the
				// same instances as the expected name fields.
				if (!paramsRead[5] && (object) Reader.LocalName == (object)StartLine && (object) Reader.NamespaceURI == (object)Item)
				{
					// XmlConvert.ToInt32 parses invariant-culture integers: "12" gives 12, while
					// "12.5" or a number outside the Int32 range throws instead of being rounded
					// or clamped.
					ret.StartLine = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[6] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					// Namespace declarations were filtered out above, so only unexpected ordinary
					// attributes reach UnknownNode, with the menu as context.
					UnknownNode(ret);
				}
			}
			// Returns from the attribute list to the element node itself so that IsEmptyElement
			// and ReadStartElement act on the element.
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				// A self-closing element has no children; Skip moves past it so the caller's next
				// MoveToContent lands on the following sibling.
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			// MoveToContent passes over whitespace, comments and processing instructions so the
			// loop test sees the next element or end tag.
			Reader.MoveToContent();
			// Every branch below must move the reader past the current node; otherwise this loop
			// would keep meeting the same node.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        // The meaning of the first Revision depends on the file version. In files
                        // older than PostRioFileVer it is the saved revision; in newer files it is
                        // the compatibility revision.
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						// ModifiedRev is not flag-guarded and always writes SerializedRevision, so
						// the last one read wins. In an older file it also competes with Revision
						// for the same field, and whichever element comes later in the document is
						// kept.
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((object) Reader.LocalName == (object)Alias)
					{
						// Aliases may repeat and each one adds a string. ReadElementString returns
						// the element's text and moves past its end tag.
						ret.Aliases.Add(Reader.ReadElementString());
					}
					else if ((!paramsRead[2] && (object) Reader.LocalName == (object)LocalName ))
					{
						ret.SerializedName = LoadXlateString(false, true);
						paramsRead[2] = true;
					}
					else if ((!paramsRead[3] && (object) Reader.LocalName == (object)Description ))
					{
						ret.SerializedDescription = LoadXlateString(false, true);
						paramsRead[3] = true;
					}
					else if ((object) Reader.LocalName == (object)ScreenMenuItem)
					{
						// When the menu exposes no item collection, Skip consumes the whole item
						// subtree unread so parsing resumes at the next sibling.
						if (ret.ScreenMenuItems == null)
							Reader.Skip();
						else
						{
							ScreenMenuItem o = LoadScreenMenuItem(false, true);
							// The item has been read in full either way; the compatibility check
							// decides only whether it is kept.
							if(o.IsCompatible)
								ret.ScreenMenuItems.Add(o);
						}
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					// Text and any other non-element node at this level is also handed to
					// UnknownNode.
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			// Consumes this menu's end tag, which leaves the reader on whatever follows for the
			// caller's loop.
			ReadEndElement();
			return ret;
		}

        /// <summary>
        /// Builds one ScreenMenuItem with the same nil, xsi:type and revision handling as the menu
        /// loader. The item carries an element ID attribute, a single display name, and a MenuItem
        /// child whose macro ID ReadMacroID supplies.
        /// </summary>
        private ScreenMenuItem LoadScreenMenuItem(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.ScreenMenuItem ) throw CreateUnknownTypeException(xsiType);
			}
			ScreenMenuItem ret = new ScreenMenuItem();
			bool[] paramsRead = new bool[5];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[3] && (object) Reader.LocalName == (object) UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[3] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((!paramsRead[0] && (object) Reader.LocalName == (object)Revision ))
					{
                        // Same file-version routing as for menus: older files store the first
                        // Revision as SerializedRevision, newer ones as CompatibilityRevision.
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if (!paramsRead[4] && (object) Reader.LocalName == (object)DisplayName )
					{
						// DisplayName is read as a translatable string; a second DisplayName
						// element is passed to UnknownNode.
						ret.SerializedName = LoadXlateString(false, true);
						paramsRead[4] = true;
					}
					else if ((!paramsRead[1] && (object) Reader.LocalName == (object)MenuItem ))
					{
						// Only the first MenuItem child is read, and its macro ID becomes MacroID.
						ret.MacroID = ReadMacroID(false, true);
						paramsRead[1] = true;
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}
        /// <summary>
        /// Fills the caller's ImageMenuCollection from the children of an image menu root and
        /// returns nothing. A nil or self-closing root leaves obj unchanged, and the root itself
        /// takes no attributes other than namespace declarations.
        /// </summary>
        private void LoadImageMenuRoot(bool bCanNull, bool bCheckXsi, ImageMenuCollection obj)
		{
            if (bCanNull && ReadNull()) return;
			// The xsi:type is looked up only when bCheckXsi is set, and an element without one is
			// accepted.
			if(bCheckXsi)
			{
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if(xsiType != null)
				{
					if ((object) xsiType.Name != (object)ImageMenuRoot ) throw CreateUnknownTypeException(xsiType);
				}
			}
			while (Reader.MoveToNextAttribute())
			{
				if(!IsXmlnsAttribute(Reader.Name))
				{
					// Any non-namespace attribute on the root is reported with the collection as
					// context, since the root has no object of its own.
					UnknownNode(obj);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object) Reader.LocalName == (object)ImageMenu)
					{
						// With no collection to fill, each ImageMenu subtree is skipped unread so
						// the loop can move on.
						if (obj == null)
							Reader.Skip();
						else
						{
							// Each ImageMenu is parsed in full, but only compatible ones are
							// added, keeping document order among those kept.
							ImageMenu o = LoadImageMenu(false, true);
							if(o.IsCompatible)
								obj.Add(o);
						}
					}
					else
					{
						UnknownNode(obj);
					}
				}
				else
				{
					UnknownNode(obj);
				}
				Reader.MoveToContent();
			}
			// Consumes the root's end tag; the collection has already been filled in place.
			ReadEndElement();
		}

        /// <summary>
        /// Builds one ImageMenu from an element ID attribute and children for revisions, aliases, a
        /// dialog title, a description and image menu items. The nil, xsi:type, empty-element and
        /// unknown-node handling match the screen menu loader.
        /// </summary>
        private ImageMenu LoadImageMenu(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.ImageMenu ) throw CreateUnknownTypeException(xsiType);
			}
			ImageMenu ret = new ImageMenu();
			bool[] paramsRead = new bool[6];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[5] && (object) Reader.LocalName == (object) (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[5] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((object) Reader.LocalName == (object)Alias)
					{
						ret.Aliases.Add(Reader.ReadElementString());
					}
					else if ((!paramsRead[2] && (object) Reader.LocalName == (object)DialogTitle ))
					{
						// The dialog title is a single translatable string; any later DialogTitle
						// goes to UnknownNode.
						ret.SerializedDialogTitle = LoadXlateString(false, true);
						paramsRead[2] = true;
					}
					else if ((!paramsRead[3] && (object) Reader.LocalName == (object)Description ))
					{
						ret.SerializedDescription = LoadXlateString(false, true);
						paramsRead[3] = true;
					}
					else if ((object) Reader.LocalName == (object)ImageMenuItem)
					{
						// No item collection means every ImageMenuItem subtree is skipped rather
						// than parsed.
						if (ret.ImageMenuItems == null)
							Reader.Skip();
						else
						{
							ImageMenuItem o = LoadImageMenuItem(false, true);
							if(o.IsCompatible)
								ret.ImageMenuItems.Add(o);
						}
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}
        /// <summary>
        /// Builds one ImageMenuItem. Slide library, slide name and element ID come from attributes,
        /// each taken once; revisions, a display name and a MenuItem macro ID come from child
        /// elements.
        /// </summary>
        private ImageMenuItem LoadImageMenuItem(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.ImageMenuItem ) throw CreateUnknownTypeException(xsiType);
			}
			ImageMenuItem ret = new ImageMenuItem();
			bool[] paramsRead = new bool[7];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[3] && (object) Reader.LocalName == (object)SlideLibrary && (object) Reader.NamespaceURI == (object)Item)
				{
					// Slide library and slide name are kept as the raw attribute text, with no
					// parsing or validation.
					ret.SlideLibrary = Reader.Value;
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && (object) Reader.LocalName == (object)SlideName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.SlideName = Reader.Value;
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[5] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((!paramsRead[0] && (object) Reader.LocalName == (object)Revision ))
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((!paramsRead[6] && (object) Reader.LocalName == (object)DisplayName ))
					{
						ret.SerializedName = LoadXlateString(false, true);
						paramsRead[6] = true;
					}
					else if ((!paramsRead[1] && (object) Reader.LocalName == (object)MenuItem ))
					{
						// Only the first MenuItem is read; further ones fall through to
						// UnknownNode.
						ret.MacroID = ReadMacroID(false, true);
						paramsRead[1] = true;
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}
        /// <summary>
        /// Fills the caller's TabletMenuCollection from TabletMenu children, following the same
        /// root pattern as the image menus. A nil or empty root adds nothing.
        /// </summary>
        private void LoadTabletMenuRoot(bool bCanNull, bool bCheckXsi, TabletMenuCollection obj)
		{
            if (bCanNull && ReadNull()) return;
			if(bCheckXsi)
			{
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if(xsiType != null)
				{
					if ((object) xsiType.Name != (object)TabletMenuRoot ) throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(obj);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object) Reader.LocalName == (object)TabletMenu)
					{
						// A null collection makes every TabletMenu subtree be skipped unread.
						if (obj == null)
							Reader.Skip();
						else
						{
							TabletMenu o = LoadTabletMenu(false, true);
							if(o.IsCompatible)
								obj.Add(o);
						}
					}
					else
					{
						UnknownNode(obj);
					}
				}
				else
				{
					UnknownNode(obj);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

        /// <summary>
        /// Builds one TabletMenu. Rows, Columns and the element ID come from attributes; revisions,
        /// aliases and tablet menu items come from child elements. Unlike screen and image menus,
        /// no name or description elements are recognized, so those go to UnknownNode.
        /// </summary>
        private TabletMenu LoadTabletMenu(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.TabletMenu ) throw CreateUnknownTypeException(xsiType);
			}
			TabletMenu ret = new TabletMenu();
			bool[] paramsRead = new bool[7];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[3] && (object) Reader.LocalName == (object)TabletArea && (object) Reader.NamespaceURI == (object)Item)
				{
					paramsRead[3] = true;
				}
				else if (!paramsRead[4] && (object) Reader.LocalName == (object)Rows2 && (object) Reader.NamespaceURI == (object)Item)
				{
					// Rows and Columns are parsed with XmlConvert.ToInt32, so for example "4"
					// gives 4, and a non-integer value throws and aborts the whole load.
					ret.Rows = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && (object) Reader.LocalName == (object)Columns && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.Columns = System.Xml.XmlConvert.ToInt32(Reader.Value);
					paramsRead[5] = true;
				}
				else if (!paramsRead[6] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[6] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((object) Reader.LocalName == (object)Alias)
					{
						ret.Aliases.Add(Reader.ReadElementString());
					}
					else if ((object) Reader.LocalName == (object)TabletMenuItem)
					{
						// With no item collection, each TabletMenuItem subtree is skipped so
						// parsing continues.
						if (ret.TabletMenuItems == null)
							Reader.Skip();
						else
						{
							TabletMenuItem o = LoadTabletMenuItem(false, true);
							if(o.IsCompatible)
								ret.TabletMenuItems.Add(o);
						}
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
            return ret;
		}
        /// <summary>
        /// Builds one TabletMenuItem from an element ID attribute, revision children and one
        /// MenuItem macro ID. It accepts no name element, so any DisplayName child is passed to
        /// UnknownNode.
        /// </summary>
        private TabletMenuItem LoadTabletMenuItem(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.TabletMenuItem ) throw CreateUnknownTypeException(xsiType);
			}
			TabletMenuItem ret = new TabletMenuItem();
			bool[] paramsRead = new bool[4];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[3] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[3] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((!paramsRead[1] && (object) Reader.LocalName == (object)MenuItem ))
					{
						// The first MenuItem supplies MacroID; later ones go to UnknownNode.
						ret.MacroID = ReadMacroID(false, true);
						paramsRead[1] = true;
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}

        /// <summary>
        /// Maps attribute text to ModelLayoutIgnoreToggle with exact, case-sensitive matching.
        /// "Layout" gives Layout, but "layout", an empty string or null all reach the default and
        /// give Model, so bad input never throws here.
        /// </summary>
        private ModelLayoutIgnoreToggle LoadModelLayoutIgnoreToggle(string sText)
		{
			switch (sText)
			{
				case "Model":
					return ModelLayoutIgnoreToggle.Model;
				case "Layout":
					return ModelLayoutIgnoreToggle.Layout;
				case "ignore":
					return ModelLayoutIgnoreToggle.ignore;
				default:
					return ModelLayoutIgnoreToggle.Model;
			}
		}

        /// <summary>
        /// Fills the caller's DoubleClickCollection from DoubleClickAction children; a nil or empty
        /// root adds nothing.
        /// </summary>
        private void LoadDoubleClickRoot(bool bCanNull, bool bCheckXsi, DoubleClickCollection obj)
		{
            if (bCanNull && ReadNull()) return;
			if(bCheckXsi)
			{
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if(xsiType != null)
				{
					if ((object) xsiType.Name != (object)DoubleClickRoot ) throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(obj);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
                    if ((object) Reader.LocalName == (object)DoubleClickAction)
					{
						// When there is no collection, each action subtree is skipped unread.
						if (obj == null)
							Reader.Skip();
						else
						{
							DoubleClickAction o = LoadDoubleClickAction(false, true);
							if(o.IsCompatible)
								obj.Add(o);
						}
					}
					else
					{
						UnknownNode(obj);
					}
				}
				else
				{
					UnknownNode(obj);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

        /// <summary>
        /// Builds one DoubleClickAction. DxfName and the element ID come from attributes;
        /// revisions, a name, a description and a MenuItem command come from child elements.
        /// </summary>
        private DoubleClickAction LoadDoubleClickAction(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
                if ((object)xsiType.Name != (object)this.DoubleClickAction) throw CreateUnknownTypeException(xsiType);
			}
			DoubleClickAction ret = new DoubleClickAction();
			bool[] paramsRead = new bool[6];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[4] && (object) Reader.LocalName == (object)DxfName && (object) Reader.NamespaceURI == (object)Item)
				{
					// DxfName is stored as the raw attribute text.
					ret.DxfName = Reader.Value;
					paramsRead[4] = true;
				}
				else if (!paramsRead[5] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[5] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
                    if ((!paramsRead[0] && (object)Reader.LocalName == (object)Revision))
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
                    else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
                    else if ((!paramsRead[1] && (object)Reader.LocalName == (object)LocalName))
					{
						ret.SerializedName = LoadXlateString(false, true);
						paramsRead[1] = true;
					}
                    else if ((!paramsRead[2] && (object)Reader.LocalName == (object)Description))
					{
						ret.SerializedDescription = LoadXlateString(false, true);
						paramsRead[2] = true;
					}
                    else if ((!paramsRead[3] && (object)Reader.LocalName == (object)MenuItem))
					{
						// A fresh DoubleClickCmd is created for the MenuItem and receives its
						// macro ID. Since the flag stops later MenuItems, each action holds at
						// most one command, and none if the element is absent.
						DoubleClickCmd do_temp = new DoubleClickCmd();

						do_temp.MacroID= ReadMacroID(false, true);
						ret.DoubleClickCmd = do_temp;
						paramsRead[3] = true;
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}
        /// <summary>
        /// Fills the caller's ToolPanelCollection from ToolPanel children. Because obj is added to
        /// without a null test, it must be non-null whenever a ToolPanel child is present.
        /// </summary>
        private void LoadToolPanelRoot(bool bCanNull, bool bCheckXsi, ToolPanelCollection obj)
		{
            if (bCanNull && ReadNull()) return;
			if(bCheckXsi)
			{
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if(xsiType != null)
				{
					if ((object) xsiType.Name != (object)ToolPanelRoot ) throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(obj);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object) Reader.LocalName == (object)ToolPanel)
					{
						// The panel is read in full, then kept only if compatible.
						ToolPanel o = LoadToolPanel(false, true);
						if(o.IsCompatible)
							obj.Add(o);
					}
					else
					{
						UnknownNode(obj);
					}
				}
				else
				{
					UnknownNode(obj);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

        /// <summary>
        /// Builds one ToolPanel from an element ID attribute and children for revisions, aliases, a
        /// description, a name and a mix of toolbar flyouts, buttons and controls.
        /// </summary>
        private ToolPanel LoadToolPanel(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.ToolPanel ) throw CreateUnknownTypeException(xsiType);
			}
			ToolPanel ret = new ToolPanel();
			// The item collection is fetched once before the loop. Every toolbar branch adds to
			// this reference, and if it is null all toolbar children are skipped.
			ToolbarItemCollection items = ret.ToolbarItems;
			bool[] paramsRead = new bool[6];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[5] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[5] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((object) Reader.LocalName == (object)Alias)
					{
						ret.Aliases.Add(Reader.ReadElementString());
					}
					else if ((!paramsRead[2] && (object) Reader.LocalName == (object)Description ))
					{
						ret.SerializedDescription = LoadXlateString(false, true);
						paramsRead[2] = true;
					}
					else if ((!paramsRead[3] && (object) Reader.LocalName == (object)LocalName ))
					{
						ret.SerializedName = LoadXlateString(false, true);
						paramsRead[3] = true;
					}
					else if ((object) Reader.LocalName == (object)ToolbarFlyout)
					{
						if (items == null)
							Reader.Skip();
						else
						{
							// Flyouts, buttons and controls all go into the same collection as
							// they are met, so their relative document order is kept.
							ToolbarItemBase o = LoadToolbarFlyout(false, true);
							if(o.IsCompatible)
								items.Add(o);
						}
					}
					else if ((object) Reader.LocalName == (object)ToolbarButton)
					{
						if (items == null)
							Reader.Skip();
						else
						{
							ToolbarButton o = LoadToolbarButton(false, true);
							// The button is checked and added through its ToolbarItemBase view,
							// just like the flyouts and controls.
							ToolbarItemBase a = o;
							if(a.IsCompatible)
								items.Add(a);
						}
					}
					else if ((object) Reader.LocalName == (object)ToolbarControl)
					{
						if (items == null)
							Reader.Skip();
						else
						{
							ToolbarItemBase o = LoadToolbarControl(false, true, true);
							if(o.IsCompatible)
								items.Add(o);
						}
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
			return ret;
		}

        /// <summary>
        /// Fills the caller's PanelSetCollection from PanelSet children. As with tool panels, obj
        /// is used without a null test, so it must be non-null whenever a PanelSet child is
        /// present.
        /// </summary>
        private void LoadPanelSetRoot(bool bCanNull, bool bCheckXsi, PanelSetCollection obj)
		{
            if (bCanNull && ReadNull()) return;
			if(bCheckXsi)
			{
				System.Xml.XmlQualifiedName xsiType = GetXsiType();
				if(xsiType != null)
				{
					if ((object) xsiType.Name != (object)PanelSetRoot ) throw CreateUnknownTypeException(xsiType);
				}
			}
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(obj);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if ((object) Reader.LocalName == (object)PanelSet)
					{
						// Each set is read completely before compatibility decides whether it is
						// added.
						PanelSet o = LoadPanelSet(false, true);
						if(o.IsCompatible)
							obj.Add(o);
					}
					else
					{
						UnknownNode(obj);
					}
				}
				else
				{
					UnknownNode(obj);
				}
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

        /// <summary>
        /// Builds one PanelSet from an element ID attribute, revision children and Panel children,
        /// following the same attribute, empty-element and unknown-node rules as the other loaders.
        /// </summary>
        private PanelSet LoadPanelSet(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return null;
			System.Xml.XmlQualifiedName xsiType = bCheckXsi ? GetXsiType() : null;
			if(xsiType != null)
			{
				if ((object) xsiType.Name != (object)this.PanelSet ) throw CreateUnknownTypeException(xsiType);
			}
			PanelSet ret = new PanelSet();
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if (!paramsRead[1] && (object) Reader.LocalName == (object)UIDName && (object) Reader.NamespaceURI == (object)Item)
				{
					ret.ElementID = Reader.Value;
					paramsRead[1] = true;
				}
				else if(!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode(ret);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return ret;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && (object) Reader.LocalName == (object)Revision )
					{
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            ret.SerializedRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
                        else
                        {
                            ret.CompatibilityRevision = LoadRevision(false, true);
                            paramsRead[0] = true;
                        }
					}
					else if ((object) Reader.LocalName == (object)ModifiedRev)
					{
						ret.SerializedRevision = LoadRevision(false, true);
					}
					else if ((object) Reader.LocalName == (object)Panel)
					{
						// Panels is added to without a null test, so it must exist whenever a
						// Panel child is present. Incompatible panels are read through but
						// dropped.
						Panel o = LoadPanel(false, true);
						if(o.IsCompatible)
							ret.Panels.Add(o);
					}
					else
					{
						UnknownNode(ret);
					}
				}
				else
				{
					UnknownNode(ret);
				}
				Reader.MoveToContent();
			}
			// Consumes the set's end tag, leaving the reader positioned for the root loop's next
			// MoveToContent.
			ReadEndElement();
            return ret;
		}
	}
}
