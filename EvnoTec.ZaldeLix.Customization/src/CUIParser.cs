/*
 * Hooks XmlSerializer so that reading and writing go through CuiSerializationReader and
 * CuiSerializationWriter instead of generated code. Deserialize hands the preassigned Cs to the
 * reader, which fills it, and Cs is then returned. The static CustomizationSection.IsParsing flag
 * is raised during that load. Serialize passes RootElementName as the root name only in menu
 * package mode, and CreateWriter builds the writer with the same flag, so callers set both
 * properties before serializing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// CUI序列化类
    /// </summary>
    internal class CUIParser : XmlSerializer
    {
        /// <summary>
        /// The section that Deserialize passes to the reader to be filled and then returns, so it
        /// has to be assigned before deserializing.
        /// </summary>
        internal CustomizationSection Cs { get; set; }
        /// <summary>
        /// Set false by the constructor; when true, the writer is built in menu package mode and
        /// RootElementName becomes the written root element name.
        /// </summary>
        internal bool MenuPackageSerialization { get; set; }
        internal string RootElementName { get; set; }

        /// <summary>
        /// 当前版本的cui的 enum，proterty的 apitype类型，里面并没有 enum的名称，userset里有。
        /// </summary>
        public static FileVersion CurrentFileVersion { get; set; } = null;
        /// <summary>
        /// cui文件数据结构发生变化，需要忽略的属性或元素
        /// </summary>
        public static HashSet<string> ItemsToSkip { get; set; } = new HashSet<string>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public CUIParser()
        {
            MenuPackageSerialization = false;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override Object Deserialize(XmlSerializationReader reader)
        {
            try
            {
                // While this static flag is true, CuiFileCollectionBase.OnModified skips marking
                // owners as modified, so loading data does not count as an edit; the finally block
                // clears it even when loading throws.
                CustomizationSection.IsParsing = true;
                ((CuiSerializationReader)reader).LoadGenericRootElementHandler(this.Cs);
            }
            catch (Exception e)
            {
                // The exception is logged on the section and not rethrown, so the caller still
                // receives Cs with whatever was read before the failure.
                Cs.CUIParseLogError(e.Message);
            }
            finally { CustomizationSection.IsParsing = false; }

            return Cs;
        }
        /// <summary>
        /// Create A XmlSerializationReader Object
        /// </summary>
        /// <returns></returns>
        protected override XmlSerializationReader CreateReader()
        {
            // Deserialize casts its reader to CuiSerializationReader, and this override is what
            // makes that cast hold.
            return new CuiSerializationReader();
        }

        /// <summary>
        /// BaseSerialize
        /// </summary>
        /// <param name="value"></param>
        /// <param name="writer"></param>
        protected override void Serialize(Object value, XmlSerializationWriter writer)
        {
            ((CuiSerializationWriter)writer).SaveGenericRootElement(value,
                MenuPackageSerialization ? RootElementName : null);
        }

        /// <summary>
        /// Create A XmlSerializationWriter Object.
        /// </summary>
        /// <returns></returns>
        protected override XmlSerializationWriter CreateWriter()
        {
            // Passing the flag here and in Serialize keeps the writer mode and the root name
            // choice in step.
            return new CuiSerializationWriter(MenuPackageSerialization);
        }
    }
}
