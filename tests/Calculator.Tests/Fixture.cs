// Helpers of the calculator tests: the sample recording opened as Host.exe opens it, a Usertable
// sheet created and initialized as Host.exe does, waiting for calculated cells, and modal dialogs
// driven by a timer.
using System;
using System.Linq;
using System.Windows.Forms;
using Perception.CalculatorTable;
using Perception.Sheets.Calculator;
using Perception.Tests;
using Xunit;
using static Perception.Tests.TestKit;

namespace Perception.Calculator.Tests
{
    static class Fx
    {
        /// <summary>A new program set as the host's, with the sample recording (re)opened into the pool.</summary>
        public static HostProgram Open() => NewProgram(Sample("calculator.csv"));

        /// <summary>Creates a Usertable sheet as Host.exe does (new, SheetManager, Initialize) in a shown form.</summary>
        public static SheetControl NewSheet(HostProgram program, Form form, SheetControl sheet = null)
        {
            sheet = sheet ?? new SheetControl();
            program.SheetManager.Add(sheet);
            sheet.Initialize(program);
            sheet.Dock = DockStyle.Fill;
            form.Controls.Add(sheet);
            form.Show();
            return sheet;
        }

        /// <summary>Runs the job on a new, auto-configured sheet of a new program on an STA thread.</summary>
        public static void Sheet(Action<SheetControl, HostProgram> job, bool autoConfig = true)
        {
            Sta.Run(() =>
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                HostProgram program = Open();
                using (var form = new Form { Width = 1000, Height = 500 })
                {
                    SheetControl sheet = NewSheet(program, form);
                    if (autoConfig) sheet.AutoConfig();
                    job(sheet, program);
                }
            });
        }

        public static CalculatorTable.CalculatorTable Table(SheetControl s) => s.calculatorTable1;

        public static DataGridView Grid(CalculatorTable.CalculatorTable t) => (DataGridView)Field(t, "dataGridView");

        /// <summary>Makes the grid cell (row r, column c; 0 is the header) the current and only selected cell.</summary>
        public static void Select(CalculatorTable.CalculatorTable t, int r, int c)
        {
            DataGridView g = Grid(t);
            g.ClearSelection();
            g.CurrentCell = g.Rows[r].Cells[c];
            g.Rows[r].Cells[c].Selected = true;
        }

        /// <summary>Clicks a private menu item of the table (its context menu).</summary>
        public static void Click(CalculatorTable.CalculatorTable t, string item) => ((ToolStripItem)Field(t, item)).PerformClick();

        /// <summary>Opens Calculator Table Properties from the sheet's menu; drive sets the dialog, then OK.</summary>
        public static void Properties(SheetControl s, Action<CalculatorTablePropertiesForm> drive)
        {
            Modal<CalculatorTablePropertiesForm>(d => { drive(d); Ctl<Button>(d, "btnOK").PerformClick(); }, () => Item(s, "dymi_TableProperties").PerformClick());
        }

        /// <summary>Waits until the cell is calculated (valid) and returns its value.</summary>
        public static double Valid(CalculatorTable.CalculatorTable t, string channel, colType col)
        {
            Func<CalcCell> c = () => Row(t, channel).GetCell(col);
            Assert.True(Sta.PumpUntil(() => c().CellStatus == cellstatus.valid && !double.IsNaN(c().Value)), channel + " " + col + " not calculated" + State(t, channel, col));
            return c().Value;
        }

        public static CalcRow Row(CalculatorTable.CalculatorTable t, string channel) => t.CalcGridManager.GridRow.First(r => r.RowHeader == channel);

        /// <summary>Waits up to 10 s until the cell's value is within 2 % (or abs) of expected; asserts it.</summary>
        public static void Near(CalculatorTable.CalculatorTable t, string channel, colType col, double expected, double abs = 0)
        {
            double tol = Math.Max(abs, Math.Abs(expected) * 0.02);
            Func<double> v = () => Row(t, channel).GetCell(col).Value;
            Sta.PumpUntil(() => Math.Abs(v() - expected) <= tol && Row(t, channel).GetCell(col).CellStatus == cellstatus.valid);
            Assert.True(Math.Abs(v() - expected) <= tol, channel + " " + col + ": " + v() + " expected " + expected + State(t, channel, col));
        }

        /// <summary>The cell's status, the row's dirty flag and the calculator's state, for failure messages.</summary>
        static string State(CalculatorTable.CalculatorTable t, string channel, colType col)
        {
            return " (" + Row(t, channel).GetCell(col).CellStatus + ", dirty " + Row(t, channel).IsDirty + ", calculating " + t.CalcGridManager.IsCalculating + ", jobs " + ((Perception.CalculatorTable.Calculations.BackgroundCalculator)Field(t.CalcGridManager, "m_Calculator")).JobsToBeDone + ")";
        }

        /// <summary>Waits until no row is dirty and no calculation runs, then a little longer.</summary>
        public static void Settle(CalculatorTable.CalculatorTable t)
        {
            Sta.Pump(200);
            Sta.PumpUntil(() => t.CalcGridManager.GridRow.All(r => !r.IsDirty) && !t.CalcGridManager.IsCalculating);
            Sta.Pump(300);
        }

        /// <summary>The item of that name among the sheet's dynamic menu items (and their drop-downs).</summary>
        public static ToolStripItem Item(SheetControl s, string name)
        {
            return s.GetDynamicMenu().First(i => i.Name == name);
        }

    }
}
