/*
 * Builds a two-level configuration in which CommonConfiguration owns one CommonItems, and
 * CommonItems owns a partial-file collection stored under the key "mPartialMenuFiles". PostProcess
 * runs top-down: first the configuration, then its items, then that collection.
 */
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization;

[XmlType]
internal class CommonConfiguration : ElementBase
{
	public CommonItems CommonItems { get; set; }

	public CommonConfiguration(HeaderSection parent)
		: base(parent)
	{
		CommonItems = new CommonItems(this);
	}

	/// <summary>
	/// Runs the base pass against the header first, then passes this configuration to CommonItems
	/// as its parent. A null CommonItems is skipped.
	/// </summary>
	internal override void PostProcess(ElementBase header)
	{
		base.PostProcess((HeaderSection)header);

		if (this.CommonItems != null)
			CommonItems.PostProcess(this);
	}
}

[XmlType]
internal class CommonItems : CustomizationElement
{
	[XmlElement("PartialMenuFile", typeof(string))]
	public PartialCuiFileCollection PartialMenuCollection
	{
		get { return ValueForPartialCuiFileCollection["mPartialMenuFiles"]; }
	}

	public CommonItems()
		: base(null)
	{
		ValueForPartialCuiFileCollection["mPartialMenuFiles"] = new PartialCuiFileCollection(this);
	}

	public CommonItems(CommonConfiguration parent)
		: base(parent)
	{
		ValueForPartialCuiFileCollection["mPartialMenuFiles"] = new PartialCuiFileCollection(this);
	}

	internal override void PostProcess(ElementBase cc)
	{
		base.PostProcess(cc);

		// Recreates the collection when the stored entry is null, so the following call has a
		// collection to post-process.
		if (ValueForPartialCuiFileCollection["mPartialMenuFiles"] == null)
			ValueForPartialCuiFileCollection["mPartialMenuFiles"] = new PartialCuiFileCollection(this);

		ValueForPartialCuiFileCollection["mPartialMenuFiles"].PostProcessCollection(this);
	}
}
