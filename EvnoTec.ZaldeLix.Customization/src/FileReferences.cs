/*
 * Element that holds the tool-tip file references, read and written through one key of the base
 * class's keyed value store.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	internal class FileReferences : ElementDataMgd
	{
		public ToolTipFileReferences ToolTipFileReferences
		{
			get { return (ToolTipFileReferences)base.ValueForToolTipFileReferences["mToolTipFileReferences"]; }
			set { base.ValueForToolTipFileReferences["mToolTipFileReferences"] = value; }
		}

		public FileReferences()
		{

		}
	}
}
