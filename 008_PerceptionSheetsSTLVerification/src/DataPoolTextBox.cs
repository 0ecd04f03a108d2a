/*
 * Shows the current value of one named data-pool entry in a text box and exposes the raw value,
 * units and detected type to other code. Setting DataPoolVariableName or calling InitTextBox looks
 * the entry up in a DataManager, caches its PoolEntry and IDataSrc, and then routes through
 * OnPoolEntryDataChanged to ShowValue. ShowValue records the value and units, formats them by the
 * detected type, and hands the text to SetText. SetText writes Text directly on the UI thread and
 * through BeginInvoke from any other thread. In design mode no DataManager is created, so the pool
 * lookups are skipped there.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RecordingInterface ;
using DataSrcManager ;
using Perception.Core.Conversion;


namespace Perception.Sheets.STLVerification
{
    public partial class DataPoolTextBox:TextBox
    {
        #region private varibles
        /// <summary>
        /// Stays null in the designer, so the property setter returns before any pool lookup when
        /// it sees null here.
        /// </summary>
        private DataManager m_DataManager;
        public enum pooltype{String=0, Double=1, Integer=2};
        /// <summary>
        /// Decides how ShowValue formats the value; it is chosen again each time a new variable
        /// name is assigned.
        /// </summary>
        private pooltype m_Pooltype = pooltype.Double;
        private string m_strVariableName;
        private IDataSrc m_DataSource;
        /// <summary>
        /// Number of significant digits passed to FloatingPoint.ConvertDoubleToString for Double
        /// values.
        /// </summary>
        private int m_nSignif = 7;
        private string m_strUnits = "";

        /// <summary>
        /// Last value handed to ShowValue, exposed through oValue; null here goes with the "---"
        /// text.
        /// </summary>
        private object m_oValue;
        
        protected PoolEntry m_PoolEntry;
        #endregion

        /// <summary>
        /// Base.DesignMode is not yet reliable inside a constructor, so the LicenseManager check in
        /// the DesignMode property is what keeps the data manager from being created in the
        /// designer.
        /// </summary>
        public DataPoolTextBox()
        {
            if (DesignMode == false)
            {
                m_DataManager = new DataManagerClass();                
            }
        }
            
        /// <summary>
        /// Hides the inherited property, adding the LicenseManager test so designer hosting is also
        /// detected before the control is sited.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                if (base.DesignMode)
                {
                    return true;
                }

                return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            }
        }

        [Category("DataPool"), Description("Defines the datapool variable name that is associated with the textbox"), DefaultValue(null)]
        public string DataPoolVariableName
        {
            get { return m_strVariableName; }
            // Null, empty or unchanged names are ignored, so assigning the same name twice does
            // not refresh the display.
            set
            {
                if (String.IsNullOrEmpty(value)==false)
                {
                    if (String.Compare(m_strVariableName, value) != 0)
                    {
                        m_strVariableName = value;
                        if (m_DataManager == null)
                            return;
                        m_PoolEntry = m_DataManager.PoolEntries[m_strVariableName];
                        m_DataSource = m_DataManager.PoolEntries[m_strVariableName].DataSource;
                        if (m_DataSource != null)
                        {
                            if (m_DataSource.DataType == DataSourceDataType.STRING)
                                m_Pooltype = pooltype.String;
                            else if (m_DataSource.DataType == DataSourceDataType.NUMERICAL)
                            {
                                object  box = m_DataSource.Value;
                                try
                                {
                                    // A numerical source is typed by its current value: 3.0 gives
                                    // Integer, 3.5 gives Double, and NaN, a null value or a failed
                                    // conversion gives Double.
                                    double dVal = GetDouble(box);
                                    if (double.IsNaN(dVal))
                                    {
                                        m_Pooltype = pooltype.Double;
                                    }
                                    else if (((int)dVal) == dVal)
                                    {
                                        m_Pooltype = pooltype.Integer;
                                    }
                                    else
                                    {
                                        m_Pooltype = pooltype.Double;
                                    }
                                }
                                catch
                                {
                                    m_Pooltype = pooltype.Double;
                                }
                            }
                        }
                        // Shows the newly bound value right away with the type chosen above.
                        OnPoolEntryDataChanged();
                    }
                }
            }
        }
        [Category("DataPool"), Description("Defines the datapool type"), DefaultValue(null)]
        public PoolEntry PoolEntryType
        {
            get { return m_PoolEntry; }
            set
            {
                m_PoolEntry = value;
            }
        }

        public pooltype Pooltype
        {
            get { return m_Pooltype; }
        }

        public string Units
        {
            get { return m_strUnits; }
        }

        public object oValue
        {
            get { return m_oValue; }
        }

        private IDataSrc GetDataSrc(string DataSrcName)
        {
            PoolEntry poolentry = m_DataManager.PoolEntries[DataSrcName];

            return poolentry.DataSource;
        }

        /// <summary>
        /// Reuses the cached source and fetches it from the pool only when none is cached;
        /// OnPoolEntryDataSourceChanged always fetches it again.
        /// </summary>
        protected virtual void OnPoolEntryDataChanged()
        {
            if (m_DataSource == null)
                m_DataSource = m_DataManager.PoolEntries[m_strVariableName].DataSource;
            if (m_DataSource != null)
            {
                ShowValue(m_DataSource.Value, m_DataSource.YUnit);
            }
            else
            {
                ShowValue(null, "");
            }

        }

        /// <summary>
        /// Maps null or unconvertible values to NaN, which ShowValue and the type detection treat
        /// as "no number".
        /// </summary>
        private double GetDouble(object BoxedResult)
        {
            if (BoxedResult == null)
            {
                return double.NaN;
            }
            try
            {
                return System.Convert.ToDouble(BoxedResult);
            }
            catch
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Same pattern as GetDouble, but null or a failed conversion gives 0.
        /// </summary>
        private int GetInt(object BoxedResult)
        {
            if (BoxedResult == null)
            {
                return 0;
            }

            try
            {
                return System.Convert.ToInt32(BoxedResult);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Units are stored even when the value is null, so Units reflects the last call.
        /// </summary>
        private void ShowValue(object oValue, string cUnits)
        {
            m_oValue = oValue;

            if (String.IsNullOrEmpty(cUnits))
                cUnits = String.Empty;

            m_strUnits = cUnits;

            if (oValue == null)
            {
                SetText("---");
                return;
            }
            if (m_Pooltype == pooltype.Double)
            {
                double dVal = GetDouble(oValue);
                if (double.IsNaN(dVal))
                {
                    SetText("---");
                    return;
                }
                // For example, 1.23456789 with 7 significant digits goes to the converter together
                // with the units text.
                string cValue = FloatingPoint.ConvertDoubleToString(dVal, m_nSignif, cUnits);
                SetText(cValue);
            }
            else if (m_Pooltype == pooltype.Integer)
            {
                double d = GetDouble(oValue);
                if (double.IsNaN(d))
                {
                    SetText("---");
                    return;
                }
                // Integer values are printed from the double with the units appended directly,
                // e.g. 42 and "V" give "42V".
                string cValue = String.Format("{0}{1}", d, cUnits);
                SetText(cValue);
            }
            else
            {
                SetText(oValue.ToString());
            }
        }

        private delegate void updatetext(string cTxt);

        /// <summary>
        /// BeginInvoke returns before Text changes, so reading Text right after a call from a
        /// worker thread may still show the old value.
        /// </summary>
        private void SetText(string cValue)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new updatetext(UpdateText),cValue);
            }
            else
            {
                UpdateText(cValue);
            }
        }

        private void UpdateText(string cValue)
        {
            Text = cValue;
        }

        /// <summary>
        /// Always looks the source up again by name, so a replaced data source for the same
        /// variable is picked up.
        /// </summary>
        protected virtual void OnPoolEntryDataSourceChanged()
        {
            m_DataSource = m_DataManager.PoolEntries[m_strVariableName].DataSource;
            if (m_DataSource != null)
            {
                ShowValue(m_DataSource.Value, m_DataSource.YUnit);
            }
            else
            {
                ShowValue(null, "");
            }
        }

        /// <summary>
        /// With no variable name it unhooks and clears the cached source; otherwise it binds,
        /// displays the current value, and only then calls HookPoolEntry.
        /// </summary>
        public void InitTextBox()
        {
            if (String.IsNullOrEmpty(m_strVariableName))
            {
                UnhookPoolEntry();
                m_DataSource = null;
                return;
            }

            m_PoolEntry=m_DataManager.PoolEntries[m_strVariableName];
            m_DataSource = m_DataManager.PoolEntries[m_strVariableName].DataSource;
            OnPoolEntryDataChanged();

            HookPoolEntry();

        }
    }
}
