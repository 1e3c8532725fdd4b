/*
 * Declares two hooks, one for opening and one for closing, each taking EventArgs.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace EvnoTec.Windows
{
    public interface IRibbonPopup
    {
        void OnOpened( EventArgs e );
        void OnClosed( EventArgs e );
    }
}
