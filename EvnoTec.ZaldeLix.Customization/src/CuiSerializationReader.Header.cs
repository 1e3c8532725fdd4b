/*
 * Reads the header part of a customization XML document into an object tree, with one loader per
 * element in the style of XmlSerializer-generated readers. LoadCustSection is the entry point. It
 * hands FileVersion, Header and MenuGroup children to their loaders, and LoadHeader then descends
 * into common configuration, workspaces and file references. Every loader follows the same steps:
 * an optional null check, an optional xsi type check, a pass over the attributes, and then a
 * child-element loop that ends at the matching end tag. LoadFileVersion publishes its result in
 * the shared CUIParser.CurrentFileVersion, which later Revision handling reads to choose where a
 * revision is stored, so the FileVersion element has to be read before elements that carry
 * revisions. Some loaders fill objects handed in by the caller, while others create new objects
 * and return them.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CUIParser = EvnoTec.ZaldeLix.Customization.CUIParser;

namespace EvnoTec.ZaldeLix.Customization
{
    internal partial class CuiSerializationReader : XmlSerializationDataMgd
    {
        /// <summary>
        /// Fills the given section from the current element. The flags work the same way in every
        /// loader here: bCanNull lets an element that ReadNull reports as null end the read, and
        /// bCheckXsi rejects an element whose type name from GetXsiType names a different type.
        /// Each call made within this file passes false for bCanNull and true for bCheckXsi.
        /// </summary>
        void LoadCustSection(CustomizationSection obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                // Names are compared as object references, not as text, so a match needs the very
                // string instance held in CustSection. An element with no type name (null) passes
                // the check.
                if (name != null && (object)name.Name != (object)CustSection)
                    throw CreateUnknownTypeException(name);
            }
            // Each slot records that a single-valued child has already been read. A second
            // FileVersion, Header or MenuGroup element then falls through to UnknownNode instead
            // of overwriting the first.
            bool[] done = new bool[3];
            // No attributes are expected on this element, so each one except a namespace
            // declaration is passed to UnknownNode.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(obj);
            }
            // Moves back from the attribute list to the element itself, which IsEmptyElement and
            // ReadStartElement need.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so it is skipped whole and obj keeps its
            // current contents. Going on to ReadEndElement would find no end tag to consume.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            // MoveToContent steps over comments, processing instructions and whitespace, so the
            // loop tests only content nodes.
            Reader.MoveToContent();
            // The loop ends only at this element's end tag, so every branch, UnknownNode included,
            // must move the reader past the node it looks at, or the loop would never advance.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // If FileVersion comes first in the document, its loader sets
                    // CUIParser.CurrentFileVersion before the header is read, and the revision
                    // handling further down the header depends on that value.
                    if (!done[0] && (object)Reader.LocalName == (object)FileVersion)
                    {
                        obj.FileVersionInternal = LoadFileVersion(false, true);
                        done[0] = true;
                    }
                    else if (!done[1] && (object)Reader.LocalName == (object)Header)
                    {
                        // HeaderSection and MenuGroup are filled in place, so they must already
                        // exist on obj. FileVersion, by contrast, is created by its loader and
                        // then assigned.
                        LoadHeader(obj.HeaderSection, false, true);
                        done[1] = true;
                    }
                    else if (!done[2] && (object)Reader.LocalName == (object)MenuGroup)
                    {
                        LoadMenuGroup(obj.MenuGroup, false, true);
                        done[2] = true;
                    }
                    else
                        UnknownNode(obj);
                }
                else
                    UnknownNode(obj);
                Reader.MoveToContent();
            }
            // Consumes the section's end tag and leaves the reader on whatever follows, ready for
            // the caller.
            ReadEndElement();
        }

        /// <summary>
        /// Builds a new FileVersion from up to four integer attributes and returns it. Unlike the
        /// other loaders here, it also publishes the object as CUIParser.CurrentFileVersion.
        /// </summary>
        FileVersion LoadFileVersion(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)FileVersion)
                    throw CreateUnknownTypeException(name);
            }
            FileVersion obj = new FileVersion();
            // The object is published before its attributes are read, so the shared reference is
            // this same object and carries the version numbers once the loop below sets them. It
            // stays set after this method returns and governs the Revision elements read later.
            CUIParser.CurrentFileVersion = obj;
            bool[] done = new bool[6];
            while (Reader.MoveToNextAttribute())
            {
                // Attributes must be in the namespace held by Item, which is compared by reference
                // just like the names. XmlConvert.ToInt32 throws on text that is not a whole
                // number in Int32 range, such as 2.5 or 99999999999, and this method does not
                // catch that exception.
                if (!done[2] && (object)Reader.LocalName == (object)MajorVersion && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    done[2] = true;
                }
                else if (!done[3] && (object)Reader.LocalName == (object)MinorVersion && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    done[3] = true;
                }
                else if (!done[4] && (object)Reader.LocalName == (object)IncrementalVersion && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.SerializedIncrementalVersion = XmlConvert.ToInt32(Reader.Value);
                    done[4] = true;
                }
                else if (!done[5] && (object)Reader.LocalName == (object)UserVersion && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    done[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return obj;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // This element is expected to have no children, so each child node is passed to
            // UnknownNode.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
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
        /// Fills an existing HeaderSection. CommonConfiguration and Workspaces must already be set
        /// on obj. FileReferences is created here only when its element appears, so a header
        /// without one keeps whatever FileReferences it had before.
        /// </summary>
        void LoadHeader(HeaderSection obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)Header)
                    throw CreateUnknownTypeException(name);
            }
            bool[] done = new bool[4];
            while (Reader.MoveToNextAttribute())
            {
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Children may appear in any order. Each known child is taken once, and
                    // anything else, including a second copy of a known child, goes to
                    // UnknownNode.
                    if (!done[1] && (object)Reader.LocalName == (object)CommonConfiguration)
                    {
                        LoadCommonConfiguration(obj.CommonConfiguration, false, true);
                        done[1] = true;
                    }
                    else if (!done[2] && (object)Reader.LocalName == (object)WorkspaceRoot)
                    {
                        LoadWorkspaceRoot(obj.Workspaces, false, true);
                        done[2] = true;
                    }
                    else if (!done[3] && (object)Reader.LocalName == (object)FileReferences)
                    {
                        // A fresh FileReferences replaces any earlier instance before it is
                        // filled.
                        obj.FileReferences = new FileReferences();
                        LoadFileReferences(obj.FileReferences, false, true);
                        done[3] = true;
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
        /// Fills the given FileReferences. Its only recognised child is the tooltip references
        /// element, and that is read at most once.
        /// </summary>
        void LoadFileReferences(FileReferences obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)FileReferences)
                    throw CreateUnknownTypeException(name);
            }
            bool[] done = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[1] && (object)Reader.LocalName == (object)ToolTipFileReferences)
                    {
                        // The loaded object replaces the property value outright rather than being
                        // merged into an existing one.
                        obj.ToolTipFileReferences = LoadToolTipFileReferences(false, true);
                        done[1] = true;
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
        /// Creates and returns a ToolTipFileReferences. An empty element yields an object whose
        /// ContentSources keeps the value given by its constructor.
        /// </summary>
        ToolTipFileReferences LoadToolTipFileReferences(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)ToolTipFileReferences)
                    throw CreateUnknownTypeException(name);
            }
            ToolTipFileReferences obj = new ToolTipFileReferences();
            bool[] done = new bool[2];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[0] && (object)Reader.LocalName == (object)FileRefContentSources)
                    {
                        obj.ContentSources = LoadToolTipDefaultContentSources(false, true);
                        done[0] = true;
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
        /// Collects the text of each content-source child into the new object's ContentSources
        /// list, in document order.
        /// </summary>
        ToolTipDefaultContentSources LoadToolTipDefaultContentSources(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)ToolTipFileReferences)
                    throw CreateUnknownTypeException(name);
            }
            ToolTipDefaultContentSources obj = new ToolTipDefaultContentSources();
            // There are no done flags here because the source element may repeat, and each
            // occurrence adds one entry.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)FileRefContentSource)
                    {
                        // ReadElementString reads the child's text and moves past its end tag. An
                        // empty child adds an empty string, duplicates are kept, and a child that
                        // holds a nested element makes it throw.
                        obj.ContentSources.Add(Reader.ReadElementString());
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
        /// Fills an existing CommonConfiguration. Its only recognised child is CommonItems, whose
        /// loader needs the directory of the main customization file to resolve relative partial
        /// menu paths.
        /// </summary>
        void LoadCommonConfiguration(CommonConfiguration obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)CommonConfiguration)
                    throw CreateUnknownTypeException(name);
            }
            bool[] done = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[1] && (object)Reader.LocalName == (object)CommonItems)
                    {
                        // Starts empty, so a failure below leaves no directory prefix at all.
                        string mainFileDir = string.Empty;
                        // Any exception from the path call, such as one for a file name that is
                        // not a valid path, is swallowed and leaves mainFileDir empty.
                        try
                        {
                            // For a CUIFileName of C:\cui\main.cuix this yields C:\cui\ with the
                            // trailing backslash. If CustomizationSection is null,
                            // GetDirectoryName receives null and returns null, and the
                            // concatenation produces a lone backslash.
                            mainFileDir = Path.GetDirectoryName(obj.CustomizationSection?.CUIFileName) + "\\";
                        }
                        catch
                        {

                        }
                        obj.CommonItems = LoadCommonItems(false, true, mainFileDir);
                        done[1] = true;
                    }
                    else
                        UnknownNode(obj);
                }
                else UnknownNode(obj);
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Creates and returns a CommonItems, reading its revisions and its list of partial menu
        /// files. mainFileDir is a directory prefix with a trailing separator, used only for
        /// relative partial menu paths.
        /// </summary>
        CommonItems LoadCommonItems(bool bCanNull, bool bCheckXsi, string mainFileDir)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)CommonItems)
                    throw CreateUnknownTypeException(name);
            }
            CommonItems obj = new CommonItems();
            bool[] done = new bool[2];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[0] && (object)Reader.LocalName == (object)Revision)
                    {
                        // The property that receives this Revision depends on the shared
                        // CurrentFileVersion set by LoadFileVersion. Files older than
                        // PostRioFileVer store it as SerializedRevision, and newer ones store it
                        // as CompatibilityRevision. In both cases done[0] turns away a second
                        // Revision element.
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            obj.SerializedRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                        else
                        {
                            obj.CompatibilityRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)ModifiedRev)
                    {
                        // ModifiedRev has no done flag and always writes SerializedRevision. In a
                        // newer file it is what supplies that value. If it follows a Revision in
                        // an older file, or if it repeats, the last one read wins.
                        obj.SerializedRevision = LoadRevision(false, true);
                    }
                    else if ((object)Reader.LocalName == (object)PartialMenuFile)
                    {
                        // ReadElementString returns an empty string for an empty element, not
                        // null, so the ToLower call below gets a string from this line.
                        string path = Reader.ReadElementString();
                        string tempPath = null;
                        // Rooted paths skip the directory join. Relative paths get mainFileDir
                        // prepended, and the joined form replaces path at once if that file
                        // exists.
                        if (!string.IsNullOrEmpty(path) && !Path.IsPathRooted(path))
                        {
                            // 兼容下通过支持库找文件
                            tempPath = mainFileDir + path;
                            if (File.Exists(tempPath))
                                path = tempPath;
                        }
                        // When host services exist, FindFile's answer replaces tempPath, and a
                        // non-empty answer becomes the path. Without host services, tempPath keeps
                        // the joined form. For example, with main directory C:\cui\, entry
                        // sub.cuix, no such file and no host services, tempPath is
                        // C:\cui\sub.cuix, which is non-empty and so is stored anyway.
                        if (CustomizationSection.HostServices != null)
                            tempPath = CustomizationSection.HostServices.FindFile(path);
                        if (!string.IsNullOrEmpty(tempPath))
                            path = tempPath;
                        // The path is stored in lower case, so entries that differ only in letter
                        // case become equal strings. Duplicates are not filtered here.
                        obj.PartialMenuCollection.Add(path.ToLower());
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
        /// Reads one revision element into a new Revision. It accepts either the Revision or the
        /// ModifiedRev type name because callers use it for both elements.
        /// </summary>
        Revision LoadRevision(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)Revision && (object)name.Name != (object)ModifiedRev)
                    throw CreateUnknownTypeException(name);
            }
            Revision obj = new Revision();
            bool[] done = new bool[8];
            // Only the attribute pass is wrapped. Integer, enum and other failures there are
            // rethrown as a plain Exception whose message starts with the bracketed local name of
            // the attribute being read, and the original exception is kept as InnerException.
            try
            {
                while (Reader.MoveToNextAttribute())
                {
                    if (!done[2] && (object)Reader.LocalName == (object)MajorVersion && (object)Reader.NamespaceURI == (object)Item)
                    {
                        obj.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value); done[2] = true;
                    }
                    else if (!done[3] && (object)Reader.LocalName == (object)MinorVersion && (object)Reader.NamespaceURI == (object)Item)
                    {
                        obj.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value); done[3] = true;
                    }
                    else if (!done[4] && (object)Reader.LocalName == (object)UserVersion && (object)Reader.NamespaceURI == (object)Item)
                    {
                        obj.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value); done[4] = true;
                    }
                    else if (!done[5] && (object)Reader.LocalName == (object)UpdateVersion && (object)Reader.NamespaceURI == (object)Item)
                    {
                        obj.SerializedUpdateVersion = XmlConvert.ToInt32(Reader.Value); done[5] = true;
                    }
                    else if (!done[6] && (object)Reader.LocalName == (object)UpdateType && (object)Reader.NamespaceURI == (object)Item)
                    {
                        // Enum.Parse ignores case here, so lower-case spellings of a member still
                        // match. A value that names no member throws and is wrapped by the catch
                        // below.
                        obj.SerializedUpdateType = (UpdateType)Enum.Parse(typeof(UpdateType), Reader.Value, true); done[6] = true;
                    }
                    else if (!done[7] && (object)Reader.LocalName == (object)UpdateSource && (object)Reader.NamespaceURI == (object)Item)
                    {
                        // UpdateSource is kept as raw attribute text with no conversion.
                        obj.SerializedUpdateSource = Reader.Value;
                        done[7] = true;
                    }
                    else if (!IsXmlnsAttribute(Reader.Name))
                    {
                        UnknownNode(obj);
                    }
                }
            }
            catch (Exception ee)
            {
                throw new Exception("[" + Reader.LocalName + "] " + ee.Message, ee);
            }
            // Body elements are not expected here; as in LoadFileVersion, each child is handed to
            // UnknownNode.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return obj;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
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
        /// Fills an existing WorkspaceCollection from one optional WorkspaceConfigRoot child and
        /// any number of Workspace children.
        /// </summary>
        void LoadWorkspaceRoot(WorkspaceCollection obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)WorkspaceRoot)
                    throw CreateUnknownTypeException(name);
            }
            bool[] done = new bool[4];
            while (Reader.MoveToNextAttribute())
            {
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[1] && (object)Reader.LocalName == (object)WorkspaceConfigRoot)
                    {
                        LoadWorkspaceConfigRoot(obj.WorkspaceConfigurations, false, true);
                        done[1] = true;
                    }
                    else if ((object)Reader.LocalName == (object)Workspace)
                    {
                        // Workspace has no done flag, so every Workspace element is loaded. Only
                        // those reporting IsCompatible are added; the rest are read and dropped,
                        // which still moves the reader past them.
                        var workspace = LoadWorkspace(false, true);
                        if (workspace.IsCompatible)
                            obj.Add(workspace);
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
        /// Fills the collection's WorkspaceConfigs list from repeated WorkspaceConfig children.
        /// </summary>
        void LoadWorkspaceConfigRoot(WorkspaceConfigurationCollection obj, bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)WorkspaceConfigRoot)
                    throw CreateUnknownTypeException(name);
            }
            while (Reader.MoveToNextAttribute())
            {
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
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)WorkspaceConfig)
                    {
                        // With no list to hold them, each config element is skipped whole rather
                        // than parsed, so nothing inside it is checked.
                        if (obj.WorkspaceConfigs == null)
                        {
                            Reader.Skip();
                        }
                        else
                        {
                            WorkspaceConfig config = LoadWorkspaceConfig(false, true);
                            // Incompatible configs are read in full, which keeps the reader in
                            // step, and are then discarded.
                            if (config.IsCompatible)
                            {
                                obj.WorkspaceConfigs.Add(config);
                            }
                        }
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
        /// Creates a WorkspaceConfig from its Display, MyWorkspace and UID attributes and from its
        /// revision and localized name children.
        /// </summary>
        WorkspaceConfig LoadWorkspaceConfig(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)WorkspaceConfig)
                    throw CreateUnknownTypeException(name);
            }
            WorkspaceConfig obj = new WorkspaceConfig();
            bool[] done = new bool[5];
            while (Reader.MoveToNextAttribute())
            {
                if (!done[2] && (object)Reader.LocalName == (object)Display && (object)Reader.NamespaceURI == (object)Item)
                {
                    // XmlConvert.ToBoolean accepts true, false, 1 or 0 and throws on anything
                    // else. That exception is not caught here.
                    obj.Display = XmlConvert.ToBoolean(Reader.Value);
                    done[2] = true;
                }
                else if (!done[3] && (object)Reader.LocalName == (object)MyWorkspace && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.MyWorkspace = XmlConvert.ToBoolean(Reader.Value);
                    done[3] = true;
                }
                else if (!done[4] && (object)Reader.LocalName == (object)UIDName && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.ElementID = Reader.Value;
                    done[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return obj;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // This is the same version-dependent choice as in LoadCommonItems: the shared
                    // CurrentFileVersion decides between SerializedRevision and
                    // CompatibilityRevision.
                    if (!done[0] && (object)Reader.LocalName == (object)Revision)
                    {
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            obj.SerializedRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                        else
                        {
                            obj.CompatibilityRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)ModifiedRev)
                    {
                        // As in LoadCommonItems, this element is unflagged and repeatable, and the
                        // last one read wins.
                        obj.SerializedRevision = LoadRevision(false, true);
                    }
                    else if (!done[1] && (object)Reader.LocalName == (object)LocalName)
                    {
                        // The localized name is read by LoadXlateString, which takes the Xlate
                        // flag and UID from attributes and the text from the element content.
                        obj.SerializedName = LoadXlateString(false, true);
                        done[1] = true;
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
        /// Creates an XlateString. Both attributes are optional, and an empty element returns the
        /// object with Text never assigned.
        /// </summary>
        XlateString LoadXlateString(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)XString)
                    throw CreateUnknownTypeException(name);
            }
            XlateString obj = new XlateString();
            bool[] done = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!done[0] && (object)Reader.LocalName == (object)Xlate && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.Xlate = XmlConvert.ToBoolean(Reader.Value);
                    done[0] = true;
                }
                else if (!done[2] && (object)Reader.LocalName == (object)UIDName && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.UID = Reader.Value; done[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return obj;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                // tmp is declared inside the loop, so each pass hands ReadString null and assigns
                // its result to Text. If more than one text run is read, Text keeps the last one.
                string tmp = null;
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Nested elements are not part of the string and go to UnknownNode.
                    UnknownNode(obj);
                }
                else if (Reader.NodeType == System.Xml.XmlNodeType.Text || Reader.NodeType == System.Xml.XmlNodeType.CDATA || Reader.NodeType == System.Xml.XmlNodeType.Whitespace || Reader.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)
                {
                    obj.Text = tmp = ReadString(tmp);
                }
                else
                    UnknownNode(obj);
                Reader.MoveToContent();
            }
            ReadEndElement();
            return obj;
        }

        /// <summary>
        /// Creates a Workspace from toggle attributes and child elements. The done slots track
        /// attributes and children that may be read only once, and they are indexed by fixed
        /// position rather than by the order in the file.
        /// </summary>
        Workspace LoadWorkspace(bool bCanNull, bool bCheckXsi)
        {
            if (bCanNull && ReadNull()) return null;
            if (bCheckXsi)
            {
                XmlQualifiedName name = GetXsiType();
                if (name != null && (object)name.Name != (object)Workspace)
                    throw CreateUnknownTypeException(name);
            }
            Workspace obj = new Workspace();
            bool[] done = new bool[19];
            while (Reader.MoveToNextAttribute())
            {
                if (!done[6] && (object)Reader.LocalName == (object)ScrollBars && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.ScrollBars = LoadOnOffIgnoreToggle(Reader.Value);
                    done[6] = true;
                }
                else if (!done[7] && (object)Reader.LocalName == (object)ScreenMenus && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.ScreenMenus = LoadOnOffIgnoreToggle(Reader.Value);
                    done[7] = true;
                }
                else if (!done[8] && (object)Reader.LocalName == (object)LayoutModelTabs && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.LayoutModelTabs = LoadOnOffIgnoreToggle(Reader.Value);
                    done[8] = true;
                }
                else if (!done[9] && (object)Reader.LocalName == (object)UIDName && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.ElementID = Reader.Value;
                    done[9] = true;
                }
                else if (!done[10] && (object)Reader.LocalName == (object)ModelLayoutIgnore && (object)Reader.NamespaceURI == (object)Item)
                {
                    // The ModelLayoutIgnore attribute is stored in StartOn.
                    obj.StartOn = LoadModelLayoutIgnoreToggle(Reader.Value);
                    done[10] = true;
                }
                else if (!done[12] && (object)Reader.LocalName == (object)WSDefaultWorkspace && (object)Reader.NamespaceURI == (object)Item)
                {
                    // Only a true value sets SerializedDefaultWorkspace. A false value leaves the
                    // default of a new Workspace in place, but the attribute is still marked as
                    // read.
                    if (XmlConvert.ToBoolean(Reader.Value))
                    {
                        obj.SerializedDefaultWorkspace = true;
                    }
                    done[12] = true;
                }
                else if (!done[13] && (object)Reader.LocalName == (object)Script && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.Script = Reader.Value;
                    done[13] = true;
                }
                else if (!done[14] && (object)Reader.LocalName == (object)StatusBar && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.StatusBar = LoadApplicationAndDrawingStatusBarsToggle(Reader.Value);
                    done[14] = true;
                }
                else if (!done[18] && (object)Reader.LocalName == (object)NavigationBar && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.NavigationBar = LoadOnOffIgnoreToggle(Reader.Value);
                    done[18] = true;
                }
                else if (!done[15] && (object)Reader.LocalName == (object)MenuBar && (object)Reader.NamespaceURI == (object)Item)
                {
                    obj.MenuBar = LoadMenuBarToggle(Reader.Value);
                    done[15] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(obj);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return obj;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Children are matched as in the other loaders. Revision, LocalName, Description and
            // the five roots are single, while ModifiedRev may repeat.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!done[0] && (object)Reader.LocalName == (object)Revision)
                    {
                        if (CUIParser.CurrentFileVersion < PostRioFileVer)
                        {
                            obj.SerializedRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                        else
                        {
                            obj.CompatibilityRevision = LoadRevision(false, true);
                            done[0] = true;
                        }
                    }
                    else if ((object)Reader.LocalName == (object)ModifiedRev)
                    {
                        obj.SerializedRevision = LoadRevision(false, true);
                    }
                    else if (!done[1] && (object)Reader.LocalName == (object)LocalName)
                    {
                        obj.SerializedName = LoadXlateString(false, true);
                        done[1] = true;
                    }
                    else if (!done[2] && (object)Reader.LocalName == (object)Description)
                    {
                        obj.SerializedDescription = LoadXlateString(false, true);
                        done[2] = true;
                    }
                    else if (!done[3] && (object)Reader.LocalName == (object)WSPopRoot)
                    {
                        // 跳过某些节点
                        if (CUIParser.ItemsToSkip.Contains(WSPopRoot))
                        {
                            // When CUIParser.ItemsToSkip lists this root name, its whole subtree
                            // is skipped and WorkspacePopMenus stays as constructed. done[3] is
                            // set in both cases, so a repeated root goes to UnknownNode.
                            Reader.MoveToElement();
                            Reader.Skip();
                        }
                        else
                            LoadWSPopRoot(obj.WorkspacePopMenus, false, true);
                        done[3] = true;
                    }
                    else if (!done[4] && (object)Reader.LocalName == (object)WSToolbarRoot)
                    {
                        // 跳过某些节点
                        if (CUIParser.ItemsToSkip.Contains(WSToolbarRoot))
                        {
                            Reader.MoveToElement();
                            Reader.Skip();
                        }
                        else
                            LoadWSToolbarRoot(obj.WorkspaceToolbars, false, true);
                        // The toolbar, dockable window and ribbon roots below follow the same
                        // rule: they are skipped whole when listed in ItemsToSkip, and their done
                        // slot is set either way.
                        done[4] = true;
                    }
                    else if (!done[5] && (object)Reader.LocalName == (object)WSESWRoot)
                    {
                        // 跳过某些节点
                        if (CUIParser.ItemsToSkip.Contains(WSESWRoot))
                        {
                            Reader.MoveToElement();
                            Reader.Skip();
                        }
                        else
                            LoadWSESWRoot(obj.DockableWindows, false, true);
                        done[5] = true;
                    }
                    else if (!done[16] && (object)Reader.LocalName == (object)WSRibbonRoot)
                    {
                        // 跳过某些节点
                        if (CUIParser.ItemsToSkip.Contains(WSRibbonRoot))
                        {
                            Reader.MoveToElement();
                            Reader.Skip();
                        }
                        else
                            LoadWSRibbonRoot(obj.WorkspaceRibbonRoot, false, true);
                        done[16] = true;
                    }
                    else if (!done[17] && (object)Reader.LocalName == (object)WSQuickAccessToolbarRoot)
                    {
                        // 跳过某些节点
                        if (CUIParser.ItemsToSkip.Contains(WSQuickAccessToolbarRoot))
                        {
                            Reader.MoveToElement();
                            Reader.Skip();
                        }
                        else
                            LoadWSQuickAccessToolbarRoot(obj, false, true);
                        // LoadWSQuickAccessToolbarRoot receives the Workspace itself rather than
                        // one of its child collections, unlike the four roots above.
                        done[17] = true;
                    }
                    else
                        UnknownNode(obj);
                }
                else
                    UnknownNode(obj);
                Reader.MoveToContent();
            }
            // Consumes the Workspace end tag; LoadWorkspaceRoot then checks IsCompatible on the
            // returned object.
            ReadEndElement();
            return obj;
        }
    }
}
