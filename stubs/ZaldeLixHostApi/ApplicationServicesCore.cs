// Stand-in for the CAD host's core application (EvnoTec.ZaldeLix.ApplicationServices.Core): its Idle event is the WPF thread's idle.
using System;
using System.Windows.Interop;

namespace EvnoTec.ZaldeLix.ApplicationServices.Core
{
    public static class Application
    {
        public static event EventHandler Idle
        {
            add { ComponentDispatcher.ThreadIdle += value; }
            remove { ComponentDispatcher.ThreadIdle -= value; }
        }
    }
}
