/*
 * Tests of the colour button and its pop-up. Ui.Job puts a perColorComboBox with a preset colour
 * on a shown form, opens its pop-up by calling the protected OnClick, and records every
 * ColorSelected colour in a list. Each test then drives the pop-up's controls through their
 * protected handlers or messages and checks that list, SelectedColor, the painted swatch and
 * whether the pop-up is visible. SortOrders reads the order of a panel's wells by clicking them
 * one by one. Every job runs on an STA thread through Sta.Run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ColorPickerTest;
using Perception.Tests;
using Perception.ZENLELIX.ColorPicker;
using Xunit;

namespace ColorPicker.Tests
{
    static class Ui
    {
        /// <summary>
        /// Returns the first control of type T that TestKit.All yields for the tree under c, and
        /// throws when there is none.
        /// </summary>
        public static T Find<T>(Control c) => TestKit.All(c).OfType<T>().First();

        /// <summary>Colours reported by clicking the panel's wells one by one, in well order.</summary>
        public static List<Color> Wells(ColorPanel panel)
        {
            // The handler added below is never removed, so the list holds every colour the panel
            // reports from then on.
            var seen = new List<Color>();
            panel.ColorChanged += (s, e) => seen.Add(e.Color);
            // The loop goes on only while each click has added exactly one colour, and it stops
            // after the first click that reports none. For example, with four 10-pixel wells it
            // clicks at x 0, 10, 20, 30 and 40, then stops when i is 5 and the count is 4. Only y
            // 0 is clicked, so only the first row of wells is read.
            for (int i = 0; i == seen.Count; i++)
                TestKit.Call(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1,
                    i * panel.ColorWellSize.Width, 0, 0));
            return seen;
        }

        /// <summary>Shows a colour button with the preset colour, opens its pop-up and runs the job.</summary>
        public static void Job(Color preset, Action<perColorComboBox, perColorPickerForm, List<Color>> job)
        {
            Sta.Run(() =>
            {
                using (var host = new Form())
                {
                    // The preset is set before the button is shown, so the pop-up opens with it.
                    var combo = new perColorComboBox { SelectedColor = preset };
                    var picked = new List<Color>();
                    combo.ColorSelected += (s, e) => picked.Add(e.ColorSelected);
                    host.Controls.Add(combo);
                    host.Show();
                    // The pop-up is read from a private field and is disposed in finally, so a
                    // failing job still disposes it.
                    var popup = TestKit.Field<perColorPickerForm>(combo, "m_ColorPicker");
                    try
                    {
                        TestKit.Call(combo, "OnClick", EventArgs.Empty);
                        Assert.True(popup.Visible);
                        job(combo, popup, picked);
                    }
                    finally { popup.Dispose(); }
                }
            });
        }

        /// <summary>The colour the button paints in its swatch.</summary>
        public static int Shown(perColorComboBox combo)
        {
            using (var bmp = new Bitmap(combo.Width, combo.Height))
            {
                combo.DrawToBitmap(bmp, combo.ClientRectangle);
                // The colour is returned as an ARGB int because Color equality also compares the
                // name. Pixel (10, 10) is taken to lie inside the swatch.
                return bmp.GetPixel(10, 10).ToArgb();
            }
        }
    }

    public class PickerJobs
    {
        [Fact]
        public void PaletteWellClickPicksItsColour() => Ui.Job(Color.Black, (combo, popup, picked) =>
        {
            // Tab 0 holds the palette, whose well at (12, 12) the test expects to be white.
            Ui.Find<TabControl>(popup).SelectedIndex = 0;
            var panel = Ui.Find<ColorPanel>(popup);
            TestKit.Call(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 12, 12, 0));
            Assert.Equal(new[] { Color.White }, picked);
            Assert.Equal(Color.White, panel.Color);
            Assert.Equal(Color.White, combo.SelectedColor);
            Assert.Equal(Color.White.ToArgb(), Ui.Shown(combo));
            // A pick closes the pop-up.
            Assert.False(popup.Visible);
        });

        [Fact]
        public void NamedColoursAreListedSortedAndPicked() => Ui.Job(Color.Black, (combo, popup, picked) =>
        {
            var list = Ui.Find<NamedColorsListBox>(popup);
            // A tuple compares item by item, so the list must be ordered by alpha, then hue,
            // saturation and brightness.
            var hsb = list.Items.Cast<Color>().Select(c => Tuple.Create(c.A, c.GetHue(), c.GetSaturation(), c.GetBrightness())).ToList();
            Assert.Equal(141, hsb.Count);
            Assert.Equal(hsb.OrderBy(k => k), hsb);
            list.SortOrder = ColorsSortOrder.Alphabetical;
            var names = list.Items.Cast<Color>().Select(c => c.Name).ToList();
            // Names are compared without regard to case.
            Assert.Equal(names.OrderBy(n => n, StringComparer.OrdinalIgnoreCase), names);

            list.SelectedIndex = list.Items.IndexOf(Color.Tomato);
            TestKit.Call(list, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { Color.Tomato }, picked);
            Assert.Equal(Color.Tomato, combo.SelectedColor);
            Assert.False(popup.Visible);
        });

        [Fact]
        public void SystemColourIsPickedWithEnter() => Ui.Job(Color.Black, (combo, popup, picked) =>
        {
            var list = Ui.Find<SystemColorListBox>(popup);
            list.SelectedIndex = list.Items.IndexOf(SystemColors.Highlight);
            // '\r' is the Enter key press that takes the selected item.
            TestKit.Call(list, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { SystemColors.Highlight }, picked);
            Assert.Equal(SystemColors.Highlight, combo.SelectedColor);
            Assert.False(popup.Visible);
        });

        [Fact]
        public void MoreDialogSetsTheExtraColourTakenOnClick() => Ui.Job(Color.Black, (combo, popup, picked) =>
        {
            Ui.Find<TabControl>(popup).SelectedIndex = 0;
            var more = TestKit.All(popup).OfType<Button>().First(b => b.Text == "More...");
            // The extra-colour button is the first button that is not "More...".
            var extra = TestKit.All(popup).OfType<Button>().First(b => b != more);
            Color chosen = Color.Empty;
            Exception failure = null;
            // PerformClick of "More..." shows a modal dialog and does not return until it closes.
            // This timer fires inside that dialog's message loop and stops itself first, so it
            // fires only once.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                // The dialog is taken to be the last open form.
                var dialog = Application.OpenForms.Cast<Form>().Last();
                try
                {
                    // The modal dialog takes the activation from the pop-up, which must stay open.
                    TestKit.Call(popup, "OnDeactivate", EventArgs.Empty);
                    // Orders the dialog's wells by top, then left, and takes the top-left one.
                    var well = TestKit.All(dialog).Where(c => c.GetType().Name == "SmallColorControl")
                        .OrderBy(c => c.Top).ThenBy(c => c.Left).First();
                    TestKit.Call(well, "OnClick", EventArgs.Empty);
                    // The three text boxes after the first three are read as red, green and blue.
                    var rgb = TestKit.All(dialog).OfType<TextBox>().Skip(3).Select(t => int.Parse(t.Text)).ToArray();
                    chosen = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                    TestKit.All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                catch (Exception x) { failure = x; dialog.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            more.PerformClick();
            timer.Dispose();
            if (failure != null) throw failure;

            // Setting the extra colour leaves the pop-up open and picks nothing. Only a click on
            // the extra button picks it.
            Assert.True(popup.Visible);
            Assert.Empty(picked);
            // The chosen colour must differ from SystemColors.Control, or the check that the extra
            // button takes it would prove little.
            Assert.NotEqual(SystemColors.Control.ToArgb(), chosen.ToArgb());
            extra.PerformClick();
            Assert.Equal(chosen.ToArgb(), picked.Single().ToArgb());
            Assert.Equal(chosen.ToArgb(), Ui.Shown(combo));
        });

        [Fact]
        public void PaletteAndItsButtonsFitThePopup() => Ui.Job(Color.Black, (combo, popup, picked) =>
        {
            Ui.Find<TabControl>(popup).SelectedIndex = 0;
            var panel = Ui.Find<CustomColorsPanel>(popup);
            // The palette must lie inside its parent, and each of its buttons inside the palette.
            Assert.True(panel.Parent.ClientRectangle.Contains(panel.Bounds), panel.Bounds.ToString());
            Assert.All(panel.Controls.Cast<Control>(), c => Assert.True(panel.ClientRectangle.Contains(c.Bounds), c.Bounds + " in " + panel.Size));
        });

        [Fact]
        public void PresetColourIsPreselected()
        {
            Ui.Job(SystemColors.Window, (combo, popup, picked) =>
            {
                // A system colour preset opens on tab 2 with that colour selected, and a named
                // colour opens on tab 1.
                Assert.Equal(2, Ui.Find<TabControl>(popup).SelectedIndex);
                Assert.Equal(SystemColors.Window, Ui.Find<SystemColorListBox>(popup).SelectedItem);
            });
            Ui.Job(Color.Tomato, (combo, popup, picked) =>
            {
                Assert.Equal(1, Ui.Find<TabControl>(popup).SelectedIndex);
                Assert.Equal(Color.Tomato, Ui.Find<NamedColorsListBox>(popup).SelectedItem);
            });
            // Assert.Equal on Color also compares the name, so the picked colour must be this
            // unnamed value.
            var odd = Color.FromArgb(255, 0, 0); // Red's value, but not the named colour
            Ui.Job(odd, (combo, popup, picked) =>
            {
                Assert.Equal(0, Ui.Find<TabControl>(popup).SelectedIndex);
                // The first button that is not "More..." is taken as the extra-colour button,
                // which already holds the unmatched preset.
                TestKit.All(popup).OfType<Button>().First(b => b.Text != "More...").PerformClick();
                Assert.Equal(new[] { odd }, picked);
            });
        }

        [Fact]
        public void EscapeOrLeavingClosesWithoutChange() => Ui.Job(Color.Tomato, (combo, popup, picked) =>
        {
            var list = Ui.Find<NamedColorsListBox>(popup);
            list.SelectedIndex = 0;
            // The Escape key goes through PreProcessMessage, the path a dialog key takes before
            // the control sees it.
            var esc = Message.Create(list.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.Escape, IntPtr.Zero);
            list.PreProcessMessage(ref esc);
            Assert.False(popup.Visible);

            TestKit.Call(combo, "OnClick", EventArgs.Empty);
            Assert.True(popup.Visible);
            // Losing activation closes the pop-up, unchecks the button and keeps the preset
            // colour.
            TestKit.Call(popup, "OnDeactivate", EventArgs.Empty);
            Assert.False(popup.Visible);
            Assert.False(combo.Checked);
            Assert.Empty(picked);
            Assert.Equal(Color.Tomato, combo.SelectedColor);
        });
    }

    public class SortOrders
    {
        [Theory]
        [InlineData(ColorSortOrder.Unsorted, "Red,Peru,Khaki,Salmon")]
        [InlineData(ColorSortOrder.Name, "Khaki,Peru,Red,Salmon")]
        [InlineData(ColorSortOrder.Brightness, "Red,Peru,Salmon,Khaki")]
        [InlineData(ColorSortOrder.Hue, "Red,Salmon,Peru,Khaki")]
        [InlineData(ColorSortOrder.Saturation, "Peru,Khaki,Salmon,Red")]
        [InlineData(ColorSortOrder.Distance, "Peru,Red,Salmon,Khaki")]
        public void PanelWellsFollowTheSortOrder(ColorSortOrder order, string expected) => Sta.Run(() =>
        {
            // A 40 × 10 panel with 10 × 10 wells gives one row of four wells, all on the y 0 line
            // that Ui.Wells clicks.
            var panel = new ColorPanel { ColorSortOrder = order, ColorWellSize = new Size(10, 10), Size = new Size(40, 10) };
            panel.CustomColors = new[] { Color.Red, Color.Peru, Color.Khaki, Color.Salmon };
            Assert.Equal(expected, string.Join(",", Ui.Wells(panel).Select(c => c.Name)));
        });

        [Fact]
        public void ProviderListsKeepTheirOrderUnlessSorted() => Sta.Run(() =>
        {
            // The Color static properties, in the order reflection returns them, are the expected
            // unsorted list.
            var reflected = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public)
                .Where(p => p.PropertyType == typeof(Color)).Select(p => (Color)p.GetValue(null, null)).ToList();
            var named = new NamedColorsListBox(); // sorts HSB first; the provider sorts a copy
            named.SortOrder = ColorsSortOrder.None;
            Assert.Equal(reflected, named.Items.Cast<Color>());

            // A 200 × 1 panel with 1 × 1 wells puts up to 200 wells in one row, so Ui.Wells reads
            // well i at x i.
            var wide = new Size(200, 1);
            Assert.Equal(reflected, Ui.Wells(new ColorPanel { ColorSet = ColorSet.Web, ColorWellSize = new Size(1, 1), Size = wide }));
            var system = Ui.Wells(new ColorPanel { ColorSet = ColorSet.System, ColorWellSize = new Size(1, 1), Size = wide });
            Assert.Equal(new SystemColorListBox().Items.Cast<Color>(), system);
            // Each well of the system set must be a system colour, in the same order as
            // SystemColorListBox lists them.
            Assert.All(system, c => Assert.True(c.IsSystemColor));
        });
    }
}
