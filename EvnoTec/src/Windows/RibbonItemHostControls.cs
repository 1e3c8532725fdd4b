/*
 * Host bits are 1, 2 and 4, and All is 7, their OR.
 */
using System.Windows.Threading;

namespace EvnoTec.Windows
{
    public enum RibbonItemHostControls
    {
        None = 0,

        Ribbon = 1,

        ToolBar = 2,

        StatusBar = 4,

        All = 7,
    }
}
