/*
 * Lists every ITable the program's component manager reports, by user name and followed by a
 * create-new entry, and sends the chosen table to its TableWizard for configuration. The
 * constructor fills the combo box, except at design time. Clicking the button takes one of two
 * paths. It either creates a new user sheet with a table under the wizard's parent sheet, or it
 * finds the named existing table and passes its sheet to ToggleTabVisibility. The table is then
 * refused if it is locked or read-only; otherwise it is passed to ParentWizardForm.CreateTable.
 * After a new table is made, the list is rebuilt and the new table is reselected. ParentWizardForm
 * must be set before a new table can be created, since that path uses it without a null check.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Perception.Common;
using Perception.Components;
using Perception.Sheets;
using Perception.Sheets.Standard;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Table selection window for the user.
    /// </summary>
    public class TableSelection : UserControl
    {
        /// <summary>
        /// Parent Form
        /// </summary>
        public TableWizard ParentWizardForm;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds table user names as plain strings, with the create-new resource string always
        /// appended last. The designer's initial entry is cleared on the first fill.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxUserTables;
        private System.Windows.Forms.Button btnConfigurateTable;
        private System.Windows.Forms.Label label2;

        ///<summary>
        ///</summary>
        public TableSelection()
        {
            this.InitializeComponent();
            // base.DesignMode is still false inside a constructor because no site exists yet. The
            // property below therefore also asks LicenseManager, which stops the designer from
            // querying ProgramProvider.Program.
            if (!DesignMode)
            {
                GetAvailableUsertables();
            }
        }

        /// <summary>
        /// Gets a value indicating whether we are in design mode.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                if (base.DesignMode)
                {
                    return true;
                }
                // UsageMode is Designtime while a designer creates the control, which covers the
                // constructor case that base.DesignMode misses.
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }

        #region Helper methods
        /// <summary>
        /// Get all existing Usertables and fill our Combobox
        /// </summary>
        private void GetAvailableUsertables()
        {
            // Store old text if any
            string sOldText = string.Empty;
            // The selection is remembered by its text so it can be found again after the refill.
            // On the first call nothing is selected, so sOldText stays empty and index 0 is
            // chosen.
            if (this.cbxUserTables.SelectedItem != null)
            {
                sOldText = (string)this.cbxUserTables.SelectedItem;
            }
            this.cbxUserTables.Items.Clear();
            ReadOnlyCollection<ITable> tables = null;
            tables = ProgramProvider.Program.ComponentManager.GetAllOfType<ITable>();
            // Returning here leaves the box completely empty, without even the create-new entry.
            if (tables == null)
            {
                return;
            }
            foreach (ITable table in tables)
            {
                // Only user names are stored, so tables that share a user name cannot be told
                // apart; GetTable later returns the first match.
                this.cbxUserTables.Items.Add(table.UserName);
            }
            // Now add a -Create New User Table- Entry
            if (this.cbxUserTables.Items.Count != 0)
            {
                this.cbxUserTables.Enabled = true;

                if (String.IsNullOrEmpty(sOldText))
                {
                    this.cbxUserTables.SelectedIndex = 0; // select 1. entry
                }
                else
                {
                    for (int i = 0; i < this.cbxUserTables.Items.Count; ++i)
                    {
                        if (this.cbxUserTables.Items[i].ToString() == sOldText)
                        {
                            this.cbxUserTables.SelectedIndex = i;
                            break;
                        }
                    }
                    // If the remembered name is no longer among the tables, for example because
                    // that table was removed, the first table is selected instead.
                    if (this.cbxUserTables.SelectedIndex < 0)
                    {
                        this.cbxUserTables.SelectedIndex = 0;
                    }
                }
            }
            // Appending after the tables keeps index 0 a real table whenever one exists. With no
            // tables this is the only item, and the check below selects it.
            this.cbxUserTables.Items.Add(Resources.IDS_CREATE_NEW_TABLE);
            if (this.cbxUserTables.SelectedIndex < 0)
            {
                this.cbxUserTables.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Return the Table that belongs to the given DisplayName
        /// </summary>
        /// <param name="cDisplayName">Username</param>
        /// <returns>Table</returns>
        private Table GetTable(string cDisplayName)
        {
            ReadOnlyCollection<ITable> tables = null;
            // Returns the first table whose UserName equals the given name exactly. A match that
            // is an ITable but not a Table gives null from the as cast.
            tables = ProgramProvider.Program.ComponentManager.GetAllOfType<ITable>();
            if (tables == null)
            {
                return null;
            }

            foreach (ITable table in tables)
            {
                if (table.UserName == cDisplayName)
                {
                    return table as Table;
                }
            }
            return null;
        }
        /// <summary>
        /// Return the Sheet on which the Table resides.
        /// </summary>
        /// <param name="aTable">Table to check</param>
        /// <returns>Sheet of the parent</returns>
        private ISheet GetSheet(Table aTable)
        {
            // Walks up the WinForms parent chain until a control that implements ISheet is found.
            // A table that is not placed on any sheet gives null.
            for (Control myParentControl = aTable.Parent; myParentControl != null; myParentControl = myParentControl.Parent)
            {
                if (myParentControl is ISheet)
                {
                    return myParentControl as ISheet;
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Configurate the selected table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigurateTable_Click(object sender, System.EventArgs e)
        {
            // Set only when a new table was created, so that the list is rebuilt afterwards to
            // include it.
            bool bRecalculateTableList = false;
            Table myTable = null;
            IProgram program = ProgramProvider.Program;

            // The path is chosen by comparing the displayed text with the create-new resource
            // string.
            if (this.cbxUserTables.SelectedItem.ToString() == Resources.IDS_CREATE_NEW_TABLE)
            {
                if (program != null)
                {
                    UserSheet newUserSheet = new UserSheet();
                    // The sheet is registered with the manager first, then initialized with the
                    // program, given a unique name and moved under the wizard's parent sheet.
                    program.SheetManager.Add(newUserSheet);
                    // Name and initialize
                    newUserSheet.Initialize(program);
                    newUserSheet.UserName = program.SheetManager.CreateUniqueName(Resources.IDS_HARMONIC_RESULTS_SHEET_NAME);
                    ISheet parentSheet = this.ParentWizardForm.ParentSheet;
                    program.Workbench.MoveSheetToParent(newUserSheet, parentSheet);

                    // The new table is looked up again by its unique user name to get it as a
                    // concrete Table, which the checks below and CreateTable work with.
                    ITable userTable = newUserSheet.AddComponent<ITable>();
                    if (userTable != null)
                    {
                        userTable.UserName = program.ComponentManager.CreateUniqueName(Resources.IDS_HARMONIC_RESULTS_TABLE_NAME);
                        myTable = GetTable(userTable.UserName);
                        if (myTable != null)
                        {
                            bRecalculateTableList = true;
                        }
                    }
                }
            }
            else
            {
                myTable = GetTable(this.cbxUserTables.SelectedItem.ToString());
                if (program != null && myTable != null)
                {
                    // ToggleTabVisibility is only called when the table's parent chain contains a
                    // sheet.
                    ISheet mySheet = GetSheet(myTable);
                    if (mySheet != null)
                    {
                        program.Workbench.ToggleTabVisibility(mySheet, true);
                    }
                }

                // Only a table named exactly "Coefficients Table" gets this marker string as its
                // Tag.
                if (myTable != null && myTable.UserName == "Coefficients Table")
                {
                    myTable.Tag = "Configured by Wizard";
                }
            }
            if (myTable != null)
            {
                // A locked or read-only table is reported by name and nothing is generated. A
                // sheet and table created above in this call remain in place.
                if (myTable.TableLocked)
                {
                    PerceptionMessageBox.Show(this, String.Format(Resources.IDS_ERR_CONF_LOCKED_TABLE, myTable.UserName),
                                              Resources.IDS_USERNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (myTable.Restrictions == RestrictionsType.ReadOnly)
                {
                    PerceptionMessageBox.Show(this, String.Format(Resources.IDS_ERR_CONF_READONLY_TABLE, myTable.UserName),
                                              Resources.IDS_USERNAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (this.ParentWizardForm != null)
                {
                    this.ParentWizardForm.CreateTable(myTable);
                    if (bRecalculateTableList)
                    {
                        // The refill looks for the create-new text only among the tables, so it
                        // falls back to index 0. The loop below then selects the newly created
                        // table by name.
                        GetAvailableUsertables();
                        for (int i = 0; i < this.cbxUserTables.Items.Count; ++i)
                        {
                            if (this.cbxUserTables.Items[i].ToString() == myTable.UserName)
                            {
                                this.cbxUserTables.SelectedIndex = i;
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer's component container; the base class
            // handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbxUserTables = new System.Windows.Forms.ComboBox();
            this.btnConfigurateTable = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Table:";
            // 
            // cbxUserTables
            // 
            this.cbxUserTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserTables.FormattingEnabled = true;
            this.cbxUserTables.Items.AddRange(new object[] {
            "-New table-"});
            this.cbxUserTables.Location = new System.Drawing.Point(61, 22);
            this.cbxUserTables.Name = "cbxUserTables";
            this.cbxUserTables.Size = new System.Drawing.Size(207, 21);
            this.cbxUserTables.TabIndex = 1;
            // 
            // btnConfigurateTable
            // 
            this.btnConfigurateTable.Location = new System.Drawing.Point(61, 147);
            this.btnConfigurateTable.Name = "btnConfigurateTable";
            this.btnConfigurateTable.Size = new System.Drawing.Size(207, 21);
            this.btnConfigurateTable.TabIndex = 2;
            this.btnConfigurateTable.Text = "Configure table";
            this.btnConfigurateTable.UseVisualStyleBackColor = true;
            this.btnConfigurateTable.Click += new System.EventHandler(this.btnConfigurateTable_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(61, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(207, 58);
            this.label2.TabIndex = 3;
            this.label2.Text = "When the table selection is OK click at the \'Configure table\' button to configur" +
    "e the selected table by this wizard.";
            // 
            // TableSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnConfigurateTable);
            this.Controls.Add(this.cbxUserTables);
            this.Controls.Add(this.label1);
            this.Name = "TableSelection";
            this.Size = new System.Drawing.Size(311, 198);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
