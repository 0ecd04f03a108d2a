/*
 * Provides a base user control for STL verification entries: it checks whether the active display
 * trace carries a DC offset, sets up and recolours display traces, and converts values between
 * text boxes and doubles. A data manager is created in Initialize, read by GetDataSrc, and dropped
 * in OnCleaningUp, so subclasses must call Initialize first. OffsetRemovalNeeded sets the offset
 * flag, and InitDisplay later reads it to decide whether to add the 'Formula.Signal' trace. The
 * trace lookups search the display page at index 1, first by trace name and then by data source
 * name, and return null on any failure.
 */
namespace Perception.Sheets.STLVerification
{
    using System;
    using System.Windows.Forms;
    using RecordingInterface;
    using TimeView;
    using Perception.Controls;
    using Perception.Common;
    using DataSrcManager;
    using Perception.WavCalc;
    using System.Drawing;
    using TimeDisplayLib;
    using Perception.UserKeys;
    using Perception.Core.Conversion;

    /// <summary>
    /// Base control for the STL verification entries.
    /// </summary>
    public class BaseEntry : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Parent sheet reference for subclasses; it is never assigned here.
        /// </summary>
        protected STLSheet m_ParentSTLSheet;
        protected DataManager m_Datamanager;
        /// <summary>
        /// Set once cleanup has run, so OnCleaningUp is not repeated by a second Dispose.
        /// </summary>
        private bool m_bDisposed;
        /// <summary>
        /// Set only by OffsetRemovalNeeded and read by InitDisplay to add the offset-free
        /// 'Formula.Signal' trace.
        /// </summary>
        protected bool m_bOffsetCorrection;
        private System.ComponentModel.IContainer components;

        public BaseEntry()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Selection is modelled purely as visibility; subclasses can override this to do more when
        /// an entry is shown or hidden.
        /// </summary>
        protected virtual void SetSelected(bool bSelected)
        {
            this.Visible = bSelected;
        }

        /// <summary>
        /// Must run before GetDataSrc, which dereferences the manager without a null check.
        /// </summary>
        public virtual void Initialize()
        {
            m_Datamanager = new DataManagerClass();
        }

        public bool Selected
        {
            get 
            {
                return this.Visible;
            }
            set 
            {
                SetSelected(value);
            }
        }

        protected void OffsetRemovalNeeded(IDataSrc itfWaveDS)
        {
            // The flag is cleared on every call, so a 'No' answer or a trace with no offset turns
            // off a correction chosen earlier.
            m_bOffsetCorrection = false;

            //We consider there is DC value in the data source - starightening is needed
            if (IsOffsetRemovalNeeded(itfWaveDS))
            {
                string strMessage = string.Format("The active trace has an offset.{0}{0}Do you want to create a new signal where the offset is removed?", Environment.NewLine);
                strMessage += string.Format("{0}{0}If you select Yes then a new formula called 'Signal' will be created.", Environment.NewLine);
                DialogResult retVal = PerceptionMessageBox.Show(this, strMessage, "Active trace", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (retVal == DialogResult.Yes)
                {
                    m_bOffsetCorrection = true;
                }
            }
        }

        /// <summary>
        /// Reports an offset when the mean over the first 0.0001 after the sweep start exceeds one
        /// ten-thousandth of the whole trace's peak-to-peak span. Example: min -2 and max 8 give
        /// delta 10 and a threshold of 0.001, so an early mean of 0.5 returns true. Any failed
        /// calculation or a null source returns false.
        /// </summary>
        protected bool IsOffsetRemovalNeeded(IDataSrc itfWaveDS)
        {
            if (null == itfWaveDS)
            {
                return false;
            }

            WavFastMinMax dataMinMax = new WavFastMinMax(itfWaveDS, double.MinValue, double.MaxValue);
            if (dataMinMax.Exec() != WavCalcResult.CRES_OK)
            {
                return false;
            }

            double min, max;
            dataMinMax.Result(out min, out max);
            double delta = Math.Abs(max - min);

            double dSweepStartTime = itfWaveDS.Sweeps.StartTime;
            // Only a very short window at the start of the sweep is averaged, taking the signal's
            // initial level as its DC value.
            WavStatistics DC = new WavStatistics(itfWaveDS, dSweepStartTime, dSweepStartTime + 0.0001);
            if (DC.Exec() != WavCalcResult.CRES_OK)
            {
                return false;
            }

            double average, variance, deviationM;
            DC.Result(out average, out variance, out deviationM);

            if (Math.Abs(average) > delta / 10000)
            {
                return true;
            }

            return false;
        }

        protected void InitDisplay(PerceptionDisplay aPerDisplay, string strDataSourceName)
        {
            // Clears the display before adding the trace, so one data trace, plus the optional
            // signal trace, is left.
            DisplayHelper.ClearDisplay(aPerDisplay.pDisplay);
            DTrace dtr = DisplayHelper.AddTrace(aPerDisplay.pDisplay, (short)1, (short)1, strDataSourceName);
            DTrace DataTrace = aPerDisplay.pDisplay.TimeDisplay.ActiveTrace;
            DataTrace.TraceProp.ShowZeroLine = true;
            // A red data trace is switched to yellow.
            if (DataTrace.TraceProp.PrimaryColor == (uint)ColorTranslator.ToOle(Color.FromArgb(255, Color.Red)))
            {
                DataTrace.TraceProp.OverridePrimaryColor = true;
                DataTrace.TraceProp.PrimaryColor = (uint)ColorTranslator.ToOle(Color.FromArgb(255, Color.Yellow)); ;
            }

            if (m_bOffsetCorrection)
            {
                // Adds the derived 'Formula.Signal' trace in cyan, scaled as a percent offset
                // against the data trace so the two can be compared on one axis.
                DTrace dtrSignal = DisplayHelper.AddTrace(aPerDisplay.pDisplay, (short)1, (short)1, "Formula.Signal");
                if (dtrSignal != null)
                {
                    dtrSignal.TraceProp.ShowZeroLine = true;
                    dtrSignal.TraceProp.OverridePrimaryColor = true;
                    dtrSignal.TraceProp.PrimaryColor = (uint)ColorTranslator.ToOle(Color.FromArgb(255, Color.Cyan));
                    dtrSignal.TraceProp.FixedScale = false;
                    dtrSignal.TraceProp.ScaleType = TraceScaleType.PercentOffset;
                    dtrSignal.TraceProp.ScaleTrace = DataTrace;
                }
            }
        }

        /// <summary>
        /// Shows an error box and returns null when the display has no active trace; callers must
        /// still check for null.
        /// </summary>
        protected IDataSrc GetDataSrcActiveTrace(PerceptionDisplay aPerDisplay)
        {
            IDataSrc itfWaveDS = DisplayHelper.GetActiveDataSource(aPerDisplay.pDisplay);
            if (null == itfWaveDS)
            {
                string strMessage = string.Format("There is no active trace available.{0}{0}Please drag and drop a signal into the display!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Active trace", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return itfWaveDS;
        }

        /// <summary>
        /// Looks up the named pool entry in the data manager; Initialize must have run and
        /// OnCleaningUp must not have cleared the manager.
        /// </summary>
        protected IDataSrc GetDataSrc(string DataSrcName)
        {
            return m_Datamanager.PoolEntries[DataSrcName].DataSource;
        }

        /// <summary>
        /// Override to release subclass resources; CleanUp calls it once and swallows anything it
        /// throws.
        /// </summary>
        protected virtual void OnCleaningUp()
        {            
            m_Datamanager = null;
        }
        /////////////////////////////////
        protected IDTrace GetDisplayTrace(ITimeDisplay itfDisplay, string cName)
        {
            try
            {
            IDPage pg;
            pg = (IDPage)itfDisplay.Layout.Pages[1];
            if (null == pg)
            {
                return null;
            }

            foreach (IDPane pane in pg.Panes)
            {
                foreach (IDTrace trace in pane.Traces)
                {
                    if (trace.Name == cName)
                    {
                        return trace;
                    }
                }
            }

            //	DataSourceName
            foreach (IDPane pane in pg.Panes)
            {
                foreach (IDTrace trace in pane.Traces)
                {
                    if (trace.TraceProp.DataSourceName == cName)
                    {
                        return trace;
                    }
                }
            }
            }
            catch
            {
            }
            return null;

        }

        /// <summary>
        /// Returns the first trace on the page at index 1 that is not named 'AC_STC' or 'DC_STC',
        /// or null if none exists or access fails.
        /// </summary>
        protected IDTrace GetDisplayTrace(ITimeDisplay itfDisplay)
        {
            try
            {
                IDPage pg;
                pg = (IDPage)itfDisplay.Layout.Pages[1];
                if (null == pg)
                {
                    return null;
                }

                foreach (IDPane pane in pg.Panes)
                {
                    foreach (IDTrace trace in pane.Traces)
                    {
                        if (trace.Name != "AC_STC" && trace.Name !="DC_STC")
                        {
                            return trace;
                        }
                    }
                }
            }
            catch
            {
            }        
            return null;
        }

        /// <summary>
        /// Tries the library parser first; only when it gives NaN does it fall back to
        /// double.TryParse, which leaves 0 if the text cannot be parsed.
        /// </summary>
        protected double ConvertStringToDouble(string cDoubleValue)
        {
            double dVal = FloatingPoint.ConvertStringToDouble(cDoubleValue);
            if (double.IsNaN(dVal))
            {
                double.TryParse(cDoubleValue, out dVal);
            }

            return dVal;
        }

        protected double GetDouble(object BoxedResult)
        {
            if (null == BoxedResult)
            {
                return double.NaN;
            }

            try
            {
                return Convert.ToDouble(BoxedResult);
            }
            catch
            {
            }

            return double.NaN;
        }

        /// <summary>
        /// The exact value goes into Tag, while the text shows it rounded to Signif significant
        /// digits with units.
        /// </summary>
        protected void SetDoubleTotextBox(TextBox aTxtBox, double dValue, int Signif, string Units)
        {
            aTxtBox.Text = FloatingPoint.ConvertDoubleToString(dValue, Signif, Units);
            aTxtBox.Tag = dValue;
        }

        /// <summary>
        /// Prefers the exact value stored in Tag by SetDoubleTotextBox, so no precision is lost to
        /// the rounded text; otherwise the text is parsed.
        /// </summary>
        protected double GetTextBoxDouble(TextBox aTxtBox)
        {
            if (aTxtBox.Tag != null)
            {
                double dTest = GetDouble(aTxtBox.Tag);
                if (!double.IsNaN(dTest))
                {
                    return dTest;
                }
            }

            return ConvertStringToDouble(aTxtBox.Text);
        }

        /// <summary>
        /// Both outputs start as NaN so it can be seen whether the trace supplied a fixed range; if
        /// either stays NaN, the input range is used instead. Returns true whenever a trace is
        /// found, even if both ranges remain NaN.
        /// </summary>
        protected bool GetFixedRangeTrace(PerceptionDisplay aPerDisplay, string TraceName, out double RangeHigh, out double RangeLow)
        {
            RangeHigh = double.NaN;
            RangeLow = double.NaN;

            ITimeDisplay itfDisplay = aPerDisplay.pDisplay.ComInterface as ITimeDisplay;
            if (itfDisplay == null)
            {
                return false;
            }

            IDTrace tr = GetDisplayTrace(itfDisplay, TraceName);
            // Only for 'Signal' does it fall back to the first non-STC trace, covering a display
            // where no trace carries that name.
            if (TraceName =="Signal" && tr == null)
            {
                tr = GetDisplayTrace(itfDisplay);
            }
            if (tr != null)
            {
                tr.TraceProp.GetFixedRange(ref RangeHigh, ref RangeLow);
                if (double.IsNaN(RangeHigh) || double.IsNaN(RangeLow))
                {
                    tr.TraceProp.GetInputRange(ref RangeHigh, ref RangeLow);
                }
                return true;
            }
            return false;
        }

        protected void ModifyTraceProperties(PerceptionDisplay aPerDisplay)
        {
            ITimeDisplay itfDisplay = aPerDisplay.pDisplay.ComInterface as ITimeDisplay;
            if (itfDisplay == null)
            {
                return;
            }

            // Recolours the 'Signal' trace, or failing that the first non-STC trace, to yellow
            // with a zero line.
            IDTrace tr = GetDisplayTrace(itfDisplay, "Signal");
            if (tr == null)
            {
                tr = GetDisplayTrace(itfDisplay);
            }
            if (tr != null)
            {
                tr.TraceProp.ShowZeroLine = true;
                tr.TraceProp.OverridePrimaryColor = true;
                tr.TraceProp.PrimaryColor = (uint)ColorTranslator.ToOle(Color.FromArgb(255, Color.Yellow));
            }
        }


        /// <summary>
        /// Gives the named trace the same fixed range as the 'Signal' trace so both share one
        /// scale, then applies the given colour; with no 'Signal' range found, only the colour
        /// changes.
        /// </summary>
        protected void ModifyTraceProperties(PerceptionDisplay aPerDisplay, string TraceName, Color TraceColor)
        {
            ITimeDisplay itfDisplay = aPerDisplay.pDisplay.ComInterface as ITimeDisplay;
            if (itfDisplay == null)
            {
                return;
            }

            IDTrace tr = GetDisplayTrace(itfDisplay, TraceName);

            if (tr != null)
            {
                double high, low;
                if (GetFixedRangeTrace(aPerDisplay, "Signal", out high, out low))
                {
                    tr.TraceProp.FixedScale = true;
                    tr.TraceProp.SetFixedRange(high, low);
                }

                tr.TraceProp.OverridePrimaryColor = true;
                tr.TraceProp.PrimaryColor = (uint)ColorTranslator.ToOle(Color.FromArgb(255, TraceColor));
            }
        }

        /// <summary>
        /// Runs at most once. The flag is set even if OnCleaningUp throws, so a failed cleanup is
        /// not retried.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed)
            {
                return;
            }

            try
            {
                OnCleaningUp();
            }
            catch
            {
                ;
            }

            m_bDisposed = true;
        }

        protected override void Dispose( bool disposing )
        {
            // Cleanup runs before the designer components and the base control are disposed, and
            // also when disposing is false.
            CleanUp();
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
