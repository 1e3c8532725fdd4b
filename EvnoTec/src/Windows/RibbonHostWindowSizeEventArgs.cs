/*
 * Carries the new size of a ribbon host window, fixed when the arguments are constructed.
 */
using System;
using System.Windows;

namespace EvnoTec.Windows
{
    public class RibbonHostWindowSizeEventArgs : EventArgs
    {
        public RibbonHostWindowSizeEventArgs(Size size)
        {
            Size = size;
        }

        public Size Size { get; }
    }
}
