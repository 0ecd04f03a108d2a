/*
 * Shows the functions from FunctionInfos.Instance whose names contain "STL", and for the one
 * picked in the combo box displays its signature, description and up to five parameter names and
 * descriptions. The constructor fills the combo box and selects the first entry, which raises
 * SelectedIndexChanged. That handler looks the name up again in FunctionInfos.Instance and fills
 * the labels. The same "STL" name filter drives the combo box, the clipboard export and the
 * text-file export, so all three list the same functions while the catalogue stays unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Perception.FormulaDatabase.Functions;

namespace Perception.Sheets.STLVerification
{
    public partial class STLFunctionInfoPage : BaseEntry
    {
        #region Windows Form Designer generate fields

		ComboBox cbxFunctions;
		Label label1;
		GroupBox groupBox1;
		Label lblFunctionSignature;
		Label label3;
		Label lblDescription;
		Label label2;
		/// <summary>
		/// Each lblParamN shows the name of parameter N and lblParamNDescr its description;
		/// ShowFunctionInfo fills these in pairs and hides the pairs a function does not use.
		/// </summary>
		Label lblParam1Descr;
		Label lblParam5;
		Label lblParam4;
		Label lblParam3;
		Label lblParam2;
		Label lblParam1;
		Label lblParam5Descr;
		Label lblParam4Descr;
		Label lblParam3Descr;
		Label lblParam2Descr;
        Button btnCopyToCliboard;

        #endregion

        #region Public methods and properties

        public STLFunctionInfoPage(STLSheet aParentSheet)
        {
            m_ParentSTLSheet = aParentSheet;
            InitializeComponent();

            FillComboBox();
            // Setting index 0 raises SelectedIndexChanged, so the first STL function is shown as
            // soon as the page opens; if no name matched, the list is empty and this assignment
            // throws ArgumentOutOfRangeException.
            cbxFunctions.SelectedIndex = 0;
        }
        #endregion

        #region Private mathods

        /// <summary>
        /// Fills the function combo box
        /// </summary>
        private void FillComboBox()
        {
            // Clearing first means a repeated fill does not duplicate entries.
            cbxFunctions.Items.Clear();
            foreach (IFunctionInfo aFunction in FunctionInfos.Instance)
            {
                string cName = aFunction.Name;

                // string.Contains compares ordinally and case-sensitively, so a name containing
                // only "stl" is not listed.
                if (cName.Contains("STL"))
                {
					cbxFunctions.Items.Add(cName);
				}
            }
        }


        /// <summary>
        /// Gets the function information.
        /// </summary>
        /// <param name="cName"></param>
        /// <returns></returns>
        private IFunctionInfo GetFunctionInfo(string cName)
        {
            // Linear search; the first function whose name matches exactly is returned, and null
            // when none matches.
            foreach (IFunctionInfo info in FunctionInfos.Instance)
            {
                if (cName == info.Name)
                    return info;
            }
            return null;
        }

        /// <summary>
        /// Shows the information of the function with the given name
        /// </summary>
        private void ShowFunctionInfo(string cName)
        {
            IFunctionInfo aInfo = GetFunctionInfo(cName);
            // On an unknown name only the description and signature are blanked; the parameter
            // labels are not touched here.
            if (null == aInfo)
            {
                lblDescription.Text = ""; ;
                lblFunctionSignature.Text = "";
                return;
            }
            lblDescription.Text = aInfo.Description;
            int nMinimumParamCount = aInfo.MinimumParameterCount;
            // The visible parameter rows come from the number of descriptions, while the signature
            // below comes from ParameterTypes.
            int nParamCount = aInfo.ParameterDescriptions.Length;

            string cOptional = "(Optional) ";

            // Build function signature
            string cParameters = "( ";
            // nCount is the 1-based position of the current parameter, so after the loop nCount -
            // 1 equals the number of types.
            int nCount = 1;
            foreach (DataSrcManager.PoolEntryType nTypeName in aInfo.ParameterTypes)
            {
                string cType = "";
                switch (nTypeName)
                {
                    case DataSrcManager.PoolEntryType.Stimuli:
                        cType = "Waveform";
                        break;
                    case DataSrcManager.PoolEntryType.Number:
                        cType = "Number";
                        break;
                    case DataSrcManager.PoolEntryType.String:
                        cType = "String";
                        break;
                    default:
                        cType = "?";
                        break;
                }

                // ParameterNames is indexed in step with ParameterTypes, so it needs at least as
                // many entries as there are types.
                string cParameter = cType + ": " + aInfo.ParameterNames[nCount - 1];
                if (nCount == 1)
                {
                    cParameters += cParameter;
                }
                else
                {
                    cParameters += ", " + cParameter;
                }

                nCount++;
            }


            // Show function signature
            if (nCount > 1)
            {
                // Example: types Stimuli and Number with names x and n give "Name( Waveform: x,
                // Number: n)"; with no types the else branch gives "Name()".
                lblFunctionSignature.Text = cName + cParameters + ")";
            }
            else
            {
                lblFunctionSignature.Text = cName + "()";
            }

            // Only indices 0 to 4 have a case, so descriptions beyond the fifth are not displayed.
            for (int i = 0; i < nParamCount; i++)
            {
                switch (i)
                {
                    case 0:
                        // Parameter i+1 is marked optional when MinimumParameterCount is below
                        // i+1; with a minimum of 2 and three descriptions, only the third gets the
                        // "(Optional) " prefix.
                        if (nMinimumParamCount < 1)
                        {
                            // Optional parameter
                            lblParam1Descr.Text = cOptional+ aInfo.ParameterDescriptions[0];
                        }
                        else
                        {
                            lblParam1Descr.Text = aInfo.ParameterDescriptions[0];
                        }
                        lblParam1.Text = aInfo.ParameterNames[0];
                        break;


                    case 1:
                        if (nMinimumParamCount < 2)
                        {
                            // Optional parameter
                            lblParam2Descr.Text = cOptional + aInfo.ParameterDescriptions[1];
                        }
                        else
                        {
                            lblParam2Descr.Text = aInfo.ParameterDescriptions[1];
                        }
                        lblParam2.Text = aInfo.ParameterNames[1];
                        break;
                    case 2:
                        if (nMinimumParamCount < 3)
                        {
                            // Optional parameter
                            lblParam3Descr.Text = cOptional + aInfo.ParameterDescriptions[2];
                        }
                        else
                        {
                            lblParam3Descr.Text = aInfo.ParameterDescriptions[2];
                        }
                        lblParam3.Text = aInfo.ParameterNames[2];
                        break;
                    case 3:
                        if (nMinimumParamCount < 4)
                        {
                            // Optional parameter
                            lblParam4Descr.Text = cOptional + aInfo.ParameterDescriptions[3];
                        }
                        else
                        {
                            lblParam4Descr.Text = aInfo.ParameterDescriptions[3];
                        }
                        lblParam4.Text = aInfo.ParameterNames[3];
                        break;
                    case 4:
                        if (nMinimumParamCount < 5)
                        {
                            // Optional parameter
                            lblParam5Descr.Text = cOptional + aInfo.ParameterDescriptions[4];
                        }
                        else
                        {
                            lblParam5Descr.Text = aInfo.ParameterDescriptions[4];
                        }
                        lblParam5.Text = aInfo.ParameterNames[4];
                        break;
                }

            }

            // Hide/show labels
            lblParam1.Visible = nParamCount > 0;
            // Each name label and its description label share one condition, so a row is either
            // fully shown or fully hidden; with 2 parameters rows 1 and 2 show and rows 3 to 5
            // hide.
            lblParam1Descr.Visible = nParamCount > 0;
            lblParam2.Visible = nParamCount > 1;
            lblParam2Descr.Visible = nParamCount > 1;
            lblParam3.Visible = nParamCount > 2;
            lblParam3Descr.Visible = nParamCount > 2;
            lblParam4.Visible = nParamCount > 3;
            lblParam4Descr.Visible = nParamCount > 3;
            lblParam5.Visible = nParamCount > 4;
            lblParam5Descr.Visible = nParamCount > 4;
        }

        #endregion

        #region Event handlers

        private void cbxFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are the name strings added in FillComboBox, so ToString returns the
            // function name used for the lookup.
            string cName = cbxFunctions.SelectedItem.ToString();
            ShowFunctionInfo(cName);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Append mode creates the file if it is missing and otherwise adds lines after the
            // existing content.
            System.IO.FileStream fs = new System.IO.FileStream(@"d:\STL\STL.TXT", System.IO.FileMode.Append, System.IO.FileAccess.Write);
            var sw = new System.IO.StreamWriter(fs);
            foreach (IFunctionInfo aFunction in FunctionInfos.Instance)
            {
                string cName = aFunction.Name;

                if (cName.Contains("STL"))
                {
                    // Each line holds the name with "()", a tab and the description, and ends with
                    // CR LF.
                    sw.Write(cName +"()" + "\t" + aFunction.Description + "\r\n");
                }
            }
            // Closing the writer first flushes its buffered text into the stream before the stream
            // itself is closed.
            sw.Close();
            fs.Close();
        }

        private void btnCopyToCliboard_Click(object sender, EventArgs e)
        {
            string s=string.Empty;
            foreach (IFunctionInfo aFunction in FunctionInfos.Instance)
            {
                string cName = aFunction.Name;

                if (cName.Contains("STL"))
                {
                    // The first name goes in without a separator, so the result has line breaks
                    // only between names, not before or after them.
                    if (string.IsNullOrEmpty(s))
                    {
                        s = cName;
                    }
                    else
                    {
                        s += Environment.NewLine + cName;
                    }
                }
            }
            // The clipboard receives one STL function name per line, in catalogue order.
            Clipboard.SetText(s);
        }
		#endregion

	}
}
