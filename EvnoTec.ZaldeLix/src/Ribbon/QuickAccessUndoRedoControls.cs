/*
 * Drives the quick access undo and redo buttons through an ICommand handler. Each button creates
 * its own QATUndoRedoHandler when initialized. The handler polls availability on application idle
 * and fills the drop-down history from undo or redo command names when it opens. It shows a
 * rendered snapshot as the tooltip of the hovered item, and on execution runs undo or multi-redo
 * for as many steps as items are selected.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using EvnoTec.Windows;
using EvnoTec.Windows.ToolBars;
using EvnoTec.ZaldeLix.Windows.Data;
using EvnoTec.ZaldeLix.ApplicationServices.Core;

namespace EvnoTec.ZaldeLix.Ribbon
{
  #region Methods
  class QATUndoRedoHandler : ICommand
  {
    #region Members

    internal ToolBarHistoryButton HistoryButton
    {
      get;
      set;
    }

    internal bool IsEnabledBefore
    {
      get;
      set;
    }

    internal bool IsUndo
    {
      get;
      set;
    }


    /// <summary>
    /// 显示记录的最大条数
    /// </summary>
    internal int MaxCount
    {
      get;
      set;
    }

    /// <summary>
    /// 记录集合
    /// </summary>
    internal ObservableCollection<ToolBarHistoryButton.HistoryItemData> HistoryItems
    {
      get;
      set;
    } = new ObservableCollection<ToolBarHistoryButton.HistoryItemData>();
    #endregion

    #region Constructors
    
    internal QATUndoRedoHandler(ToolBarHistoryButton historyBtn, bool bUndo)
    {
      HistoryButton = historyBtn;

      IsUndo = bUndo;

      IsEnabledBefore = false;
      HistoryButton.DropDownOpening += new EventHandler(OnDropDownOpening);
      HistoryButton.ItemMouseEnterEvent += new MouseEventHandler(OnItemMouseEnter);
      EvnoTec.ZaldeLix.ApplicationServices.Core.Application.Idle += new EventHandler(OnAppIdle);
      // Caps how many history names UpdateHistory requests.
      MaxCount = 200;
    }

    void OnAppIdle(object sender, EventArgs e)
    {
      // Requery is requested only when availability flips, while the button state is reapplied on
      // every idle tick.
      if (IsEnabledBefore != IsEnabled)
      {
        IsEnabledBefore = IsEnabled;
        CommandManager.InvalidateRequerySuggested();
      }
      HistoryButton.IsEnabled = IsEnabled;
    }
    #endregion


    #region EventHandlers

    private void OnDropDownOpening(Object sender, EventArgs e)
    {
      ToolBarHistoryButton his = sender as ToolBarHistoryButton;
      if (null != his)
      {
        UpdateHistory();
      }
    }

    private void UpdateHistory()
    {
      var names = IsUndo ? EvnoTec.ZaldeLix.ApplicationServices.Utilities.GetUndoCommandNames(MaxCount) : EvnoTec.ZaldeLix.ApplicationServices.Utilities.GetRedoCommandNames(MaxCount);
      // A null or empty result keeps the previous history items instead of clearing them.
      if (null != names && 0 < names.Count)
      {
        HistoryItems.Clear();
        foreach (var name in names)
        {
          if (null != name)
          {
            HistoryItems.Add(new ToolBarHistoryButton.HistoryItemData(name.globalName, name.snapshotId));
          }
        }
        if (null != HistoryButton)
        {
          HistoryButton.ItemsSource = HistoryItems;
        }
      }
    }

    public void OnItemMouseEnter(object obj, MouseEventArgs args)
    {
      //detect mouse hover over new item
      var item = obj as RibbonItem;
      if (null == item)
      {
        return;
      }
      // The item's Tag must box an int or the cast throws. A zero handle means no snapshot, and
      // the tooltip stays as it was.
      IntPtr image = EvnoTec.ZaldeLix.ApplicationServices.Utilities.CreateUndoCommandSnapshot((int)item.Tag, 0x1E0, 0x12C);
      if (IntPtr.Zero == image)
      {
        return;
      }
      Bitmap bitmap = Bitmap.FromHbitmap(image);
      BitmapImage bmp = new BitmapImage();
      using (MemoryStream stream = new MemoryStream())
      {
        bitmap.Save(stream, ImageFormat.Png);
        stream.Position = 0;

        bmp.BeginInit();
        bmp.StreamSource = stream;
        // OnLoad decodes the whole image during EndInit, so the stream can be disposed right
        // after. Freeze makes the image usable from other threads.
        bmp.CacheOption = BitmapCacheOption.OnLoad;
        bmp.EndInit();
        bmp.Freeze();
      }
      // The native snapshot handle is released only after its pixels have been copied into the
      // frozen image.
      EvnoTec.ZaldeLix.ApplicationServices.Utilities.ReleaseUndoCommandSnapshot(image);
      System.Windows.Controls.Image image1 = new System.Windows.Controls.Image();
      image1.Source = bmp;
      item.ToolTip = image1;
    }

    #endregion

    #region Convenience Methods

    bool IsEnabled
    {
      get
      {
        if (IsUndo)
        {
          return EvnoTec.ZaldeLix.ApplicationServices.Utilities.IsUndoAvailable();
        }
        // Redo availability uses the multi-redo check, matching the _.mredo command that Execute
        // sends.
        return EvnoTec.ZaldeLix.ApplicationServices.Utilities.IsMultiRedoAvailable();
      }
    }

    #endregion

    #region ICommand Members

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter)
    {
      return IsEnabled;
    }


    public void Execute(object parameter)
    {
      if (null == HistoryButton)
      {
        return;
      }
      // If the drop-down never opened, the history is loaded here so the selection has items to
      // count.
      if (HistoryItems == null || HistoryItems.Count <= 0)
      {
        UpdateHistory();
      }
      int nCount = 0;
      var selitems = HistoryButton.GetSelectedItems(parameter as RibbonItem);
      foreach (var item in selitems)
      {
        nCount++;
      }
      if (0 < nCount)
      {
        string sCmd = IsUndo ? "_.undo" : "_.mredo";
        // Picking three items in the undo list sends "^C^C_.undo 3". Nothing is sent when no item
        // is selected.
        sCmd = string.Format("^C^C{0} {1}", sCmd, nCount);
        RibbonUpdataEngine.Instance().ExecuteCommand(sCmd, true);
      }
      // Subscribers are told to requery after every execution, even one that sent no command.
      if (CanExecuteChanged != null)
      {
        CanExecuteChanged(this, new EventArgs());
      }
    }
    #endregion
  }
  #endregion


  public class QuickAccessRedoControl : QuickAccessRedoButton
  {
    public bool Current
    {
      get { return false; }
    }

    protected override void OnInitialized(object sender, EventArgs e)
    {
      base.OnInitialized(sender, e);

      this.EnableUsingCommandHandler = true;

      // false makes this handler work on the redo history.
      this.CommandHandler = new QATUndoRedoHandler(this, false);
    }
  } 

  public class QuickAccessUndoControl : QuickAccessUndoButton
  {
    public bool Current
    {
      get { return false; }
    }

    protected override void OnInitialized(object sender, EventArgs e)
    {
      base.OnInitialized(sender, e);

      this.EnableUsingCommandHandler = true;

      this.CommandHandler = new QATUndoRedoHandler(this, true);
    }
  }
}
