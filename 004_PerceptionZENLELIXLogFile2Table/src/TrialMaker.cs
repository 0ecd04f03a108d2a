using System;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Perception.ZENLELIX.LogFile2Table
{
    /// <summary>
    /// 试用版计时类，在用户计算机上设置计时软件运行天数。
    /// 类将分别在：
    ///     HKEY_CURRENT_USER\SOFTWARE\{cRegKey}\preference
    ///                         Value       加密过的试用时间
    /// 
    ///             c:\windows\internet temp files\XXXXX 或
    ///             c:\documents and settings\user\temp internet
    ///                         files\XXXXX     加密过的试用时间
    /// 
    ///             c:\windows\application data\YYYY 或
    ///             c:\documents and settings\user\application data\YYYY
    ///                         加密过的试用时间
    /// 同时存贮试用时间，任取之。若发现试用时间已到或试图多次执行软件，
    /// 此类中的函数将返回true.
    /// </summary>
    public class TrialMaker : IDisposable
    {
        //定制试用期限30天，同时指定多运行次数
        private const int CNST_TRIALDAYS = 30;
        /// <summary>
        /// Both limits are written into the hide files and the registry on first start, and then
        /// only counted down.
        /// </summary>
        private const int CNST_TRIALRUNTIMES = 300;
        /// <summary>
        /// These values feed the password, the file names and the registry key path. Changing them
        /// means existing trial records are no longer found.
        /// </summary>
        private const string CNST_IDENTIFIER = "123"; // 此部分可由用户定制，但应该明确地和其它应用程序不冲突
        private const string CNST_SOFTNAME = "LOGREADER"; // 此部分可由用户定制，但应该明确地和其它应用程序不冲突

        //文件名称去除特殊值，以免让表现出现许多莫名其妙的问题
        private string m_strFilename1;
        private string m_strFilename2;
        private string m_strBaseString;
        private string m_strPassword;
        private string m_strHideFilePath1;
        private string m_strHideFilePath2;

        private int m_nDefDays;
        private int m_nRuned;

        private bool m_bDisposed = false;


        /// <summary>
        /// The two copies live in the current user's InternetCache and ApplicationData folders, so
        /// each Windows user has a separate trial.
        /// </summary>
        private TrialMaker()
        {
            m_strFilename1 = CNST_SOFTNAME + "1_TRG";
            m_strFilename2 = CNST_SOFTNAME + "2_TRG";
            SetDefaults();
            m_nDefDays = CNST_TRIALDAYS;
            m_nRuned = CNST_TRIALRUNTIMES;
            m_strHideFilePath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "\\" + m_strFilename1;
            m_strHideFilePath2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + m_strFilename2;
        }

        #region Nested classes to support lazy Singleton pattern
        /// <summary>
        /// This class is instantiated only when the Instance property
        /// is first called. This allows us to create a threadsafe Singleton
        /// with very lazy instantiation. Note: The static constructor is
        /// private!!!
        /// </summary>
        private class Nested
        {
            static Nested()
            {
            }

            internal static readonly TrialMaker instance =
                new TrialMaker();
        }
        #endregion

        /// <summary>
        /// Instance property - gets the single Singleton instance
        /// </summary>
        public static TrialMaker Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <remarks>
        /// Finalizer，析构
        /// </remarks>
        ~TrialMaker()
        {
            // The finalizer also writes the hide files through Dispose(false).
            Dispose(false);
        }

        #region 内部函数。

        /// <remarks>
        /// 产生一个基本串
        /// </remarks>
        private void SetDefaults()
        {
            MakeBaseString();
            MakePassword();
        }

        private void MakeBaseString()
        {
            m_strBaseString = Encryption.Boring(Encryption.InverseByBase(CNST_SOFTNAME, 10));
        }

        private void MakePassword()
        {
            m_strPassword = Encryption.MakePassword(m_strBaseString, CNST_IDENTIFIER);
        }

        #endregion

        #region 用户级别接正确的注册码

        public bool CheckZENLELIXDemoKey()
        {
            if (SecurityKeyHelper.Instance.OptionAllowed(SecurityKeyOptions.ZENLELIX_DEMO))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 计时函数

        /// <remarks>
        /// 返回软件的试用期限。
        /// </remarks>
        public int DaysToEnd()
        {
            // The first file is read when present, and a missing first file is restored from the
            // second. If both are missing, the registry values are loaded and written back with a
            // new start time.
            FileInfo hidFile1 = new FileInfo(m_strHideFilePath1);
            if (!hidFile1.Exists)
            {
                FileInfo hidFile2 = new FileInfo(m_strHideFilePath2);
                if (!hidFile2.Exists)
                {
                    // The return value is ignored. Only the fields CheckRegistry may set are kept,
                    // and MakeHideFile persists them.
                    CheckRegistry();
                    MakeHideFile();
                    return m_nDefDays;
                }
                else
                {
                    //两个ERG文件中有一个可以不用被检查到，此部分的代码为了防止用户删掉一个ERG时导致的错误
                    File.Copy(m_strHideFilePath2, m_strHideFilePath1);
                    FileInfo tiip = new FileInfo(m_strHideFilePath1);
                    if (!tiip.Exists)
                    {
                        MakeHideFile();
                        return m_nDefDays;
                    }
                }
            }
            return CheckHideFile();
        }

        public bool IsTrialOver()
        {
            if (CheckZENLELIXDemoKey())
            {
                return false;
            }

            // DaysToEnd runs first and loads the run counter, so RunningTimesLeft reflects this
            // check.
            if (DaysToEnd() <= 0 || this.RunningTimesLeft <= 0)
            {
                return true;
            }

            return false;
        }

        /// <remarks>
        /// 在没有对程序做序列保护的情况下，产生一个默认的数据文件保存在计算机上。
        /// </remarks>
        public void MakeHideFile()
        {
            // Format is ticks;days;runs;base string. Each write restarts the start time with the
            // reduced days. For example, 30 days stored 3 days ago gives 27, saved as now;27, so
            // the next check only subtracts days since this write.
            string strFileContent = DateTime.Now.Ticks.ToString() + ";";
            strFileContent = strFileContent + m_nDefDays.ToString() + ";" + m_nRuned.ToString() + ";" + m_strBaseString;
            FileReadWrite.WriteFile(m_strHideFilePath1, strFileContent);
            FileReadWrite.WriteFile(m_strHideFilePath2, strFileContent);
            WriteIntoRegistry(m_strPassword, CNST_SOFTNAME, strFileContent);
        }

        /// <remarks>
        /// 移除注册在win registration中的加密的内容。
        /// </remarks>
        private void RemoveFromRegistry(string aPassword, string cRegKey)
        {
            String path;
            RegistryKey user = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (user != null)
            {
                try
                {
                    path = string.Format("{0}\\Preference", cRegKey);
                    user.DeleteSubKeyTree(path);
                }
                catch { }
            }
            user.Close();
        }

        /// <remarks>
        /// 把加密的时间写入win registration中。
        /// </remarks>
        private void WriteIntoRegistry(string aPassword, string cRegKey, string HideInfo)
        {
            // The registry copy holds the same text as the files, encrypted with the password made
            // from the base string and CNST_IDENTIFIER.
            string encStr = Encryption.EncryptData(HideInfo, aPassword);

            string path;
            RegistryKey user = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (user != null)
            {
                RegistryKey newkey;
                try
                {
                    path = string.Format("{0}\\Preference", cRegKey);
                    newkey = user.CreateSubKey(path);
                    newkey.SetValue("Value", encStr);
                    newkey.Close();
                }
                catch { }
            }
            user.Close();
        }

        private bool ReadFromRegistry(string aPassword, string cRegKey, out string HideInfo)
        {
            string encInfo = "";
            HideInfo = String.Empty;
            bool bSucceeded = false;
            RegistryKey user = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            if (user != null)
            {
                try
                {
                    String path = String.Format("{0}\\Preference", cRegKey);
                    // CreateSubKey makes the key if it is absent, so a first read leaves an empty
                    // key. GetValue then returns null and the method returns false. Decryption
                    // errors are swallowed and also give false.
                    RegistryKey registryKey = user.CreateSubKey(path);
                    Object o = registryKey.GetValue("Value");
                    registryKey.Close();
                    if (o != null)
                    {
                        encInfo = o.ToString();
                        HideInfo = Encryption.DecryptData(encInfo, aPassword);
                        bSucceeded = true;
                    }
                }
                catch { }
            }
            user.Close();
            return bSucceeded;
        }
        /// <remarks>
        /// 在没有进行注册表计时的情况下由试用文件来决定计时。
        /// </remarks>
        /// <returns>还能使用的天数</returns>
        private int CheckHideFile()
        {
            // Fields are [0] start ticks, [1] days left, [2] runs left and [3] base string. If the
            // base string does not match, the fields stay unchanged and their current values are
            // returned.
            string[] HideInfo = FileReadWrite.ReadFile(m_strHideFilePath1).Split(new char[] { ';' });

            if (this.m_strBaseString == HideInfo[3])
            {
                // Zero or negative days clear both counters, so IsTrialOver stays true after this.
                if (Convert.ToInt32(HideInfo[1]) <= 0)
                {
                    this.m_nRuned = 0;
                    this.m_nDefDays = 0;
                    return 0;
                }
                DateTime startday = new DateTime(Convert.ToInt64(HideInfo[0]));

                Int64 DiffDays;
                DateTime endday;
                endday = DateTime.Now;
                // Days counts whole days only, so less than 24 hours since the last write
                // subtracts nothing.
                DiffDays = endday.Subtract(startday).Days;

                m_nDefDays = Convert.ToInt32(HideInfo[1]);
                m_nRuned = Convert.ToInt32(HideInfo[2]);
                // The run is counted only in memory. It is persisted when MakeHideFile runs, for
                // example on Dispose.
                m_nRuned--;
                // Abs makes a clock set back count the same as one set forward. A start 5 days in
                // the future still subtracts 5.
                DiffDays = System.Math.Abs(DiffDays);
                m_nDefDays = m_nDefDays - Convert.ToInt32(DiffDays);

            }
            return m_nDefDays;
        }

        /// <remarks>
        /// 在注册表中检测试用情况。
        /// </remarks>
        /// <returns>还能使用的天数</returns>
        private int CheckRegistry()
        {
            string encInfo = String.Empty;
            if (!(ReadFromRegistry(this.m_strPassword, CNST_SOFTNAME, out encInfo)))
            {
                // -10 means no registry value was found.
                return -10;
            }
            string[] HideInfo = encInfo.Split(new char[] { ';' });
            if (this.m_strBaseString == HideInfo[3])
            {
                if (Convert.ToInt32(HideInfo[1]) <= 0)
                {
                    this.m_nRuned = 0;
                    this.m_nDefDays = 0;
                    return 0;
                }
                DateTime startday = new DateTime(Convert.ToInt64(HideInfo[0]));
                Int64 DiffDays;
                DateTime endday;
                endday = DateTime.Now;
                DiffDays = endday.Subtract(startday).Days;

                m_nDefDays = Convert.ToInt32(HideInfo[1]);
                m_nRuned = Convert.ToInt32(HideInfo[2]);
                m_nRuned--;
                DiffDays = System.Math.Abs(DiffDays);
                m_nDefDays = m_nDefDays - Convert.ToInt32(DiffDays);
            }
            return m_nDefDays;
        }

        #endregion

        #region 缺参数起始化相应类属性。

        #region 接入类属性

        /// <summary>
        /// 在不预先写入类初始化参数的情况下采用的文件名称
        /// </summary>
        public string HideFilePath
        {
            get { return m_strHideFilePath1; }
            set { m_strHideFilePath1 = value; }
        }

        public int TrialPeriodDays
        {
            get { return m_nDefDays; }
        }

        /// <summary>
        /// 三重密钥
        /// </summary>
        public byte[] TripleDESKey
        {
            // The setter replaces the key for every FileReadWrite call. It must be set before the
            // first read or write, and triple DES takes only 16 or 24 bytes.
            get { return FileReadWrite.key; }
            set { FileReadWrite.key = value; }
        }

        public int RunningTimesLeft
        {
            get { return m_nRuned; }
        }

        /// <remarks>
        /// Implementation of IDisposable.
        /// Do not make this method virtual.
        /// Derived classes should not be allowed
        /// to override this method.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <remarks>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer.
        /// In both cases the trial data is written back.
        /// </remarks>
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!m_bDisposed)
            {
                // This writes the current counters back. The flag below stops the finalizer from
                // writing a second time.
                this.MakeHideFile();

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // before the disposed flag is set to true.
                // If thread safety is necessary, it must be implemented by the client.
            }
            m_bDisposed = true;
        }
        #endregion

        #endregion
    }
}
