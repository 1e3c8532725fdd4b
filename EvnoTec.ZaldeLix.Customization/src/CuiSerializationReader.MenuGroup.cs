/*
 * Turns a customization XML tree into workspace ribbon panel references, the workspace quick
 * access toolbar, menu groups with their macro groups, menu macros, macros and tooltips, and menu
 * accelerators. Every loader follows the same order: optionally consume a null element, optionally
 * check the xsi type, read attributes, return early on an empty element, then walk child elements
 * until the end tag. A bool array in each loader records which attributes or single-use children
 * were already taken, so a repeat falls through to UnknownNode. Revision children are routed by
 * CUIParser.CurrentFileVersion, and child items are kept only when their IsCompatible check
 * passes.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	internal partial class CuiSerializationReader : XmlSerializationDataMgd
	{
		/// <summary>
		/// Builds a WSRibbonPanelSourceReference from the current element, reading its attributes
		/// and then its Revision or ModifiedRev children. The reader must be positioned on the
		/// element's start tag; on return it sits after the element's end.
		/// </summary>
		private WSRibbonPanelSourceReference LoadWSRibbonPanelSourceReference(bool bCanNull, bool bCheckXsi)
		{
			// With bCanNull set, ReadNull decides whether the element stands for null, and null is
			// returned without reading further.
			if (bCanNull && ReadNull())
				return null;

			// The xsi type test goes through Extensions.IsNotA here, while the other loaders in
			// this file compare xsiType.Name inline.
			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (Extensions.IsNotA(WSRibbonPanelSourceReference, xsiType))
					throw CreateUnknownTypeException(xsiType);
			}

			var wsRibbonPanelSourceReference = new WSRibbonPanelSourceReference();
			// Slot 0 guards the Revision child and slots 1 to 11 guard one attribute each, so each
			// attribute is taken at most once.
			bool[] array = new bool[12];
			while (Reader.MoveToNextAttribute())
			{
				// Attributes are matched on local name and on the Item namespace. A second
				// PanelId, for instance, fails the flag test, passes every other test and reaches
				// UnknownNode through the final else.
				if (!array[1] && Reader.LocalName == PanelId && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.PanelId = Reader.Value;
					array[1] = true;
					continue;
				}

				if (!array[2] && Reader.LocalName == OrientationType && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.Orientation = LoadRibbonPanelOrient(Reader.Value);
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == Show && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.Show = XmlConvert.ToBoolean(Reader.Value);
					array[3] = true;
					continue;
				}

				if (!array[4] && Reader.LocalName == XVal && Reader.NamespaceURI == Item)
				{
					// XmlConvert.ToInt32 throws a FormatException or OverflowException for text
					// that is not a 32-bit integer, which aborts the whole load.
					wsRibbonPanelSourceReference.XCoordinate = XmlConvert.ToInt32(Reader.Value);
					array[4] = true;
					continue;
				}

				if (!array[5] && Reader.LocalName == YVal && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.YCoordinate = XmlConvert.ToInt32(Reader.Value);
					array[5] = true;
					continue;
				}

				if (!array[6] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.ElementID = Reader.Value;
					array[6] = true;
					continue;
				}

				if (!array[7] && Reader.LocalName == FloatingGroup && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.FloatingGroup = XmlConvert.ToInt32(Reader.Value);
					array[7] = true;
					continue;
				}

				if (!array[8] && Reader.LocalName == FloatingOrder && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.FloatingOrder = XmlConvert.ToInt32(Reader.Value);
					array[8] = true;
					continue;
				}

				if (!array[9] && Reader.LocalName == FloatingOrientation && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.FloatingOrientation = LoadRibbonPanelFloatingOrientation(Reader.Value);
					array[9] = true;
					continue;
				}

				if (!array[10] && Reader.LocalName == PanelResizeOrder && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.PanelResizeOrder = XmlConvert.ToInt32(Reader.Value);
					array[10] = true;
					continue;
				}

				if (!array[11] && Reader.LocalName == FloatingAutoHideMode && Reader.NamespaceURI == Item)
				{
					wsRibbonPanelSourceReference.FloatingAutoHideMode = LoadRibbonAutoHideMode(Reader.Value);
					array[11] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(wsRibbonPanelSourceReference);
			}

			// Iterating attributes leaves the reader on the last attribute, so it has to return to
			// the element before IsEmptyElement and ReadStartElement can be used.
			Reader.MoveToElement();

			// A self-closing element has no children; Skip moves past it and the object keeps only
			// its attribute values.
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return wsRibbonPanelSourceReference;
			}

			// ReadStartElement consumes the start tag, and MoveToContent skips whitespace,
			// comments and processing instructions so the loop sees either a child element or the
			// end tag.
			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					// Only the first Revision child is read. A second one is neither
					// Revision-eligible nor ModifiedRev, so it goes to UnknownNode.
					if (!array[0] && Reader.LocalName == Revision)
					{
						// Files older than PostRioFileVer store their revision in
						// SerializedRevision; newer files store it in CompatibilityRevision.
						if (CUIParser.CurrentFileVersion < PostRioFileVer)
						{
							wsRibbonPanelSourceReference.SerializedRevision = LoadRevision(false, true);
							array[0] = true;
						}
						else
						{
							wsRibbonPanelSourceReference.CompatibilityRevision = LoadRevision(false, true);
							array[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev)
					{
						// ModifiedRev is not flag-guarded, so it overwrites any SerializedRevision
						// set before it, including one from an earlier Revision in an older file;
						// the last one in document order wins.
						wsRibbonPanelSourceReference.SerializedRevision = LoadRevision(false, true);
					}
					else
						UnknownNode(wsRibbonPanelSourceReference);
				}
				else
					UnknownNode(wsRibbonPanelSourceReference);

				// Without this call the loop condition would test whitespace or comment nodes and
				// never reach the end tag cleanly.
				Reader.MoveToContent();
			}
			ReadEndElement();
			return wsRibbonPanelSourceReference;
		}
		/// <summary>
		/// Matches case-insensitively, so "Docked" and "DOCKED" both map to Docked. Any other text
		/// throws the exception built by CreateUnknownConstantException.
		/// </summary>
		private RibbonPanelOrient LoadRibbonPanelOrient(string sText)
		{
			switch (sText.ToLowerInvariant())
			{
				case "docked":
					return RibbonPanelOrient.Docked;
				case "floating":
					return RibbonPanelOrient.Floating;
				default:
					throw CreateUnknownConstantException(sText, typeof(RibbonPanelOrient));
			}
		}

		/// <summary>
		/// Unlike the panel orientation, unrecognized text here does not throw: "diagonal" or an
		/// empty string yields Vertical.
		/// </summary>
		private Orientation LoadRibbonPanelFloatingOrientation(string sText)
		{
			switch (sText.ToLowerInvariant())
			{
				case "horizontal":
					return Orientation.Horizontal;
				case "vertical":
					return Orientation.Vertical;
				default:
					return Orientation.Vertical;
			}
		}

		/// <summary>
		/// Reads the workspace quick access toolbar container into ws. It accepts no attributes of
		/// its own and hands each reference child to LoadWSQuickAccessToolbarReference.
		/// </summary>
		internal void LoadWSQuickAccessToolbarRoot(Workspace ws, bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				// A missing xsi type passes this check; only a present type with a different name
				// is rejected.
				if (xsiType != null && xsiType.Name != WSQuickAccessToolbarRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] array = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				// Namespace declarations are skipped, and every other attribute on this container
				// is reported to UnknownNode.
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(ws);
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
					if (Reader.LocalName == WSQuickAccessToolbarReference)
					{
						WorkspaceQuickAccessToolbar workspaceQuickAccessToolbar = LoadWSQuickAccessToolbarReference(false, true);
						// An incompatible reference is read fully but not attached. With several
						// compatible references, the last one in the document replaces the earlier
						// ones.
						if (workspaceQuickAccessToolbar.IsCompatible)
							ws.WorkspaceQuickAccessToolbar = workspaceQuickAccessToolbar;
					}
					else
						UnknownNode(ws);
				}
				else
					UnknownNode(ws);

				Reader.MoveToContent();
			}
			ReadEndElement();
		}
		/// <summary>
		/// Reads one quick access toolbar reference: four attributes and at most one ModifiedRev
		/// child. Unlike most loaders here, its attribute tests check only the local name, so an
		/// attribute with a matching local name in any namespace is accepted.
		/// </summary>
		private WorkspaceQuickAccessToolbar LoadWSQuickAccessToolbarReference(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != WSQuickAccessToolbarReference)
					throw CreateUnknownTypeException(xsiType);
			}

			var workspaceQuickAccessToolbar = new WorkspaceQuickAccessToolbar();
			bool[] array = new bool[5];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[0] && Reader.LocalName == MenuGroup)
				{
					workspaceQuickAccessToolbar.MenuGroup = Reader.Value;
					array[0] = true;
					continue;
				}

				if (!array[1] && Reader.LocalName == ToolbarId)
				{
					workspaceQuickAccessToolbar.ToolbarId = Reader.Value;
					array[1] = true;
					continue;
				}

				if (!array[2] && Reader.LocalName == OrientationType)
				{
					workspaceQuickAccessToolbar.Orientation = LoadQuickAccessToolbarOrientation(Reader.Value);
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == UIDName)
				{
					workspaceQuickAccessToolbar.ElementID = Reader.Value;
					array[3] = true;
					continue;
				}

				// Reached only when no attribute test matched, including duplicates whose flag is
				// already set.
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(workspaceQuickAccessToolbar);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return workspaceQuickAccessToolbar;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					// Only the first ModifiedRev is read here; a repeat goes to UnknownNode,
					// whereas other loaders accept ModifiedRev repeatedly.
					if (!array[4] && Reader.LocalName == ModifiedRev)
					{
						workspaceQuickAccessToolbar.SerializedRevision = LoadRevision(false, true);
						array[4] = true;
					}
					else
						UnknownNode(workspaceQuickAccessToolbar);
				}
				else
					UnknownNode(workspaceQuickAccessToolbar);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return workspaceQuickAccessToolbar;
		}

		/// <summary>
		/// Case-insensitive; unrecognized text falls back to Below rather than throwing.
		/// </summary>
		private QuickAccessToolbarOrientation LoadQuickAccessToolbarOrientation(string sText)
		{
			switch (sText.ToLowerInvariant())
			{
				case "above":
					return QuickAccessToolbarOrientation.Above;
				case "below":
					return QuickAccessToolbarOrientation.Below;
				default:
					return QuickAccessToolbarOrientation.Below;
			}
		}

		/// <summary>
		/// Fills an existing MenuGroup from its element: name attributes, then any number of
		/// MacroGroup children and one MenuRoot child.
		/// </summary>
		private void LoadMenuGroup(MenuGroup obj, bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != MenuGroup)
					throw CreateUnknownTypeException(xsiType);
			}

			// The collection is fetched once before the child loop. When it is null, MacroGroup
			// children are skipped without being parsed.
			MacroGroupCollection coll = obj.MacroGroups;
			bool[] array = new bool[5];
			while (Reader.MoveToNextAttribute())
			{
				// The name attribute also seeds DisplayName, so the outcome depends on attribute
				// order. With DisplayName="A" before the name attribute "B", DisplayName ends as
				// "B"; in the reverse order it ends as "A".
				if (!array[3] && Reader.LocalName == LocalName && Reader.NamespaceURI == Item)
				{
					obj.Name = Reader.Value;
					obj.DisplayName = Reader.Value;
					array[3] = true;
					continue;
				}

				// The DisplayName attribute is matched on local name only, without the Item
				// namespace test.
				if (!array[4] && Reader.LocalName == DisplayName)
				{
					obj.DisplayName = Reader.Value;
					array[4] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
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
					if (Reader.LocalName == MacroGroup)
					{
						if (coll == null)
							Reader.Skip();
						else
							coll.Add(LoadMacroGroup(false, true));
					}
					else if (!array[2] && Reader.LocalName == MenuRoot)
					{
						// Only the first MenuRoot is loaded into obj; a second one goes to
						// UnknownNode.
						LoadMenuRoot(obj, false, true);
						array[2] = true;
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);

				Reader.MoveToContent();
			}
			ReadEndElement();
		}

		/// <summary>
		/// Creates a MacroGroup from its name and citizen attributes and its MenuMacro children.
		/// </summary>
		private MacroGroup LoadMacroGroup(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != MacroGroup)
					throw CreateUnknownTypeException(xsiType);
			}

			var macroGroup = new MacroGroup();
			MenuMacroCollection coll = macroGroup.MenuMacros;
			bool[] array = new bool[5];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[2] && Reader.LocalName == LocalName && Reader.NamespaceURI == Item)
				{
					macroGroup.Name = Reader.Value;
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == Citizen && Reader.NamespaceURI == Item)
				{
					macroGroup.Citizen = Reader.Value;
					array[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(macroGroup);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return macroGroup;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					if (Reader.LocalName == MenuMacro)
					{
						if (coll == null)
							Reader.Skip();
						else
						{
							MenuMacro item = LoadMenuMacro(false, true);
							// A menu macro is dropped both when it is incompatible and when none
							// of its Macro children survived LoadMenuMacro's own compatibility
							// filter, so a group never receives an empty menu macro.
							if (item.IsCompatible && item.Macros.Count > 0)
								coll.Add(item);
						}
					}
					else
						UnknownNode(macroGroup);
				}
				else
					UnknownNode(macroGroup);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return macroGroup;
		}
		/// <summary>
		/// Builds a MenuMacro from its id and user data attributes, its revision children and any
		/// number of Macro children.
		/// </summary>
		private MenuMacro LoadMenuMacro(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != MenuMacro)
					throw CreateUnknownTypeException(xsiType);
			}

			var menuMacro = new MenuMacro();
			// Taken before the children are read so compatible Macro children can be appended
			// directly; a null collection makes every Macro child be skipped.
			MacroCollection coll = menuMacro.Macros;
			bool[] array = new bool[4];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[2] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
				{
					menuMacro.ElementID = Reader.Value;
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == UserData && Reader.NamespaceURI == Item)
				{
					menuMacro.UserData = Reader.Value;
					array[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(menuMacro);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return menuMacro;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					if (!array[0] && Reader.LocalName == Revision)
					{
						if (CUIParser.CurrentFileVersion < PostRioFileVer)
						{
							menuMacro.SerializedRevision = LoadRevision(false, true);
							array[0] = true;
						}
						else
						{
							menuMacro.CompatibilityRevision = LoadRevision(false, true);
							array[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev)
					{
						menuMacro.SerializedRevision = LoadRevision(false, true);
					}
					else if (Reader.LocalName == Macro)
					{
						if (coll == null)
							Reader.Skip();
						else
						{
							// Incompatible macros are parsed to move the reader past them, then
							// discarded.
							Macro item = LoadMacro(false, true);
							if (item.IsCompatible)
								coll.Add(item);
						}
					}
					else
						UnknownNode(menuMacro);
				}
				else
					UnknownNode(menuMacro);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return menuMacro;
		}

		/// <summary>
		/// Reads one Macro element: a type attribute, then revision, name, command, help, images,
		/// tooltip, CLI command and tag children. Each child except Tags and ModifiedRev is taken
		/// at most once.
		/// </summary>
		private Macro LoadMacro(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != Macro)
					throw CreateUnknownTypeException(xsiType);
			}

			var macro = new Macro();
			bool[] array = new bool[9];
			while (Reader.MoveToNextAttribute())
			{
				// Slot 8 guards the type attribute, and slots 0 to 7 guard the single-use child
				// elements in the loop below.
				if (!array[8] && Reader.LocalName == Type && Reader.NamespaceURI == Item)
				{
					macro.type = LoadMacroType(Reader.Value);
					array[8] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(macro);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return macro;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					// The first Revision is routed by file version, as in the other loaders here.
					if (!array[0] && Reader.LocalName == Revision)
					{
						if (CUIParser.CurrentFileVersion < PostRioFileVer)
						{
							macro.SerializedRevision = LoadRevision(false, true);
							// In older files, CompatibilityRevision is built from the fixed values
							// 16 and 2 plus the user version. This runs after SerializedRevision
							// is assigned, so it takes whatever macro.Revision yields at that
							// point.
							macro.CompatibilityRevision = new Revision(16, 2, macro.Revision.UserVersion);
							array[0] = true;
						}
						else
						{
							macro.CompatibilityRevision = LoadRevision(false, true);
							array[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev)
					{
						macro.SerializedRevision = LoadRevision(false, true);
					}
					else if (Reader.LocalName == Tags)
					{
						// Tags may repeat; each element's text content is appended in document
						// order.
						macro.Tags.Add(Reader.ReadElementString());
					}
					else if (!array[1] && Reader.LocalName == LocalName)
					{
						// The name is read through LoadXlateString rather than as plain text.
						macro.SerializedName = LoadXlateString(false, true);
						array[1] = true;
					}
					else if (!array[2] && Reader.LocalName == Command)
					{
						// ReadElementString returns the text content and moves past the element;
						// it throws if the element contains child elements.
						macro.Command = Reader.ReadElementString();
						array[2] = true;
					}
					else if (!array[3] && Reader.LocalName == HelpString)
					{
						macro.SerializedHelpString = LoadXlateString(false, true);
						array[3] = true;
					}
					else if (!array[4] && Reader.LocalName == SmallImage)
					{
						// Each image child contributes only the name attribute that ReadImage
						// returns, which is null when that attribute is absent.
						macro.SmallImage = ReadImage(false, true);
						array[4] = true;
					}
					else if (!array[5] && Reader.LocalName == LargeImage)
					{
						macro.LargeImage = ReadImage(false, true);
						array[5] = true;
					}
					else if (!array[6] && Reader.LocalName == ToolTip)
					{
						// The tooltip is created with the macro as its argument before LoadToolTip
						// fills it. The return value is ignored because bCanNull is false, so the
						// object passed in is filled in place.
						macro.ToolTip = new ToolTip(macro);
						LoadToolTip(macro.ToolTip, false, true);
						array[6] = true;
					}
					else if (!array[7] && Reader.LocalName == TTCLICommand)
					{
						macro.SerializedCLICommand = LoadXlateString(false, true);
						array[7] = true;
					}
					else
						UnknownNode(macro);
				}
				else
					UnknownNode(macro);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return macro;
		}

		/// <summary>
		/// Returns the value of the image element's name attribute in the Item namespace, or null
		/// when it has none; any child content goes to UnknownNode.
		/// </summary>
		private string ReadImage(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != Image)
					throw CreateUnknownTypeException(xsiType);
			}

			string result = null;
			bool[] array = new bool[4];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[3] && Reader.LocalName == LocalName && Reader.NamespaceURI == Item)
				{
					result = Reader.Value;
					array[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(result);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return result;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			// Both branches call UnknownNode, so every node inside an image element is treated as
			// unexpected.
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
					UnknownNode(result);
				else
					UnknownNode(result);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return result;
		}

		/// <summary>
		/// Fills an existing ToolTip from its command and help attributes and from basic and
		/// extended content children, and returns the same object.
		/// </summary>
		private ToolTip LoadToolTip(ToolTip obj, bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != ToolTip)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] array = new bool[6];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[2] && Reader.LocalName == TTCommandName && Reader.NamespaceURI == Item)
				{
					obj.CommandName = Reader.Value;
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == TTEnableHelp && Reader.NamespaceURI == Item)
				{
					// XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" after trimming
					// whitespace, and throws a FormatException for anything else.
					obj.EnableHelp = XmlConvert.ToBoolean(Reader.Value);
					array[3] = true;
					continue;
				}

				if (!array[4] && Reader.LocalName == TTHelpSource && Reader.NamespaceURI == Item)
				{
					obj.HelpSource = Reader.Value;
					array[4] = true;
					continue;
				}

				if (!array[5] && Reader.LocalName == TTHelpTopic && Reader.NamespaceURI == Item)
				{
					obj.HelpTopic = Reader.Value;
					array[5] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return obj;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					// Slot 0 is never set in this method, so every TTBasicContent element is read
					// and assigned in turn, and the last one's value remains.
					if (!array[0] && Reader.LocalName == TTBasicContent)
						obj.SerializedBasicContent = LoadXlateString(false, true);
					else if (!array[1] && Reader.LocalName == TTExtendedContent)
					{
						obj.ExtendedContent = LoadTTExtendedContent(false, true);
						array[1] = true;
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
		/// Creates ToolTipContent from its UriSource and SourceKey attributes. Any child node goes
		/// to UnknownNode.
		/// </summary>
		private ToolTipContent LoadTTExtendedContent(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;
			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != TTExtendedContent)
					throw CreateUnknownTypeException(xsiType);
			}

			var tTExtendedContent = new ToolTipContent();
			bool[] array = new bool[6];
			while (Reader.MoveToNextAttribute())
			{
				if (!array[2] && Reader.LocalName == TTUriSource && Reader.NamespaceURI == Item)
				{
					tTExtendedContent.UriSource = Reader.Value;
					array[2] = true;
					continue;
				}

				if (!array[3] && Reader.LocalName == TTSourceKey && Reader.NamespaceURI == Item)
				{
					tTExtendedContent.SourceKey = Reader.Value;
					array[3] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(tTExtendedContent);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return tTExtendedContent;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
					UnknownNode(tTExtendedContent);
				else
					UnknownNode(tTExtendedContent);
				Reader.MoveToContent();
			}
			ReadEndElement();
			return tTExtendedContent;
		}

		/// <summary>
		/// Maps macro type text case-insensitively, so "Draw" becomes MacroType.Draw. Text outside
		/// the listed names throws instead of falling back to a default.
		/// </summary>
		private MacroType LoadMacroType(string sText)
		{
			switch (sText.ToLowerInvariant())
			{
				case "any":
					return MacroType.Any;
				case "file":
					return MacroType.File;
				case "edit":
					return MacroType.Edit;
				case "view":
					return MacroType.View;
				case "insert":
					return MacroType.Insert;
				case "format":
					return MacroType.Format;
				case "tools":
					return MacroType.Tools;
				case "draw":
					return MacroType.Draw;
				case "dimension":
					return MacroType.Dimension;
				case "modify":
					return MacroType.Modify;
				case "window":
					return MacroType.Window;
				case "help":
					return MacroType.Help;
				case "overrides":
					return MacroType.Overrides;
				case "legacy":
					return MacroType.Legacy;
				default:
					throw CreateUnknownConstantException(sText, typeof(MacroType));
			}
		}

		/// <summary>
		/// Reads the menu root of a menu group. Its own attributes are checked here, and each child
		/// is handed to LoadMenuRootRElements.
		/// </summary>
		private void LoadMenuRoot(MenuGroup dbMenuGroup, bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != MenuRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] a = new bool[20];
			while (Reader.MoveToNextAttribute())
			{
				// The name attribute is matched only so it does not reach UnknownNode; its value
				// is not assigned in this method.
				if (!a[17] && Reader.LocalName == LocalName && Reader.NamespaceURI == Item)
				{
					a[17] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(dbMenuGroup);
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
				// The flag array is passed by reference so seen-child state persists across
				// iterations. The caller's bCanNull and bCheckXsi are forwarded unchanged. The
				// loop needs every call to advance the reader, or it would repeat on the same
				// node.
				LoadMenuRootRElements(dbMenuGroup, bCanNull, bCheckXsi, ref a);
				Reader.MoveToContent();
			}
			ReadEndElement();
		}

		/// <summary>
		/// Adds each compatible MenuAccelerator child to dbAccCollection. Attributes other than
		/// namespace declarations go to UnknownNode.
		/// </summary>
		private void LoadAcceleratorRoot(bool bCanNull, bool bCheckXsi, AcceleratorCollection dbAccCollection)
		{
			if (bCanNull && ReadNull()) return;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != AcceleratorRoot)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] a = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(dbAccCollection);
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
					if (Reader.LocalName == MenuAccelerator)
					{
						// A null collection makes accelerator children be skipped unread, while
						// other children still go to UnknownNode.
						if (dbAccCollection == null)
							Reader.Skip();
						else
						{
							// Incompatible accelerators are parsed to move past them but are not
							// added.
							MenuAccelerator item = LoadMenuAccelerator(false, true);
							if (item.IsCompatible)
								dbAccCollection.Add(item);
						}
					}
					else
						UnknownNode(dbAccCollection);
				}
				else
					UnknownNode(dbAccCollection);

				Reader.MoveToContent();
			}
			ReadEndElement();
		}

		/// <summary>
		/// Builds a MenuAccelerator from its id attribute, its revision children and one
		/// Accelerator child, which LoadAccelerator writes into the same object.
		/// </summary>
		private MenuAccelerator LoadMenuAccelerator(bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull())
				return null;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != MenuAccelerator)
					throw CreateUnknownTypeException(xsiType);
			}

			var menu = new MenuAccelerator();
			bool[] a = new bool[3];
			while (Reader.MoveToNextAttribute())
			{
				if (!a[2] && Reader.LocalName == UIDName && Reader.NamespaceURI == Item)
				{
					menu.ElementID = Reader.Value;
					a[2] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(menu);
			}

			Reader.MoveToElement();

			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return menu;
			}

			Reader.ReadStartElement();
			Reader.MoveToContent();
			while (Reader.NodeType != XmlNodeType.EndElement)
			{
				if (Reader.NodeType == XmlNodeType.Element)
				{
					// Revision routing matches the other loaders: SerializedRevision for files
					// older than PostRioFileVer, CompatibilityRevision otherwise.
					if (!a[0] && Reader.LocalName == Revision)
					{
						if (CUIParser.CurrentFileVersion < PostRioFileVer)
						{
							menu.SerializedRevision = LoadRevision(false, true);
							a[0] = true;
						}
						else
						{
							menu.CompatibilityRevision = LoadRevision(false, true);
							a[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev)
					{
						menu.SerializedRevision = LoadRevision(false, true);
					}
					else if (!a[1] && Reader.LocalName == Accelerator)
					{
						// LoadAccelerator fills menu in place, so its key combination and macro id
						// end up on this accelerator.
						LoadAccelerator(menu, false, true);
						a[1] = true;
					}
					else
						UnknownNode(menu);
				}
				else
					UnknownNode(menu);

				Reader.MoveToContent();
			}
			ReadEndElement();
			return menu;
		}

		/// <summary>
		/// Fills a MenuAccelerator from an Accelerator element that has no attributes of its own.
		/// Its revision, key combination and menu item children write onto obj.
		/// </summary>
		private void LoadAccelerator(MenuAccelerator obj, bool bCanNull, bool bCheckXsi)
		{
			if (bCanNull && ReadNull()) return;

			if (bCheckXsi)
			{
				XmlQualifiedName xsiType = GetXsiType();
				if (xsiType != null && xsiType.Name != Accelerator)
					throw CreateUnknownTypeException(xsiType);
			}

			bool[] a = new bool[4];
			while (Reader.MoveToNextAttribute())
			{
				// Apart from namespace declarations, every attribute on this element is reported
				// to UnknownNode.
				if (!IsXmlnsAttribute(Reader.Name))
					UnknownNode(obj);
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
					// These flags are separate from LoadMenuAccelerator's, so a Revision both here
					// and on the enclosing element is read twice, and the inner one overwrites the
					// same property on obj.
					if (!a[0] && Reader.LocalName == Revision)
					{
						if (CUIParser.CurrentFileVersion < PostRioFileVer)
						{
							obj.SerializedRevision = LoadRevision(false, true);
							a[0] = true;
						}
						else
						{
							obj.CompatibilityRevision = LoadRevision(false, true);
							a[0] = true;
						}
					}
					else if (Reader.LocalName == ModifiedRev)
					{
						obj.SerializedRevision = LoadRevision(false, true);
					}
					else if (!a[1] && Reader.LocalName == KeyCombo)
					{
						// Only the first KeyCombo child is read; a repeat goes to UnknownNode.
						obj.KeyCombo = LoadAccelKeyCombo(false, true);
						a[1] = true;
					}
					else if (!a[2] && Reader.LocalName == MenuItem)
					{
						// The MenuItem child supplies the macro id through ReadMacroID, and only
						// its first occurrence is used.
						obj.MacroID = ReadMacroID(false, true);
						a[2] = true;
					}
					else
						UnknownNode(obj);
				}
				else
					UnknownNode(obj);

				Reader.MoveToContent();
			}
			ReadEndElement();
		}
	}
}
