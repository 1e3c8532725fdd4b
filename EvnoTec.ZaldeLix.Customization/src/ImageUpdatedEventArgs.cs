/*
 * Event data for an image change: the old and new image names plus an optional macro, which the
 * two-argument constructor leaves null.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	public sealed class ImageUpdatedEventArgs : EventArgsDataMgd
	{
		public string OldImageName => base.Str["mOldImage"];

		public string NewImageName => base.Str["mNewImage"];

		public Macro Macro => (Macro)base.ValueForMacro["mMacro"];

		public ImageUpdatedEventArgs(string oldImage, string newImage)
		{
			base.Str["mOldImage"] = oldImage;
			base.Str["mNewImage"] = newImage;
			base.ValueForMacro["mMacro"] = null;
		}

		public ImageUpdatedEventArgs(string oldImage, string newImage, Macro macro)
		{
			base.Str["mOldImage"] = oldImage;
			base.Str["mNewImage"] = newImage;
			base.ValueForMacro["mMacro"] = macro;
		}
	}
}
