/*
 * Forwards messages and titled message boxes to CustomizationSection.HostServices, doing nothing
 * when no host services are set.
 */
namespace EvnoTec.ZaldeLix.Customization {
    internal class CustWrapMessages {
	    public CustWrapMessages() {
        }
        public void Show(string message, string title) {
			CustomizationSection.HostServices?.DisplayMessage(message, title);
        }

        public void WriteMessage(string message)
        {
            CustomizationSection.HostServices?.WriteMessage(message);
        }
    }
}
