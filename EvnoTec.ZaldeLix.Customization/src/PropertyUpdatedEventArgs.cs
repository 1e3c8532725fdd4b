/*
 * Internal event data naming the customization element whose property was updated.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	internal sealed class PropertyUpdatedEventArgs
	{
		public CustomizationElement PropertyUpdated { get; private set; }

		public PropertyUpdatedEventArgs(CustomizationElement element)
		{
			PropertyUpdated = element;
		}
	}
}
