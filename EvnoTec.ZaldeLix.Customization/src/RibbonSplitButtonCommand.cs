namespace EvnoTec.ZaldeLix.Customization
{
	using JalraFen;

	/// <summary>
	/// Defines the information held in a ribbon command
	/// </summary>
	public class RibbonSplitButtonCommand : RibbonCommandHolder
	{
		internal RibbonSplitButtonCommand() : base(null) { }

		/// <summary>
		/// Creates a instance of a RibbonSplitButtonCommand.
		/// </summary>
		/// <param name="dbSplitButton">
		/// The parent RibbonSplitButton element.
		/// </param>
		public RibbonSplitButtonCommand(RibbonSplitButton dbSplitButton) : base(dbSplitButton) { }

		/// <summary>
		/// Copies the elements from one ribbon item to this
		/// RibbonSplitButtonCommand, unless the item is a RibbonButton.
		/// </summary>
		/// <param name="source"> the object to be copied.
		/// </param>
		public override void CopyFrom(RibbonItem source)
		{
			// A RibbonButton source is ignored completely, including the base properties, so this
			// object is left unchanged.
			if (source is RibbonButton)
			{
				return;
			}
			base.CopyFrom(source);
		}
	}
}
