using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Components;
using Perception.Controls;
using Perception.FormulaDatabase;
using Perception.Sheets.STLVerification;
using TimeView;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace STLVerification.Tests
{
    public class JobTests
    {
        [Fact]
        public void Pages13()
        {
            H.Sheet((sheet, program) =>
            {
                ToolStripItem[] tools = sheet.GetDynamicToolBar();
                Assert.Equal(13, tools.Length);
                var pages = H.Get<BaseEntry[]>(sheet, "m_Entry_Forms");
                Assert.All(pages, p => Assert.NotNull(p));
                foreach (ToolStripItem t in tools)
                {
                    t.PerformClick();
                    Assert.Single(pages, p => p.Selected);
                    Assert.True(pages[(int)t.Tag].Selected);
                }
                H.Get<Button[]>(sheet, "m_aMenuButtons")[6].PerformClick();
                Assert.True(pages[6].Selected);
                var about = new List<string>();
                H.Modal(f => { about.Add(f.GetType().Name); return DialogResult.OK; }, () => sheet.GetDynamicMenu().Single(i => i.Text == "&About").PerformClick());
                Assert.Equal(new[] { "AboutBox" }, about);
            });
        }

        [Fact]
        public void OpenRecording()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<RMSPage>(sheet);
                string file = Path.Combine(H.Samples, "stl_sine_50Hz.csv");
                H.OpenWithDialogs(H.Get<PreparationsControl>(page, "preparationsControl1"), file, 0);
                Display d = H.Get<PerceptionDisplay>(page, "RMSDisplay").pDisplay;
                Assert.Single(d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces);
                Assert.Equal("I", d.TimeDisplay.ActiveTrace.TraceProp.DataSourceName);
                Assert.StartsWith(file + ";", Perception.Sheets.STLVerification.Properties.Settings.Default.LastUsedRMSFile + ";");
            });
        }

        [Fact]
        public void RmsSine()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<RMSPage>(sheet);
                H.Trace(H.Get<PerceptionDisplay>(page, "RMSDisplay"), "stl_sine_50Hz.csv", "I");
                H.Get<PreparationsControl>(page, "preparationsControl1").ActiveTraceName = "I";
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                Formulas f = FormulaDB.Instance.Formulas;
                Assert.Equal("Signal", f[6].Name);
                Assert.Equal("TransientTrueRMS", f[31].Name);
                Display d = H.Get<PerceptionDisplay>(page, "RMSDisplay").pDisplay;
                d.TimeDisplay.Cursors[1].time = 0.05;
                H.Yes(() => H.Click(page, "btnCalc3CrestRMS_Click"));
                H.Yes(() => H.Click(page, "btnCalcTrueRMS_Click"));
                double a = 100 / Math.Sqrt(2);
                Assert.Equal(a, H.Get<double>(page, "m_dNext3CrestRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dPrev3CrestRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dNextTrueRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dPrevTrueRMS"), 1);
                Assert.EndsWith("A", H.Get<TextBox>(page, "edtNext3CrestRMS").Text);
            });
        }

        [Fact]
        public void TrvOutputs()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<TRVPage>(sheet);
                Display d = H.Get<PerceptionDisplay>(page, "TRVDisplay").pDisplay;
                H.Trace(H.Get<PerceptionDisplay>(page, "TRVDisplay"), "stl_trv.csv", "Urec");
                H.Yes(() => H.Click(page, "btnSignalStart_Click"));
                Assert.Equal(0.001, d.TimeDisplay.Cursors[1].time, 4);
                H.Yes(() => H.Click(page, "btnCalcTRV2_Click"));
                H.Yes(() => H.Click(page, "btnCalcTRV4_Click"));
                double peak = 1e5 * (1 + Math.Exp(-0.5));
                Assert.Equal(peak, H.Get<double>(page, "m_TRV2_dUc"), 1000.0);
                Assert.Equal(peak, H.Get<double>(page, "m_TRV4_dUc"), 1000.0);
                Assert.Equal(0.0015, H.Get<double>(page, "m_TRV2_dtc"), 4);
                double t1 = H.Get<double>(page, "m_TRV4_dt1"), t2 = H.Get<double>(page, "m_TRV4_dt2");
                Assert.True(t1 > 0 && t1 < t2 && H.Get<double>(page, "m_TRV2_dt3") > 0, t1 + " " + t2);
                H.Click(page, "btnTRV2tcCur2_Click");
                Assert.Equal(0.0015, d.TimeDisplay.Cursors[2].time, 4);
            });
        }

        [Fact]
        public void NoLoadSteps()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<NoLoadPage>(sheet);
                H.Trace(H.Get<PerceptionDisplay>(page, "NoLoadDisplay"), "stl_contact_step.csv", "Contact");
                H.Yes(() => H.Click(page, "btnCalcNoLoadOpenClose_Click"));
                Assert.Equal(0.02, H.Get<double>(page, "m_dClosePos"), 3);
                Assert.Equal(0.06, H.Get<double>(page, "m_dOpenPos"), 3);
                Assert.Equal(5, H.Get<double>(page, "m_dClose50Percent"));
                H.Click(page, "btnNoLoadOpen_Click");
                Assert.Equal(H.Get<double>(page, "m_dOpenPos"), H.Get<PerceptionDisplay>(page, "NoLoadDisplay").pDisplay.TimeDisplay.Cursors[2].time);
            });
        }

        [Fact]
        public void PfTableNames()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_pf_60deg.csv");
                Display d = H.Get<PerceptionDisplay>(page, "PowerFactorDisplay").pDisplay;
                Assert.Equal(2, d.TimeDisplay.CtlLayout.Pages[1].Panes.Count);
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                IUserTable table = H.Get<Table>(page, "PowerFactorTable").UserTable;
                var names = new HashSet<string>(FormulaDB.Instance.Formulas.Select(f => f.Name));
                foreach (int c in new[] { 1, 5 })
                    for (int r = 1; r <= 11; r++)
                    {
                        string text = table.Columns[c].Cells[r].OriginalText;
                        Assert.Contains(text.Substring(9, text.Length - 15), names);
                    }
            });
        }

        [Fact]
        public void PfSym60Deg()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_pf_60deg.csv");
                H.Click(page, "btnCrestPosCheck_Click");
                Assert.Equal(0.04, H.Box(page, "edtStartofCalculations"), 3);
                H.Click(page, "btnStartPowerfactorCalc_Click");
                Assert.Equal(0.04, H.Box(page, "edtStartofCurrent"), 3);
                Assert.Equal(60, H.Box(page, "edtAveragePhaseShift"), 0);
                Assert.Equal(50, H.Box(page, "edtPowerfactor"), 0);
                Assert.Equal(50, H.Box(page, "edtMainsFreq"), 1);
                Assert.Equal(100 / Math.Sqrt(2), H.Box(page, "txtITrueRMS"), 0);
                Assert.Equal(0, H.Box(page, "edtAsymmetry"), 0);
                H.Click(page, "button1_Click");
                Assert.Equal(100, Math.Abs(H.Box(page, "edtFirstCrestCurrentValue")), 0);
            });
        }

        [Fact]
        public void PfAsymXR()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_asym_xr10.csv");
                H.Click(page, "btnCalculateAsymmetricalPowerFactor_Click");
                Assert.Equal(100 * Math.Cos(Math.Atan(10)), H.Box(page, "txtAsymmetricalPowerfactorDecimals"), 0);
                Display d = H.Get<PerceptionDisplay>(page, "PowerFactorDisplay").pDisplay;
                H.Get<CheckBox>(page, "chkShowEnvelopes").Checked = true;
                Assert.Equal(3, d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces.Count);
                Assert.Equal("I", d.TimeDisplay.ActiveTrace.Name);
                H.Get<CheckBox>(page, "chkShowEnvelopes").Checked = false;
                Assert.Single(d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces);
            });
        }
    }
}
