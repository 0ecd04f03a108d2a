using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// Opens each matching document in the folder through Word in the background and reports every
    /// requested property as its own event.
    /// </summary>
    public class BackgroundPropertyReader
    {
        #region Java Style Delegates
        /// <summary>
        /// This event notifies the user about the results of reading the propeties
        /// Note that there might be multiple replies.
        /// </summary>
        public event PropertyReadedEventHandler OnPropertyReaded;
        #endregion

        #region Delegates
        /// <summary>
        /// Raised on the worker thread once per file and property, so handlers must marshal to the
        /// UI thread themselves.
        /// </summary>
        public delegate void PropertyReadedEventHandler(object sender, string cfileName, string cPropertyName, string cPropertyValue);
        #endregion


        #region private varaibles
        /// <summary>
        /// Background Worker
        /// </summary>
        private BackgroundWorker m_Worker = null;

        /// <summary>
        /// The Path for which reading properties will be done
        /// </summary>
        private string m_Path = string.Empty;

        /// <summary>
        /// The Property Columns that we need in return
        /// </summary>
        private List<string> m_PropertyColumns = new List<string>();

        /// <summary>
        /// Set by ReadProperties while the worker runs; the loop polls it between files and starts
        /// the scan over.
        /// </summary>
        private bool m_bRestartRequest = false;

        /// <summary>
        /// The file Extentions Filter which are valid
        /// </summary>
        private string m_ExtensionFilter = "*.docx; *.doc; *.docm; *.dotx; *.rtf";
        #endregion

        public BackgroundPropertyReader()
        {
            m_Worker = new BackgroundWorker();
            m_Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);

        }

        /// <summary>
        /// Any exception ends the run quietly; listeners get no error notice.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.DoBackgroundPropertiesReading();
            }
            catch { }
        }
        /// <summary>
        /// Reads the properties of the files this function should be called from the worker
        /// So that the read can be done in freedom
        /// </summary>
        /// <returns></returns>
        private bool DoBackgroundPropertiesReading()
        {
            // One hidden Word instance serves the whole run, including restarts.
            Perception.Common.Office_Controllers.WordController oWord = null;
            oWord = new Perception.Common.Office_Controllers.WordController();
            oWord.StartWord(true);
            oWord.Visible = false;
            bool bRestartReading = false;
            do
            {
                bRestartReading = false;
                // Cleared before reading the new path so a request arriving during this pass is
                // still seen.
                m_bRestartRequest = false;
                m_Path = m_Path.Trim();

                // An empty or missing folder ends the run with no events.
                if (string.IsNullOrEmpty(m_Path))
                    return true;

                DirectoryInfo oFolder = new DirectoryInfo(m_Path);
                if (oFolder.Exists == false)
                    return true;

                FileInfo[] cFiles = oFolder.GetFiles();
                DirectoryInfo[] cDirs = oFolder.GetDirectories();

                foreach (FileInfo oInfo in cFiles)
                {
                    if (m_bRestartRequest == true)// Restart Came from somewhere, we need to restart the read again.
                    {
                        bRestartReading = true;
                        break;
                    }

                    // Substring match on the filter string, so ".do" or ".rt" would also pass;
                    // files without an extension are skipped.
                    if ((String.IsNullOrEmpty(oInfo.Extension) == false) && (m_ExtensionFilter.IndexOf(oInfo.Extension, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        try
                        {
                            object oDoc = oWord.OpenDocument(oInfo.FullName);
                            if (oDoc != null)
                            {
                                //Read all the custom properties of this document
                                string cPropertyvalue = string.Empty;
                                // The list can be replaced by ReadProperties mid-loop, since it is
                                // shared without a lock.
                                for (int Index = 0; Index < m_PropertyColumns.Count; Index++)
                                {
                                    //Get one by one
                                    cPropertyvalue = GetWordProperty(oDoc, m_PropertyColumns[Index]);
                                    if (OnPropertyReaded != null)
                                        OnPropertyReaded(this, oInfo.Name, m_PropertyColumns[Index], cPropertyvalue);
                                }
                                oWord.CloseDocument(oDoc, false);
                            }
                        }
                        catch { }
                    }
                }

                // Catches a restart requested after the last file was checked.
                if (m_bRestartRequest == true)
                    bRestartReading = true;

            } while (bRestartReading == true);
            return true;
        }
        /// <summary>
        /// Tries one property kind first, then the other flag value; returns an empty string when
        /// neither yields a value.
        /// </summary>
        internal static string GetWordProperty(object oDocument, string PropertyName)
        {
            Perception.Common.Office_Controllers.WordController oWord = new Perception.Common.Office_Controllers.WordController();
            if (oDocument == null)
                return string.Empty;
            object oResult = oWord.ReadWordProperty(oDocument, false, PropertyName);
            if (oResult == null)
            {
                oResult = oWord.ReadWordProperty(oDocument, true, PropertyName);
                if (oResult == null)
                    return string.Empty;
                return oResult.ToString();
            }
            else
                return oResult.ToString();


        }

        /// <summary>
        /// Starts the reading of the properties, if such operations is currently on, 
        /// It stops the existing operation, and starts reading means discarding what it had
        /// as the request has come from the user side for a new path
        /// </summary>
        /// <param name="cPath"></param>
        public void ReadProperties(string cPath, List<string> PropertiesList)
        {
            m_Path = cPath;
            // Copied into the reader's own list so later changes to the caller's list are not
            // seen.
            m_PropertyColumns.Clear();
            for (int Index = 0; Index < PropertiesList.Count; Index++)
            {
                m_PropertyColumns.Add(PropertiesList[Index]);
            }
            // A busy worker cannot be started again, so it is told to restart with the new path
            // instead.
            if (m_Worker.IsBusy == true)
            {
                m_bRestartRequest = true;
                return;
            }
            m_Worker.RunWorkerAsync();
        }
    }
}
