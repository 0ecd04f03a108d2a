/*
 * Tracks a trial period and a count of runs, stored as "ticks;days;runs;base" in two files under
 * user folders and as an encrypted value in the current user's registry. CheckHideFile parses that
 * string, takes the days elapsed since the stored time from the days left, and lowers the run
 * count in memory. The one instance is reached through Instance. DaysToEnd must run before
 * RunningTimesLeft shows the current count, and Dispose or the finalizer writes the updated values
 * back through MakeHideFile. A demo key option makes IsTrialOver report false whatever the
 * counters are.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Perception.ZENLELIX.LogFile2Table;

namespace Perception.ZENLELIX.WordOrganizer
{
    public class TrialMaker : IDisposable
    {
        /// <summary>
        /// Start values, used when no stored state exists; the constructor sets them again after
        /// SetDefaults.
        /// </summary>
        int m_nDefDays = TrialMaker.CNST_TRIALDAYS;
        int m_nRuned = TrialMaker.CNST_TRIALRUNTIMES;

        bool m_bDisposed = false;

        private string m_strFilename1;
        private string m_strFilename2;

        string m_strBaseString;
        string m_strPassword;

        string m_strHideFilePath1;
        string m_strHideFilePath2;

        const string CNST_IDENTIFIER = "123";
        const int CNST_TRIALDAYS = 30;
        const int CNST_TRIALRUNTIMES = 300;
        const string CNST_SOFTNAME = "WORDORG";

        /// <summary>
        /// Private, so only the nested holder creates the instance; one file goes under the
        /// internet cache folder and the other under application data.
        /// </summary>
        TrialMaker()
        {
            this.m_strFilename1 = String.Format("{0}1_TRG", CNST_SOFTNAME);
            this.m_strFilename2 = String.Format("{0}2_TRG", CNST_SOFTNAME);
            this.SetDefaults();

            this.m_nDefDays = TrialMaker.CNST_TRIALDAYS;
            this.m_nRuned = TrialMaker.CNST_TRIALRUNTIMES;

            m_strHideFilePath1 = System.Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + "\\" + this.m_strFilename1;
            m_strHideFilePath2 = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + this.m_strFilename2;
        }

        /// <summary>
        /// The empty static constructor keeps the runtime from initializing the field early, so the
        /// instance is built on first access to Instance.
        /// </summary>
        class Nested
        {
            internal static readonly TrialMaker instance =
                new TrialMaker();

            static Nested()
            {
            }
        }
        public static TrialMaker Instance
        {
            get
            {
                return Nested.instance;
            }
        }
        /// <summary>
        /// Dispose(false) still writes the state files and registry value unless Dispose already
        /// ran.
        /// </summary>
        ~TrialMaker()
        {
            Dispose(false);
        }

        /// <summary>
        /// The base string must be made first because the password is derived from it; it is also
        /// the value the fourth stored field must equal.
        /// </summary>
        void SetDefaults()
        {
            MakeBaseString();
            MakePassword();
        }
        void MakeBaseString()
        {
            this.m_strBaseString = Encryption.Boring(Encryption.InverseByBase(CNST_SOFTNAME, 10));
        }
        void MakePassword()
        {
            this.m_strPassword = Encryption.MakePassword(m_strBaseString, CNST_IDENTIFIER);
        }

        public bool CheckZENLELIXDemoKey()
        {
            if (SecurityKeyHelper.Instance.OptionAllowed((long)Option.SysOption_ZENLELIXDemo))
                return true;
            return false;
        }
        /// <summary>
        /// If only the first file is missing, the second is copied over it and then read. If both
        /// are missing, CheckRegistry may load days and runs from the registry into the fields, and
        /// MakeHideFile writes them to both files; otherwise the constants are written, 30 days and
        /// 300 runs.
        /// </summary>
        public int DaysToEnd()
        {
            if (!new FileInfo(m_strHideFilePath1).Exists)//No the Hide file then Check Registry 
            {
                if (!new FileInfo(m_strHideFilePath2).Exists)//No the Hide file then Check Registry 
                {
                    CheckRegistry();
                    this.MakeHideFile();
                    return this.m_nDefDays;
                }
                File.Copy(this.m_strHideFilePath2, this.m_strHideFilePath1);
                if (!new FileInfo(m_strHideFilePath1).Exists)
                {
                    this.MakeHideFile();
                    return this.m_nDefDays;
                }
            }
            return CheckHideFile();
        }

        /// <summary>
        /// The trial is over when days or runs reach zero or below; DaysToEnd runs first, so
        /// RunningTimesLeft includes the decrement it made.
        /// </summary>
        public bool IsTrialOver()
        {
            if (CheckZENLELIXDemoKey())
                return false;
            if (this.DaysToEnd() <= 0 || this.RunningTimesLeft <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// The time written is now and the days field holds the days left, so the next check
        /// measures from this write; for example, 30 days stored 3 days ago and 300 runs become
        /// now;27;299.
        /// </summary>
        public void MakeHideFile()
        {
            string strHide;
            strHide = DateTime.Now.Ticks.ToString() + ";";
            strHide = strHide + this.m_nDefDays.ToString() + ";" + this.m_nRuned.ToString() + ";" + this.m_strBaseString;
            FileReadWrite.WriteFile(this.m_strHideFilePath1, strHide);
            FileReadWrite.WriteFile(this.m_strHideFilePath2, strHide);
            this.WriteIntoRegistry(m_strPassword, CNST_SOFTNAME, strHide);
        }

        /// <summary>
        /// Deletes SOFTWARE\&lt;key&gt;\Preference under the current user, ignoring any error.
        /// </summary>
        void RemoveFromRegistry(string aPassword, string cRegKey)
        {
            RegistryKey hksubSoft = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (hksubSoft != null)
            {
                try
                {
                    string strKey = String.Format(("{0}\\Preference"), cRegKey);
                    hksubSoft.DeleteSubKeyTree(strKey);
                }
                catch { }
            }
            hksubSoft.Close();
        }
        /// <summary>
        /// The state string is encrypted with the password and stored as "Value" under
        /// SOFTWARE\&lt;key&gt;\Preference; write errors are ignored.
        /// </summary>
        void WriteIntoRegistry(string aPassword, string cRegKey, string HideInfo)
        {
            string cValue = Encryption.EncryptData(HideInfo, aPassword);
            RegistryKey hksubSoft = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (hksubSoft != null)
            {
                try
                {
                    string strKey = String.Format(("{0}\\Preference"), cRegKey);
                    RegistryKey hksub = hksubSoft.CreateSubKey(strKey);
                    hksub.SetValue("Value", cValue);
                    hksub.Close();
                }
                catch { }
            }
            hksubSoft.Close();
        }
        /// <summary>
        /// CreateSubKey opens or creates the key; the result is true only if a value existed and
        /// decrypting it did not throw.
        /// </summary>
        bool ReadFromRegistry(string aPassword, string cRegKey, out string HideInfo)
        {
            string cValue = "";
            HideInfo = string.Empty;
            bool bRead = false;
            RegistryKey hksubSoft = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (hksubSoft != null)
            {
                try
                {
                    string strKey = String.Format(("{0}\\Preference"), cRegKey);
                    RegistryKey hksub = hksubSoft.CreateSubKey(strKey);
                    object cObjValue = hksub.GetValue("Value");
                    hksub.Close();
                    if (cObjValue != null)
                    {
                        cValue = cObjValue.ToString();
                        HideInfo = Encryption.DecryptData(cValue, aPassword); 
                        bRead = true;
                    }
                }
                catch { }
            }
            hksubSoft.Close();
            return bRead;
        }

        /// <summary>
        /// The stored state is used only if its fourth field equals the base string; otherwise the
        /// fields are unchanged. Stored days of zero or less zero both counters. Elapsed whole days
        /// are taken as an absolute value, so setting the clock back also counts; 30 days stored 10
        /// days ago gives 20.
        /// </summary>
        private int CheckHideFile()
        {
            string strHide = FileReadWrite.ReadFile(this.m_strHideFilePath1);
            string[] aHide = strHide.Split((';'));
            if (m_strBaseString == aHide[3])
            {
                long w;
                int nDays = Convert.ToInt32(aHide[1]);
                if (nDays <= 0)
                {
                    m_nRuned = 0;
                    m_nDefDays = 0;
                    return 0;
                }
                DateTime oldDate = new DateTime(Convert.ToInt64(aHide[0]));
                DateTime nowDate = DateTime.Now;
                TimeSpan ts;
                ts = nowDate.Subtract(oldDate);
                w = ts.Days;
                nDays = Convert.ToInt32(aHide[1]);
                this.m_nRuned = Convert.ToInt32(aHide[2]);
                this.m_nRuned--;
                w = Math.Abs(w);
                this.m_nDefDays = nDays - Convert.ToInt32(w);
            }
            return this.m_nDefDays;
        }

        /// <summary>
        /// Same parsing as CheckHideFile but reads the registry value; returns -10 when no value
        /// could be read.
        /// </summary>
        private int CheckRegistry()
        {
            string strHide = string.Empty;
            if (!ReadFromRegistry(this.m_strPassword, CNST_SOFTNAME, out strHide))
                return -10;
            string[] aHide = strHide.Split((';'));
            if (m_strBaseString == aHide[3])
            {
                long w;
                int nDays = Convert.ToInt32(aHide[1]);
                if (nDays <= 0)
                {
                    m_nRuned = 0;
                    m_nDefDays = 0;
                    return 0;
                }
                DateTime oldDate = new DateTime(Convert.ToInt64(aHide[0]));
                DateTime nowDate = DateTime.Now;
                TimeSpan ts;
                ts = nowDate.Subtract(oldDate);
                w = ts.Days;
                nDays = Convert.ToInt32(aHide[1]);
                this.m_nRuned = Convert.ToInt32(aHide[2]);
                this.m_nRuned--;
                w = Math.Abs(w);
                this.m_nDefDays = nDays - Convert.ToInt32(w);
            }
            return this.m_nDefDays;
        }

        /// <summary>
        /// The setter changes only the first file's path; the second path stays as built in the
        /// constructor.
        /// </summary>
        public string HideFilePath
        {
            get
            {
                return m_strHideFilePath1;
            }
            set
            {
                this.m_strHideFilePath1 = value;
            }
        }
        public int TrialPeriodDays
        {
            get
            {
                return m_nDefDays;
            }
        }
        /// <summary>
        /// Reads and replaces the static FileReadWrite.key field, so a change applies process-wide.
        /// </summary>
        public byte[] TripleDESKey
        {
            get
            {
                return FileReadWrite.key;
            }
            set
            {
                FileReadWrite.key = value;
            }
        }

        public int RunningTimesLeft
        {
            get
            {
                return this.m_nRuned;
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The flag keeps the state from being written twice when Dispose is followed by the
        /// finalizer.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (this.m_bDisposed)
                return;

            this.MakeHideFile();

            m_bDisposed = true;
        }
        #endregion
    }
}
