/*
 * Shows the subfolders and matching document and image files of one folder in a details ListView,
 * and lets the user browse folders, preview files, open them in Word, delete them, drag them out
 * or ask to insert them. Setting DocPath stores the folder, points the FileSystemWatcher at it and
 * saves it to settings, and UpdateListView then rebuilds the list from disk. Watcher callbacks and
 * BackgroundPropertyReader results can arrive on other threads. They re-post themselves with
 * BeginInvoke before touching listView1. Each item's Text holds the file or folder name, used to
 * match events, and its Tag holds the full path, used by the open, preview and delete actions.
 * Optional property columns begin at column index 2. They are hidden by setting their width to 0,
 * with the previous width kept in the header's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Perception.Common;
using Perception.ZENLELIX.WordOrganizer.Properties;
using Perception.Common.Office_Controllers;
using Perception.ZENLELIX.WordOrganizer;
namespace Perception.ZENLELIX.WordOrganizer
{
  public partial class WordBrowser : UserControl
  {
    #region Properties

    /// <summary>
    /// Current folder. UpdateListView trims it and lists nothing while it is empty or the folder
    /// does not exist.
    /// </summary>
    private string m_Path = "";
    /// <summary>
    /// Names of document properties shown as extra columns; entry iJii is written to subitem iJii +
    /// 2, after the Name and Creation Date subitems.
    /// </summary>
    private List<string> m_PropertyColumns = new List<string>();
    /// <summary>
    /// Property names passed to the Properties dialog; the constructor seeds it with four names.
    /// </summary>
    private List<string> m_PropertyList = new List<string>();
    private List<ColumnHeader> m_Columns = new List<ColumnHeader>();
    /// <summary>
    /// An extension passes the filter when it occurs anywhere in this string, ignoring case, so
    /// ".DOCX" matches "*.docx".
    /// </summary>
    private string m_ExtensionFilter = "; *.rtf; *.docx; *.doc; *.docm; *.dotx; *.bmp; *.jpg; *.png";
    /// <summary>
    /// A width of -1 means no preview dialog has been closed yet; SetLocation only reuses the saved
    /// geometry when the width is above 0.
    /// </summary>
    private int m_PreviewDialogLeft = -1;
    private int m_PreviewDialogTop = -1;
    private int m_PreviewDialogWidth = -1;
    private int m_PreviewDialogHeight = -1;

    public string ExtensionFilter
    {
      get { return m_ExtensionFilter; }
      set { m_ExtensionFilter = value; }
    }



    /// <summary>
    /// Assigning a new list does not rebuild the columns; InitializePropertyColumns has to run
    /// afterwards for the headers to match.
    /// </summary>
    public List<string> PropertyColumns
    {
      get { return m_PropertyColumns; }
      set { m_PropertyColumns = value; }
    }

    public List<string> PropertyList
    {
      get { return m_PropertyList; }
      set { m_PropertyList = value; }
    }

    public string DocPath
    {
      get
      {
        return m_Path;
      }

      set
      {
        // The watcher is only retargeted when the path really changes. FileSystemWatcher.Path
        // throws for a folder that does not exist, so it is only assigned for an existing folder.
        if (m_Path != value)
        {
          m_Path = value;
          if (m_Watcher != null)
          {
            if (Directory.Exists(value)) m_Watcher.Path = value;
            HookFileSystemWather();

          }
        }
        // The text box and the saved setting are updated even when the value is unchanged, so
        // assigning the same path still resyncs the text box.
        this.txtPath.Text = m_Path;
        if (string.IsNullOrEmpty(m_Path))
          return;
        //  update the settings for next time we will open this window.
        if (m_Path != Settings.Default.WordSelectorPath &&
            Directory.Exists(m_Path)
          )
        {

          Settings.Default.WordSelectorPath = m_Path;
          Settings.Default.Save();

        }
      }
    }
    #endregion

    #region File watcher methods
    /// <summary>
    /// Unhooks first, so repeated calls on every DocPath change leave exactly one subscription per
    /// watcher event.
    /// </summary>
    void HookFileSystemWather()
    {
      if (m_Watcher == null)
        return;
      try
      {
        UnhookFileSystemWatcher();
        m_Watcher.Changed += m_Watcher_Changed;
        m_Watcher.Created += m_Watcher_Created;
        m_Watcher.Deleted += m_Watcher_Deleted;
        m_Watcher.Renamed += m_Watcher_Renamed;
      }
      catch
      {
      }
    }

    void UnhookFileSystemWatcher()
    {
      if (m_Watcher == null)
        return;
      try
      {
        m_Watcher.Changed -= m_Watcher_Changed;
        m_Watcher.Created -= m_Watcher_Created;
        m_Watcher.Deleted -= m_Watcher_Deleted;
        m_Watcher.Renamed -= m_Watcher_Renamed;
      }
      catch
      {
      }
    }
    #region Watching event callbacks
    /// <summary>
    /// Content changes are ignored; only created, deleted and renamed names change the list.
    /// </summary>
    private void m_Watcher_Changed(object sender, FileSystemEventArgs e)
    {
    }

    /// <summary>
    /// The filter and "~" checks run on the watcher thread, before marshalling. On the UI thread
    /// the entry under the old name is removed and the new name is added unless it is already
    /// listed. Extra property columns are then filled in synchronously.
    /// </summary>
    private void m_Watcher_Renamed(object sender, RenamedEventArgs e)
    {
      string sExt = Path.GetExtension(e.FullPath);
      if (m_ExtensionFilter.IndexOf(sExt, StringComparison.OrdinalIgnoreCase) < 0)
        return ;
      if (e.FullPath.Contains("~"))
        return ;
      
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new RenamedEventHandler(m_Watcher_Renamed), new object[] { sender, e });
        return ;
      }
      else
      {
        // The file may have been renamed or deleted again before the posted call runs, so its
        // existence is checked again here.
        FileInfo info = new FileInfo(e.FullPath);
        if (!info.Exists)
          return ;

        for (int iLii = 0; iLii < listView1.Items.Count; iLii++)
        {
          if (listView1.Items[iLii].Text == e.OldName)
          {
            listView1.Items[iLii].Remove();
            break;
          }
        }

        // check if item is already in view? count is so high just skip it
        if (IsInListview(e.Name))
          return ;

        // AddFileToListview returns null when the file vanished in the meantime, so the property
        // read is skipped.
        ListViewItem newItem = AddFileToListview(info);
        if (chkShowAllFields.Checked && newItem != null)
        {
          ReadWordProperties(info, newItem);
        }
      }

    }

    /// <summary>
    /// Removes the first item whose Text equals the deleted name. The event is dropped when a file
    /// with that path exists again by the time it is handled.
    /// </summary>
    private void m_Watcher_Deleted(object sender, FileSystemEventArgs e)
    {
      if (e.FullPath.Contains("~"))
        return ;
      
      //  removing files are simple
      string sExt = Path.GetExtension(e.FullPath);
      // An empty extension must be rejected, because IndexOf("") returns 0, which would pass the
      // filter test below.
      if (string.IsNullOrEmpty(sExt))
        return ;
      
      if (m_ExtensionFilter.IndexOf(sExt, StringComparison.OrdinalIgnoreCase) < 0)
        return ;

      FileInfo info = new FileInfo(e.FullPath);
      if (info.Exists)
        return ;

      if (this.InvokeRequired)
      {
        this.BeginInvoke(new FileSystemEventHandler(m_Watcher_Deleted), new object[] { sender, e });

        return ;
      }
      else
      {
        //  check if item is already in view? count is so high just skip it
        for (int iLii = 0; iLii < this.listView1.Items.Count; iLii++)
        {
          if (listView1.Items[iLii].Text == e.Name)
          {
            listView1.Items[iLii].Remove();
            return;
          }
        }
      }


    }

    /// <summary>
    /// Adds a newly created matching file unless an item with the same name is already listed, for
    /// example after a rename added it.
    /// </summary>
    private void m_Watcher_Created(object sender, FileSystemEventArgs e)
    {
      string sExt = Path.GetExtension(e.FullPath);
      if (string.IsNullOrEmpty(sExt))
        return ;
      if (m_ExtensionFilter.IndexOf(sExt, StringComparison.OrdinalIgnoreCase) < 0)
        return ;

      if (e.FullPath.Contains("~"))
        return ;

      if (this.InvokeRequired)
      {
        this.BeginInvoke(new FileSystemEventHandler(m_Watcher_Created), new object[] { sender, e });
        return ;
      }
      else
      {

        //  check if item is already in view? count is so high just skip it
        if (IsInListview(e.Name))
          return ;

        
        FileInfo info = new FileInfo(e.FullPath);
        if (info.Exists)
        {
          ListViewItem newItem = AddFileToListview(info);
          if (chkShowAllFields.Checked && newItem != null)
          {
            ReadWordProperties(info, newItem);
          }
        }

      }


    }

    /// <summary>
    /// Opens the document through a new WordController on the calling thread and reads each
    /// configured property. Each value is pushed through OnPropertyReaded, the same path the
    /// background reader uses, so the cell is found by file name. The document is closed
    /// afterwards.
    /// </summary>
    private void ReadWordProperties(FileInfo file, ListViewItem myNewItem)
    {
      WordController opener = new WordController();
      Object WordDoc = opener.OpenDocument(file.FullName);
      if (WordDoc != null)
      {
        for (int iLii = 0; iLii < m_PropertyColumns.Count; iLii++)
        {
          string sValue = BackgroundPropertyReader.GetWordProperty(WordDoc, m_PropertyColumns[iLii]);
          OnPropertyReaded(this, file.Name, m_PropertyColumns[iLii], sValue);
        }
        opener.CloseDocument(WordDoc, false);
      }
    }

    #endregion
    #endregion


    #region list view helpers
    /// <summary>
    /// Linear, case-sensitive scan of item names; folder items are compared too.
    /// </summary>
    private bool IsInListview(string cFileName)
    {
      for (int iLii = 0; iLii < listView1.Items.Count; iLii++)
      {
        if (listView1.Items[iLii].Text == cFileName)
          return true;
      }
      return false;
    }
    /// <summary>
    /// InitializeComponent must run first because InitializePropertyColumns touches listView1.
    /// PropertyColumns is still empty here, so that call only trims the list to the two designer
    /// columns.
    /// </summary>
    public WordBrowser()
    {
      InitializeComponent();
      InitializePropertyColumns();
      m_PropertyList.Add("Title");
      m_PropertyList.Add("DUT");
      m_PropertyList.Add("Author");
      m_PropertyList.Add("Subject");

      lvwColumnSorter = new ListViewColumnSorter();
      this.listView1.ListViewItemSorter = lvwColumnSorter;

      m_PropertyReader = new BackgroundPropertyReader();
      HookToPropertyReader();

      //  setup file watcher for the listview
      m_Watcher = new FileSystemWatcher();
      // The watcher has no Path yet, so it raises nothing until DocPath assigns a folder and
      // EnableFileWatching turns events on.
      m_Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
      // An empty Filter watches every file; the extension test is done in each callback against
      // m_ExtensionFilter.
      m_Watcher.Filter = "";
      HookFileSystemWather();
    }

    /// <summary>
    /// Setting this through m_bBusy suppresses the CheckedChanged rebuild, so the caller has to
    /// refresh the list itself.
    /// </summary>
    public bool ShowExtraPropertyColumns
    {
      get { return chkShowAllFields.Checked; }
      set
      {
        try
        {
          m_bBusy = true;
          chkShowAllFields.Checked = value;

        }
        finally
        {
          m_bBusy = false;
        }
      }
    }
    /// <summary>
    /// Does nothing until the watcher has been given a Path that still exists as a folder.
    /// </summary>
    internal void EnableFileWatching(bool bEnabled = true)
    {
      if (string.IsNullOrEmpty(m_Watcher.Path))
        return;

      if (!Directory.Exists(m_Watcher.Path))
        return;
      try
      {
        m_Watcher.EnableRaisingEvents = bEnabled;
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Unhooks before hooking, so calling this twice does not deliver each property value twice.
    /// </summary>
    void HookToPropertyReader()
    {
      if (m_PropertyReader == null)
        return;

      UnHookFromPropertyReader(); //  make sure we are not hooked
      m_PropertyReader.OnPropertyReaded += OnPropertyReaded;

    }
    void UnHookFromPropertyReader()
    {
      if (m_PropertyReader == null)
        return;
      try
      {
        m_PropertyReader.OnPropertyReaded -= OnPropertyReaded;

      }
      catch
      {

      }
    }
    /// <summary>
    /// Results from the background reader are re-posted to the UI thread. The item is then located
    /// by file name, and the property is mapped to its column position.
    /// </summary>
    void OnPropertyReaded(object sender, string cfileName, string cPropertyName, string cPropertyValue)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new BackgroundPropertyReader.PropertyReadedEventHandler(OnPropertyReaded), new object[] { sender, cfileName, cPropertyName, cPropertyValue });

      }
      else
      {
        //  we need to find the checks the name against the the listview items in view
        for (int iLii = 0; iLii < listView1.Items.Count; iLii++)
        {
          //  locate the right the item subitem
          if (listView1.Items[iLii].Text == cfileName)
          {
            //  the name is comon we nos search the property derived from the filename
            for (int iJii = 0; iJii < m_PropertyColumns.Count; iJii++)
            {
              if (m_PropertyColumns[iJii] == cPropertyName)
              {
                //  we have found the right subitem to update

                //  but first we need to check the subitem count in the window
                if (listView1.Items[iLii].SubItems.Count - 2 < m_PropertyColumns.Count)
                {
                  //  we need to add some blank items

                  int iCount = m_PropertyColumns.Count - listView1.Items[iLii].SubItems.Count + 2;
                  for (int iJii2 = 0; iJii2 < iCount; iJii2++)
                  {
                    listView1.Items[iLii].SubItems.Add("");
                  }
                }

                // Guards the write in case padding did not reach index iJii + 2.
                if (iJii + 2 < listView1.Items[iLii].SubItems.Count)
                {
                  //  set the property value for the item and column 
                  listView1.Items[iLii].SubItems[iJii + 2].Text = cPropertyValue;
                }
              }
            }
          }
        }
      }

    }

      
    /// <summary>
    /// Copy of the widths for every column, indexed like listView1.Columns, so entries 0 and 1
    /// belong to Name and Creation Date.
    /// </summary>
    List<int> m_aWidths;
    /// <summary>
    /// Keeps every width in the copy but only applies positive ones to columns that already exist.
    /// </summary>
    internal void SetColumnWidths(List<int> aWidths)
    {
      m_aWidths = new List<int>(aWidths.Count);
      for (int iLii = 0; iLii < aWidths.Count; iLii++)
      {

        m_aWidths.Add(aWidths[iLii]);

        if (listView1.Columns.Count > iLii)
        {
          if (m_aWidths[iLii] > 0)
            listView1.Columns[iLii].Width = m_aWidths[iLii];
        }
      }

    }
    /// <summary>
    /// Removes every column above index 1, walking backwards so indices stay valid. It then adds
    /// one header per property name and also appends it to m_Columns, which UpdateListView uses to
    /// hide and restore widths.
    /// </summary>
    internal void InitializePropertyColumns()
    {
      for (int iLii = listView1.Columns.Count - 1; iLii > 1; iLii--)
      {
        listView1.Columns.Remove(listView1.Columns[iLii]);

      }

      for (int iLii = 0; iLii < m_PropertyColumns.Count; iLii++)
      {
        ColumnHeader newHeader = new ColumnHeader();
        newHeader.Text = m_PropertyColumns[iLii];
        m_Columns.Add(newHeader);
        listView1.Columns.Add(newHeader);
      }
    }

    #endregion
    /// <summary>
    /// Explicit add and remove accessors over the private FilesChangedEvent field let the class
    /// test and raise the delegate directly.
    /// </summary>
    public delegate void FilesChangedEventHandler(object sender, EventArgs e);
    public event FilesChangedEventHandler FilesChanged
    {
      add
      {
        FilesChangedEvent += value;
      }
      remove
      {
        FilesChangedEvent -= value;
      }
    }
    /// <summary>
    /// The dialog opens at the folder typed in the text box.
    /// </summary>
    private void btnFolderBrowser_Click(object sender, EventArgs e)
    {
      folderBrowserDialog1.SelectedPath = txtPath.Text;
      if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
      {
        DocPath = folderBrowserDialog1.SelectedPath;

        UpdateListViewAndSaveCurrentColumnWidths();
      }
    }

    /// <summary>
    /// Clears the list before the path checks, so an empty or missing folder leaves an empty list.
    /// The finally block restores the cursor on every return.
    /// </summary>
    internal void UpdateListView()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        listView1.Items.Clear();
        m_Path = m_Path.Trim();

        if (string.IsNullOrEmpty(m_Path))
          return;

        //  first lets show all folders, remember we can drill in.
        DirectoryInfo dir = new DirectoryInfo(m_Path);
        if (!dir.Exists)
          return;

        //  always make sure we update the settings where data is stored.
        if (m_Path != Settings.Default.WordSelectorPath)
        {
          Settings.Default.WordSelectorPath = m_Path;
          Settings.Default.Save();

        }
        FileInfo[] files = dir.GetFiles();

        DirectoryInfo[] dirs = dir.GetDirectories();
        listView1.SmallImageList = this.imageList1;  //  use this imagelist for icons
        listView1.View = View.Details;    //  force detail view
        listView1.BeginUpdate();

        foreach (DirectoryInfo dir1 in dirs)
        {
          // Folders come first and use image 0, the folder icon. A blank subitem fills the
          // Creation Date column so the property subitems stay at index 2 and up.
          ListViewItem newItem = new ListViewItem(dir1.Name, 1);   //  on add folder icon to the path
          newItem.ImageIndex = 0;
          newItem.Tag = dir1.FullName;          //  used to locate what it is for later
          newItem.SubItems.Add("");
          if (chkShowAllFields.Checked)
            for (int iLii = 0; iLii < m_PropertyColumns.Count; iLii++)
            {
              newItem.SubItems.Add("");

            }
          listView1.Items.Add(newItem);
        }

        foreach (FileInfo file in files)
        {
          // Skips files without an extension, files that fail the filter, and paths containing
          // "~".
          if (string.IsNullOrEmpty(file.Extension)) continue;
          if (m_ExtensionFilter.IndexOf(file.Extension, StringComparison.OrdinalIgnoreCase) < 0) continue;
          if (file.FullName.Contains("~"))
            continue;

          AddFileToListview(file);

          //  set the column size only once, the first time we show them
          if (chkShowAllFields.Checked)
          {
            // Hidden columns (width 0) are restored from the width saved in their Tag, or from 100
            // when the saved width is below 1. This runs inside the file loop, so a folder without
            // matching files leaves the widths as they were.
            int iStoredWidth = 0;
            for (int iLii = 0; iLii < m_Columns.Count; iLii++)
            {
              if (m_Columns[iLii].Width == 0)
              {
                if (int.TryParse(m_Columns[iLii].Tag.ToString(), out iStoredWidth) == true)
                {
                  if (iStoredWidth < 1)
                  {
                    iStoredWidth = 100; //  force to something that is on screen.
                  }
                  m_Columns[iLii].Width = iStoredWidth;
                }
              }
            }
          }
          else
          {
            // Turning the columns off saves each visible width above 1 in the header's Tag before
            // collapsing the column to 0.
            for (int iLii = 0; iLii < m_Columns.Count; iLii++)
            {
              if (m_Columns[iLii].Width > 1)
                m_Columns[iLii].Tag = m_Columns[iLii].Width;
              m_Columns[iLii].Width = 0;
            }

          }

        }

        // Property values for the whole folder are filled in later through OnPropertyReaded.
        if (chkShowAllFields.Checked)
          m_PropertyReader.ReadProperties(m_Path, m_PropertyColumns);

        // Widths saved by UpdateListViewAndSaveCurrentColumnWidths or SetColumnWidths are
        // reapplied to the property columns only.
        if (chkShowAllFields.Checked && m_aWidths != null)
        {

          for (int iLii = 2; iLii < listView1.Columns.Count; iLii++)
          {
            if (iLii < m_aWidths.Count)
              listView1.Columns[iLii].Width = m_aWidths[iLii];

          }
        }

        listView1.EndUpdate();
        // Listeners are told once the list has been rebuilt.
        if (FilesChangedEvent != null)
          FilesChangedEvent(this, EventArgs.Empty);

      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

    }

    /// <summary>
    /// Returns null when the file no longer exists, so callers must check before using the item.
    /// </summary>
    private ListViewItem AddFileToListview(FileInfo file)
    {
      //  check: this sometimes randomly fails for files that get deleted
      if (!File.Exists(file.FullName))
        return null;


      Icon rFileIcon = SystemIcons.WinLogo;
      ListViewItem newItem = new ListViewItem(file.Name, 1);
      //  in the imagelist we are using the extension as the key, it will always replace this

      if (!imageList1.Images.ContainsKey(file.Extension))
      {
        // Icons are cached in imageList1 by extension; only the first file of each extension pays
        // for ExtractAssociatedIcon.
        rFileIcon = Icon.ExtractAssociatedIcon(file.FullName);
        imageList1.Images.Add(file.Extension, rFileIcon);
      }

      // The extension key overrides the index 1 given in the constructor.
      newItem.ImageKey = file.Extension;

      // Uses the current culture's short date and time; clicking column 1 switches the sorter to
      // date comparison to order these strings.
      newItem.SubItems.Add(file.CreationTime.ToShortDateString() + " " + file.CreationTime.ToShortTimeString());
      newItem.Tag = file.FullName;
      listView1.Items.Add(newItem);
      listView1.Refresh();
      return newItem;
    }

    private void btnRefresh_Click(object sender, EventArgs e)
    {
      RefreshList();
    }

    /// <summary>
    /// Takes whatever is typed in the text box as the folder, then rebuilds.
    /// </summary>
    public void RefreshList()
    {
      DocPath = txtPath.Text;
      UpdateListViewAndSaveCurrentColumnWidths();
    }
    /// <summary>
    /// The rebuild re-creates every item, so the current widths of the visible property columns are
    /// saved first. Columns at width 0 are skipped so a hidden column does not overwrite its saved
    /// width.
    /// </summary>
    private void UpdateListViewAndSaveCurrentColumnWidths()
    {
      //  save the view, cause we are going to have to rebuild it
      if (chkShowAllFields.Checked && m_aWidths != null)
      {
        for (int iLii = 2; iLii < listView1.Columns.Count; iLii++)
        {
          if (iLii < m_aWidths.Count)
            if (listView1.Columns[iLii].Width > 0)
              m_aWidths[iLii] = listView1.Columns[iLii].Width;
        }
      }


      UpdateListView();
      
    }

    private void btnFolderUp_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(m_Path))
        return;

      // The path of rDir after Up() becomes the new DocPath.
      RelativeDirectory rDir = new RelativeDirectory(m_Path);
      rDir.Up();
      DocPath = rDir.Path;
      UpdateListViewAndSaveCurrentColumnWidths();
    }

    /// <summary>
    /// Both selection events raise FilesChanged, so one click can notify listeners more than once.
    /// </summary>
    private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      if (FilesChangedEvent != null)
        FilesChangedEvent(this, EventArgs.Empty);
    }

    private void listView1_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (FilesChangedEvent != null)
        FilesChangedEvent(this, EventArgs.Empty);
    }
    //  hold the click item for later processing in this component
    private ListViewHitTestInfo m_HitTestInfo;

    /// <summary>
    /// The item under a right click is stored in m_HitTestInfo; the context menu actions act on
    /// that item, not on the selection. The menu only opens over an item.
    /// </summary>
    private void listView1_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {

        // Get the hit test information of the item under the mouse.
        m_HitTestInfo = this.listView1.HitTest(e.X, e.Y);

        // Display a pop-up menu if there is a valid item at position; 
        // otherwise do nothing.
        if (m_HitTestInfo.Item != null)
        {

          // Get the location where the menu will be displayed.
          Point loc = listView1.PointToScreen(e.Location);

          // Display the context menu.
          this.contextMenuStrip1.Show(loc);
        }
      }
    }

    /// <summary>
    /// Double-clicking a folder navigates into it. Double-clicking a Word file opens it in Word,
    /// and an image file opens in the preview.
    /// </summary>
    private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // Get the hit test information of the item under the mouse.
        m_HitTestInfo = this.listView1.HitTest(e.X, e.Y);

        // Open the item if there is a valid item at position; 
        // otherwise do nothing.
        if (m_HitTestInfo.Item != null)
        {
          string cFile = m_HitTestInfo.Item.Tag.ToString();
          if (System.IO.Directory.Exists(cFile))
          {
            DocPath = cFile;
            UpdateListViewAndSaveCurrentColumnWidths();

          }
          if (System.IO.File.Exists(cFile))
          {
            if (WordHelperClass.IsWordFile(cFile))
            {
              OpenFileInWord(cFile);
              return;
            }

            if (WordHelperClass.IsImageFile(cFile))
            {
              PreviewImageFile(cFile);
            }

          }

        }
      }

    }

    /// <summary>
    /// Chooses the image or Word preview from the file type of the item that was right-clicked.
    /// </summary>
    private void previewToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (m_HitTestInfo == null)
        return;
      if (m_HitTestInfo.Item.Tag == null)
        return;
      string cFile = m_HitTestInfo.Item.Tag.ToString();

      if (!System.IO.File.Exists(cFile))
        return;
      if (WordHelperClass.IsImageFile(cFile))
      {
        PreviewImageFile(cFile);
      }

      if (WordHelperClass.IsWordFile(cFile))
      {
        PreviewWordFile(cFile);
      }

      
    }

    /// <summary>
    /// Nothing is shown when the bitmap fails to load. Otherwise the dialog's final geometry is
    /// kept so the next preview opens in the same place.
    /// </summary>
    private void PreviewImageFile(string cFileName)
    {
      //  lets preview this item .png .bmp .jpg
      BitmapPreview dlg = new BitmapPreview();
      if (!dlg.LoadFromFile(cFileName))
          return;

      SetLocation(dlg);
      dlg.ShowDialog(this);
      m_PreviewDialogLeft = dlg.Left;
      m_PreviewDialogTop = dlg.Top;
      m_PreviewDialogWidth = dlg.Width;
      m_PreviewDialogHeight = dlg.Height;

    }

    /// <summary>
    /// Reuses the last preview geometry when it is still on screen; otherwise the form is centred
    /// over this control, with at least 10 kept for Left and Top. Example: Left 0, Width 644, form
    /// width 800 gives (644 - 800) / 2 = -78, clamped to 10.
    /// </summary>
    private void SetLocation(Form form)
    {
      bool bFoundValidPosition = false;
      if (m_PreviewDialogWidth > 0)
      {
        if (WordHelperClass.IsOnScreen(m_PreviewDialogLeft, m_PreviewDialogTop, m_PreviewDialogWidth, m_PreviewDialogHeight))
        {
          form.Left = m_PreviewDialogLeft;
          form.Top = m_PreviewDialogTop;
          form.Width = m_PreviewDialogWidth;
          form.Height = m_PreviewDialogHeight;
          bFoundValidPosition = true;
        }
      }
      if (!bFoundValidPosition)
      {
        form.Left = (this.Left + (this.Width - form.Width) / 2);
        if (form.Left < 10)
          form.Left = 10;
        form.Top = (this.Top + (this.Height - form.Height) / 2);
        if (form.Top < 10)
          form.Top = 10;

      }

    }

    //  preview this file in a nice for read only
    private void PreviewWordFile(string cFileName)
    {
      // Shares the saved geometry with the image preview, so whichever preview closed last sets
      // the next position.
      DocPreview dlg = new DocPreview();
      dlg.OpenWordDocumentForPreview(cFileName);
      SetLocation(dlg);
      dlg.ShowDialog(this);
      m_PreviewDialogLeft = dlg.Left;
      m_PreviewDialogTop = dlg.Top;
      m_PreviewDialogWidth = dlg.Width;
      m_PreviewDialogHeight = dlg.Height;


    }
    
    /// <summary>
    /// Acts on the right-clicked item and ignores folders.
    /// </summary>
    private void openInWordToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (m_HitTestInfo == null)
        return;
      if (m_HitTestInfo.Item.Tag == null)
        return;
      string cFile = m_HitTestInfo.Item.Tag.ToString();

      if (!System.IO.File.Exists(cFile))
        return;
      OpenFileInWord(cFile);
      
    }
    /// <summary>
    /// One WordController is created and started on first use, then reused by later calls; CleanUp
    /// drops the reference.
    /// </summary>
    internal void OpenFileInWord(string cFileName)
    {
      if (m_WordController == null)
      {
        m_WordController = new WordController();

        m_WordController.StartWord(true);

      }
      m_WordController.Visible = true;
      Object docWord = m_WordController.OpenDocument(cFileName, false);
      docWord = m_WordController.OpenDocument(cFileName, false);
      // Activate is invoked on the opened document so it becomes the visible one.
      m_WordController.SafeInvokeSetProperty("Activate", docWord, new Object[] { });  //  set this document to be visible
      m_WordController.Visible = true;

    }

    /// <summary>
    /// A folder is opened in Explorer directly, and a file opens its parent folder.
    /// </summary>
    private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (m_HitTestInfo == null)
        return;
      if (m_HitTestInfo.Item.Tag == null)
        return;
      string cFile = m_HitTestInfo.Item.Tag.ToString();

      if (System.IO.Directory.Exists(cFile))
      {
        System.Diagnostics.Process.Start("explorer.exe", cFile);
        return;
      }
      if (System.IO.File.Exists(cFile))
      {
        string sParent = Path.GetDirectoryName(cFile);

        System.Diagnostics.Process.Start("explorer.exe", sParent);
        return;
      }

    }

    /// <summary>
    /// After the dialog closes, its position, size, show-all option and column widths are saved to
    /// settings for the next time it opens.
    /// </summary>
    private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (m_HitTestInfo == null)
        return;
      if (m_HitTestInfo.Item.Tag == null)
        return;
      string cFile = m_HitTestInfo.Item.Tag.ToString();

      if (!System.IO.File.Exists(cFile))
        return;
      PropertiesForm dlg = new PropertiesForm(1);
      dlg.FillGrid(cFile, m_PropertyList);
      dlg.ShowDialog(this);
      Settings.Default.PropDialog1Left = dlg.Left;
      Settings.Default.PropDialog1Top = dlg.Top;
      Settings.Default.PropDialogWidth = dlg.Width;
      Settings.Default.PropDialogHeight = dlg.Height;
      Settings.Default.PropDialogShowAll = dlg.ShowAllProperties;
      Settings.Default.PropDialogCol1Width = dlg.Column1Width;
      Settings.Default.PropDialogCol2Width = dlg.Column2Width;

      Settings.Default.Save();

    }
    private ListViewColumnSorter lvwColumnSorter;
    /// <summary>
    /// Clicking the sorted column again flips the order; clicking another column sorts it
    /// ascending.
    /// </summary>
    private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
    {

      //  this is a primitive sort for handling something other than datetime as the first column
      // Determine if clicked column is already the column that is being sorted.
      if (e.Column == lvwColumnSorter.SortColumn)
      {
        // Reverse the current sort direction for this column.
        if (lvwColumnSorter.Order == SortOrder.Ascending)
        {
          lvwColumnSorter.Order = SortOrder.Descending;
        }
        else
        {
          lvwColumnSorter.Order = SortOrder.Ascending;
        }
      }
      else
      {
        // Set the column number that is to be sorted; default to ascending.
        lvwColumnSorter.SortColumn = e.Column;
        lvwColumnSorter.Order = SortOrder.Ascending;
      }

      //  creation date is a date time, regular compare does not work on strings only numbers.
      if (e.Column == 1)
      {
        lvwColumnSorter.UseDateCompare = true;
      }
      else
      {
        lvwColumnSorter.UseDateCompare = false;
      }

      // Perform the sort with these new sort options.
      this.listView1.Sort();
    }

    /// <summary>
    /// Re-entrancy guard that keeps a programmatic change of the check box from triggering a
    /// rebuild.
    /// </summary>
    bool m_bBusy;

    private void chkShowAllFields_CheckedChanged(object sender, EventArgs e)
    {
      //  when we toggle the show all field we should call a list refresh

      if (!m_bBusy)
      {
        try
        {
          m_bBusy = true;
          UpdateListViewAndSaveCurrentColumnWidths();

        }
        finally
        {
          m_bBusy = false;
        }
      }
    }

    /// <summary>
    /// Delete asks before deleting the selected files. Right Arrow raises
    /// OnInsertSelectedDocumentsRequest when something is selected.
    /// </summary>
    private void listView1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == (Keys.Delete))
      {
        DeleteFiles();
        return;
      }
      if (e.KeyCode == (Keys.Right))
      {
        if (listView1.SelectedIndices.Count > 0)
        {
          if (this.OnInsertSelectedDocumentsRequest != null)
          {
            OnInsertSelectedDocumentsRequest(this, new System.EventArgs());

          }
        }

      }
    }

    /// <summary>
    /// Raised by Right Arrow and by the Select menu item; handlers read the selection themselves,
    /// since the event carries no data.
    /// </summary>
    public event EventHandler OnInsertSelectedDocumentsRequest;

    private void selectToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (listView1.SelectedIndices.Count > 0)
      {
        if (this.OnInsertSelectedDocumentsRequest != null)
        {
          OnInsertSelectedDocumentsRequest(this, new System.EventArgs());

        }
      }

    }

    private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DeleteFiles();
    }

    /// <summary>
    /// The confirmation text names one file, or lists all selected names with the folder and count.
    /// Only paths that exist as files are deleted, so folder items are skipped. The list itself is
    /// not touched here; the watcher's Deleted callback removes the items.
    /// </summary>
    private void DeleteFiles()
    {
      if (listView1.SelectedIndices.Count > 0)
      {
        //  check with this the use wants to delete is selection
        string cTitle;
        string cMsg;
        if (listView1.SelectedIndices.Count == 1)
        {
          cTitle = Resources.IDS_TITLE_CONFIRM_DELETE;
          cMsg = string.Format(Resources.IDS_ARE_YOU_SURE_TO_DELETE, listView1.SelectedItems[0].Text);
        }
        else
        {
          cTitle = Resources.IDS_TITLE_CONFIRM_MULTIPLE_DELETE;
          List<string> aNames = new List<string>();
          foreach (ListViewItem item in listView1.SelectedItems)
            aNames.Add(item.Text);
          cMsg = string.Format(Resources.IDS_ARE_YOU_SURE_TO_DELETE_THESE_FILES, m_Path, listView1.SelectedIndices.Count, string.Join(Environment.NewLine, aNames));

        }
        if (PerceptionMessageBox.Show(this, cMsg, cTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
          return;

        //  we need to prepare to loop the selected items in reverse order
        for (int iLii = listView1.SelectedItems.Count - 1; iLii >= 0; iLii--)
        {
          string sFile = listView1.SelectedItems[iLii].Tag.ToString();
          if (File.Exists(sFile))
          {
            File.Delete(sFile);
          }
        }
      }
    }

    /// <summary>
    /// Packs the selected items under the custom format name "Perception.WordListViewItem", which
    /// drop targets must request to get them back.
    /// </summary>
    private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
    {
      ListViewItem[] aSelectedList = new ListViewItem[listView1.SelectedItems.Count];
      int i2 = 0;
      foreach (ListViewItem item1 in listView1.SelectedItems)
      {
        aSelectedList[i2] = item1;
        i2++;
      }
      DoDragDrop(new DataObject("Perception.WordListViewItem", aSelectedList), DragDropEffects.All);
    }

    //  handling for destrucion we want to insure the file watcher ends

    private void CleanUp()
    {
      //  clean up the attachment items, file watch and run thread
      if (m_bDisposed)
        return;
      // Dispose calls this first; the m_bDisposed check makes the teardown run once even when
      // Dispose is called again. It detaches the watcher and reader handlers and drops the
      // references.
      try
      {
        this.UnhookFileSystemWatcher();
        m_Watcher = null;
        UnHookFromPropertyReader();

        m_PropertyReader = null;
        
        if (m_WordController != null)
          m_WordController = null;
      }
      catch
      {
      }
      m_bDisposed = true;
    }


    /// <summary>
    /// Created in the constructor; its Path follows DocPath, and events are only raised after
    /// EnableFileWatching.
    /// </summary>
    private FileSystemWatcher m_Watcher;
    private BackgroundPropertyReader m_PropertyReader;
    /// <summary>
    /// Backing delegate for FilesChanged; null while nobody has subscribed.
    /// </summary>
    private FilesChangedEventHandler FilesChangedEvent;
    private bool m_bDisposed;
    private WordController m_WordController;

    /// <summary>
    /// Keeps the check box 30 above the bottom edge and the list 70 shorter than the control.
    /// Example: height 302 gives check box top 272 and list height 232.
    /// </summary>
    private void WordBrowser_Resize(object sender, EventArgs e)
    {
      chkShowAllFields.Top = this.Height -30;
      listView1.Height = this.Height - 70;
    }
  }



}
