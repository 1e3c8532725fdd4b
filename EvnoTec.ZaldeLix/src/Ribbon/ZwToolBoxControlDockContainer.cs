/*
 * Hosts a ribbon toolbox control in a WPF Control whose look comes from its default style, and
 * keeps its minimum width equal to the host window's width. The constructor stores the control,
 * finds its host window, and only when that window is a ZwToolBoxPaletteSet subscribes to its
 * size-change event. After that, each host resize sets MinWidth.
 */
using System.Windows;
using System.Windows.Controls;
using EvnoTec.Internal.Windows;
using EvnoTec.Windows;

#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Ribbon
{
    internal class ZwToolBoxControlDockContainer : Control
    {
        internal ZwToolBoxPaletteSet ToolBoxPaletteSet { get; set; }
        public static readonly DependencyProperty ToolboxControlProperty;

        public RibbonControl ToolboxControl
        {
            get
            {
                return (ToolboxControl)GetValue(ToolboxControlProperty);
            }
            set
            {
                SetValue(ToolboxControlProperty, value);
            }
        }
        static ZwToolBoxControlDockContainer()
        {

            ToolboxControlProperty = DependencyProperty.Register("ToolboxControl",
                typeof(ToolboxControl),
                typeof(ZwToolBoxControlDockContainer),
                new UIPropertyMetadata(null));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZwToolBoxControlDockContainer),
                new FrameworkPropertyMetadata(typeof(ZwToolBoxControlDockContainer)));
        }

        public ZwToolBoxControlDockContainer(RibbonControl toolboxControl)
        {
            ToolboxControl = toolboxControl;
            // The null-conditional access and the as-cast leave ToolBoxPaletteSet null when there
            // is no control or when its host window is another type, and then no resize handler is
            // attached.
            ToolBoxPaletteSet = ToolboxControl?.HostWindow as ZwToolBoxPaletteSet;
            if (ToolBoxPaletteSet != null)
            {
                ToolBoxPaletteSet.HostSizeChanged += OnHostSizeChanged;
            }
        }

        /// <summary>
        /// Only the width is copied, so a host resized to 300 wide gives MinWidth 300 and leaves
        /// the height unconstrained.
        /// </summary>
        private void OnHostSizeChanged(object sender, RibbonHostWindowSizeEventArgs e)
        {
            MinWidth = e.Size.Width;
        }
    }
}
