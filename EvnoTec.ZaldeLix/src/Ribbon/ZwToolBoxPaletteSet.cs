/*
 * Hosts the tool box control in a WPF window and records the workspace its tool box belongs to.
 * The constructor creates the control and forwards the window's size changes as HostSizeChanged
 * events. Initialize then puts the control, wrapped in a dock container, into the window. The
 * workspace methods only record the name, and LoadToolBox also clears the idle flag.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using EvnoTec.Windows;
using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Ribbon
{
    public class ZwToolBoxPaletteSet : Window
    {
        private string mWorkspaceName;
        private bool mLoadToolBoxOnIdle;

        public ZwToolBoxPaletteSet()
        {
            ToolBoxControl = new ToolboxControl { HostWindow = this };
            // The handler passes on the new size from the WPF event; nothing is raised when no
            // handler is subscribed.
            SizeChanged += (sender, e) => HostSizeChanged?.Invoke(this, new RibbonHostWindowSizeEventArgs(e.NewSize));
        }

        public event EventHandler<RibbonHostWindowSizeEventArgs> HostSizeChanged;

        public ToolboxControl ToolBoxControl { get; }

        /// <summary>
        /// IntPtr.Zero until the window's native handle has been created.
        /// </summary>
        public IntPtr Handle => new WindowInteropHelper(this).Handle;

        /// <summary>
        /// Set to load the tool box again when the application is next idle.
        /// </summary>
        public bool LoadToolBoxOnIdle
        {
            get { return mLoadToolBoxOnIdle; }
            set
            {
                mLoadToolBoxOnIdle = value;
                // Each set to true queues one more LoadToolBox at application-idle priority; it
                // reloads the last recorded workspace and resets the flag. Setting false queues
                // nothing.
                if (value)
                    Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(LoadToolBox));
            }
        }

        /// <summary>
        /// Keeps the icon for one theme; the window shows the light theme.
        /// </summary>
        public void SetThemedIcon(System.Drawing.Icon icon, bool isDark, bool update)
        {
            // Only the light icon is applied; a null one clears the window icon.
            if (!isDark)
                Icon = icon == null ? null : Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        public void Initialize()
        {
            Content = new ZwToolBoxControlDockContainer(ToolBoxControl);
        }

        public void ToolBoxApplyWorkspace(string workspaceName)
        {
            mWorkspaceName = workspaceName;
        }

        public void WorkspaceToolBoxSave(Workspace workspace, string workspaceName)
        {
            mWorkspaceName = workspaceName;
        }

        public void LoadToolBox(string workspaceName)
        {
            mWorkspaceName = workspaceName;
            mLoadToolBoxOnIdle = false;
        }

        public void LoadToolBox()
        {
            LoadToolBox(mWorkspaceName);
        }
    }
}
