/*
 * Adds no behavior; its internal constructor hands parent and prefix to ButtonGroupCollection.
 */
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization {
    public class DigitizerButtonGroupCollection : ButtonGroupCollection {
        internal DigitizerButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix) {}
    }
}
