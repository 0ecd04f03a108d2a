/*
 * Builds one combined report from a master Word document and an ordered list of sub-documents and
 * images, shown as a Windows Forms user control. Files reach the right-hand list (listView1) in
 * one of three ways: from every matching file in a chosen folder (first tab), from the selection
 * in the embedded WordBrowser (second tab), or by drag and drop. Each row keeps its full path in
 * Tag. After any change to the list, the tab or the selection, SetStatusButtons recomputes which
 * insert, remove and move buttons are enabled. Generating first validates the inputs and asks for
 * an output name. CreateFinalReport then drives a WordController to save the master under that
 * name, append each entry as a subdocument, and save as Word or PDF. Folder, master document, last
 * output and dialog geometry are kept in the application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Globalization;
 
namespace Perception.ZENLELIX.WordOrganizer
{
    public class WordDocumentSelector : UserControl
    {
        /// <summary>
        /// Set once in the constructor from the current culture. Only the resize handler reads it,
        /// where it selects a tab-control height margin of 55 instead of 65.
        /// </summary>
        bool m_IsKorean;
        /// <summary>
        /// Holds the row under the mouse at the last right-click or left double-click in listView1.
        /// The context-menu handlers act on this row, not on the current selection.
        /// </summary>
        ListViewHitTestInfo m_HitTestInfo;
        /// <summary>
        /// Created on first use by "Open in Word" and reused for later opens. CleanUp drops the
        /// reference. CreateFinalReport and CreateTempWordFile create their own controllers per
        /// call instead.
        /// </summary>
        Perception.Common.Office_Controllers.WordController    m_WordController;

        /// <summary>
        /// Joins column widths in GetColumnWidths and splits them in FromStringToList, e.g.
        /// "183;131".
        /// </summary>
        private const char STRING_SEPARATOR = ';';

        private System.ComponentModel.IContainer components;
        private Button btnRemoveDoc;
        private Button btnInsertDoc;
        private Button btnDocMoveDown;
        private Button btnDocMoveUp;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Row order here is the order in which subdocuments are appended to the report. Each row's
        /// Tag holds the full path that generation, the context menu and double-click read.
        /// </summary>
        internal ListView listView1;
        private Button btnOpenDialog;
        private Label label4;
        /// <summary>
        /// GenerateCombinedDocument reads this text directly, so a path typed here is used even
        /// though typing does not run the MasterDocument setter.
        /// </summary>
        internal TextBox txtMasterDocument;
        private Button btnGenerateWordDocument;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private CheckBox chkUnlinked;
        private CheckBox chkViewInWord;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem previewToolStripMenuItem;
        private ToolStripMenuItem openInWordToolStripMenuItem;
        private ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Sits on the second tab. Its listView1 selection feeds InsertSelectedDocuments, and its
        /// ExtensionFilter string decides which dropped files are accepted and which output
        /// extensions are kept.
        /// </summary>
        internal WordBrowser WordBrowser1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem deselectToolStripMenuItem;
        private RadioButton radioWordFormat;
        private RadioButton radioPDFFormat;
        private Label label3;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnSelectFolder;
        private TextBox txtSelectedFolder;
        private Label label5;
        private Button btnOpenFolderLastCreatedDocument;

        #region Sorting Work
        /// <summary>
        /// The shell's natural string comparison, which compares runs of digits by numeric value.
        /// With it "Doc2" sorts before "Doc10", where an ordinal comparison puts "Doc10" first.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", ExactSpelling = true, 
                   CharSet = CharSet.Unicode)]
        internal static extern int    StrCmpLogicalW( string x, string y );
        #endregion Sorting Work

        #region Properties
        /// <summary>
        /// Setting false checks the Word radio button, which unchecks its sibling PDF button in the
        /// same container. Both paths refresh the Unlinked checkbox because PDF output is always
        /// unlinked.
        /// </summary>
        public bool CreatePDF 
        { 
              get { return this.radioPDFFormat.Checked;  } 
              set 
              {
                    if (value)
                    {
                         this.radioPDFFormat.Checked = true;
                    }
                    else
                    {
                          this.radioWordFormat.Checked = true;
                    }
                    UpdateUnlinkedCheckbox();
              }  
        }

        /// <summary>
        /// Forwards to the browser; the selector keeps no copy of the path.
        /// </summary>
        public string DocPath   
        { 
               get { return this.WordBrowser1.DocPath; }  
               set  { this.WordBrowser1.DocPath = value; }
        }

        public bool Unlinked    
        { 
               get { return this.chkUnlinked.Checked; }   
               set { this.chkUnlinked.Checked = value ;} 
        }

		/// <summary>
		/// CreateFinalReport uses this flag differently per format. For Word output it leaves Word
		/// visible with the result open. For PDF output it opens the saved PDF with its
		/// shell-associated program.
		/// </summary>
		public bool ViewInWordAftercreation 
		{ 
              get { return this.chkViewInWord.Checked; }  
              set { this.chkViewInWord.Checked = value; } 
		}

        /// <summary>
        /// The text box always takes the value, even null or empty. Only a non-empty value
        /// differing from the stored setting reaches SaveSelectedFolderProp, which also requires
        /// the folder to exist before saving.
        /// </summary>
        public string SelectedFolder
        {
              get { return this.txtSelectedFolder.Text;   }  
              set 
              {
                    this.txtSelectedFolder.Text = value;
                    if (string.IsNullOrEmpty(value))
                    {
                           return; // Cannot have empty value
                    }
                    if ((value != Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.SelectedFolder))
                    {
                             SaveSelectedFolderProp(value);
                    }

              }  
        }

        /// <summary>
        /// The text is always shown. It is persisted only when it is non-empty, differs from the
        /// stored setting and names an existing file, so a missing file stays on screen but is not
        /// remembered.
        /// </summary>
        public string MasterDocument
        { 
               get { return this.txtMasterDocument.Text;  }   
               set 
               { 
                    this.txtMasterDocument.Text=value;
                    if (string.IsNullOrEmpty(value))
                    {
                          return; // Cannot have empty value
                    }
                    if ((value != Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.WordSelectorMasterDocument) &&  File.Exists(value))
                    { 
                         Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.WordSelectorMasterDocument =value;
                         Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.Save();
                    }
               }
        }
        #endregion Properties

        // Constructor
        public WordDocumentSelector()
        {
            CultureInfo TheCurrentCulture = CultureInfo.CurrentCulture;
            // Compared against the three-letter Windows language name; the result only tunes the
            // layout in WordDocumentSelector_Resize.
            this.m_IsKorean = TheCurrentCulture.ThreeLetterWindowsLanguageName == "KOR" ;

            InitializeComponent();
            // Needs the controls built by InitializeComponent. It sets the initial enabled state
            // of the insert, remove and move buttons for the default first tab and the empty list.
            SetStatusButtons();
        }

        #region Various
        /// <summary>
        /// This and the next two properties forward straight to WordBrowser1 and hold no state of
        /// their own.
        /// </summary>
        public bool ShowExtraPropertyColumns 
        {
            get
            {
                return (this.WordBrowser1.ShowExtraPropertyColumns);
            }
            set
            {
                  this.WordBrowser1.ShowExtraPropertyColumns = value;
            }
        }

        public List<string> PropertyColumns
        { 
            get 
            { 
                return  this.WordBrowser1.PropertyColumns; 
            }
            set 
            { 
                this.WordBrowser1.PropertyColumns = value; 
            }
        }

        public List<string> PropertyList
        { 
            get 
            { 
                return  this.WordBrowser1.PropertyList; 
            }
            set 
            { 
                this.WordBrowser1.PropertyList = value; 
            } 
        }

        /// <summary>
        /// Has the browser rebuild its property columns before refilling its list, so column
        /// settings changed through the properties above are applied before rows are added.
        /// </summary>
        public void UpdateListView()
        {
            this.WordBrowser1.InitializePropertyColumns();
            this.WordBrowser1.UpdateListView();
        }

        #endregion Various

        private void btnInsertDoc_Click(object sender, EventArgs e)
        {
               // The button and the browser's request event both route here, so the tab-dependent
               // insert logic lives in one method.
               this.InsertSelectedDocuments();
        }

        private void WordBrowser1_OnInsertSelectedDocumentsRequest(object sender, EventArgs e)
        {
                this.InsertSelectedDocuments();
        }

        // Sorting code 

        // Specialized sorting for natural sorting.
        internal static void SortArrayLogical(string[] aFilenames)
        {    
              // Sorts the array in place using the natural comparison of StrCmpLogicalW.
              Array.Sort(aFilenames,
                           delegate(string p1, string p2)
                         {  
                               return CompareLogical(p1,p2); 
                         }  
             ); 
        }

        
        private static int CompareLogical(string strAlphaNumeric1, string strAlphaNumeric2)
        { 
               return StrCmpLogicalW(strAlphaNumeric1, strAlphaNumeric2);
        }

        /// <summary>
        /// Appends to the end of listView1 without checking for duplicates, so inserting the same
        /// file twice lists it twice. Ends by refreshing the buttons.
        /// </summary>
        internal void InsertSelectedDocuments()
        {
            // Index 0 is the folder tab. Every file directly inside the folder, but not in
            // subfolders, with a listed extension is appended in the order Directory.GetFiles
            // returns.
            if (this.tabControl1.SelectedIndex == 0) // Folder selection
            {
                string strSelectedFolder = this.txtSelectedFolder.Text;

                string cExtensions = ".rtf;.docx;.doc;.docm;.dotx;.bmp;.jpg;.png";  
                // Upper-casing the list here and each extension below makes the match
                // case-insensitive. A file passes when its extension occurs anywhere in this
                // string.
                cExtensions = cExtensions.ToUpper();

                // Directory.GetFiles throws for an empty or missing path. The insert button is
                // enabled on this tab only when Directory.Exists holds for the text.
                string[] aFiles = System.IO.Directory.GetFiles(strSelectedFolder);

                if (aFiles == null) 
                {
                     SetStatusButtons();
                     return ; // nothing
                }

                foreach ( string strFile in aFiles)
                {

                        FileInfo fileInfo = new System.IO.FileInfo(strFile);

                        string strExt = Path.GetExtension(strFile);
                        string strFilename = Path.GetFileName(strFile);

                        strExt = strExt.ToUpper();
                        
                        // Files without an extension are skipped, and so are Word's "~" owner
                        // files, as in the browser.
                        if  (strExt.Length > 0 && cExtensions.Contains(strExt) && !strFilename.Contains("~")) // valid extension
                        {
                                // The display text is the bare file name, while Tag keeps the full
                                // path. The second column shows creation date and time in the
                                // current culture's short formats.
                                ListViewItem item=new ListViewItem(strFilename,1);
                                item.Tag=strFile;
                                item.SubItems.Add(fileInfo.CreationTime.ToShortDateString()+ " " + fileInfo.CreationTime.ToShortTimeString());
                                this.listView1.Items.Add(item);
                        }
                }
            }
            else
            {
                // Second tab: each row selected in the browser is copied, keeping its Tag path.
                // Its second subitem is reused as the date column, so browser rows need at least
                // two subitems.
                ListViewItem item;
                for (int iIndex = 0; iIndex < this.WordBrowser1.listView1.SelectedItems.Count; iIndex++)
                {
                      item = this.WordBrowser1.listView1.SelectedItems[iIndex];

                      ListViewItem newItem=new ListViewItem(item.Text,1);
                      newItem.Tag=item.Tag;
                      newItem.SubItems.Add(item.SubItems[1]);
                      this.listView1.Items.Add(newItem);
                }
            }

            SetStatusButtons(); // Adjust buttons 
        }

        
        private void btnRemoveDoc_Click(object sender, EventArgs e)
        {
                // Nothing is removed with an empty selection, but the buttons are still refreshed.
                if ( this.listView1.SelectedItems.Count > 0 )
                {
                    ListViewItem item;

                    // Walks backwards because removing an item shrinks SelectedItems. Going from
                    // the last entry keeps the remaining indices valid.
                    for (int iIndex = this.listView1.SelectedItems.Count-1;  iIndex >=0; iIndex--)
                    {
                           item = this.listView1.SelectedItems[iIndex];
                           this.listView1.Items.Remove(item);
                    }
                 }
                 SetStatusButtons();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
              // Delete removes the selected rows from the list, like the Deselect menu item; the
              // files themselves are untouched.
              if (e.KeyCode == Keys.Delete)
              {
                  DeselectItem();
              }
        }

         private void deselectToolStripMenuItem_Click(object sender, EventArgs e)
         {
             DeselectItem();      
         }

         /// <summary>
         /// Removes rows by index from the highest selected to the lowest. With rows 1 and 3
         /// selected, row 3 goes first, so row 1 is still at index 1; going the other way would
         /// shift old row 3 to index 2.
         /// </summary>
         private void DeselectItem()
         {
                if (listView1.SelectedIndices.Count != 0)
                {
                    for (int iIndex = listView1.SelectedIndices.Count - 1; iIndex >= 0; iIndex--)
                    {
                        listView1.Items.RemoveAt(listView1.SelectedIndices[iIndex]);
                    }
                }
                SetStatusButtons();
         }

        private void btnDocMoveUp_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            int iIndex;

            for (iIndex = this.listView1.SelectedItems.Count - 1; iIndex >= 0; iIndex--)
            {
                item = this.listView1.SelectedItems[iIndex];
            }

            // The indices and items are snapshotted before moving anything. Each RemoveAt/Insert
            // changes the live selection collections the loop would otherwise read.
            int iCount = this.listView1.SelectedItems.Count;

            if (iCount > 0)
            {
                ListViewItem[] SelectedItems = new ListViewItem[this.listView1.SelectedItems.Count];
                int [] aIndices = new int[this.listView1.SelectedItems.Count];
                int [] aNewIndices = new int[this.listView1.SelectedItems.Count];

                for (int iTempIndex = 0; iTempIndex < this.listView1.SelectedItems.Count; iTempIndex++)
                {
                    SelectedItems[iTempIndex] = this.listView1.SelectedItems[iTempIndex];
                    aIndices[iTempIndex] = this.listView1.SelectedIndices[iTempIndex];
                }

                // Entries are handled in snapshot order, and each selected row swaps with the row
                // above it. Example: rows 2 and 4 of five selected become 1 and 3, and indices
                // {1,3} are reselected below.
                for (int iSelectedIndex = 0; iSelectedIndex < SelectedItems.Length; iSelectedIndex++)
                {
                    item = SelectedItems[iSelectedIndex];
                    // Remove from current position and insert at net higher index.

                    if (aIndices[iSelectedIndex] < 1)
                    {
                        aNewIndices[iSelectedIndex] = aIndices[iSelectedIndex];
                    }
                    else
                    {
                        int iCurrentPosition = aIndices[iSelectedIndex];
                        listView1.Items.RemoveAt(iCurrentPosition);
                        listView1.Items.Insert(iCurrentPosition - 1, item);
                        aNewIndices[iSelectedIndex] = iCurrentPosition - 1;
                    }
                }
                // The selection is cleared and rebuilt from the computed indices so the moved rows
                // stay selected.
                listView1.SelectedIndices.Clear();
                for (int iIndex2 = 0; iIndex2 < SelectedItems.Length; iIndex2++)
                {
                    this.listView1.SelectedIndices.Add(aNewIndices[iIndex2]);
                }

                // Focus goes to the list before SetStatusButtons may disable the Up button. It
                // then returns to Up when still enabled, so repeated presses keep moving the
                // block, or else to Down.
                listView1.Focus();
                SetStatusButtons();
                if (this.btnDocMoveUp.Enabled)
                {
                    this.btnDocMoveUp.Focus();
                }
                else
                {
                     if (this.btnDocMoveDown.Enabled)
                     {
                           this.btnDocMoveDown.Focus();
                     }
                }
            }
        }

        /// <summary>
        /// Recomputes every enable state from scratch, so each caller just invokes it after a
        /// change. Where a button that has focus is about to be disabled, focus is moved first so
        /// it does not stay on a disabled control.
        /// </summary>
        internal void SetStatusButtons()
        {

             bool bEnable;
             // Insert depends on the active tab. The folder tab needs an existing folder in the
             // text box; the file tab needs at least one row selected in the browser.
             if (this.tabControl1.SelectedTab == this.tabPage1)
             {
                  this.btnInsertDoc.Enabled = System.IO.Directory.Exists(this.txtSelectedFolder.Text);
             }
             else
             {
                  btnInsertDoc.Enabled = this.WordBrowser1.listView1.SelectedItems.Count > 0;
             }
             
             // Remove is enabled whenever the list has rows, even with no selection; a click then
             // only refreshes the buttons.
             if (listView1.Items.Count == 0)
             {
                btnRemoveDoc.Enabled = false;
             }
             else
             {
                btnRemoveDoc.Enabled = true;
             }

            //
            // up/down buttons are enabled IF there are more than one items.
            //
            if (listView1.Items.Count < 2)
            {
                if (btnDocMoveUp.Focused || btnDocMoveDown.Focused)
                {
                    listView1.Focus();
                }
                btnDocMoveUp.Enabled = false;
                btnDocMoveDown.Enabled = false;

                return;
            }

            // If there are more than one item and no item is selected, we want to disable both buttons.

            if (listView1.SelectedIndices.Count < 1)
            {
                if (btnDocMoveUp.Focused || btnDocMoveDown.Focused)
                {
                    listView1.Focus();
                }
                btnDocMoveDown.Enabled = false;
                btnDocMoveUp.Enabled = false;
                return;
            }

            // There are more than one items and one item is selected, so we need to check whether the item is at the bottom, at the top, or in middle.

            int iHighest = int.MinValue;
            int iLowest = int.MaxValue;

            // Finds the extreme selected indices. Example: five rows with {0,3} selected gives
            // highest 3 < 4, so Down is enabled, and lowest 0, so Up is disabled.
            for (int iIndex = 0; iIndex < listView1.SelectedItems.Count; iIndex++)
            {
                if (listView1.SelectedIndices[iIndex] > iHighest) iHighest = listView1.SelectedIndices[iIndex];
                if (listView1.SelectedIndices[iIndex] < iLowest) iLowest = listView1.SelectedIndices[iIndex];
            }

            // Down is possible only if the lowest-placed selected row is not the last one.
            bEnable = iHighest < (listView1.Items.Count - 1);
            if (bEnable == false)
            {
                if (btnDocMoveDown.Focused)
                {
                    if (btnDocMoveUp.Enabled)
                    {
                        btnDocMoveUp.Focus();
                    }
                    else
                    {
                        this.listView1.Focus();
                    }
                }
            }
            btnDocMoveDown.Enabled = bEnable;

            // Up is possible only if no selected row sits at index 0.
            bEnable = iLowest > 0;
            if (bEnable == false)
            {
                if (btnDocMoveUp.Focused)
                {
                    if (btnDocMoveDown.Enabled)
                    {
                        btnDocMoveDown.Focus();
                    }
                    else
                    {
                         this.listView1.Focus();
                    }
                }
            }
            btnDocMoveUp.Enabled = (iLowest > 0);
           
        }

        /// <summary>
        /// Mirrors the move-up handler, with the same snapshot of items and indices taken before
        /// anything moves.
        /// </summary>
        private void btnDocMoveDown_Click(object sender, EventArgs e)
        {
            int iCount = listView1.SelectedItems.Count;

            if (iCount > 0)
            {
                ListViewItem[] SelectedItems = new ListViewItem[listView1.SelectedItems.Count];
                int[] aIndices = new int[listView1.SelectedItems.Count];
                int[] aNewIndices = new int[listView1.SelectedItems.Count];
                for (int iIndex = 0; iIndex < listView1.SelectedItems.Count; iIndex++)
                {
                    SelectedItems[iIndex] = listView1.SelectedItems[iIndex];
                    aIndices[iIndex] = listView1.SelectedIndices[iIndex];
                }

                ListViewItem item;
                // Runs from the last snapshot entry to the first, so a lower row moves before the
                // one above it. Example: rows 1 and 2 of five become 3 then 2, which keeps their
                // relative order.
                for (int iIndex = SelectedItems.Length - 1; iIndex >= 0; iIndex--)
                {
                    item = SelectedItems[iIndex];
                    // Remove from current position and insert at net higher index.

                    if (aIndices[iIndex] >= (listView1.Items.Count - 1))
                    {
                        aNewIndices[iIndex] = aIndices[iIndex];
                    }
                    else
                    {
                        int iCurrentPosition = aIndices[iIndex];
                        listView1.Items.RemoveAt(iCurrentPosition);
                        listView1.Items.Insert(iCurrentPosition + 1, item);
                        aNewIndices[iIndex] = iCurrentPosition + 1;
                    }
                }
                listView1.SelectedIndices.Clear();
                for (int iIndex = 0; iIndex < SelectedItems.Length; iIndex++)
                {
                    listView1.SelectedIndices.Add(aNewIndices[iIndex]);
                }

                // Same focus handling as in move-up, with Down preferred, so repeated presses
                // continue while moving is still possible.
                listView1.Focus();
                SetStatusButtons();
                if (btnDocMoveDown.Enabled)
                {
                    btnDocMoveDown.Focus();
                }
                else
                {
                    if (btnDocMoveUp.Enabled)
                    {
                        btnDocMoveUp.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// The browser's file changes can change its selection, which enables or disables the
        /// insert button on the second tab.
        /// </summary>
        private void WordBrowser1_FilesChanged(object sender, System.EventArgs e)
        {
            this.SetStatusButtons();
        }

        /// <summary>
        /// Both selection events refresh the buttons, so every selection change re-evaluates the
        /// move and insert states.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetStatusButtons();
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.SetStatusButtons();
        }

        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
             if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK )
             {
                    // Goes through the MasterDocument setter, so an existing chosen file is also
                    // stored in the settings.
                    this.MasterDocument = this.openFileDialog1.FileName;
             }
        }

 
        private void btnGenerateWordDocument_Click(object sender, EventArgs e)
        {
            this.GenerateCombinedDocument();
        }

        /// <summary>
        /// Returns true when the file is absent or was deleted. If the delete throws, it names the
        /// file in a message and returns false, and CreateFinalReport stops before starting Word.
        /// </summary>
        private static bool DeleteFile(string cFileName)
        {
                 if (System.IO.File.Exists(cFileName))
                 {
                      try
                      {
                           System.IO.File.Delete(cFileName);
                      }
                      catch
                      {
                            string message = string.Format(Properties.Resources.IDS_CAN_NOT_DELETE_FILE_IN_USE, cFileName);
                            string title = Properties.Resources.IDS_TITLE_DELETING;
                            Perception.Common.PerceptionMessageBox.Show(message, title,
                                      MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                      }
                 }
                 return true;  
        }

        /// <summary>
        /// Checks run in a fixed order: the master file exists, the list is not empty, and every
        /// listed path exists. The first failure shows a message and returns false before the save
        /// dialog appears.
        /// </summary>
        internal bool GenerateCombinedDocument()
        {
              string cMasterFile = this.txtMasterDocument.Text;
              if (System.IO.File.Exists(cMasterFile) == false)
              {
                   string message = string.Format(Properties.Resources.IDS_CANNOT_CONTINUE_MASTER_NOTFOUND, Environment.NewLine, cMasterFile);
                   string title = Properties.Resources.IDS_TITLE_PROBLEM_GENERATING_COMBINED_DOC;
                   Perception.Common.PerceptionMessageBox.Show(this,message, title,
                             MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
              }

              // Stores the master path here as well, since a path typed into the box never goes
              // through the MasterDocument setter.
              if (cMasterFile != Properties.Settings.Default.WordSelectorMasterDocument)
              {
                   Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.WordSelectorMasterDocument = cMasterFile;
                   Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.Save();
              }

              if (this.listView1.Items.Count < 1)
              {
                    string message = Properties.Resources.IDS_CAN_NOT_CONTINUE_NO_SUBDOCUMENT_SELECTED1;
                    string title = Properties.Resources.IDS_TITLE_PROBLEM_GENERATING_COMBINED_DOC;
                    Perception.Common.PerceptionMessageBox.Show(this,message, title,
                              MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
              }

              // Each row's Tag path is checked for existence; one missing file stops generation
              // with a message.
              for (int iIndex = 0; iIndex < this.listView1.Items.Count; iIndex++)
              {
                  if (File.Exists(this.listView1.Items[iIndex].Tag.ToString()) == false)
                  {
                        string message = String.Format(Properties.Resources.IDS_CAN_NOT_CONTINUE_NO_SUBDOCUMENT_SELECTED, Environment.NewLine, cMasterFile);
                        string title = Properties.Resources.IDS_TITLE_PROBLEM_GENERATING_COMBINED_DOC;
                        Perception.Common.PerceptionMessageBox.Show(this,message, title,
                                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                  }
              }

              // The save dialog keeps its last FileName between runs. Its extension is brought in
              // line with the chosen format, e.g. "report.docx" becomes "report.pdf" when PDF is
              // selected.
              string cOriginalOutput = this.saveFileDialog1.FileName;
              string cExtension = Path.GetExtension(cOriginalOutput);

              if (this.CreatePDF)
              {
                    this.saveFileDialog1.Filter = Properties.Resources.IDS_PDF_FILTER;

                    if (! string.IsNullOrEmpty(cOriginalOutput))
                    {
                        // The comparison is case-insensitive, so "REPORT.PDF" is left as it is.
                        if (string.Compare(cExtension, ".pdf", true) != 0) 
                        { 
                           this.saveFileDialog1.FileName = Path.ChangeExtension(cOriginalOutput,"pdf");
                        }
                    }
              }
              else
              {
                   this.saveFileDialog1.Filter = Properties.Resources.IDS_WORD_FILTER;

                   if (! string.IsNullOrEmpty(cOriginalOutput))
                   {
                       // ExtensionFilter is a plain string such as "*.docx; *.doc; ...", so this
                       // is a substring test. ".doc" is found and kept, while ".pdf" is not, so
                       // "report.pdf" becomes "report.docx".
                       if ( ! this.WordBrowser1.ExtensionFilter.Contains(cExtension))
                       {
                           this.saveFileDialog1.FileName = Path.ChangeExtension(cOriginalOutput,"docx");
                       }
                   }
              }            
              
              // Ask the user to enter a output file name.
              if (this.saveFileDialog1.ShowDialog(this) != DialogResult.OK) return false;
                  
              // User has provided a output file name.
              string cOutputFile = this.saveFileDialog1.FileName;

              // The Tag paths are collected in list order; that order is the order the
              // subdocuments are appended.
              string [] aSubdocuments = new string[this.listView1.Items.Count];

              for (int iIndex = 0; iIndex < this.listView1.Items.Count; iIndex++)
              {
                   aSubdocuments[iIndex] = this.listView1.Items[iIndex].Tag.ToString();
              }

              return this.CreateFinalReport(cMasterFile, aSubdocuments, cOutputFile, this.CreatePDF, this.Unlinked, this.ViewInWordAftercreation); 
        }
 
        // -------- Main Work Code to Create the Final Report ---------
        internal bool CreateFinalReport(string cMasterFile, string[] aSubdocuments,
                     string cOutputFile, bool bCreatePDF, bool bUnlinked, bool bViewInWordAftercreation)
        {
            // Stays empty unless a file was actually saved. The return value and the
            // LastCreatedDocument setting both depend on it.
            string cCreatedDocument = string.Empty;

            // Clears TempPictureFile*.docx files left in the temp folder by earlier runs before
            // this run creates new ones.
            DeleteTempFiles();
              
            string cPdfFile = cOutputFile;

            // Create a temp-file if we are going to create a PDF file. 
            if (bCreatePDF)
            {
                   // For PDF output the Word document is built in a temporary .docx first;
                   // cPdfFile keeps the path the user chose, and cOutputFile is redirected to
                   // the temp name.
                   if (! GetTempWordFileName( out cOutputFile))
                   {
                       // Returns before anything is deleted or started when no usable temporary
                       // .docx name is found.
                       return false;
                   }
            }
                          
            // Removes any previous file at the Word output path so the master can be saved there.
            // A locked file stops generation.
            if (DeleteFile(cOutputFile) == false) return false;

            try
            {
            
                 // The finally block restores the cursor even when a Word call throws; such
                 // exceptions still reach the caller.
                 Cursor.Current = Cursors.WaitCursor;//set the cursor to an hourglass 
  
                  // Start Word. Seems to work always, even when both Excel and PowerPoint are also open....
                  Perception.Common.Office_Controllers.WordController Word = new Perception.Common.Office_Controllers.WordController();

                  Word.StartWord(true); 
                  // Word stays hidden while the report is built. Only the Word-output path below
                  // may show it.
                  Word.Visible = false;
                  // Open and close the master document.
                  // This will make the saved document be set to use the Word standard template...

                  object TheDoc = Word.OpenDocument(cMasterFile);   
                  // Saving the master under the output name makes the output file the open
                  // document, so the following inserts and saves go there and not into the master
                  // path.
                  Word.SaveDocument(TheDoc, cOutputFile, Perception.Interfaces.WdSaveFormat.wdFormatDocumentDefault); 
                  
                  if (! bCreatePDF)
                  {
                       // For Word output, Word becomes visible now when the user asked to view the
                       // result. PDF output keeps it hidden throughout.
                       Word.Visible = bViewInWordAftercreation;
                  }

                  // Moves to the end of the document before the first insert. Repeating this after
                  // each entry appends every item after the previous one.
                  Word.GoToTheEnd();

                  for (int iIndex = 0; iIndex < aSubdocuments.Length; iIndex++)
                  {
                     string cSubDocumentName = aSubdocuments[iIndex];

                     // A file that vanished since GenerateCombinedDocument validated it is skipped
                     // without a message.
                     if (File.Exists(cSubDocumentName) == false)
                     {
                            continue;
                     }

                     if (WordHelperClass.IsWordFile(cSubDocumentName))
                     {
                         // Bookmarks are removed through the controller before the Word file is
                         // added as a subdocument.
                         Word.RemoveAllBookMarks(cSubDocumentName);
                         Word.AddSubDocument(cSubDocumentName);
                     }
                     else
                     {
                         if (WordHelperClass.IsImageFile(cSubDocumentName))
                         {
                             // Each image entry gets its own temporary document named after its
                             // list position, e.g. the third entry uses TempPictureFile2.docx in
                             // the temp folder. Any stale copy is deleted first, and a failed
                             // delete is ignored.
                             string cTempWordFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "TempPictureFile" + iIndex.ToString() + ".docx");
                             if (System.IO.File.Exists(cTempWordFileName))
                             {
                                try
                                {
                                    System.IO.File.Delete(cTempWordFileName);
                                }
                                catch
                                {
                                     // Ignore. If the file is still in use this call will fail and we will have to accept that.
                                }
                             }
                             // The picture template comes from the user's documents folder and is
                             // extracted from the assembly resources when absent. An empty result
                             // means neither source was available.
                             string cReferenceWordFile = GetPictureWordTemplateFileName();
                             if (string.IsNullOrEmpty(cReferenceWordFile))
                             {
                                 // add the file as is. Not nice for the viewer, but better then nothing....
                                 Word.InsertImageFromFile(cSubDocumentName);
                                 Word.InsertText(Environment.NewLine);
                                 Word.InsertBreak(TheDoc, Perception.Interfaces.WdBreakStyle.wdPageBreak);
                             }
                             else if (CreateTempWordFile(cSubDocumentName, cReferenceWordFile, cTempWordFileName))
                             {
                                 Word.RemoveAllBookMarks(cTempWordFileName);
                                 Word.AddSubDocument(cTempWordFileName);
                             }
                         }
                     }
                     Word.GoToTheEnd();
                  }

                  // Runs once after all entries are appended, so the table of contents covers
                  // every inserted subdocument.
                  Word.UpdateTOC();
                  Word.SetOutlineView();

                  // The non-short-circuit | gives the same result as || here. Unlinking happens
                  // when requested or whenever PDF output is chosen.
                  if (bUnlinked | bCreatePDF) // Must be unlinked if we need to create a PDF file.
                  {
                        Word.UnLink();
                  }
     
                  // Subdocuments are expanded and the view returned to normal before saving, in
                  // both the Word and PDF branches.
                  Word.ExpandSubDocuments(true);
                  Word.SetNormalView();
                  
                  if (bCreatePDF)
                  {
                       bool bOk = true;
                       // An older PDF at the target path is removed first; if it is locked, the
                       // PDF save is skipped, no path is recorded and false is returned.
                       if (File.Exists(cPdfFile))
                       {
                             // An older PDF at the target path is removed first. If it is locked,
                             // the PDF save is skipped, no path is recorded and false is returned.
                             try
                             {
                                 File.Delete(cPdfFile);
                             }
                             catch
                             {
                                  bOk = false;
                             }
                       }
                       if (bOk)
                       {  
                             Word.SaveAsPdf(cPdfFile);
                             cCreatedDocument = cPdfFile;
                       } 
                       // The document is closed whether or not the PDF was saved. The temporary
                       // .docx behind cOutputFile is then no longer needed.
                       Word.CloseDocument(TheDoc);        
                       Word.Visible = false;

                       // Delete the newly created word file as we won't need it anymore....
                       if (File.Exists(cOutputFile))
                       {
                             try
                             {
                                 File.Delete(cOutputFile);
                             }
                             catch
                             {
                                  // Do nothing
                             }
                       }
                       // The PDF is opened with its shell-associated program only when viewing was
                       // requested and the save went ahead.
                       if (bViewInWordAftercreation && bOk && File.Exists(cPdfFile))
                       {
                             System.Diagnostics.Process.Start(cPdfFile);
                       }
                  }
                  else
                  {
                       // Saves again to the same path so the inserted and expanded subdocuments
                       // are written. The document stays open in visible Word only when viewing
                       // was requested.
                       Word.SaveDocument(TheDoc, cOutputFile, Perception.Interfaces.WdSaveFormat.wdFormatDocumentDefault);
                       if (! bViewInWordAftercreation)
                       {
                           Word.CloseDocument(TheDoc);
                           Word.Visible = false;
                       }
                       cCreatedDocument = cOutputFile;
                  }
                  if (! string.IsNullOrEmpty(cCreatedDocument))
                  {
                         // Only a successful save is recorded, so the "open folder" button always
                         // points at the most recent actual output.
                         Properties.Settings.Default.LastCreatedDocument =  cCreatedDocument;
                         Properties.Settings.Default.Save();
                  }
                   
                  return ! string.IsNullOrEmpty(cCreatedDocument);
       
            }
            finally 
            {
                 Cursor.Current = Cursors.Default;//set the cursor back to normal pointer
            }
        }

        /// <summary>
        /// Copies the embedded PictureTemplate.docx resource to the destination, overwriting any
        /// existing file there. Returns false when the resource is absent; the whole stream is read
        /// in one ReadBytes call sized by its Length.
        /// </summary>
        private bool CreateFileFromResource(string cDestionationFile)
        {
            string cPictureTemplateFile = "PictureTemplate.docx";
            if (string.IsNullOrEmpty(cPictureTemplateFile)) return false;
            
            // The resource name is the default namespace plus the Resources folder plus the file
            // name, so renaming or moving the resource makes this return null.
            System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Perception.ZENLELIX.WordOrganizer.Resources." + cPictureTemplateFile);
            if (stream == null) return false;
            
            System.IO.Stream output = System.IO.File.Create(cDestionationFile);
            if (output == null) return false;

            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(output);
            
            bw.Write(br.ReadBytes((int)stream.Length));
            bw.Flush();

            bw.Close();
            br.Close();
            br = null;
            bw = null;
            
            stream.Close();
            output.Close();
            stream = null;
            output = null;

            return true;
        }

        /// <summary>
        /// Ensures a WordOrganizer folder exists in the user's documents folder and returns the
        /// template path inside it. An existing template is reused, so edits made to it are kept;
        /// it is only recreated from the resource when missing.
        /// </summary>
        private string GetPictureWordTemplateFileName()
        {
            string personal = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string WordOrganizerFolder = System.IO.Path.Combine(personal, "WordOrganizer");
            
            if (!System.IO.Directory.Exists(WordOrganizerFolder))
            {
                System.IO.Directory.CreateDirectory(WordOrganizerFolder);
            }
            
            // WordOrganizerFolder is already rooted, so Path.Combine discards the earlier personal
            // argument. The result is <Documents>\WordOrganizer\PictureTemplate.docx.
            string cPictureTemplateFile = System.IO.Path.Combine(personal, WordOrganizerFolder, "PictureTemplate.docx");
            
            if (System.IO.File.Exists(cPictureTemplateFile)) return cPictureTemplateFile; 

            if (CreateFileFromResource(cPictureTemplateFile)) return cPictureTemplateFile;

            return string.Empty;
         }

        
        /// <summary>
        /// Lists only direct files in the temp folder that match the pattern used by
        /// CreateFinalReport for image wrappers.
        /// </summary>
        private void DeleteTempFiles()
        {
            string tempPath = System.IO.Path.GetTempPath();

            IEnumerable<string> files = System.IO.Directory.EnumerateFiles(tempPath, "TempPictureFile*.docx");

            foreach (string file in files)
            {
                try
                {
                    System.IO.File.Delete(file);
                }
                catch
                {
                    // ignore. The file will be overwritten next time this happens
                }
            }
        }
        
        /// <summary>
        /// Uses its own hidden Word controller with notifications off. It builds a new document
        /// from the template, inserts the image and its file name under the two given target names,
        /// and saves to tmpWordFile. Any exception returns false.
        /// </summary>
        private bool CreateTempWordFile(string strImageFileName, string ReferenceFile, string tmpWordFile)
        {
                try
                {
                    Perception.Common.Office_Controllers.WordController Word = new Perception.Common.Office_Controllers.WordController();
                    Word.Visible = false;       // Not visible
                    Word.ShowNotifications = false;    // No notifications
                    if (Word.StartWord(false) == null)
                    {
                         return false;
                    }

                    object theDoc = Word.CreateNewDocument(ReferenceFile);

                    if (theDoc == null)
                    {
                        return false;
                    }

                    // Create the basic structure - a title, a picture and the filename as a title
                    Word.InsertImageFromFile(theDoc, strImageFileName, "Result_Display");                 
                    string strFileName = System.IO.Path.GetFileName(strImageFileName);
                    Word.InsertText(theDoc, strFileName,"Title_Filename"); 

                    string cSaveAsFile = tmpWordFile;
                    // The save format is derived from the target file name, which
                    // CreateFinalReport always gives a .docx extension.
                    Perception.Interfaces.WdSaveFormat nSaveFormat = Perception.Common.Office_Controllers.WordController.GetWordFileFormat(cSaveAsFile);

                    Word.SaveDocument(theDoc, cSaveAsFile, nSaveFormat);   // Save the file
                    Word.CloseDocument(theDoc);         // Close the open file

                }
                catch (Exception)
                {
                     return false;
                }

                return true;
        }

        
        /// <summary>
        /// GetTempFileName creates and returns a unique .tmp file. Its .docx counterpart is usually
        /// free, so the loop normally exits at once.
        /// </summary>
        private static bool GetTempWordFileName(out string cTempWordFile)
        {
            int iAttempts = 0;
            string cTempFile = System.IO.Path.GetTempFileName();
            cTempWordFile = System.IO.Path.ChangeExtension(cTempFile, "docx");

            while (true)
            {
                if (! System.IO.File.Exists(cTempWordFile))
                {
                    break;
                }

                // An existing .docx with that name is deleted. After the fifth failed delete the
                // method gives up and returns false: iAttempts goes 0 to 4, and the check fires
                // once it exceeds 3.
                try
                {
                    // Seems the file exists - try to delete it
                    System.IO.File.Delete(cTempWordFile);
                }
                catch
                {
                    // Apparantly we could not delete the file
                    if (iAttempts > 3)
                    {
                         return false;
                    }
                    iAttempts++;

                    cTempWordFile = System.IO.Path.GetTempFileName();
                    continue;
                }
                break;
            }
            return true;
        }

        #region Popup menu stuff
        
        /// <summary>
        /// The menu is not attached to the list, so it is shown here by hand at the cursor, and
        /// only when the right-click hits a row. The hit result is kept for the menu handlers.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.m_HitTestInfo = this.listView1.HitTest(e.X, e.Y);
                if (this.m_HitTestInfo.Item != null)
                {
                    System.Drawing.Point screenPoint = this.listView1.PointToScreen(e.Location);
                    this.contextMenuStrip1.Show(screenPoint);
                
                }
            }
        }

        private void previewToolStripMenuItem_Click(object sender, EventArgs e)
        {
              // m_HitTestInfo is null only before the first right-click or double-click. A
              // Tag-less row or a missing file makes the command do nothing.
              if (this.m_HitTestInfo == null)  return;

              if (this.m_HitTestInfo.Item.Tag == null) return;

              string cFileName = this.m_HitTestInfo.Item.Tag.ToString();


              // If not exist then return
              if (! File.Exists(cFileName)) return;

              // Images open in the bitmap viewer and Word files in the document viewer; a file
              // matching neither test is not previewed.
              if (WordHelperClass.IsImageFile(cFileName))
              {
                  PreviewImageFile(cFileName);
              }

              if (WordHelperClass.IsWordFile(cFileName))
              {
                  PreviewWordFile(cFileName);
              }
        }

        /// <summary>
        /// Last bounds of a preview dialog, shared by both preview kinds and kept only for this
        /// control's lifetime. A width of -1 means no preview has been shown yet.
        /// </summary>
        private int m_PreviewDialogLeft   = -1;
        private int m_PreviewDialogTop    = -1;
        private int m_PreviewDialogWidth  = -1;
        private int m_PreviewDialogHeight = -1;

        /// <summary>
        /// Reuses the last bounds when WordHelperClass reports them fully on screen. Otherwise it
        /// centres the form on this control and clamps it to at least 10 pixels from the left and
        /// top; e.g. width 1233 with an 800-wide form gives Left = this.Left + 216.
        /// </summary>
        private void SetLocation(Form form)
        {
              bool bFoundValidPosition = false;

              // See if there is a last stored position
              if (m_PreviewDialogWidth > 0)
              {
                  // If totally on screen, then set the size and position of the window
                  if (WordHelperClass.IsOnScreen(m_PreviewDialogLeft, m_PreviewDialogTop, m_PreviewDialogWidth, m_PreviewDialogHeight))
                  {
                      form.Left = m_PreviewDialogLeft;
                      form.Top = m_PreviewDialogTop;
                      form.Width = m_PreviewDialogWidth;
                      form.Height = m_PreviewDialogHeight;

                      bFoundValidPosition = true;
                  }
              }
              
              if (! bFoundValidPosition)
              {
                  // Find a position relative to the current 
                  form.Left = this.Left + (this.Width - form.Width)/2;
                  if (form.Left < 10) form.Left = 10;

                  form.Top = this.Top + (this.Height - form.Height)/2;
                  if (form.Top  < 10) form.Top  = 10;
              }
        }

        private void PreviewImageFile(string cFileName)
        {
              BitmapPreview Viewer = new BitmapPreview();
              // A file the viewer cannot load is silently not shown, and the stored bounds stay as
              // they were.
              if (Viewer.LoadFromFile(cFileName) == false) return;

              SetLocation(Viewer);

              Viewer.ShowDialog(this);

              // Read after the modal dialog closes, so the next preview opens where the user left
              // this one.
              m_PreviewDialogLeft   = Viewer.Left;
              m_PreviewDialogTop    = Viewer.Top;
              m_PreviewDialogWidth  = Viewer.Width;
              m_PreviewDialogHeight = Viewer.Height;
        }
 
        private void PreviewWordFile(string cFileName)
        {
              DocPreview Viewer = new DocPreview();

              Viewer.OpenWordDocumentForPreview(cFileName);

              SetLocation(Viewer);

              Viewer.ShowDialog(this);

              m_PreviewDialogLeft   = Viewer.Left;
              m_PreviewDialogTop    = Viewer.Top;
              m_PreviewDialogWidth  = Viewer.Width;
              m_PreviewDialogHeight = Viewer.Height;
        }

        private void openInWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
              if (this.m_HitTestInfo == null)  return;

              if (this.m_HitTestInfo.Item.Tag == null) return;

              string cFileName = this.m_HitTestInfo.Item.Tag.ToString();

              if (! File.Exists(cFileName)) return;

              // The controller and Word instance are started once and reused by later "Open in
              // Word" commands. The document is then shown and activated through the controller.
              if (this.m_WordController == null)
              {
                    this.m_WordController = new Perception.Common.Office_Controllers.WordController();
                    this.m_WordController.StartWord(true);    
              }

              m_WordController.Visible = true;
              object Document = m_WordController.OpenDocument(cFileName, false); // Open RW
              Document = m_WordController.OpenDocument( cFileName, false); // Open RW
              m_WordController.SafeInvokeSetProperty("Activate", Document);
              m_WordController.Visible = true;
        }

        private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
              if (this.m_HitTestInfo == null)  return;

              if (this.m_HitTestInfo.Item.Tag == null) return;

              string cFileName = this.m_HitTestInfo.Item.Tag.ToString();
              // A Tag naming a folder opens that folder itself, and a file opens its parent
              // folder. A path that no longer exists does nothing.
              if (Directory.Exists(cFileName))
              {
                   System.Diagnostics.Process.Start("explorer.exe", cFileName);
                   return;
              }
              if (File.Exists(cFileName))
              {
                  string cFolder = Path.GetDirectoryName(cFileName);
                  System.Diagnostics.Process.Start("explorer.exe", cFolder);
                  return;
              }
        }

       
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
              
              if (this.m_HitTestInfo == null)  return;

              if (this.m_HitTestInfo.Item.Tag == null) return;

              string cFileName = this.m_HitTestInfo.Item.Tag.ToString();

              // If not exist then return
              if (! File.Exists(cFileName)) return;

              // The form is filled from the file and this control's PropertyList before being
              // shown modally.
              PropertiesForm Form = new PropertiesForm(2); // diplay here only file system information 
              Form.FillGrid(cFileName, this.PropertyList );
              Form.ShowDialog(this);
    
              // Save the size and position of the property browser dialog
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialog2Left   = Form.Left;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialog2Top    = Form.Top;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialogWidth  = Form.Width;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialogHeight = Form.Height;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialogShowAll= Form.ShowAllProperties;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialogCol1Width = Form.Column1Width;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.PropDialogCol2Width = Form.Column2Width;
              Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.Save();

       }
        #endregion Popup menu stuff

        #region Support for saving/restoring colwidths
        
        /// <summary>
        /// Widths are joined in column-collection order, e.g. "183;131". A view with no columns
        /// yields an empty string.
        /// </summary>
        private string GetColumnWidths(ListView aListView)
        {
            string cWidths = "";
            for (int iIndex = 0; iIndex < aListView.Columns.Count; iIndex++)
            {
                if (iIndex == 0)
                {
                   cWidths = aListView.Columns[iIndex].Width.ToString(); 
                }
                else
                {
                    cWidths += STRING_SEPARATOR + aListView.Columns[iIndex].Width.ToString();
                }
            }

            return cWidths;
        }


        /// <summary>
        /// Any entry that does not parse becomes 0, so positions stay aligned with columns. For
        /// example "183;;131" gives [183, 0, 131], and an empty string gives [0].
        /// </summary>
        private void FromStringToList(string cList, List<int> aOutList)
        {
            string[] theArray = cList.Split(new char[] { STRING_SEPARATOR });
            aOutList.Clear(); 
            int iValue = 0;

            for (int iIndex = 0; iIndex < theArray.Length; iIndex++)
            {
                if (int.TryParse(theArray[iIndex], out iValue))
                {
                    aOutList.Add(iValue); 
                }
                else
                {
                    aOutList.Add(0);
                }
            }
        }

        internal string GetColumnWidthsAvailableGrid()
        {
            return GetColumnWidths(this.WordBrowser1.listView1);
        }

        internal string GetColumnWidthsSelectedGrid()
        {
            return this.GetColumnWidths(this.listView1);
        }

        /// <summary>
        /// Parsing and the handling of zero widths are left to the browser's SetColumnWidths.
        /// </summary>
        internal void SetColumnWidthsAvailableGrid(string cColumnWidths)
        {
            List<int> aWidths = new List<int>();
            this.FromStringToList(cColumnWidths, aWidths);
            this.WordBrowser1.SetColumnWidths(aWidths);
        }

        /// <summary>
        /// A width of 0, including an unparsable entry, keeps that column's current width. Entries
        /// beyond the number of columns are ignored.
        /// </summary>
        internal void SetColumnWidthsSelectedGrid(string cColumnWidths)
        {
            List<int> aWidths = new List<int>();
            FromStringToList(cColumnWidths, aWidths);

            for (int iIndex = 0; iIndex < aWidths.Count; iIndex++)
            {
                if (this.listView1.Columns.Count <= iIndex) break;
                
                if (aWidths[iIndex] > 0)
                {
                    this.listView1.Columns[iIndex].Width = aWidths[iIndex];
                }
            }
        }
        #endregion Support for saving/restoring colwidths

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a left double-click on a row acts. Folders are ignored, and existing files
                // open through the browser's OpenFileInWord.
                this.m_HitTestInfo = this.listView1.HitTest(e.X, e.Y);
                if (this.m_HitTestInfo.Item != null)
                {                    
                    string cFileName = this.m_HitTestInfo.Item.Tag.ToString();

                    if (Directory.Exists(cFileName))
                    {
                        return;
                    }
                    if (File.Exists(cFileName))
                    {
                         this.WordBrowser1.OpenFileInWord(cFileName);

                    }
                }
            }
        }

        /// <summary>
        /// Makes CleanUp run once even though Dispose can be called repeatedly.
        /// </summary>
        private bool m_bDisposed ;
        private void CleanUp()
        {
            if (m_bDisposed) return;

            try
            {
                // Only the reference to the shared controller is released here; the Word instance
                // is not otherwise addressed.
                if (this.m_WordController != null)
                {
                     this.m_WordController = null;
                }

            }
            catch
            {
            }

            m_bDisposed = true;
        }

        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            // The custom format carries ListViewItem[] rows. They are copied like the browser
            // branch of InsertSelectedDocuments, with Tag and the second subitem reused.
            if (e.Data.GetDataPresent("Perception.WordListViewItem"))
            {
                ListViewItem[] items = e.Data.GetData("Perception.WordListViewItem") as ListViewItem[];
                foreach (ListViewItem item in items)
                {
                    ListViewItem newItem=new ListViewItem(item.Text,1);
                    newItem.Tag=item.Tag;
                    newItem.SubItems.Add(item.SubItems[1]);
                    this.listView1.Items.Add(newItem);
                }
                this.SetStatusButtons();
            }
            else
            {
                // Shell file drops are filtered per file. FileInfo.Exists is false for
                // directories, so dropped folders are skipped.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
                    if (files != null && files.Length > 0)
                    {
                        for (int iIndex = 0; iIndex < files.Length; iIndex++)
                        {
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(files.GetValue(iIndex).ToString());
                            // Dropped files need an extension in the browser filter, in any
                            // case, and must exist.
                            if (fileInfo.Extension.Length > 0 && this.WordBrowser1.ExtensionFilter.IndexOf(fileInfo.Extension, StringComparison.OrdinalIgnoreCase) >= 0 && fileInfo.Exists)
                            {
                                ListViewItem item = new ListViewItem(fileInfo.Name, 1);
                                item.Tag = fileInfo.FullName;
                                item.SubItems.Add(fileInfo.CreationTime.ToShortDateString() + " " + fileInfo.CreationTime.ToShortTimeString());
                                this.listView1.Items.Add(item);
                            }
                        }
                        this.SetStatusButtons();
                    }
                }
                else
                {
                    // Any other data format is refused.
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Accepts the drag as soon as one dropped name has an extension in the browser filter. An
        /// extensionless name also passes, because IndexOf of an empty string returns 0; DragDrop
        /// then filters each file again.
        /// </summary>
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Perception.WordListViewItem"))
            {
                e.Effect = DragDropEffects.All;
                return;
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
                    if (files != null && files.Length > 0)
                    {
                        for (int iIndex = 0; iIndex < files.Length; iIndex++)
                        {
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(files.GetValue(iIndex).ToString());
                            if (this.WordBrowser1.ExtensionFilter.IndexOf(fileInfo.Extension, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                 e.Effect = DragDropEffects.All;
                                 return;
                            }
                        }
                    }
                }
            }
        }

        private void radioPDFFormat_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUnlinkedCheckbox();
        }

        private void radioWordFormat_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUnlinkedCheckbox();
        }

        /// <summary>
        /// The Unlinked choice is editable only for Word output. Its checked value is kept while
        /// disabled, and PDF generation unlinks anyway.
        /// </summary>
        private void UpdateUnlinkedCheckbox()
        {
             chkUnlinked.Enabled = radioWordFormat.Checked;
        }

        /// <summary>
        /// Keeps the generate button at least 20 pixels above the bottom edge, with the
        /// last-document button moved to the same height. Example: Height 695 and button height 23
        /// move the button to Top 652 when its bottom would pass 675.
        /// </summary>
        private void WordDocumentSelector_Resize(object sender, EventArgs e)
        {
            if (this.btnGenerateWordDocument.Top + this.btnGenerateWordDocument.Height > this.Height - 20)
            {
                this.btnGenerateWordDocument.Top = this.Height - this.btnGenerateWordDocument.Height - 20;
                this.btnOpenFolderLastCreatedDocument.Top = this.btnGenerateWordDocument.Top;
            }
            
            // The selected list shrinks so its bottom ends 5 pixels above the generate button.
            if (this.listView1.Top + this.listView1.Height > this.btnGenerateWordDocument.Top - 5)
            {
                this.listView1.Height = this.btnGenerateWordDocument.Top - this.listView1.Top - 5;
            }
            
            // The tab control follows the list height plus a fixed margin, reduced by 10 when
            // m_IsKorean is set.
            this.tabControl1.Height = this.listView1.Height + 65; 
            if (this.m_IsKorean)
            {
                this.tabControl1.Height = this.listView1.Height + 55; 
            }

            // The tab control fills the space left of the insert button minus a 10-pixel gap, and
            // is resized only when that width exceeds 5.
            int iWidth = this.btnInsertDoc.Left - this.tabControl1.Left - 10;
            if (iWidth > 5) this.tabControl1.Width = iWidth;
        }

        /// <summary>
        /// Persists a folder only when it differs from the stored value and exists on disk, so a
        /// typo is shown but never saved.
        /// </summary>
        private void SaveSelectedFolderProp(string newFolder)
        {
              if ((newFolder != Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.SelectedFolder) && 
                   System.IO.Directory.Exists(newFolder))
              {
                      Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.SelectedFolder = newFolder;
                      Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.Save();
              }
        }
        
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            // Show the FolderBrowserDialog.
            using (FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
            {
                folderBrowserDialog1.ShowNewFolderButton = false;
                // The dialog opens at the folder currently typed in the box.
                folderBrowserDialog1.SelectedPath = this.txtSelectedFolder.Text;
                DialogResult dr = folderBrowserDialog1.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // Writes the text box directly and saves through SaveSelectedFolderProp, not
                    // through the SelectedFolder property. The insert button is then refreshed.
                    this.txtSelectedFolder.Text = folderBrowserDialog1.SelectedPath;
                    this.SaveSelectedFolderProp(this.txtSelectedFolder.Text);
                    SetStatusButtons();
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Insert's enable rule differs per tab, so switching tabs re-evaluates it.
            this.SetStatusButtons();
        }

        private void txtSelectedFolder_Leave(object sender, EventArgs e)
        {
            // A typed folder is saved and the insert button refreshed only when focus leaves the
            // box, not on each keystroke.
            this.SaveSelectedFolderProp(this.txtSelectedFolder.Text);
            SetStatusButtons();
        }

        

        private  void btnOpenFolderLastCreatedDocument_Click(object sender, EventArgs e)
        {
            // The path is stored by CreateFinalReport after a successful save. Both failure cases
            // show a message instead of starting Explorer.
            string cLastDocument = Perception.ZENLELIX.WordOrganizer.Properties.Settings.Default.LastCreatedDocument;
            if (String.IsNullOrEmpty(cLastDocument))
            {
                string cMessage = "The last saved location is unknown"; 
                string cTitle =   "Opening folder";
                Perception.Common.PerceptionMessageBox.Show(cMessage, cTitle,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
           string cFolder = System.IO.Path.GetDirectoryName(cLastDocument); 
            if (! System.IO.Directory.Exists(cFolder))
            {
                 string cMessage = "The folder '" + cFolder + "' can not be openend because it does not exist"; 
                 string cTitle =   "Opening folder";
                 Perception.Common.PerceptionMessageBox.Show(cMessage, cTitle,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return;
            }
            this.OpenFolder(cFolder);
        }  
        

        /// <summary>
        /// Starts Explorer with the folder path as its argument.
        /// </summary>
        private void OpenFolder(String folderPath)
        { 
            var command = "explorer.exe"; 
            var stateInfo = new System.Diagnostics.ProcessStartInfo() { FileName = command, Arguments = folderPath }; 
            System.Diagnostics.Process.Start(stateInfo); 
        }  
     
        protected override void Dispose( bool disposing )
        {
              // CleanUp runs on every Dispose call, whether or not disposing is true; its own flag
              // prevents repeated work.
              CleanUp();

              if( disposing && components != null )
              {
                   components.Dispose();
              }
              base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Perception.ZENLELIX.WordOrganizer.WordDocumentSelector));
            this.btnRemoveDoc = new System.Windows.Forms.Button();
            this.btnInsertDoc = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnDocMoveDown = new System.Windows.Forms.Button();
            this.btnDocMoveUp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOpenDialog = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMasterDocument = new System.Windows.Forms.TextBox();
            this.btnGenerateWordDocument = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.chkUnlinked = new System.Windows.Forms.CheckBox();
            this.chkViewInWord = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openInWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.radioWordFormat = new System.Windows.Forms.RadioButton();
            this.radioPDFFormat = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.txtSelectedFolder = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnOpenFolderLastCreatedDocument = new System.Windows.Forms.Button();
            this.WordBrowser1 = new Perception.ZENLELIX.WordOrganizer.WordBrowser();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemoveDoc
            // 
            this.btnRemoveDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveDoc.Image = Properties.Resources.WordDoc_Remove_24x24;
            this.btnRemoveDoc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveDoc.Location = new System.Drawing.Point(652, 247);
            this.btnRemoveDoc.Name = "btnRemoveDoc";
            this.btnRemoveDoc.Size = new System.Drawing.Size(32, 32);
            this.btnRemoveDoc.TabIndex = 11;
            this.btnRemoveDoc.UseVisualStyleBackColor = true;
            this.btnRemoveDoc.Click += new System.EventHandler(this.btnRemoveDoc_Click);
            // 
            // btnInsertDoc
            // 
            this.btnInsertDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertDoc.Image = Properties.Resources.WordDoc_Add_24x24;
            this.btnInsertDoc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnInsertDoc.Location = new System.Drawing.Point(652, 209);
            this.btnInsertDoc.Name = "btnInsertDoc";
            this.btnInsertDoc.Size = new System.Drawing.Size(32, 32);
            this.btnInsertDoc.TabIndex = 10;
            this.btnInsertDoc.UseVisualStyleBackColor = true;
            this.btnInsertDoc.Click += new System.EventHandler(this.btnInsertDoc_Click);
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.AllowDrop = true;
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(690, 209); 
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(479, 427);
            this.listView1.TabIndex = 13;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 183;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Creation date";
            this.columnHeader3.Width = 131;
            // 
            // btnDocMoveDown
            // 
            this.btnDocMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocMoveDown.Image = Properties.Resources.WordDoc_StackDn_24x24;
            this.btnDocMoveDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDocMoveDown.Location = new System.Drawing.Point(1175, 247);
            this.btnDocMoveDown.Name = "btnDocMoveDown";
            this.btnDocMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnDocMoveDown.TabIndex = 15;
            this.btnDocMoveDown.UseVisualStyleBackColor = true;
            this.btnDocMoveDown.Click += new System.EventHandler(this.btnDocMoveDown_Click);
            // 
            // btnDocMoveUp
            // 
            this.btnDocMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocMoveUp.Image = Properties.Resources.WordDoc_StackUp_24x24;
            this.btnDocMoveUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDocMoveUp.Location = new System.Drawing.Point(1175, 209);
            this.btnDocMoveUp.Name = "btnDocMoveUp";
            this.btnDocMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnDocMoveUp.TabIndex = 14;
            this.btnDocMoveUp.UseVisualStyleBackColor = true;
            this.btnDocMoveUp.Click += new System.EventHandler(this.btnDocMoveUp_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Available  documents:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(687, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Selected documents used for final report:";
            // 
            // btnOpenDialog
            // 
            this.btnOpenDialog.Image = Properties.Resources.Open16x16;
            this.btnOpenDialog.Location = new System.Drawing.Point(478, 3);
            this.btnOpenDialog.Name = "btnOpenDialog";
            this.btnOpenDialog.Size = new System.Drawing.Size(22, 22); 
            this.btnOpenDialog.TabIndex = 2;
            this.btnOpenDialog.UseVisualStyleBackColor = true;
            this.btnOpenDialog.Click += new System.EventHandler(this.btnOpenDialog_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "&Master document:";
            // 
            // txtMasterDocument
            // 
            this.txtMasterDocument.Location = new System.Drawing.Point(98, 5);
            this.txtMasterDocument.Name = "txtMasterDocument";
            this.txtMasterDocument.Size = new System.Drawing.Size(375, 20);
            this.txtMasterDocument.TabIndex = 1;
            // 
            // btnGenerateWordDocument
            // 
            this.btnGenerateWordDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateWordDocument.Location = new System.Drawing.Point(691, 665);
            this.btnGenerateWordDocument.Name = "btnGenerateWordDocument";
            this.btnGenerateWordDocument.Size = new System.Drawing.Size(187, 23);
            this.btnGenerateWordDocument.TabIndex = 16;
            this.btnGenerateWordDocument.Text = "&Generate final report";
            this.btnGenerateWordDocument.UseVisualStyleBackColor = true;
            this.btnGenerateWordDocument.Click += new System.EventHandler(this.btnGenerateWordDocument_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Word Document (*.docx;*.doc;*.docm;*.dotx;*.dot;*.dotm)|*.docx;*.doc;*.docm;*.dotx;*.dot;*.dotm|All files (*.*)|*.*";
            this.openFileDialog1.Title = "Select Master Document";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "docx";
            this.saveFileDialog1.Filter = "Word Document (*.docx;*.doc;*.docm;*.dotx;*.dot;*.dotm)|*.docx;*.doc;*.docm;*.dotx;*.dot;*.dotm|All files (*.*)|*.*";
            // 
            // chkUnlinked
            // 
            this.chkUnlinked.AutoSize = true;
            this.chkUnlinked.Checked = true;
            this.chkUnlinked.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnlinked.Location = new System.Drawing.Point(98, 75);
            this.chkUnlinked.Name = "chkUnlinked";
            this.chkUnlinked.Size = new System.Drawing.Size(150, 17);
            this.chkUnlinked.TabIndex = 6;
            this.chkUnlinked.Text = "&Create unlinked document";
            this.chkUnlinked.UseVisualStyleBackColor = true;
            // 
            // chkViewInWord
            // 
            this.chkViewInWord.AutoSize = true;
            this.chkViewInWord.Location = new System.Drawing.Point(98, 97);
            this.chkViewInWord.Name = "chkViewInWord";
            this.chkViewInWord.Size = new System.Drawing.Size(195, 17);
            this.chkViewInWord.TabIndex = 7;
            this.chkViewInWord.Text = "&View generated report after creation";
            this.chkViewInWord.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewToolStripMenuItem,
            this.openInWordToolStripMenuItem, 
            this.openContainingFolderToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deselectToolStripMenuItem,
            this.toolStripMenuItem1,
            this.propertiesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(202, 126);
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.previewToolStripMenuItem.Text = "&Preview";
            this.previewToolStripMenuItem.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
            // 
            // openInWordToolStripMenuItem
            // 
            this.openInWordToolStripMenuItem.Name = "openInWordToolStripMenuItem";
            this.openInWordToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.openInWordToolStripMenuItem.Text = "Open in &Word";
            this.openInWordToolStripMenuItem.Click += new System.EventHandler(this.openInWordToolStripMenuItem_Click);
            // 
            // openContainingFolderToolStripMenuItem
            // 
            this.openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
            this.openContainingFolderToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.openContainingFolderToolStripMenuItem.Text = "&Open Containing Folder";
            this.openContainingFolderToolStripMenuItem.Click += new System.EventHandler(this.openContainingFolderToolStripMenuItem_Click);

            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(198, 6);
            // 
            // deselectToolStripMenuItem
            // 
            this.deselectToolStripMenuItem.Name = "deselectToolStripMenuItem";
            this.deselectToolStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.deselectToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.deselectToolStripMenuItem.Text = "&Deselect";
            this.deselectToolStripMenuItem.Click += new System.EventHandler(this.deselectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(198, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.propertiesToolStripMenuItem.Text = "P&roperties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click); 
            // 
            // radioWordFormat
            // 
            this.radioWordFormat.AutoSize = true;
            this.radioWordFormat.Checked = true;
            this.radioWordFormat.Location = new System.Drawing.Point(177, 41);
            this.radioWordFormat.Name = "radioWordFormat";
            this.radioWordFormat.Size = new System.Drawing.Size(51, 17);
            this.radioWordFormat.TabIndex = 4;
            this.radioWordFormat.TabStop = true;
            this.radioWordFormat.Text = "&Word";
            this.radioWordFormat.UseVisualStyleBackColor = true;
            this.radioWordFormat.CheckedChanged += new System.EventHandler(this.radioWordFormat_CheckedChanged);
            // 
            // radioPDFFormat
            // 
            this.radioPDFFormat.AutoSize = true;
            this.radioPDFFormat.Location = new System.Drawing.Point(234, 41);
            this.radioPDFFormat.Name = "radioPDFFormat";
            this.radioPDFFormat.Size = new System.Drawing.Size(46, 17);
            this.radioPDFFormat.TabIndex = 5;
            this.radioPDFFormat.Text = "&PDF";
            this.radioPDFFormat.UseVisualStyleBackColor = true;
            this.radioPDFFormat.CheckedChanged += new System.EventHandler(this.radioPDFFormat_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "&Output format:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(3, 153);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(643, 539);
            this.tabControl1.TabIndex = 17;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnSelectFolder);
            this.tabPage1.Controls.Add(this.txtSelectedFolder);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(635, 513);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Folder Selection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFolder.Location = new System.Drawing.Point(562, 29);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(35, 23);
            this.btnSelectFolder.TabIndex = 2;
            this.btnSelectFolder.Text = "...";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // txtSelectedFolder
            // 
            this.txtSelectedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectedFolder.Location = new System.Drawing.Point(105, 31);
            this.txtSelectedFolder.Name = "txtSelectedFolder";
            this.txtSelectedFolder.Size = new System.Drawing.Size(451, 20);
            this.txtSelectedFolder.TabIndex = 1;
            this.txtSelectedFolder.Leave += new System.EventHandler(this.txtSelectedFolder_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "&Selected folder:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.WordBrowser1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(635, 513);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Individual File Selection";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnOpenFolderLastCreatedDocument
            // 
            this.btnOpenFolderLastCreatedDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolderLastCreatedDocument.Location = new System.Drawing.Point(982, 665);
            this.btnOpenFolderLastCreatedDocument.Name = "btnOpenFolderLastCreatedDocument";
            this.btnOpenFolderLastCreatedDocument.Size = new System.Drawing.Size(187, 23);
            this.btnOpenFolderLastCreatedDocument.TabIndex = 18;
            this.btnOpenFolderLastCreatedDocument.Text = "Open &folder last created document";
            this.btnOpenFolderLastCreatedDocument.UseVisualStyleBackColor = true;
            this.btnOpenFolderLastCreatedDocument.Click += new System.EventHandler(this.btnOpenFolderLastCreatedDocument_Click);
            // 
            // WordBrowser1
            // 
            this.WordBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WordBrowser1.DocPath = "";
            this.WordBrowser1.ExtensionFilter = "*.docx; *.doc; *.docm; *.dotx; *.bmp; *.jpg; *.png; *.rtf";
            this.WordBrowser1.Location = new System.Drawing.Point(6, 34);
            this.WordBrowser1.Name = "WordBrowser1";
            this.WordBrowser1.PropertyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("WordBrowser1.PropertyColumns")));
            this.WordBrowser1.PropertyList = ((System.Collections.Generic.List<string>)(resources.GetObject("WordBrowser1.PropertyList")));
            this.WordBrowser1.ShowExtraPropertyColumns = false;
            this.WordBrowser1.Size = new System.Drawing.Size(616, 469);
            this.WordBrowser1.TabIndex = 9;
            this.WordBrowser1.OnInsertSelectedDocumentsRequest += new System.EventHandler(this.WordBrowser1_OnInsertSelectedDocumentsRequest);
            this.WordBrowser1.FilesChanged += new Perception.ZENLELIX.WordOrganizer.WordBrowser.FilesChangedEventHandler(this.WordBrowser1_FilesChanged);
            // 
            // WordDocumentSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenFolderLastCreatedDocument);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnInsertDoc);
            this.Controls.Add(this.btnRemoveDoc);
            this.Controls.Add(this.chkViewInWord);
            this.Controls.Add(this.chkUnlinked);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radioPDFFormat);
            this.Controls.Add(this.radioWordFormat);
            this.Controls.Add(this.btnGenerateWordDocument);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOpenDialog);
            this.Controls.Add(this.txtMasterDocument);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDocMoveDown);
            this.Controls.Add(this.btnDocMoveUp);
            this.Name = "WordDocumentSelector";
            this.Size = new System.Drawing.Size(1233, 695);
            this.Resize += new System.EventHandler(this.WordDocumentSelector_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }


}
