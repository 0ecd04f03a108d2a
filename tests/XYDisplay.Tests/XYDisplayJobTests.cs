// The jobs of the XY display (part 006), each through the part's own code as the host joins it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Perception.Components;
using Perception.Controls.Setup_Controls;
using Perception.ZENLELIX.XYDisplay;
using Xunit;

namespace Perception.Tests
{
    /// <summary>
    /// Exercises the XY display container and its display job by job. The jobs cover XY and
    /// Y-over-time plots of a sample recording, drops of channel names, apply and cancel in the
    /// properties dialog, autoscaling on linear and log axes, and the scaling tool buttons. They
    /// also cover redraws when sources are replaced or bound late, header placeholders, envelope
    /// lines, cursor values, XML setup round trips, and picture, post and print output. Most facts
    /// run on an STA thread through H.Shown or Sta.Run, with the control in a shown form and
    /// recordings opened into the shared pool the host's way. Modal dialogs are answered by
    /// H.WhenOpen from a WinForms timer, which stores any exception in a list that the test then
    /// asserts empty. Pixel checks read bitmaps the display renders, so they rest on the colours it
    /// draws with.
    /// </summary>
    public class XYDisplayJobTests
    {
        /// <summary>
        /// Colours are matched by thresholds rather than one exact value, so blended edge pixels of
        /// a trace still count. The tests count pixels matching it to see that a trace was really
        /// drawn.
        /// </summary>
        private static bool IsYellow(Color c) { return c.R > 200 && c.G > 200 && c.B < 80; }

        [Fact]
        public void XyPlot_IsCircle()
        {
            H.Shown("xy_sincos.csv", c =>
            {
                c.XDataSourceName = "X";
                c.YDataSourceName = "Y";
                c.AutoScale();
                XYDisplay d = H.Display(c);
                var p = H.Points(d);
                Assert.Equal(1000, p.Length);
                // Every point satisfies 0.999 ≤ x² + y² ≤ 1.001. This shows X and Y were paired
                // sample by sample into a circle of radius 1.
                Assert.All(p, q => Assert.InRange(q.X * q.X + q.Y * q.Y, 0.999, 1.001));
                // Each axis label is the channel name followed by its unit in brackets.
                Assert.Equal("X [V]", c.LabelX);
                Assert.Equal("Y [V]", c.LabelY);
                // The Y axis runs from YAxisFrom at the top to YAxisTo at the bottom. A range
                // covering -1 to 1 therefore has YAxisTo ≤ -1 and YAxisFrom ≥ 1.
                Assert.True(c.XAxisFrom <= -1 && c.XAxisTo >= 1 && c.YAxisTo <= -1 && c.YAxisFrom >= 1);
                // More than 500 yellow pixels in the rendered bitmap show the trace was drawn, not
                // only computed.
                using (Bitmap b = d.GetBitmap())
                    Assert.True(H.CountPixels(b, IsYellow) > 500);
            });
        }

        [Fact]
        public void Yt_TimeAxis()
        {
            H.Shown("xy_sincos.csv", c =>
            {
                // With no X source set, Y is plotted against time.
                c.YDataSourceName = "Y";
                c.AutoScale();
                var p = H.Points(H.Display(c));
                Assert.Equal(1000, p.Length);
                // Y stays within 0.001 of sin(2πt), so the X values are the sample times.
                Assert.All(p, q => Assert.InRange(q.Y - Math.Sin(2 * Math.PI * q.X), -0.001, 0.001));
                Assert.Equal("Time [s]", c.LabelX);
                // Autoscaling the time axis gives exactly 0 to 1 in 10 main divisions, which is
                // 0.1 s per division.
                Assert.Equal(0f, c.XAxisFrom);
                Assert.Equal(1f, c.XAxisTo);
                Assert.Equal(10, c.XLinMainDivisions);
            });
        }

        [Fact]
        public void Drop_TwoNames()
        {
            Sta.Run(() =>
            {
                H.OpenSample("xy_sincos.csv");
                var d = new TestDisplay();
                using (H.Show(d, 400, 300))
                {
                    Func<string, Point, DragEventArgs> drag = (names, client) =>
                    {
                        var data = new DataObject();
                        // Names travel in DataSourceNamesFormat as one newline-separated string.
                        // Two names set X and then Y whatever the drop point.
                        data.SetData(Perception.Common.DragDrop.DataSourceNamesFormat, names);
                        // DragEventArgs carries screen coordinates, so the client point is
                        // converted here and the display maps it back.
                        Point screen = d.PointToScreen(client);
                        return new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);
                    };
                    d.Drop(drag("X\nY", new Point(10, 10)));
                    Assert.Equal("X", d.XDataSourceName);
                    Assert.Equal("Y", d.YDataSourceName);

                    // One name: below the diagonal from the bottom-left corner it sets X, above it Y.
                    d.Drop(drag("Active.Y", new Point(390, 290)));
                    // In the 400 by 300 display the diagonal runs from (0, 300) to (400, 0). At x
                    // = 390 it lies at y = 7.5, so (390, 290) is below it and sets X. At x = 10 it
                    // lies at y = 292.5, so (10, 10) is above it and sets Y.
                    Assert.Equal("Active.Y", d.XDataSourceName);
                    d.Drop(drag("Active.X", new Point(10, 10)));
                    Assert.Equal("Active.X", d.YDataSourceName);
                    // Names not in the pool are dropped.
                    d.Drop(drag("NoSuchChannel", new Point(10, 10)));
                    // Y is still the Active.X that the previous drop set.
                    Assert.Equal("Active.X", d.YDataSourceName);
                }
            });
        }

        [Fact]
        public void Dialog_CancelRestores()
        {
            H.Shown(null, c =>
            {
                var errors = new List<Exception>();
                // The flag starts true, so the assert below passes only if the handler ran and
                // read false.
                bool gridWhileEditing = true;
                // The timer is armed before ShowPropertiesDialog blocks in its modal loop, and its
                // handler runs inside that loop.
                H.WhenOpen<XYPropertiesForm>(f =>
                {
                    TestKit.Find<CheckBox>(f, "chkUseCompleteSignal").Checked = true;
                    TestKit.Find<Button>(f, "btnApply").PerformClick();
                    TestKit.Find<CheckBox>(f, "chkShowGridLines").Checked = false;
                    // Grid is read while the dialog is still open, to see whether the unchecked
                    // box already reached the container.
                    gridWhileEditing = c.Grid;
                    TestKit.Find<Button>(f, "btnCancel").PerformClick();
                }, errors);
                c.ShowPropertiesDialog();
                Assert.Empty(errors);
                Assert.False(gridWhileEditing);
                // Cancel undoes even the setting that Apply pushed. The grid is on again, and
                // StartTime and EndTime hold double.MinValue and double.MaxValue.
                Assert.True(c.Grid);
                Assert.Equal(double.MinValue, c.StartTime);
                Assert.Equal(double.MaxValue, c.EndTime);
            });
        }

        [Fact]
        public void AutoScaleY_NiceDivisions()
        {
            H.Shown("xy_sincos.csv", c =>
            {
                c.YDataSourceName = "Y";
                // Before autoscaling, the Y axis has 5 main divisions.
                Assert.Equal(5, c.YLinMainDivisions);
                c.AutoScaleY();
                // The range -1 to 1 is expected as is, split into 10 divisions of 0.2.
                Assert.Equal(1f, c.YAxisFrom);
                Assert.Equal(-1f, c.YAxisTo);
                Assert.Equal(10, c.YLinMainDivisions);

                // On a log axis the ends go out to whole decades, one division each.
                H.Publish("LogY", 0.001, new[] { 0.03, 1, 450 });
                c.YDataSourceName = "LogY";
                c.YAxisLogScale = true;
                // The samples run from 0.03 to 450, and autoscaling goes out to the enclosing
                // decades 0.01 and 1000. That is 5 decades, giving 5 divisions.
                c.AutoScaleY();
                // The extra argument compares the floats to 3 and 6 decimals, since decade ends
                // computed through logarithms need not be exact.
                Assert.Equal(1000f, c.YAxisFrom, 3);
                Assert.Equal(0.01f, c.YAxisTo, 6);
                Assert.Equal(5, c.YLinMainDivisions);
            });
        }

        [Fact]
        public void ScalingTool_ZoomHalves()
        {
            Sta.Run(() =>
            {
                var d = new XYDisplay();
                // The tool works on a display that is never shown, and its clicks still change
                // that display's axes.
                var tool = new ScalingTool { xyDisplay = d, ScalingAxis = ScalingTool.ScalingAxisType.X_Axis };
                // Buttons are found by their texts "+", "-" and "R".
                Func<string, Button> button = text => tool.Controls.OfType<Button>().Single(b => b.Text == text);
                d.DoXScale(10, 0);
                // "+" halves the span around its centre. For 0 to 10 the centre is 5, so the new
                // span of 5 gives 2.5 to 7.5.
                button("+").PerformClick();
                Assert.Equal(2.5f, d.XAxisFrom);
                Assert.Equal(7.5f, d.XAxisTo);
                // "-" doubles the span again around 5, giving back 0 to 10.
                button("-").PerformClick();
                Assert.Equal(0f, d.XAxisFrom);
                Assert.Equal(10f, d.XAxisTo);
                // One main division of 10 is 1.
                button("R").PerformClick();
                // "R" moves both ends up by that one step, keeping the span at 10.
                Assert.Equal(1f, d.XAxisFrom);
                Assert.Equal(11f, d.XAxisTo);

                // The Y tool works from the bottom (YAxisTo) to the top (YAxisFrom), in decades on a log axis.
                tool.ScalingAxis = ScalingTool.ScalingAxisType.Y_Axis;
                d.YAxisLogScale = true;
                // DoYScale takes the top value first. Here the axis runs from 0.1 at the bottom to
                // 1000 at the top, four decades. "+" drops one decade at each end, leaving 1 to
                // 100.
                d.DoYScale(1000, 0.1f);
                button("+").PerformClick();
                Assert.Equal(100f, d.YAxisFrom, 2);
                Assert.Equal(1f, d.YAxisTo, 5);
            });
        }

        [Fact]
        public void ReplacedSource_Redraws()
        {
            H.Shown("xy_sincos.csv", c =>
            {
                c.XDataSourceName = "X";
                c.YDataSourceName = "Y";
                XYDisplay d = H.Display(c);
                // The radius is the largest distance of a point from the origin. It is 0 when
                // there are no points, so polling keeps going instead of throwing on an empty
                // list.
                Func<double> radius = () => H.Points(d).Select(q => Math.Sqrt(q.X * q.X + q.Y * q.Y)).DefaultIfEmpty(0).Max();
                // The test waits for the points by pumping messages until the condition holds,
                // rather than reading them at once.
                Assert.True(Sta.PumpUntil(() => Math.Abs(radius() - 1) < 0.001));
                // The half-amplitude sample has channels of the same names. The test expects the
                // display to pick up the new X and Y and plot radius 0.5.
                H.OpenSample("xy_sincos_half.csv");
                Assert.True(Sta.PumpUntil(() => Math.Abs(radius() - 0.5) < 0.001));
                // Reopening the full sample puts the radius-1 data back into the shared pool for
                // later tests.
                H.OpenSample("xy_sincos.csv");
            });
        }

        [Fact]
        public void PoolEntriesAdded_BindsLateY()
        {
            H.Shown(null, c =>
            {
                // The setup names channels that are not in the pool yet, as after a workbench load.
                var source = new XYDisplayContainer { XDataSourceName = "Active.LateX", YDataSourceName = "LateY", HeaderText = "Y = {LateY!Value,0.000!Units}" };
                // The setup comes from a separate container as XML, so c holds channel names that
                // the pool cannot resolve yet.
                c.SetXmlSetupString(source.GetXmlSetupString());
                // The rows are (i·0.01, i, 2i) for i from 0 to 49. So LateY is twice LateX at
                // every sample, and the last LateY is 98.
                string[] names = H.OpenCsv("Time [s],LateX [V],LateY [V]", Enumerable.Range(0, 50).Select(i => new double[] { i * 0.01, i, 2 * i }));
                // PoolEntriesAdded receives the names of the new pool entries and is expected to
                // bind the waiting X and Y.
                c.PoolEntriesAdded(names);
                XYDisplay d = H.Display(c);
                Assert.True(Sta.PumpUntil(() => H.Points(d).Length == 50));
                Assert.All(H.Points(d), q => Assert.Equal(2 * q.X, q.Y));
                // The placeholder {LateY!Value,0.000!Units} is expected to show the last LateY
                // value, 98, in the format 0.000 followed by the unit V.
                Assert.True(Sta.PumpUntil(() => d.HeaderText == "Y = 98.000 V"), d.HeaderText);
            });
        }

        [Fact]
        public void Header_ParsedValue()
        {
            Sta.Run(() =>
            {
                // There are two samples of P, 0.2 and 1.5. The header is expected to show the
                // later one.
                H.OpenCsv("Time [s],P [V]", new[] { new[] { 0.0, 0.2 }, new[] { 0.001, 1.5 } });
                var c = new XYDisplayContainer();
                using (H.Show(c))
                {
                    c.HeaderText = "P = {P!Value,0.00!Units}";
                    XYDisplay d = H.Display(c);
                    Assert.True(Sta.PumpUntil(() => d.HeaderText == "P = 1.50 V"), d.HeaderText);
                    // The container keeps the template, while the display's HeaderText holds the
                    // resolved text.
                    Assert.Equal("P = {P!Value,0.00!Units}", c.HeaderText);
                }
            });
        }

        [Fact]
        public void GetPlaceHolder_UnderCaret()
        {
            H.Shown(null, c =>
            {
                var errors = new List<Exception>();
                string seen = null;
                // The form is shown modeless, so the test can set the text and the caret before
                // clicking the button.
                using (var form = new XYPropertiesForm(c, true))
                {
                    form.Show();
                    TextBox text = TestKit.Find<TextBox>(form, "txtHeaderText");
                    Button button = TestKit.Find<Button>(form, "btnHeaderDS");
                    text.Text = "a {X!Value} b";
                    // Index 5 lies inside "{X!Value}", which spans indices 2 to 10 of the text.
                    text.SelectionStart = 5;
                    H.WhenOpen<DataSourceSetupForm>(f =>
                    {
                        // The test records the placeholder the dialog received and its title, to
                        // tell a replace from an insert.
                        seen = f.Setup.PlaceHolder + "|" + f.Text;
                        f.Setup.PlaceHolder = "{Y!Value}";
                        f.AcceptButton.PerformClick();
                    }, errors);
                    button.PerformClick();
                    Assert.Empty(errors);
                    // With the caret in a placeholder, the dialog opens on it titled "Replace data
                    // source". Its answer replaces the whole braced text.
                    Assert.Equal("{X!Value}|Replace data source", seen);
                    Assert.Equal("a {Y!Value} b", text.Text);

                    // With the caret outside a placeholder a new one goes in at the caret.
                    text.SelectionStart = 1;
                    // Index 1 lies between "a" and the space, with nothing selected.
                    text.SelectionLength = 0;
                    H.WhenOpen<DataSourceSetupForm>(f =>
                    {
                        seen = f.Setup.PlaceHolder + "|" + f.Text;
                        f.Setup.PlaceHolder = "{Z!Value}";
                        f.AcceptButton.PerformClick();
                    }, errors);
                    button.PerformClick();
                    Assert.Empty(errors);
                    Assert.Equal("|Data source properties", seen);
                    // Here the dialog opens with an empty placeholder under the title "Data source
                    // properties". "{Z!Value}" goes in at index 1 with no space added.
                    Assert.Equal("a{Z!Value} {Y!Value} b", text.Text);
                }
            });
        }

        [Fact]
        public void Envelope_AtLevel()
        {
            // Zero lines and grid are off and the envelope is magenta, so magenta pixels in the
            // middle column can only come from envelope lines.
            H.Shown(null, () => new XYDisplayContainer { ShowZeroXLine = false, ShowZeroYLine = false, Grid = false, EnvelopeColor = Color.Magenta }, c =>
            {
                // The scale runs from 1 at the top to -1 at the bottom.
                c.DoYScale(1, -1);
                c.YEnvelopeLevel1 = 0.5;
                c.YEnvelopeLevel2 = -0.5;
                XYDisplay d = H.Display(c);
                // The pixel rows of the middle column that are exactly magenta are the rows where
                // envelope lines cross it.
                Func<int[]> rows = () =>
                {
                    using (Bitmap b = d.GetBitmap())
                        return Enumerable.Range(0, b.Height).Where(y => b.GetPixel(b.Width / 2, y).ToArgb() == Color.Magenta.ToArgb()).ToArray();
                };
                // No line is drawn until its ShowYEnvelopeLine flag is set.
                Assert.Empty(rows());
                c.ShowYEnvelopeLine1 = true;
                int[] one = rows();
                Assert.NotEmpty(one);
                c.ShowYEnvelopeLine2 = true;
                int[] both = rows();
                int[] two = both.Except(one).ToArray();
                Assert.NotEmpty(two);
                // Level +0.5 lies above -0.5, that is at smaller pixel rows, since the top of the
                // axis is 1.
                Assert.True(one.Max() < two.Min());
                // Level 0 lies halfway between +0.5 and -0.5.
                c.YEnvelopeLevel2 = 0;
                // The allowed range is the midpoint of the two lines' mean rows, plus or minus 1.5
                // rows.
                Assert.InRange(rows().Except(one).Average(), (one.Average() + two.Average()) / 2 - 1.5, (one.Average() + two.Average()) / 2 + 1.5);
            });
        }

        [Fact]
        public void CursorMove_RaisesValues()
        {
            Sta.Run(() =>
            {
                var d = new TestDisplay();
                using (H.Show(d, 400, 300))
                {
                    // X runs from 0 to 10, and Y from 10 at the top to -10 at the bottom.
                    d.DoXScale(10, 0);
                    d.DoYScale(10, -10);
                    var seen = new List<Tuple<double, double, string, string>>();
                    // The handler receives the x and y values and their two texts.
                    d.OnCursorValueChanged += (s, x, y, cx, cy) => seen.Add(Tuple.Create(x, y, cx, cy));
                    d.Move(200, 150);
                    d.Move(300, 150);
                    d.Move(200, 60);
                    d.Move(0, 0);
                    // Four moves raise only three events. The move to (0, 0) raises none.
                    Assert.Equal(3, seen.Count);
                    Assert.InRange(seen[0].Item1, 0, 10);
                    Assert.InRange(seen[0].Item2, -10, 10);
                    // Moving right raises x. Moving up, from pixel row 150 to 60, raises y.
                    Assert.True(seen[1].Item1 > seen[0].Item1);
                    Assert.True(seen[2].Item2 > seen[0].Item2);
                    // The texts are the values formatted as "0.000".
                    Assert.Equal(seen[0].Item1.ToString("0.000"), seen[0].Item3);
                    Assert.Equal(seen[0].Item2.ToString("0.000"), seen[0].Item4);
                    // YValue holds the y of the last event as a float.
                    Assert.Equal((float)seen[2].Item2, d.YValue);
                }
            });
        }

        [Fact]
        public void AxisLabels_RoundedToStep()
        {
            Sta.Run(() =>
            {
                var d = new XYGraphControl();
                // The axis runs from 0.4 at the top to -0.6 at the bottom.
                d.DoYScale(0.4f, -0.6f);
                using (var b = new Bitmap(400, 300))
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Render is not public and is called through TestKit.Call. The returned
                    // ZedGraph pane gives the Y scale's Min, MajorStep and Format.
                    var s = ((ZedGraph.GraphPane)TestKit.Call(d, "Render", g, new RectangleF(0, 0, 400, 300), false)).YAxis.Scale;
                    // The label at Min plus three major steps is expected to print exactly "0". A
                    // sum of doubles there must not show as "-0" or as a tiny remainder.
                    Assert.Equal("0", (s.Min + 3 * s.MajorStep).ToString(s.Format));
                }
            });
        }

        [Fact]
        public void Xml_RoundTrip()
        {
            Sta.Run(() =>
            {
                // Many properties get non-default values, so one that is not saved or not loaded
                // changes the string.
                var a = new XYDisplayContainer
                {
                    UserName = "Scope 7", HeaderText = "H {Q!Value}", StartTime = 0.123456789, EndTime = 1e-7,
                    XDataSourceName = "Q1", YDataSourceName = "Q2", XAxisFrom = -0.1f, XAxisTo = 3.3f, YAxisFrom = 12.5f,
                    YAxisTo = 1e-3f, YLinMainDivisions = 7, XLinSubDivisions = 3, LabelX = "lx", YAxisFormat = "0.0",
                    YAxisLogScale = true, ShowZeroXLine = false, YEnvelopeLevel1 = 0.7, EnvelopeLineWidth = 3,
                    ReportColorSetting = ReportColorSetting.BlackOnWhite, FixedReportSize = true, ReportWidth = 321,
                    DotShape = XYGraphControl.dotShape.Cross, TraceColor = Color.FromArgb(10, 20, 30),
                    GridColor = Color.Red, ShowName = false, SideBarNameCollapse = true, ShowControlBar = false,
                    HeaderFont = new Font(FontFamily.GenericSerif, 13.5f, FontStyle.Italic), ShowCursorValue = true,
                };
                string xml = a.GetXmlSetupString();
                var doc = new XmlDocument { InnerXml = xml };
                // The root of the setup holds 64 child nodes, so a setting added to or removed
                // from the save changes this count.
                Assert.Equal(64, doc.DocumentElement.ChildNodes.Count);

                var b = new XYDisplayContainer();
                b.SetXmlSetupString(xml);
                // Loading and saving again gives the identical string, so every saved value is
                // read back.
                Assert.Equal(xml, b.GetXmlSetupString());

                // As 003 stores it: SaveToXml under a node of its own document, LoadFromXml from that node.
                var outer = new XmlDocument();
                XmlNode node = outer.AppendChild(outer.CreateElement("Sheet"));
                // SaveToXml writes under the given node of the outer document, and LoadFromXml
                // reads from that same node.
                a.SaveToXml(outer, node);
                var d = new XYDisplayContainer();
                d.LoadFromXml(node);
                Assert.Equal(xml, d.GetXmlSetupString());

                // The workbench keeps the same string under "xyDisplay".
                var info = new SerializationInfo(typeof(XYDisplayContainer), new FormatterConverter());
                a.GetObjectData(info, new StreamingContext(StreamingContextStates.File));
                Assert.Equal(xml, info.GetString("xyDisplay"));
            });
        }

        [Fact]
        public void ShowName_HiddenParent()
        {
            Sta.Run(() =>
            {
                var tabs = new TabControl();
                tabs.TabPages.Add(new TabPage("one"));
                var page = new TabPage("two");
                tabs.TabPages.Add(page);
                // The container sits on the second tab, which is not selected, so its parent is
                // hidden while the form is shown.
                var c = new XYDisplayContainer { Dock = DockStyle.Fill };
                page.Controls.Add(c);
                using (H.Show(tabs))
                {
                    // ShowName still reports true and saves True, though the control is not
                    // visible on screen.
                    Assert.True(c.ShowName);
                    Assert.Contains("<ShowName>True</ShowName>", c.GetXmlSetupString());
                    c.ShowName = false;
                    Assert.False(c.ShowName);
                }
            });
        }

        [Fact]
        public void SaveToFile_Png()
        {
            // A fixed report size of 300 by 200 sets the size of the saved picture, whatever the
            // form's size.
            H.Shown(null, () => new XYDisplayContainer { FixedReportSize = true, ReportWidth = 300, ReportHeight = 200 }, c =>
            {
                string file = Path.Combine(Path.GetTempPath(), "xyt_" + Guid.NewGuid().ToString("N") + ".png");
                c.SaveToFile(file);
                using (var img = Image.FromFile(file))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, img.RawFormat);
                    Assert.Equal(new Size(300, 200), img.Size);
                }
                // The file is deleted only after the image is disposed, since Image.FromFile keeps
                // the file open until then.
                File.Delete(file);
            });
        }

        [Fact]
        public void Post_WritesPng()
        {
            Sta.Run(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "xyt_" + Guid.NewGuid().ToString("N"));
                // The old value is kept so finally can restore it. Post writes into the folder
                // HOST_OFFICE_DIR names.
                string old = Environment.GetEnvironmentVariable("HOST_OFFICE_DIR");
                Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", dir);
                try
                {
                    var c = new XYDisplayContainer();
                    using (H.Show(c))
                    {
                        c.Post();
                        // The test never creates the folder, so Post must create it and write
                        // exactly one PNG file there.
                        string png = Directory.GetFiles(dir, "*.png").Single();
                        using (var img = Image.FromFile(png))
                            Assert.Equal(H.Display(c).ClientSize, img.Size);
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", old);
                    Directory.Delete(dir, true);
                }
            });
        }

        [Fact]
        public void PrintPage_Draws()
        {
            Sta.Run(() =>
            {
                var c = new XYDisplayContainer();
                using (H.Show(c, 1000, 500))
                using (var page = new Bitmap(850, 1100))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // The page is 850 by 1100 with a margin box of 650 by 900 at (100, 100),
                        // and the sender is null.
                        c.pd_PrintPage(null, new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null));
                    }
                    // The graph (black background on screen) is scaled into 650 pixels at the page origin.
                    Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(300, 150).ToArgb());
                    // Point (660, 150) is just past the 650 pixels the graph fills from the page
                    // origin, so it stays white.
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(660, 150).ToArgb());
                }
            });
        }

        [Fact]
        public void Report_BlackOnWhite()
        {
            H.Shown("xy_sincos.csv", () => new XYDisplayContainer { ReportColorSetting = ReportColorSetting.BlackOnWhite }, c =>
            {
                c.XDataSourceName = "X";
                c.YDataSourceName = "Y";
                c.AutoScale();
                // The bitmap is taken through IImage, the interface used for reports.
                using (Bitmap b = ((IImage)c).GetBitmap())
                {
                    Assert.Equal(Color.White.ToArgb(), b.GetPixel(1, 1).ToArgb());
                    // Every pixel is grey, with R, G and B equal.
                    Assert.Equal(0, H.CountPixels(b, p => p.R != p.G || p.G != p.B));
                    // More than 500 dark pixels (R < 60) show the trace was drawn in black.
                    Assert.True(H.CountPixels(b, p => p.R < 60) > 500);
                }
                // Screen colours on the chosen background.
                c.ReportColorSetting = ReportColorSetting.ColorOnSelectedBackgroundColor;
                c.BackgroundReportingColor = Color.Blue;
                using (Bitmap b = c.GetBitmap())
                {
                    // The corner pixel shows the chosen background.
                    Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(1, 1).ToArgb());
                    Assert.True(H.CountPixels(b, IsYellow) > 500);
                }
            });
        }

        [Fact]
        public void AddPoint_Trace2()
        {
            Sta.Run(() =>
            {
                var c = new XYDisplayContainer();
                // The container is never shown, yet the added points still reach its display's
                // traces.
                XYDisplay d = H.Display(c);
                c.AddPoint(2, 1.5f, 2.5f);
                // The point for trace 0 appears on trace 1, and the point for trace 20 on none of
                // traces 3 to 20.
                c.AddPoint(0, 3f, 4f);
                c.AddPoint(20, 5f, 6f);
                Assert.Equal(new[] { 1.5, 2.5 }, H.Points(d, 2).SelectMany(p => new[] { p.X, p.Y }));
                Assert.Equal(new[] { 3.0, 4.0 }, H.Points(d, 1).SelectMany(p => new[] { p.X, p.Y }));
                // Range(3, 18) covers traces 3 to 20.
                Assert.Equal(0, Enumerable.Range(3, 18).Sum(n => H.Points(d, n).Length));
                c.SetTraceColor(2, Color.Red);
                Assert.Equal(Color.Red, c.GetTraceColor(2));
                // ClearTrace(2) leaves trace 1 as it was, while ClearDisplay below empties every
                // trace.
                c.ClearTrace(2);
                Assert.Empty(H.Points(d, 2));
                Assert.Single(H.Points(d, 1));
                c.ClearDisplay();
                Assert.Empty(H.Points(d, 1));
                c.DoXScale(5, -5);
                c.DoYScale(3, -3);
                // Both calls take the upper end first, as the read-back shows: X goes from -5 to
                // 5, and Y from 3 at the top to -3 at the bottom.
                Assert.Equal(new[] { -5f, 5f, 3f, -3f }, new[] { c.XAxisFrom, c.XAxisTo, c.YAxisFrom, c.YAxisTo });
            });
        }
    }
}
