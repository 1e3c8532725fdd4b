/*
 * Id can be read and written, while AutomationName can only be read.
 */
namespace EvnoTec.Private.Windows
{
    public interface IRibbonAutomation
    {
        string Id
        {
            get;
            set;
        }

        string AutomationName
        {
            get;
        }
    }
}
