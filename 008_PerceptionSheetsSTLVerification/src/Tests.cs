/*
 * Measures crests of one signal and publishes the results as user data sources or exports them to
 * a file or spreadsheet. Execute runs the chain in order: the signal start and end are found
 * first, the crests between them are read, and for each crest the asymmetry to the next crest, an
 * RMS over three crests and a three-crest DC value are added. Before publishing, the data sources
 * created by the previous run are removed, so only one set of results is in the pool at a time.
 * The list of created sources is shared between publishing, removal and Dispose. ExportTo and
 * ExportToExcell only read CrestData, so they need a successful Execute first to have rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RecordingInterface;
using Perception.WavCalc;
using Perception.WavCalc.STL;
using Perception.UserVariables;
using Perception.Common;
using System.IO;

namespace Perception.Sheets.STLVerification
{
    public class Tests : IDisposable
    {
        private DataSrcManager.DataManager m_Datamanager;
        private double m_dSignalStart;
        private double m_dSignalEnd;
        private UserDataSources m_UserDS;
        private RecordingInterface.IDataSrc m_DS;
        /// <summary>
        /// Signal frequency in hertz given to the start and end search; it defaults to 50.
        /// </summary>
        private double m_dFrequency = 50;
        public double Frequency
        {
            get { return m_dFrequency; }
            set { m_dFrequency = value; }
        }

        /// <summary>
        /// A field is NaN when its value could not be computed; the exports write NaN as an empty
        /// field or as 0.
        /// </summary>
        public struct crestdata
        {
            public double CrestValue;
            public double CrestTime;
            public double Asymmetry;
            public double Next3CrestRMS;
            public double ThreeCrestDC;
        }
        private List<crestdata> m_CrestData = new List<crestdata>();

        public List<crestdata> CrestData
        {
            get { return m_CrestData; }
        }
        /// <summary>
        /// The signal to analyse is given here, and Execute returns false if it is null.
        /// </summary>
        public Tests(RecordingInterface.IDataSrc iDS)
        {
            m_DS = iDS;
            m_Datamanager = new DataSrcManager.DataManagerClass();
            m_UserDS = UserDataSources.Instance;
        }

        private RecordingInterface.IDataSrc GetDataSrc(string DataSrcName)
        {
            DataSrcManager.IPoolEntry poolentry = (DataSrcManager.IPoolEntry)m_Datamanager.PoolEntries[DataSrcName];

            return poolentry.DataSource;
        }

        /// <summary>
        /// calculates the start and end of the signal.
        /// this is defined here as part of sheet.
        /// </summary>
        /// <returns>false on error</returns>
        private bool GetSignalStartAndEnd()
        {
            // The forward search for the start is given the widest range, MinValue to MaxValue,
            // with the flag set to true.
            double dStart=double.MinValue;
            double dEnd=double.MaxValue;

            WavSTLSignalStartEnd wavSTLSignalStartEnd = 
                new WavSTLSignalStartEnd(m_DS, dStart, dEnd, m_dFrequency, true);

            if (wavSTLSignalStartEnd.Exec() != WavCalcResult.OK)
                return false;
            
            wavSTLSignalStartEnd.Result(out m_dSignalStart);


            // The end search passes the bounds reversed and the flag false; its result becomes the
            // end of the crest range.
            dStart = double.MaxValue;
            dEnd = double.MinValue;
            wavSTLSignalStartEnd = new WavSTLSignalStartEnd(m_DS, dStart, dEnd, m_dFrequency, false);
            if (wavSTLSignalStartEnd.Exec() != WavCalcResult.OK)
                return false;

            wavSTLSignalStartEnd.Result(out m_dSignalEnd);

            return true;
        }
        /// <summary>
        /// The crest result is a 2-row array: row 0 holds crest times and row 1 crest values.
        /// </summary>
        private bool GetCrests()
        {
            WavSTLCrests Crests = new WavSTLCrests(m_DS, m_dSignalStart, m_dSignalEnd);
            if (Crests.Exec() != WavCalcResult.OK)
                return false;
            object oCrests;
            Crests.Result(out oCrests);
            double[,] arrCrests = oCrests as double[,];
            // Length counts both rows, so halving it gives the crest count, e.g. a 2x5 array has
            // Length 10 and gives 5 crests.
            int nCrests = arrCrests.Length >> 1;
            double dFrequency = 50;

            m_CrestData.Clear();
            for (int i = 0; i < nCrests; i++)
            {
                crestdata ci = new crestdata();

                ci.CrestValue = arrCrests[1, i];
                ci.CrestTime = arrCrests[0, i];
                if (i < nCrests - 1)
                {
                    // Each crest is compared with the one after it, so the last crest has no
                    // partner and gets NaN.
                    ci.Asymmetry = GetAsymmetry(arrCrests[1, i], arrCrests[1, i + 1]);
                }
                else
                {
                    ci.Asymmetry = double.NaN;
                }

                // The RMS search starts a quarter period before the crest, 0.25 / 50 = 0.005 s
                // earlier, so the crest itself falls inside the window.
                ci.Next3CrestRMS = GetNext3CrestRMS(ci.CrestTime - 0.25 / dFrequency);
                double dcValue;
                // The DC value is taken from the whole crest array at this crest's time.
                if (GetDCValue(oCrests, ci.CrestTime, out dcValue))
                {
                    ci.ThreeCrestDC = dcValue;
                }
                else
                {
                    ci.ThreeCrestDC = double.NaN;
                }
                m_CrestData.Add(ci);
            }

            return true;
        }

        /// <summary>
        /// Searches forwards from dStart to the end of the signal and returns NaN if the
        /// calculation does not report OK.
        /// </summary>
        private double GetNext3CrestRMS(double dStart)
        {
            WavSTL3CrestRMS wavSTL3CrestRMS = new WavSTL3CrestRMS(m_DS, dStart, double.MaxValue, WavFindDirection.FORWARDS);
            if (wavSTL3CrestRMS.Exec() != WavCalcResult.OK)
                return double.NaN;

            double dResult = double.NaN;
            wavSTL3CrestRMS.Result(ref dResult);

            return dResult;
        }

        /// <summary>
        /// Returns false with dcValue left at NaN when the calculation fails.
        /// </summary>
        private bool GetDCValue(object oCrests, double dTime, out double dcValue)
        {
            dcValue = double.NaN;

            WavSTL3CrestDC wavSTL3CrestDC = new WavSTL3CrestDC(oCrests, dTime);
            if (wavSTL3CrestDC.Exec() != WavCalcResult.OK)
                return false;
            wavSTL3CrestDC.Result(ref dcValue);

            return true;
        }
        /// <summary>
        /// return asymmetry in %
        /// </summary>
        /// <param name="dCrestA">first crest</param>
        /// <param name="dCrestB">second crest</param>
        /// <returns>asymmetry in %</returns>
        internal static double GetAsymmetry(double dCrestA, double dCrestB)
        {
            // A zero crest would make the percentages below divide by zero, so the result is 0 in
            // that case.
            if (dCrestA == 0 || dCrestB == 0)
                return 0;
            double dCrestDifference = Math.Abs(dCrestA + dCrestB);
            double dPercentCrestA = 100 * dCrestDifference / dCrestA;
            double dPercentCrestB = 100 * dCrestDifference / dCrestB;
            // Equals |a|+|b| when both percentages share a sign and max(|a|,|b|) otherwise; e.g.
            // crests 10 and -9 give a sum of 1, percentages 10 and -11.11, and a result of 11.11.
            return 0.5 * (Math.Abs(dPercentCrestA) + Math.Abs(dPercentCrestB) + Math.Abs(dPercentCrestA + dPercentCrestB));

        }
        /// <summary>
        /// Stops at the first failing step, leaving results from an earlier run in the pool.
        /// </summary>
        public bool Execute()
        {
            if (m_DS == null)
                return false;
            if (GetSignalStartAndEnd()==false)
                return false;
            if (GetCrests()==false)
                return false;

            // Old sources are removed before new ones are made, so the same names can be created
            // again.
            RemoveUserDataSources();
            PutResultsIntoDataPool();
            return true;
        }

        /// <summary>
        /// Every source created by AddToPool is kept here so RemoveUserDataSources and Dispose can
        /// take it out of the pool again.
        /// </summary>
        private List<NumericalDataSource> m_NumericalDataSources = new List<NumericalDataSource>();
        private List<StringDataSource> m_StringDataSources = new List<StringDataSource>();

        /// <summary>
        /// The full name is BaseName and Name joined by a dot, e.g.
        /// "STL.TestResults.Crests.01.Val".
        /// </summary>
        private NumericalDataSource AddToPool(string BaseName, string Name, double dValue, string Units)
        {
            NumericalDataSource ds = m_UserDS.CreateNumber(BaseName +"."+ Name, Name);
            ds.Units = Units;
            ds.Value = dValue;
            m_NumericalDataSources.Add(ds);
            return ds;
        }
        private StringDataSource AddToPool(string BaseName, string Name, string cValue, string Units)
        {
            StringDataSource ds = m_UserDS.CreateString(BaseName +"."+ Name, Name);
            ds.Value = cValue;
            m_StringDataSources.Add(ds);
            return ds;
        }

        /// <summary>
        /// Removes every tracked source from the pool and empties both lists, so a second call does
        /// nothing.
        /// </summary>
        private void RemoveUserDataSources()
        {
            for (int i = 0; i < m_NumericalDataSources.Count; i++)
                m_UserDS.RemoveDatasource(m_NumericalDataSources[i]);
            m_NumericalDataSources.Clear();
            for (int i = 0; i < m_StringDataSources.Count; i++)
                m_UserDS.RemoveDatasource(m_StringDataSources[i]);
            m_StringDataSources.Clear();
        }
        /// <summary>
        /// Publishes the signal start, the signal end and the crest count first, then five values
        /// for each crest.
        /// </summary>
        private void PutResultsIntoDataPool()
        {
            AddToPool("STL.TestResults", "SignalStart", m_dSignalStart, "s");
            AddToPool("STL.TestResults", "SignalEnd", m_dSignalEnd, "s");
            AddToPool("STL.TestResults", "NumberOfCrests", m_CrestData.Count, "");

            string cSec = "STL.TestResults.Crests";
            for (int iCount = 0; iCount < m_CrestData.Count; iCount++)
            {
                // Crest numbers start at 1 and are padded to two digits: 1 gives "01", while 100
                // stays "100".
                string cCounter = (iCount+1).ToString("D2");

                string cName =  cCounter+ ".Val";
                AddToPool(cSec, cName, m_CrestData[iCount].CrestValue, m_DS.YUnit);

                cName =  cCounter+ ".Pos";
                AddToPool(cSec, cName, m_CrestData[iCount].CrestTime, "s");

                cName =  cCounter+ ".Asymmetry";
                AddToPool(cSec, cName, m_CrestData[iCount].Asymmetry, "%");

                cName =  cCounter+ ".Next3CrestRMS";
                AddToPool(cSec, cName, m_CrestData[iCount].Next3CrestRMS, m_DS.YUnit);

                cName =  cCounter+ ".ThreeCrestDC";
                AddToPool(cSec, cName, m_CrestData[iCount].ThreeCrestDC, m_DS.YUnit);

            }
        }
        
        /// <summary>
        /// Writes one tab-separated line per crest with no header: number, value, time, asymmetry,
        /// RMS and DC.
        /// </summary>
        internal void ExportTo(string cFileName)
        {
            string cFolder = Path.GetDirectoryName(cFileName);
            string cName = Path.GetFileName(cFileName);
            if (Directory.Exists(cFolder) == false)
            {
                // If the folder is missing the user is asked; declining or a failed creation
                // returns without writing.
                if (PerceptionMessageBox.Show(
                        string.Format("You want to save the file '{1}' to the folder '{2}'.{0}{0}", Environment.NewLine, cName, cFolder) +
                        string.Format("The folder however does not exist, do you want to creat this folder?{0}", Environment.NewLine),
                        "Create Folder", MessageBoxButtons.YesNo, MessageBoxIcon.Information
                        ) == DialogResult.Yes)
                {
                    try
                    {
                        Directory.CreateDirectory(cFolder);
                    }
                    catch
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // The file is overwritten, not appended to.
            using (StreamWriter stream = new StreamWriter(cFileName, false))
            {
                for (int iCrest = 0; iCrest < m_CrestData.Count; iCrest++)
                {
                    string cLine ;

                    cLine = (iCrest + 1).ToString(); cLine += "\t" + m_CrestData[iCrest].CrestValue.ToString();
                    cLine += "\t" + m_CrestData[iCrest].CrestTime.ToString();
                    // NaN values leave an empty field so the columns stay aligned.
                    if (double.IsNaN(m_CrestData[iCrest].Asymmetry) == false)
                        cLine += "\t" + m_CrestData[iCrest].Asymmetry.ToString();
                    else
                        cLine += "\t";
                    if (double.IsNaN(m_CrestData[iCrest].Next3CrestRMS) == false)
                        cLine += "\t" + m_CrestData[iCrest].Next3CrestRMS.ToString();
                    else
                        cLine += "\t";
                    if (double.IsNaN(m_CrestData[iCrest].ThreeCrestDC) == false)
                        cLine += "\t" + m_CrestData[iCrest].ThreeCrestDC.ToString();
                    else
                        cLine += "\t";
                    stream.WriteLine(cLine);
                }
                stream.Close();
            }
        }

        /// <summary>
        /// Writes a header row and one numeric row per crest to the named sheet, creating the sheet
        /// if it is absent.
        /// </summary>
        internal bool ExportToExcell(string cSheetName)
        {
            ExcelController ExcelOutput = new ExcelController();

            // Without the spreadsheet program nothing is written and false is returned. Failures
            // while adding the sheet are swallowed, and the writing below still runs.
            try
            {
                if (!ExcelOutput.StartExcel())
                {
                    return false;
                }
                if (ExcelOutput.GetSheet(cSheetName) == false)
                {
                    ExcelOutput.AddSheet(cSheetName);
                }
            }
            catch
            {
            }
            int nRows = m_CrestData.Count;
            int nCols = 6;
            string[,] arrHeaders = new string[1, nCols];

            arrHeaders[0, 0] = "Crest";
            arrHeaders[0, 1] = String.Format("Value ({0})", m_DS.YUnit);
            arrHeaders[0, 2] = "Time (s)";
            arrHeaders[0, 3] = "Asymmetry (%)";
            arrHeaders[0, 4] = String.Format("Next3CrestRMS ({0})", m_DS.YUnit);
            arrHeaders[0, 5] = String.Format("ThreeCrestDC ({0})", m_DS.YUnit);

            // An empty value is appended before the headers.
            ExcelOutput.AppendValues("");
            ExcelOutput.AppendValues(arrHeaders);

            double[,] results = new double[nRows, nCols];
            for (int iCounter = 0; iCounter < nRows; iCounter++)
            {
                results[iCounter, 0] = iCounter + 1;
                results[iCounter, 1] = m_CrestData[iCounter].CrestValue;
                results[iCounter, 2] = m_CrestData[iCounter].CrestTime;
                // In the spreadsheet, NaN values are written as 0, unlike the text export, which
                // leaves the field empty.
                if (Double.IsNaN(m_CrestData[iCounter].Asymmetry)==false)
                    results[iCounter, 3] = m_CrestData[iCounter].Asymmetry;
                else 
                    results[iCounter, 3] = 0;
                if (Double.IsNaN(m_CrestData[iCounter].Next3CrestRMS) == false)
                    results[iCounter, 4] = m_CrestData[iCounter].Next3CrestRMS;
                else
                    results[iCounter, 4] = 0;
                if (Double.IsNaN(m_CrestData[iCounter].ThreeCrestDC) == false)
                    results[iCounter, 5] = m_CrestData[iCounter].ThreeCrestDC;
                else
                    results[iCounter, 5] = 0;
            }
            ExcelOutput.AppendValues(results);

            // The spreadsheet connection is released only on this path, after all rows have been
            // appended.
            ExcelOutput.ReleaseExcel();
            ExcelOutput = null;
            return true;
        }
        ~Tests()
        {
            // On the finalizer path IsDisposing is false, so nothing is removed from the pool.
            Dispose(false);
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Explicit disposal removes the published sources from the pool and drops the references,
        /// so the results disappear when this object is disposed.
        /// </summary>
        protected virtual void Dispose(bool IsDisposing)
        {
            if (IsDisposing == true)
            {
                m_Datamanager = null;
                RemoveUserDataSources();
                m_UserDS = null;
            }
        }
    }
}
