/*
 * Lets the user lay out a table whose grid row 0 holds header cells and whose later rows hold data
 * cells, where a cell's text may carry a log field in braces. InitDialog lists the fields read
 * from a log file, copies the caller's setup and shows it through ShowLogTableSetup.
 * SaveLogTableSetup turns the grid back into a new LogTableSetup; the menu commands that add,
 * delete or clear call it after each change, and Save and Load call it before their file dialogs.
 * Fields dragged from the list box are merged into a cell's text by LogFileHelper. m_bBusy keeps
 * the row and column up-downs from resizing the grid while code sets them.
 */
using Perception.ZENLELIX.LogFile2Table.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static System.Windows.Forms.ListBox;

namespace Perception.ZENLELIX.LogFile2Table
{
  /// <summary>
  /// The log file properties form.
  /// </summary>
  public partial class LogFileTableProperties : Form
  {
    /// <summary>
    /// Bounds kept in static fields, so they carry over to the next instance of this form; -1 means
    /// SaveLocation has not run yet.
    /// </summary>
    private static int m_Top = -1;
    private static int m_Left = -1;
    private static int m_Width = -1;
    private static int m_Height = -1;

    /// <summary>
    /// The setup is created here so the LogTableSetup property never returns null before InitDialog
    /// runs.
    /// </summary>
    public LogFileTableProperties()
    {
      InitializeComponent();
      m_LogTableSetup = new LogTableSetup();
    }

    /// <summary>
    /// The setter swaps the object without redrawing the grid, and grid edits reach the object only
    /// when SaveLogTableSetup replaces it with a new one.
    /// </summary>
    public LogTableSetup LogTableSetup
    {
      get
      {
        return m_LogTableSetup;
      }
      set
      {
        m_LogTableSetup = value;
      }
    }

    #region Private Members
    private LogTableSetup m_LogTableSetup;

    /// <summary>
    /// Seeds the font dialog when the current cell has no font of its own.
    /// </summary>
    private Font m_DefaultCellFont = SystemFonts.DialogFont;

    public Font DefaultCellFont
    {
      get
      {
        return m_DefaultCellFont;
      }
      set
      {
        m_DefaultCellFont = value;
      }
    }

    /// <summary>
    /// Raw field names from the log file; the list box shows LogFieldName of each, while
    /// LogFieldSetup is given this raw array.
    /// </summary>
    private string[] m_aFieldNames;
    /// <summary>
    /// Set while code writes the up-downs or refills the grid, so nupRows_ValueChanged,
    /// nupColumns_ValueChanged and UpdateNups return at once.
    /// </summary>
    private bool m_bBusy;
    /// <summary>
    /// Stored even when the file is missing, because SetDefaultSetup builds its default from it.
    /// </summary>
    private string m_cLogFileName;
    /// <summary>
    /// Last layout file path, offered as the starting name in both the save and the open dialog.
    /// </summary>
    private string m_LogLayoutFileName = "";
    #endregion

    /// <summary>
    /// Call this function first.
    /// </summary>
    public void InitDialog(string aFileName, LogTableSetup aLogTableSetup)
    {
      // A missing file makes the method return before the list, the grid or the setup change.
      m_cLogFileName = aFileName;
      if (!System.IO.File.Exists(aFileName)) //check if actually file
        return;

      listboxAvailableFields.Items.Clear();
      int nNestingLevel;

      // The list is filled only when the fields could be read.
      if (LogFileHelper.ReadAvailableLogFields(aFileName, out m_aFieldNames, out nNestingLevel))
      {
        for (int i = 0; i < m_aFieldNames.Length; i++)
          listboxAvailableFields.Items.Add(LogFileHelper.LogFieldName(m_aFieldNames[i]));
      }

      // Add nessary rows
      dataGridView1.RowCount = 2;

      // The dialog edits a copy, so Cancel leaves the caller's setup untouched.
      var xmlScratch = new System.Xml.XmlDocument();
      // Copies the caller's setup by writing it into a detached XML element and loading that
      // element into a new instance; aLogTableSetup is dereferenced, so it must not be null.
      var nodeScratch = xmlScratch.CreateElement("LogTableSetup");
      aLogTableSetup.SaveToXml(xmlScratch, nodeScratch);
      m_LogTableSetup = new LogTableSetup();
      m_LogTableSetup.LoadFromXml(nodeScratch);
      ShowLogTableSetup();
    }

    /// <summary>
    /// Pairs with RestoreLocation, which applies these bounds to a later instance of the form.
    /// </summary>
    public void SaveLocation()
    {
      m_Top = this.Top;
      m_Left = this.Left;
      m_Width = this.Width;
      m_Height = this.Height;
    }

    public void RestoreLocation()
    {
      // A width below 1 means no bounds were saved, since every field starts at -1.
      if (m_Width < 1)
        return;
      this.Top = m_Top;
      this.Left = m_Left;
      this.Width = m_Width;
      this.Height = m_Height;
    }

    /// <summary>
    /// Fills the grid from m_LogTableSetup: grid row 0 shows Headers and grid row i+1 shows
    /// Rows[i], so 3 setup rows give 4 grid rows with nupRows at 3.
    /// </summary>
    private void ShowLogTableSetup()
    {
      try
      {
        // Set inside try so that the finally block clears it on every early return.
        m_bBusy = true;

        if (m_LogTableSetup == null)
          return;

        // Show rows
        if (m_LogTableSetup.Rows != null)
        {
          dataGridView1.RowCount = m_LogTableSetup.Rows.Count + 1;
          // nupRows has a minimum of 1, so a setup with no rows shows 1 while the grid holds only
          // the header row.
          if (m_LogTableSetup.Rows.Count > 0)
            nupRows.Value = m_LogTableSetup.Rows.Count;
          else
            nupRows.Value = 1;
        }
        else
        {
          // Without Rows the grid collapses to one column and one row and no headers are shown.
          dataGridView1.ColumnCount = 1;
          nupColumns.Value = 1;
          dataGridView1.RowCount = 1;
          nupRows.Value = 1;
          return;
        }

        // show columns
        if (m_LogTableSetup.Headers != null)
        {
          // The column count follows the header count; an empty header list shows 1 in nupColumns.
          dataGridView1.ColumnCount = m_LogTableSetup.Headers.Count;
          if (m_LogTableSetup.Headers.Count > 0)
            nupColumns.Value = m_LogTableSetup.Headers.Count;
          else
            nupColumns.Value = 1;
        }
        else
        {
          dataGridView1.ColumnCount = 1;
          nupColumns.Value = 1;
          return;
        }

        // Headers
        for (int c = 0; c < dataGridView1.ColumnCount; c++)
        {
          // A saved width is applied only to columns that have one; the rest keep their current
          // width.
          if (m_LogTableSetup.ColumnsWidths.Count > c)
            dataGridView1.Columns[c].Width = m_LogTableSetup.ColumnsWidths[c];

          dataGridView1.Rows[0].Cells[c].Value = m_LogTableSetup.Headers[c].FixedText;

          // The font is copied into a new Font; a header with no font clears any font left on the
          // cell by an earlier display.
          if (m_LogTableSetup.Headers[c].Font != null)
            dataGridView1.Rows[0].Cells[c].Style.Font = new Font(m_LogTableSetup.Headers[c].Font, m_LogTableSetup.Headers[c].Font.Style);
          else
            if (dataGridView1.Rows[0].Cells[c].Style.Font != null)
            dataGridView1.Rows[0].Cells[c].Style.Font = null;
        }

        // Each row's own cell count is used, so it must not exceed the column count set from the
        // headers.
        for (int i = 0; i < m_LogTableSetup.Rows.Count; i++)
        {
          for (int a = 0; a < m_LogTableSetup.Rows[i].Cells.Count; a++)
          {
            dataGridView1.Rows[i + 1].Cells[a].Value = m_LogTableSetup.Rows[i].Cells[a].FixedText;

            if (m_LogTableSetup.Rows[i].Cells[a].Font != null)
              dataGridView1.Rows[i + 1].Cells[a].Style.Font = new Font(m_LogTableSetup.Rows[i].Cells[a].Font, m_LogTableSetup.Rows[i].Cells[a].Font.Style);
            else
              if (dataGridView1.Rows[i + 1].Cells[a].Style.Font != null)
              dataGridView1.Rows[i + 1].Cells[a].Style.Font = null;
          }
        }
      }

      finally
      {
        m_bBusy = false;
      }
    }

    private void btnDefaultSetup_Click(object sender, EventArgs e)
    {
      SetDefaultSetup();
    }

    /// <summary>
    /// Rebuilds the existing setup object from the stored log file name, then redraws the grid from
    /// it.
    /// </summary>
    internal void SetDefaultSetup()
    {
      m_LogTableSetup.CreateDefaultSetup(m_cLogFileName);
      ShowLogTableSetup();
    }

    /// <summary>
    /// Growing appends columns numbered by their 1-based position; 6 columns set to 8 add "7" and
    /// "8". Shrinking removes the last column and then sets ColumnCount, which trims the rest from
    /// the end: going from 6 to 4 removes column 6, then column 5.
    /// </summary>
    private void nupColumns_ValueChanged(object sender, EventArgs e)
    {
      if (m_bBusy)
        return;
      if (nupColumns.Value > dataGridView1.Columns.Count)
      {
        //Calculate extra columns.
        var nExtraColumns = (int)nupColumns.Value - dataGridView1.Columns.Count;
        var nCurAmountOfColumns = dataGridView1.Columns.Count;

        for (var i = 0; i < nExtraColumns; i++)
        {
          var tNewColumn = new DataGridViewTextBoxColumn();        //Create a new textboxcolumn..

          //Set columncount and headertext
          nCurAmountOfColumns++;
          tNewColumn.HeaderText = nCurAmountOfColumns.ToString();
          tNewColumn.Name = "Column" + nCurAmountOfColumns.ToString();

          dataGridView1.Columns.Add(tNewColumn);                   //Add the column
        }
      }
      else
      {
        if (nupColumns.Value < dataGridView1.Columns.Count)
        {
          dataGridView1.Columns.Remove(dataGridView1.Columns[dataGridView1.Columns.Count - 1]);
          dataGridView1.ColumnCount = (int)nupColumns.Value;
        }
      }
    }

    /// <summary>
    /// One grid row more than the up-down value, for the header row: a value of 3 gives 4 grid
    /// rows.
    /// </summary>
    private void nupRows_ValueChanged(object sender, EventArgs e)
    {
      if (m_bBusy)
        return;
      dataGridView1.RowCount = (int)nupRows.Value + 1;
    }

    /// <summary>
    /// Header cells in row 0 are given a fixed background colour each time they are formatted.
    /// </summary>
    private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex == 0)
        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.FromArgb(0xC2, 0xEB, 0xD3);
    }

    /// <summary>
    /// IndexFromPoint gives -1 when the press is not on an item, so only a press on an item starts
    /// a copy drag carrying its displayed name under the custom data format.
    /// </summary>
    private void listboxAvailableFields_MouseDown(object sender, MouseEventArgs e)
    {
      int index = listboxAvailableFields.IndexFromPoint(e.X, e.Y);
      if (index >= 0 && index < listboxAvailableFields.Items.Count)
      {
        string fieldName = listboxAvailableFields.Items[index].ToString();

        listboxAvailableFields.DoDragDrop(new
              DataObject(@"Perception.LogFileField", fieldName), DragDropEffects.Copy);
      }
    }

    /// <summary>
    /// Only drags that carry the custom field format are accepted; any other drag keeps its default
    /// effect.
    /// </summary>
    private void dataGridView1_DragEnter(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(@"Perception.LogFileField"))
        e.Effect = DragDropEffects.Copy;
    }

    /// <summary>
    /// The drop point arrives in screen coordinates and is turned into grid coordinates for the hit
    /// test; only a drop on a cell changes anything. The cell's text, empty when its value is null,
    /// is passed by ref to AddOrReplaceFieldInText and the result is written back.
    /// </summary>
    private void dataGridView1_DragDrop(object sender, DragEventArgs e)
    {
      Point p = dataGridView1.PointToClient(new Point(e.X, e.Y));

      if (e.Data.GetDataPresent(@"Perception.LogFileField"))
      {
        var sVariable = e.Data.GetData(@"Perception.LogFileField");
        if (sVariable != null)
        {
          var htHitTest = dataGridView1.HitTest(p.X, p.Y);
          if (htHitTest.RowIndex >= 0)
          {
            if (htHitTest.RowIndex >= 0 && htHitTest.ColumnIndex >= 0)
            {
              var sString = sVariable.ToString();
              string cText;
              if (dataGridView1.Rows[htHitTest.RowIndex].Cells[htHitTest.ColumnIndex].Value == null)
                cText = string.Empty;
              else
                cText = dataGridView1.Rows[htHitTest.RowIndex].Cells[htHitTest.ColumnIndex].Value.ToString();
              LogFileHelper.AddOrReplaceFieldInText(ref cText, sString);
              dataGridView1.Rows[htHitTest.RowIndex].Cells[htHitTest.ColumnIndex].Value = cText;
            }
          }
        }
      }
    }

    /// <summary>
    /// Font and style items are shown only when cells are selected. Availability of the alignment
    /// submenu is computed, but Visible is then set to false, so it stays hidden each time the menu
    /// opens.
    /// </summary>
    private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      var bSelectedCell = dataGridView1.SelectedCells.Count > 0;
      miCellAlignmentLeft.Available = bSelectedCell;
      miCellAlignmentCenter.Available = bSelectedCell;
      miCellAlignmentRight.Available = bSelectedCell;
      miCellAlignment.Available = miCellAlignmentLeft.Available || miCellAlignmentCenter.Available ||
                                  miCellAlignmentRight.Available;
      miCellAlignment.Visible = false;
      miTextBold.Available = bSelectedCell;
      miTextItalic.Available = bSelectedCell;
      miTextUnderline.Available = bSelectedCell;
      miText.Available = miTextBold.Available || miTextItalic.Available || miTextUnderline.Available;
      // Reset to true each time so it reappears; when the current cell is in header row 0 it is
      // hidden, so no row is inserted above the headers.
      miAddRowBeforeSelectedCell.Available = true;
      miChooseFont.Available = bSelectedCell;

      if (dataGridView1.CurrentCell != null)
      {
        miAddRowBeforeSelectedCell.Available = (dataGridView1.CurrentCell.RowIndex != 0);
        if (dataGridView1.CurrentCell.Value == null)
          miAddLogField.Text = Resources.IDS_INSERT_LOG_FIELD;
        else
        {
          // Any "{" in the cell text counts as a field being present, and the item then reads as
          // field properties instead of insert.
          if (dataGridView1.CurrentCell.Value.ToString().Contains(@"{"))
            miAddLogField.Text = Resources.IDS_LOG_FIELD_PROPERTIES;
          else
            miAddLogField.Text = Resources.IDS_INSERT_LOG_FIELD;
        }
      }
    }

    /// <summary>
    /// Returns the font of the current selected cell. If no currentcell or Style is null, it will return null.
    /// </summary>
    private Font GetFontCurrentCell()
    {
      if (dataGridView1.CurrentCell == null) return null;
      if (dataGridView1.CurrentCell.Style == null) return null;
      return dataGridView1.CurrentCell.Style.Font;
    }

    /// <summary>
    /// The same Font object is assigned to every selected cell.
    /// </summary>
    private void SetFontSelectedCells(Font newFont)
    {
      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
        cell.Style.Font = newFont;
    }

    /// <summary>
    /// Choose font handling.
    /// </summary>
    private void miChooseFont_Click(object sender, EventArgs e)
    {
      // Show the font dialog.
      using (var fPopupChooseFont = new FontDialog())
      {
        // Seeds the dialog with the current cell's font or DefaultCellFont; any result other than
        // Cancel applies the chosen font to all selected cells.
        fPopupChooseFont.ShowEffects = false;

        // get the current cell's font and use it if none is specified
        var fCurrentCellFont = GetFontCurrentCell();
        if (fCurrentCellFont == null) fPopupChooseFont.Font = DefaultCellFont;
        else fPopupChooseFont.Font = fCurrentCellFont;

        if (fPopupChooseFont.ShowDialog(this) != DialogResult.Cancel)
          SetFontSelectedCells(fPopupChooseFont.Font);
      }
    }

    private void UpdateToolAndContextMenuStrip()
    {
      if (IsDisposed || Disposing || !IsHandleCreated)
        return;

      var fCurrentCell = dataGridView1.CurrentCell;
    }

    /// <summary>
    /// XOR toggles bold on the current cell's font, or the grid font if it has none, and gives the
    /// result to every selected cell, so they all take the current cell's face and size: Regular
    /// becomes Bold, and Bold|Italic becomes Italic.
    /// </summary>
    private void Bold_Click(object sender, EventArgs e)
    {
      var currentFont = GetFontCurrentCell();
      if (currentFont == null) currentFont = dataGridView1.Font;
      SetFontSelectedCells(new Font(currentFont, currentFont.Style ^ FontStyle.Bold));
      UpdateToolAndContextMenuStrip();
    }

    /// <summary>
    /// Same toggle as Bold_Click, applied to the italic flag.
    /// </summary>
    private void Italic_Click(object sender, EventArgs e)
    {
      var currentFont = GetFontCurrentCell();
      if (currentFont == null) currentFont = dataGridView1.Font;
      SetFontSelectedCells(new Font(currentFont, currentFont.Style ^ FontStyle.Italic));
      UpdateToolAndContextMenuStrip();
    }

    /// <summary>
    /// Same toggle as Bold_Click, applied to the underline flag.
    /// </summary>
    private void Underlined_Click(object sender, EventArgs e)
    {
      var currentFont = GetFontCurrentCell();
      if (currentFont == null) currentFont = dataGridView1.Font;
      SetFontSelectedCells(new Font(currentFont, currentFont.Style ^ FontStyle.Underline));
      UpdateToolAndContextMenuStrip();
    }

    private void LeftAlign_Click(object sender, EventArgs e)
    {
      var cell = dataGridView1.CurrentCell;
      UpdateToolAndContextMenuStrip();
    }

    private void CenterAlign_Click(object sender, EventArgs e)
    {
      var cell = dataGridView1.CurrentCell;
      UpdateToolAndContextMenuStrip();
    }

    private void RightAlign_Click(object sender, EventArgs e)
    {
      var cell = dataGridView1.CurrentCell;
      UpdateToolAndContextMenuStrip();
    }

    /// <summary>
    /// Right-clicking a cell outside the selection makes it the current cell, so the menu acts on
    /// it, while a click inside the selection keeps the selection. Right-clicking an unselected row
    /// header moves the current cell to that row, keeping the current column or using column 0, and
    /// selects the whole row.
    /// </summary>
    private void DataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && e.RowIndex > -1)
      {
        if (e.ColumnIndex > -1)
        {
          //cell clicked
          if (!dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
            dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
        }
        else if (e.ColumnIndex == -1)
        {
          if (!dataGridView1.Rows[e.RowIndex].Selected)
          {
            int nColumnToUseSelect = 0;
            if (dataGridView1.CurrentCell != null)
              nColumnToUseSelect = dataGridView1.CurrentCell.ColumnIndex;
            dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[nColumnToUseSelect];
            dataGridView1.Rows[e.RowIndex].Selected = true;
          }
        }
      }
    }

    /// <summary>
    /// The grid is first written to the setup so the file holds what is shown; cancelling the
    /// dialog still leaves the setup rebuilt from the grid.
    /// </summary>
    private void btnSaveSetup_Click(object sender, EventArgs e)
    {
      // update log table setup from table
      SaveLogTableSetup();

      var saveFileDlg = new SaveFileDialog();
      saveFileDlg.Filter = @"Log Layout File (*.pLLF)|*.pLLF|All Files (*.*)|*.*";
      saveFileDlg.FileName = m_LogLayoutFileName;
      if (saveFileDlg.ShowDialog(this) == DialogResult.OK)
      {
        m_LogLayoutFileName = saveFileDlg.FileName;
        m_LogTableSetup.SaveToXMLFile(m_LogLayoutFileName, "LogTableSetup");
      }
    }

    /// <summary>
    /// Disposes the old setup and builds a new one from the grid. Row 0 becomes Headers along with
    /// one width per column, and each later row becomes a RowSetup. Each cell with text gets
    /// LogField and Formatting parsed from that text and FixedText set to the whole text. A cell
    /// without a value keeps CellSetup defaults.
    /// </summary>
    internal void SaveLogTableSetup()
    {
      if (m_LogTableSetup != null)
      {
        m_LogTableSetup.Dispose();
        m_LogTableSetup = null;
      }

      m_LogTableSetup = new LogTableSetup();

      // A grid holding only the header row yields a setup with no headers, widths or rows, and
      // UpdateNups is not reached.
      if (dataGridView1.RowCount < 2)
        return;

      //Headers
      var row0 = dataGridView1.Rows[0];
      for (var c = 0; c < row0.Cells.Count; ++c)
      {
        var cell0 = row0.Cells[c];
        var headerSetup = new CellSetup();

        // Write font
        if (cell0.Style != null && cell0.Style.Font != null)
          headerSetup.Font = new Font(cell0.Style.Font, cell0.Style.Font.Style);

        if (cell0.Value != null)
        {
          headerSetup.LogField = LogFileHelper.GetLogFieldName(cell0.Value.ToString());
          headerSetup.Formatting = LogFileHelper.GetLogFieldFormatting(cell0.Value.ToString());
          headerSetup.FixedText = cell0.Value.ToString();
        }
        m_LogTableSetup.Headers.Add(headerSetup);
        m_LogTableSetup.ColumnsWidths.Add(dataGridView1.Columns[c].Width);
      }

      // Data rows
      for (var i = 1; i < dataGridView1.RowCount; ++i)
      {
        // Data rows start at grid row 1, since row 0 holds the headers.
        var row = dataGridView1.Rows[i];
        var rowSetup = new RowSetup();

        for (var c = 0; c < row.Cells.Count; ++c)
        {
          var cell = row.Cells[c];
          var cellSetup = new CellSetup();

          // Write font
          if (cell.Style != null && cell.Style.Font != null)
            cellSetup.Font = new Font(cell.Style.Font, cell.Style.Font.Style);

          if (cell.Value != null)
          {
            cellSetup.LogField = LogFileHelper.GetLogFieldName(cell.Value.ToString());
            cellSetup.Formatting = LogFileHelper.GetLogFieldFormatting(cell.Value.ToString());
            cellSetup.FixedText = cell.Value.ToString();
          }
          rowSetup.Cells.Add(cellSetup);
        }
        m_LogTableSetup.Rows.Add(rowSetup);
      }
      // Brings the up-downs in line with the grid size after rows or columns were added or
      // removed.
      UpdateNups();
    }


    /// <summary>
    /// The grid is written to the setup first; on OK the chosen file is loaded into that new object
    /// and shown, and on cancel the setup stays as rebuilt from the grid.
    /// </summary>
    private void btnLoadSetup_Click(object sender, EventArgs e)
    {
      // update log table setup from table
      SaveLogTableSetup();
      var openFileDlg = new OpenFileDialog();
      openFileDlg.Filter = @"Log Layout File (*.pLLF)|*.pLLF|All Files (*.*)|*.*";
      openFileDlg.FileName = m_LogLayoutFileName;
      if (openFileDlg.ShowDialog(this) == DialogResult.OK)
      {
        m_LogLayoutFileName = openFileDlg.FileName;
        m_LogTableSetup.LoadFromXmlFile(m_LogLayoutFileName, "LogTableSetup");
        ShowLogTableSetup();
      }
    }

    /// <summary>
    /// Opens LogFieldSetup with the raw field names and the current cell's text, and uses the
    /// default title only when that text is empty. The result is applied only if a current cell
    /// still exists; an output of "{}" empties the current cell.
    /// </summary>
    private void miAddLogField_Click(object sender, EventArgs e)
    {
      var fLogFieldSetup = new LogFieldSetup();
      var sText = "";
      if (dataGridView1.CurrentCell != null)
        if (dataGridView1.CurrentCell.Value != null)
          sText = dataGridView1.CurrentCell.Value.ToString();
      if (string.IsNullOrEmpty(sText))
        fLogFieldSetup.Text = "Insert Log Field";
      fLogFieldSetup.InitDialog(m_aFieldNames, sText);
      if (fLogFieldSetup.ShowDialog(this) == DialogResult.OK)
      {
        if (dataGridView1.CurrentCell != null)
        {
          if (fLogFieldSetup.OutputString != @"{}")
          {
            dataGridView1.CurrentCell.Value = fLogFieldSetup.OutputString;
            if (dataGridView1.SelectedCells.Count > 1 && fLogFieldSetup.OutputString.Contains("!Value,"))
            {
              var valuestring = fLogFieldSetup.OutputString;
              // With several cells selected, the part of the new text from "!Value," onward is
              // copied to the other selected cells. Each of them keeps its own text up to its own
              // "!Value," or, lacking that, up to its "}". Example: new "{A!Value,X}" gives
              // "!Value,X}", and another cell holding "{B}" becomes "{B!Value,X}". A marker at
              // position 0, or no marker at all, leaves that cell unchanged. New text without
              // "!Value," is not copied.
              var idx = valuestring.IndexOf("!Value,");
              var substr = valuestring.Substring(idx);

              for (var i = 0; i < dataGridView1.SelectedCells.Count; i++)
              {
                // The current cell is skipped because it already holds the full new text.
                if (dataGridView1.SelectedCells[i] != dataGridView1.CurrentCell)
                {
                  var sCellvalue = dataGridView1.SelectedCells[i].Value?.ToString();
                  if (!string.IsNullOrEmpty(sCellvalue))
                  {
                    idx = sCellvalue.IndexOf(@"!Value,");
                    if (idx > 0)
                      dataGridView1.SelectedCells[i].Value = sCellvalue.Remove(idx) + substr;
                    else
                    {
                      idx = sCellvalue.IndexOf("}");
                      if (idx > 0)
                        dataGridView1.SelectedCells[i].Value = sCellvalue.Remove(idx) + substr;
                    }
                  }
                }
              }
            }
          }
          else
            dataGridView1.CurrentCell.Value = "";
        }
      }
    }

    /// <summary>
    /// Only values are cleared, header row included; cell styles and fonts stay on the cells and
    /// are carried into the rebuilt setup.
    /// </summary>
    private void miClearUserTable_Click(object sender, EventArgs e)
    {
      for (int r = 0; r < dataGridView1.Rows.Count; r++)
      {
        for (int c = 0; c < dataGridView1.Rows[r].Cells.Count; c++)
          dataGridView1.Rows[r].Cells[c].Value = null;
      }
      SaveLogTableSetup();
    }

    private void miClearCells_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
        cell.Value = null;
      SaveLogTableSetup();
    }

    /// <summary>
    /// Every cell in each row that has a selected cell is cleared; a row with several selected
    /// cells is cleared again for each of them.
    /// </summary>
    private void miClearCurrentRow_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
      {
        var row = cell.RowIndex;
        for (int c = 0; c < dataGridView1.Rows[row].Cells.Count; c++)
          dataGridView1.Rows[row].Cells[c].Value = null;
      }
      SaveLogTableSetup();
    }

    /// <summary>
    /// Every row of each column that has a selected cell is cleared, the header row included.
    /// </summary>
    private void miClearCurrentColumn_Click(object sender, EventArgs e)
    {
      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
      {
        var col = cell.ColumnIndex;
        for (int r = 0; r < dataGridView1.Rows.Count; r++)
          dataGridView1.Rows[r].Cells[col].Value = null;
      }
      SaveLogTableSetup();
    }

    /// <summary>
    /// Distinct row indexes are collected, sorted and removed from the highest down, so no removal
    /// shifts a row still waiting to go: rows {1,3} remove 3, then 1.
    /// </summary>
    private void miDeleteCurrentRow_Click(object sender, EventArgs e)
    {
      var lstRows = new List<int>();

      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
      {
        var nRowIdx = cell.RowIndex;
        if (lstRows.FindIndex(nRow => nRow == nRowIdx) < 0)
          lstRows.Add(nRowIdx);
      }
      if (lstRows.Count < 1)
        return;

      var aRowsToDelete = lstRows.ToArray();
      Array.Sort(aRowsToDelete);

      for (var i = aRowsToDelete.Length - 1; i >= 0; i--)
        dataGridView1.Rows.RemoveAt(aRowsToDelete[i]);
      SaveLogTableSetup();
    }

    /// <summary>
    /// Same ordering as row deletion: distinct indexes removed from the highest down.
    /// </summary>
    private void miDeleteCurrentColumn_Click(object sender, EventArgs e)
    {
      var lstCols = new List<int>();

      foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
      {
        var nColl = cell.ColumnIndex;
        if (lstCols.FindIndex(nCol => nCol == nColl) < 0)
          lstCols.Add(nColl);
      }
      if (lstCols.Count < 1)
        return;

      var aColsToDelete = lstCols.ToArray();
      //sort it.
      Array.Sort(aColsToDelete);

      for (var i = aColsToDelete.Length - 1; i >= 0; i--)
        dataGridView1.Columns.RemoveAt(aColsToDelete[i]);
      SaveLogTableSetup();
    }

    /// <summary>
    /// Sets the up-downs from the grid under the busy flag so their handlers do not resize the grid
    /// back; the row count excludes the header row, and both values floor at 1 to respect the
    /// minimum.
    /// </summary>
    private void UpdateNups()
    {
      if (m_bBusy)
        return;

      try
      {
        m_bBusy = true;
        if (dataGridView1.Rows.Count > 1)
          nupRows.Value = dataGridView1.Rows.Count - 1;
        else
          nupRows.Value = 1;
        if (dataGridView1.Columns.Count > 0)
          nupColumns.Value = dataGridView1.Columns.Count;
        else
          nupColumns.Value = 1;
      }
      finally
      {
        m_bBusy = false;
      }

    }

    /// <summary>
    /// Inserts an empty row at the row of the first entry in SelectedCells, which pushes that row
    /// down by one.
    /// </summary>
    private void miAddRowBeforeSelectedCell_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedCells.Count < 1)
        return;
      var nFirstSelectedRow = dataGridView1.SelectedCells[0].RowIndex;

      var newRow = new DataGridViewRow();
      dataGridView1.Rows.Insert(nFirstSelectedRow, newRow);
      SaveLogTableSetup();
    }

    /// <summary>
    /// Inserts an empty row just below the row of the first entry in SelectedCells.
    /// </summary>
    private void miAddRowAfterSelectedCell_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedCells.Count < 1)
        return;
      var nFirstSelectedRow = dataGridView1.SelectedCells[0].RowIndex;

      var newRow = new DataGridViewRow();
      dataGridView1.Rows.Insert(nFirstSelectedRow + 1, newRow);
      SaveLogTableSetup();
    }


    /// <summary>
    /// The new column is built with a cell of the selected column as its template, taken from row 1
    /// instead of header row 0 when a data row exists, and is inserted at that index, which shifts
    /// the selected column right.
    /// </summary>
    private void miAddColumnBeforeSelectedCell_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedCells.Count < 1)
        return;
      var nFirstSelectedColumn = dataGridView1.SelectedCells[0].ColumnIndex;
      int nRow;
      if (dataGridView1.SelectedCells[0].RowIndex == 0 && dataGridView1.Rows.Count > 1)
        nRow = 1;
      else
        nRow = dataGridView1.SelectedCells[0].RowIndex;

      var newColumn = new DataGridViewColumn(dataGridView1.Rows[nRow].Cells[nFirstSelectedColumn]);

      dataGridView1.Columns.Insert(nFirstSelectedColumn, newColumn);
      SaveLogTableSetup();
    }

    /// <summary>
    /// Same template choice as inserting to the left, with the column inserted just right of the
    /// selected one.
    /// </summary>
    private void miAddColumnAfterSelectedCell_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedCells.Count < 1)
        return;
      var nFirstSelectedColumn = dataGridView1.SelectedCells[0].ColumnIndex;
      var nRow = dataGridView1.SelectedCells[0].RowIndex;
      if (nRow == 0 && dataGridView1.Rows.Count > 1)
        nRow = 1;
      var newColumn = new DataGridViewColumn(dataGridView1.Rows[nRow].Cells[nFirstSelectedColumn]);

      dataGridView1.Columns.Insert(nFirstSelectedColumn + 1, newColumn);
      SaveLogTableSetup();
    }

    /// <summary>
    /// The dialog starts at the width of the first selected cell's column, and OK sets that width
    /// on the column of every selected cell; the widths reach the setup at the next
    /// SaveLogTableSetup.
    /// </summary>
    private void setColumnwidthToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedCells.Count < 1)
        return;
      var dlgColumnWidth = new SetColumnWidth();
      dlgColumnWidth.nupColWidth.Value = dataGridView1.SelectedCells[0].OwningColumn.Width;
      if (dlgColumnWidth.ShowDialog(this) == DialogResult.OK)
      {
        for (var i = 0; i < dataGridView1.SelectedCells.Count; i++)
          dataGridView1.SelectedCells[i].OwningColumn.Width = (int)dlgColumnWidth.nupColWidth.Value;
      }
    }
  }
}
