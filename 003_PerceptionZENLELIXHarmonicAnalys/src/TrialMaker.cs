/*
 * Tracks a trial period of remaining days and remaining runs, skipped entirely when the security
 * key allows the demo option. The state is a semicolon-separated string of timestamp ticks, days,
 * runs and a base string, stored TripleDES-encrypted in two files and password-encrypted in the
 * current user registry. DaysToEnd picks the source: with no files it loads the registry copy and
 * writes fresh files, with only the second file it copies it over. CheckHideFile then parses the
 * first file, subtracts elapsed days and decrements the run count in memory. Dispose, or the
 * finalizer, writes the current counts back with the current time.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
  /// <summary>
  /// Single instance only, created through Instance; the constructor is private.
  /// </summary>
  public class TrialMaker : IDisposable
  {
    #region //＝＝＝＝PRIVATE ＝＝＝＝＝＝＝

    /// <summary>
    /// Default trial length in days and runs; CNST_DEMOKEYOPTION is the option passed to
    /// SecurityKeyHelper.OptionAllowed.
    /// </summary>
    const int CNST_TRIALDAYS = 30;
    const int CNST_TRIALRUNTIMES = 300;
    const string CNST_IDENTIFIER = "123";
    const string CNST_SOFTNAME = "SCOPECSI";
    const int CNST_DEMOKEYOPTION = 4194304;

    //当前试版版本的对应的文件名
    private string m_strFilename1;
    /// <summary>
    /// Second file name and path hold a backup copy of the same state.
    /// </summary>
    private string m_strFilename2;
    //天数计算的KEY
    private string m_strBaseString;
    //加密或解密密码
    private string m_strPassword;
    //加隐藏信息的文件
    private string m_strHideFilePath1;
    private string m_strHideFilePath2;

    //默认的天数
    private int m_nDefDays;
    //还能运行的次数
    private int m_nRuned;
    //判断对象是否已经被Dispose
    private bool m_bDisposed = false;
    #endregion

    #region //＝＝＝＝PUBLIC ＝＝＝＝＝＝＝

    ///<summary>
    ///获取或设置隐藏信息文件的路径 
    ///</summary>
    public string HideFilePath
    {
      get { return m_strHideFilePath1; }
      set { m_strHideFilePath1 = value; }
    }

    ///<summary>
    ///获取试用期天数 
    ///</summary>
    public int TrialPeriodDays
    {
      get { return m_nDefDays; }
    }
    /// <summary>
    /// Replaces the static key shared by every FileReadWrite call; a file must be read with the key
    /// it was written with.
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
    ///<summary>
    ///获取程序还能运行的次数。 
    ///</summary>
    public int RunningTimesLeft
    {
      get { return m_nRuned; }
    }
    #endregion

    #region //＝＝＝＝＝＝＝＝ CONSTRUCT FUN ＝＝＝＝＝＝＝＝

    ///<summary>
    ///初始化，获取程序试用期信息。
    ///</summary>
    private TrialMaker()
    {
      m_strFilename1 = string.Format("{0}1_TRG", CNST_SOFTNAME);
      m_strFilename2 = string.Format("{0}2_TRG", CNST_SOFTNAME);
      SetDefaults();//计算关键字等内容
      m_nDefDays = CNST_TRIALDAYS;
      m_nRuned = CNST_TRIALRUNTIMES;
      // 隐藏文件路径
      m_strHideFilePath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "\\" + m_strFilename1;
      // The first file sits in the internet cache folder and the second in the application data
      // folder.
      m_strHideFilePath2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + m_strFilename2;
    }
    #endregion

    #region
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>
    /// The instance.
    /// </value>
    public static TrialMaker Instance
    {
      // Nested is initialised on first access, which creates the single TrialMaker.
      get { return Nested.instance; }
    }

    /// <summary>
    /// Nesteds this instance.
    /// </summary>
    class Nested
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="Nested"/> class.
      /// </summary>
      static Nested() { }

      internal static readonly TrialMaker instance
          = new TrialMaker();
    }
    #endregion

    ///<summary>
    ///析构
    /// 
    ///方法。
    ///</summary>
    ~TrialMaker()
    {
      // Even on finalization the state is written back, through Dispose(false).
      Dispose(false);
    }

    ///<summary>
    ///初始化加密或解密密钥相关内容，包括：
    ///1.算出解密到期日KEY；
    ///2.算出加密密码；
    ///</summary>
    private void SetDefaults()
    {
      // Order matters: MakePassword reads the base string that MakeBaseString sets.
      MakeBaseString();
      MakePassword();
    }
    private void MakeBaseString()
    {
      // Depends only on CNST_SOFTNAME, so it is identical on every run; it is stored as the fourth
      // field and compared on every read.
      m_strBaseString = Encryption.Boring(Encryption.InverseByBase(CNST_SOFTNAME, 10));
    }
    private void MakePassword()
    {
      m_strPassword = Encryption.MakePassword(m_strBaseString, CNST_IDENTIFIER);
    }

    #region //＝＝＝＝＝＝＝＝＝
    // ZENLELIX License: if DEMO key is correct, return true.
    public bool CheckZENLELIXDemoKey()
    {
      // When this returns true, IsTrialOver reports false without touching files or the registry.
      if (SecurityKeyHelper.Instance.OptionAllowed(CNST_DEMOKEYOPTION))
      {
        return true;
      }
      return false;
    }

    //计算还剩几天
    public int DaysToEnd()
    {
      // Neither file present: the registry copy, when readable, sets the counts, and fresh files
      // are written with them.
      if (!(new FileInfo(m_strHideFilePath1)).Exists)
      {
        if (!(new FileInfo(m_strHideFilePath2)).Exists)
        {
          CheckRegistry();
          MakeHideFile();//生成隐藏信息文件
          return m_nDefDays;
        }
        else
        {
          File.Copy(m_strHideFilePath2, m_strHideFilePath1);
          if (!(new FileInfo(m_strHideFilePath1)).Exists)
          {
            MakeHideFile();//生成隐藏信息文件
            return m_nDefDays;
          }

        }
      }
      return CheckHideFile();
    }

    //计算试用是否结束
    public bool IsTrialOver()
    {
      if (CheckZENLELIXDemoKey() == true) return false;
      // DaysToEnd runs first, so RunningTimesLeft already carries the decrement made by
      // CheckHideFile.
      if (DaysToEnd() <= 0 || RunningTimesLeft <= 0)
        return true;
      return false;
    }
    ///仅供load dll更新试用期的时候使用
    ///<summary> 
    ///生成隐藏信息文件 
    ///</summary>
    public void MakeHideFile()
    {
      // Writes ticks, days, runs and base string; saving the current time together with the
      // remaining days restarts the day count from now.
      string strMethString = DateTime.Now.Ticks.ToString() + ";";
      strMethString += m_nDefDays.ToString() + ";" + m_nRuned.ToString() + ";" + m_strBaseString;
      FileReadWrite.WriteFile(m_strHideFilePath1, strMethString);
      FileReadWrite.WriteFile(m_strHideFilePath2, strMethString);
      WriteIntoRegistry(m_strPassword, CNST_SOFTNAME, strMethString);
    }

    /// <summary>
    /// 从注册表中删除试用信息
    /// </summary>
    /// <param name="aPassword">密码</param>
    /// <param name="cRegKey">注册表键名</param>
    private void RemoveFromRegistry(string aPassword, string cRegKey)
    {
      // Deletes SOFTWARE\<key>\Preference under the current user; errors are ignored.
      RegistryKey aRootRegKey = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
      if (aRootRegKey != null)
      {
        try
        {
          string cPref = string.Format(@"{0}\{1}", cRegKey, "Preference");
          aRootRegKey.DeleteSubKeyTree(cPref);
        }
        catch { }
      }
      aRootRegKey.Close();
    }
    /// <summary>
    /// 向注册表写入值
    /// </summary>
    /// <param name="strHideInfo">加密后的试用天数及次数信息等</param>
    private void WriteIntoRegistry(string aPassword, string cRegKey, string HideInfo)
    {
      // The registry copy is encrypted with the derived password, unlike the files, which use the
      // FileReadWrite key.
      string encryptRegInfo = Encryption.EncryptData(HideInfo, aPassword);

      RegistryKey aRootRegKey = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
      if (aRootRegKey != null)
      {
        try
        {
          string cPref = string.Format(@"{0}\{1}", cRegKey, "Preference");
          RegistryKey PreSubKey = aRootRegKey.CreateSubKey(cPref);
          PreSubKey.SetValue("Value", encryptRegInfo);
          PreSubKey.Close();
        }
        catch { }
      }
      aRootRegKey.Close();

    }
    /// <summary>
    /// 从注册表中获取值
    /// 
    /// </summary>
    /// <param name="aPassword">密码</param>
    /// <param name="cRegKey">注册表键名</param>
    /// <param name="HideInfo"></param>
    /// <returns></returns>
    private bool ReadFromRegistry(string aPassword, string cRegKey, out string HideInfo)
    {
      string encryptRegInfo = "";
      HideInfo = string.Empty;
      bool bAllSuccess = false;
      RegistryKey aRootRegKey = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
      if (aRootRegKey != null)
      {
        try
        {
          string cPref = string.Format(@"{0}\{1}", cRegKey, "Preference");
          // CreateSubKey makes the key if missing, so an absent entry yields a null value and a
          // false result.
          RegistryKey PreSubKey = aRootRegKey.CreateSubKey(cPref);
          object theValue = PreSubKey.GetValue("Value");
          PreSubKey.Close();
          if (theValue != null)
          {
            encryptRegInfo = theValue.ToString();
            //decrypt with aPassword
            HideInfo = Encryption.DecryptData(encryptRegInfo, aPassword);
            bAllSuccess = true;
          }
        }
        catch { }
      }
      aRootRegKey.Close();
      return bAllSuccess;
    }

    ///<summary>
    ///判断试用天数，及运行次数。
    ///</summary>
    private int CheckHideFile()
    {
      // Fields are 0 ticks, 1 days, 2 runs, 3 base string; on a base string mismatch the counts
      // stay unchanged and the current day count is returned.
      string[] files1 = FileReadWrite.ReadFile(m_strHideFilePath1).Split(';');
      if (m_strBaseString == files1[3])
      {
        long ndays = 0;
        int days = Convert.ToInt32(files1[1]);
        // A stored day count of zero or less ends the trial: both counts become 0.
        if (days <= 0)
        {
          m_nRuned = 0;
          m_nDefDays = 0;
          return 0;
        }

        DateTime time1 = new DateTime(Convert.ToInt64(files1[0]));
        DateTime aNow = DateTime.Now;
        // Whole days since the stored time, taken as absolute so a clock set back also counts; 30
        // stored days written 5 days ago leave 25.
        ndays = aNow.Subtract(time1).Days;

        days = Convert.ToInt32(files1[1]);
        m_nRuned = Convert.ToInt32(files1[2]);

        //decrease the times
        m_nRuned -= 1;

        ndays = Math.Abs(ndays);
        m_nDefDays = days - Convert.ToInt32(ndays);

      }
      return m_nDefDays;
    }

    /// <summary>
    /// 判断注册表是否有过使用的记录
    /// 
    /// </summary>
    private int CheckRegistry()
    {
      string HideInfo = string.Empty;
      if (!ReadFromRegistry(m_strPassword, CNST_SOFTNAME, out HideInfo))
      {
        // -10 signals an unreadable registry entry; DaysToEnd ignores the return value and uses
        // only the counts this method sets.
        return -10;
      }

      string[] files1 = HideInfo.Split(';');
      if (m_strBaseString == files1[3])
      {
        long ndays = 0;
        int days = Convert.ToInt32(files1[1]);
        if (days <= 0)
        {
          m_nRuned = 0;
          m_nDefDays = 0;
          return 0;
        }

        DateTime time1 = new DateTime(Convert.ToInt64(files1[0]));
        DateTime aNow = DateTime.Now;
        ndays = aNow.Subtract(time1).Days;

        days = Convert.ToInt32(files1[1]);
        m_nRuned = Convert.ToInt32(files1[2]);

        //decrease the times
        m_nRuned -= 1;

        ndays = Math.Abs(ndays);
        m_nDefDays = days - Convert.ToInt32(ndays);

      }
      return m_nDefDays;
    }
    #endregion
    #region//-IDisposable Members
    /// <summary>
    /// 资源释放
    ///</summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// 资源释放。
    ///</summary>
    ///<param name="isDisposing">是否释放托管资源，True则释放。</param>
    protected virtual void Dispose(bool isDisposing)
    {
      if (m_bDisposed == false)
      {
        // Saves the current days and runs to both files and the registry.
        MakeHideFile();//更新状态，该隐藏文件与注册表信息
        m_bDisposed = true;
      }
    }
    #endregion
  }

  /// <summary>
  /// 文件读写操作。
  /// </summary>
  class FileReadWrite
  {
    /// <summary>
    /// Static TripleDES key used for every file read and write; replaceable through
    /// TrialMaker.TripleDESKey.
    /// </summary>
    public static byte[] key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
    /// <summary>
    /// Eight-byte IV shared by all reads and writes.
    /// </summary>
    private static byte[] iv = new byte[8];

    /// <summary>
    ///读取试用信息文件。
    /// </summary>
    /// <param name="FilePath">文件路径。</param>
    /// <returns></returns>
    public static string ReadFile(string FilePath)
    {
      // A missing file yields an empty string.
      if ((new FileInfo(FilePath)).Exists == false)
      {
        return string.Empty;
      }
      FileStream fsrd = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
      TripleDES des = new TripleDESCryptoServiceProvider();
      CryptoStream cs = new CryptoStream(fsrd, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
      StringBuilder data = new StringBuilder();
      int tlen, i;
      // Reads decrypted bytes up to the terminating 0 that WriteFile appends, bounded by the
      // encrypted file length; each byte becomes one character.
      for (i = 0; i < fsrd.Length; ++i)
      {
        tlen = cs.ReadByte();
        if (tlen == 0) break;
        data.Append(Convert.ToChar(tlen));
      }
      cs.Close();
      fsrd.Close();
      return data.ToString();
    }

    ///<summary>
    ///写入试用信息文件。
    ///</summary>
    ///<param name="FilePath">文件路径。</param>
    ///<param name="data">写入的内容。</param>
    public static void WriteFile(string FilePath, string Data)
    {
      FileStream fswt = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write);
      TripleDES des = new TripleDESCryptoServiceProvider();
      CryptoStream cs = new CryptoStream(fswt, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);

      // The text is stored as ASCII and followed by a single 0 byte that marks its end for
      // ReadFile.
      Byte[] bData = System.Text.Encoding.ASCII.GetBytes(Data);
      cs.Write(bData, 0, bData.Length);
      cs.WriteByte((byte)0);
      cs.Close();
      fswt.Close();
    }
  }
}
