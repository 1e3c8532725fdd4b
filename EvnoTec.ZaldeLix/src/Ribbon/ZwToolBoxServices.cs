/*
 * Holds the single tool palette set for the application and forwards workspace, loading and
 * enabling requests to it. CreateToolBoxPaletteSet builds it on the first call, raises
 * ToolBoxPaletteSetCreated, sets the light and dark icons and initializes it; later calls return
 * the same instance. Until that first call, the other methods do nothing or return an empty
 * result.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EvnoTec.ZaldeLix.Ribbon
{
  public static class ZwToolBoxServices
  {
    public static ZwToolBoxPaletteSet ToolBoxPaletteSet { get; private set; }

    public static event EventHandler ToolBoxPaletteSetCreated;

    public static void Initialize()
    {
      Windows.ComponentHostService.Init();
    }

    public static void NetExceptionProcess(Exception e)
    {
      EvnoTec.ZaldeLix.Windows.Data.RibbonUpdataEngine.NetExceptionProcess(e);
    }

    /// <summary>
    /// 创建工具选项板集合
    /// </summary>
    public static ZwToolBoxPaletteSet CreateToolBoxPaletteSet()
    {
      if (ToolBoxPaletteSet == null)
      {
        ToolBoxPaletteSet = new ZwToolBoxPaletteSet();

        // The event fires before the icons are set and Initialize runs, so handlers receive a set
        // that is not yet initialized.
        EventHandler handler = ToolBoxPaletteSetCreated;
        if (handler != null)
        {
          handler(ToolBoxPaletteSet, new EventArgs());
        }

        // 设置图标
        System.Drawing.Icon pIcon = null;

        // true asks for the dark themed picture and false for the light one. When no bitmap
        // picture is found, a null icon is passed on.
        pIcon = ConvertImageSourceToIcon(true);
        ToolBoxPaletteSet.SetThemedIcon(pIcon, true, false);
        pIcon = ConvertImageSourceToIcon(false);
        ToolBoxPaletteSet.SetThemedIcon(pIcon, false, false);
        ToolBoxPaletteSet.Initialize();
      }

      return ToolBoxPaletteSet;
    }

    public static void ToolBoxApplyWorkspace(String workspaceName)
    {
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.ToolBoxApplyWorkspace(workspaceName);
      }
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.ToolBoxApplyWorkspace(workspaceName);
      }
    }

    public static void WorkspaceToolBoxSave(EvnoTec.ZaldeLix.Customization.Workspace workspace, String workspaceName)
    {
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.WorkspaceToolBoxSave(workspace, workspaceName);
      }
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.WorkspaceToolBoxSave(workspace, workspaceName);
      }
    }

    public static void LoadToolBox(String currentWorkspaceName)
    {
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.LoadToolBox(currentWorkspaceName);
      }
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        ToolBoxPaletteSet.LoadToolBox(currentWorkspaceName);
      }
    }

    /// <summary>
    /// 重新加载工具选项版
    /// </summary>
    public static void ReloadToolBox(Boolean async)
    {
      if (ToolBoxPaletteSet != null)
      {
        // An asynchronous reload only sets a flag for the palette set to act on during idle;
        // otherwise the toolbox loads at once.
        if (async)
          ToolBoxPaletteSet.LoadToolBoxOnIdle = true;
        else ToolBoxPaletteSet.LoadToolBox();
      }
    }

    public static void EnableToolBox(Boolean enable)
    {
      if (ToolBoxPaletteSet?.ToolBoxControl != null)
      {
        ToolBoxPaletteSet.ToolBoxControl.IsEnabled = enable;
      }
    }
    
    public static IntPtr GetToolBoxPaletteSetWnd()
    {
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        return ToolBoxPaletteSet.Handle;
      }
      // Zero means the palette set has not been created.
      return IntPtr.Zero;
    }

    public static Collection<IntPtr> getToolboxFloatPanelList()
    {
      Collection<IntPtr> collection = new Collection<IntPtr>();
      if (null != ZwToolBoxServices.ToolBoxPaletteSet)
      {
        EvnoTec.Windows.ToolboxControl boxCtrl = ToolBoxPaletteSet.ToolBoxControl;
        if (boxCtrl != null)
        {
          var list = boxCtrl.FloatingPanelFrames;
          if (list != null)
          {
            foreach (EvnoTec.Internal.Windows.RibbonPanelFrame iter in list)
            {
              // Each floating panel frame is a WPF window, and WindowInteropHelper supplies its
              // Win32 handle.
              WindowInteropHelper helper = new WindowInteropHelper(iter);
              collection.Add(helper.Handle);
            }
          }
        }
      }
      return collection;
    }

    // 转换图片类型
    private static System.Drawing.Icon ConvertImageSourceToIcon(bool bIsDark)
    {
      ImageSource Image = null;
      double dpiScale = EvnoTec.ZaldeLix.Windows.Data.RibbonUpdataEngine.Instance().GetSystemDPIScale();
      // Above a scale of 1.0 the _32 resource is used, otherwise the _16 one. A missing host
      // service leaves Image null, which ends in a null result.
      if (dpiScale > 1.0)
      {
        Image = EvnoTec.Windows.ComponentManager.HostService?.GetPicture("ZWRC_TOOLBOX_32", bIsDark);
      }
      else
      {
        Image = EvnoTec.Windows.ComponentManager.HostService?.GetPicture("ZWRC_TOOLBOX_16", bIsDark);
      }

      if (Image is BitmapSource bmp)
      {

        // The picture is redrawn at 96 DPI into a premultiplied BGRA bitmap, sized by its width
        // and height truncated to integers. It is then PNG-encoded so System.Drawing can load it
        // and create an icon handle.
        var rtb = new RenderTargetBitmap((int)bmp.Width, (int)bmp.Height, 96, 96, PixelFormats.Pbgra32);
        var dv = new DrawingVisual();
        using (var dc = dv.RenderOpen())
        {
          dc.DrawImage(Image, new Rect(new System.Windows.Point(), new System.Windows.Size(bmp.Width, bmp.Height)));
        }
        rtb.Render(dv);
        var pngEncoder = new PngBitmapEncoder();
        pngEncoder.Frames.Add(BitmapFrame.Create(rtb));
        using (MemoryStream outStream = new MemoryStream())
        {
          pngEncoder.Save(outStream);
          outStream.Position = 0;
          using (var img = new Bitmap(outStream))
          {
            using (var ms = new MemoryStream())
            {
              // Icon.FromHandle wraps the HICON created by GetHicon. That handle is a separate GDI
              // object, so it outlives the bitmap that the using block disposes.
              return System.Drawing.Icon.FromHandle(img.GetHicon());
            }
          }
        }
      }
      return null;
    }

  }
}
