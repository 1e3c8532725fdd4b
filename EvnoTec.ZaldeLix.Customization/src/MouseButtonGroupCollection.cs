/*
 * Mouse button groups reuse ButtonGroupCollection unchanged; its internal constructor lets only
 * this assembly create one.
 */
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization {
    public class MouseButtonGroupCollection : ButtonGroupCollection {
        internal MouseButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix) {}
    }
}
