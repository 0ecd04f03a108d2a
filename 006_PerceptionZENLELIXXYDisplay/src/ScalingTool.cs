/*
 * Shows a row of five buttons that change one axis of an XYDisplay. The shift and zoom buttons
 * read the axis ends through GetEnds, as exponents when the axis is logarithmic, and compute new
 * ends. SetEnds writes the new ends back and asks the display to redraw. The auto button leaves
 * the axis to the display's own auto-scale, and ScalingAxis picks the axis and relabels the two
 * shift buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Perception.ZENLELIX.XYDisplay.Properties;

namespace Perception.ZENLELIX.XYDisplay
{
    /// <summary>
    /// Five buttons that shift one axis of an XYDisplay by one main division, halve or double its
    /// span about the centre (in decades on a log axis) or auto-scale it.
    /// </summary>
    public class ScalingTool : UserControl
    {
        public enum ScalingAxisType
        {
            X_Axis,
            Y_Axis
        }

        private ScalingAxisType m_ScalingAxis = ScalingAxisType.X_Axis;
        private readonly Button btnDown = new Button();
        private readonly Button btnUp = new Button();
        private readonly Button btnZoomPlus = new Button();
        private readonly Button btnZoomMin = new Button();
        private readonly Button btnAutoZoom = new Button();

        public ScalingTool()
        {
            int x = 0;
            // The buttons sit side by side, 26 pixels apart, so the five fill 130 pixels from the
            // left.
            foreach (Button btn in new Button[] { btnDown, btnUp, btnZoomPlus, btnZoomMin, btnAutoZoom })
            {
                btn.Bounds = new Rectangle(x, 1, 26, 24);
                btn.TextImageRelation = TextImageRelation.ImageBeforeText;
                btn.Padding = Padding.Empty;
                btn.Font = new Font(this.Font.FontFamily, 7F);
                this.Controls.Add(btn);
                x += 26;
            }
            btnDown.Click += (s, e) => this.Shift(-1);
            btnUp.Click += (s, e) => this.Shift(1);
            // The plus button halves the span, which zooms in, and the minus button doubles it.
            btnZoomPlus.Click += (s, e) => this.Zoom(0.5);
            btnZoomMin.Click += (s, e) => this.Zoom(2.0);
            btnAutoZoom.Click += (s, e) => this.AutoZoom();
            this.SetButtons("+", Resources.ZoomPlus12x12, btnZoomPlus);
            this.SetButtons("-", Resources.ZoomMin12x12, btnZoomMin);
            this.SetButtons("A", Resources.AutoZoom12x12, btnAutoZoom);
            // Runs the ScalingAxis setter once so the shift buttons get their text and image.
            this.ScalingAxis = ScalingAxisType.X_Axis;
        }

        /// <summary>
        /// The display whose axis the buttons change.
        /// </summary>
        public XYDisplay xyDisplay { get; set; }

        public ScalingAxisType ScalingAxis
        {
            get { return m_ScalingAxis; }
            set
            {
                m_ScalingAxis = value;
                bool bX = value == ScalingAxisType.X_Axis;
                this.SetButtons(bX ? "L" : "D", bX ? Resources.ShiftLeft12x12 : Resources.ShiftDown12x12, btnDown);
                this.SetButtons(bX ? "R" : "U", bX ? Resources.ShiftRight12x12 : Resources.ShiftUp12x12, btnUp);
            }
        }

        private void SetButtons(string text, Image image, Button btn)
        {
            btn.Text = text;
            btn.Image = image;
        }

        /// <summary>
        /// The axis ends as low and high end in display direction: X left/right, Y bottom/top.
        /// </summary>
        private bool GetEnds(out double dLow, out double dHigh, out bool bLog, out int nDivisions)
        {
            dLow = dHigh = 0;
            bLog = false;
            nDivisions = 1;
            if (xyDisplay == null)
                return false;
            bool bX = m_ScalingAxis == ScalingAxisType.X_Axis;
            // For Y the low end is YAxisTo and the high end is YAxisFrom, because YAxisFrom is the
            // top of the display.
            dLow = bX ? xyDisplay.XAxisFrom : xyDisplay.YAxisTo;
            dHigh = bX ? xyDisplay.XAxisTo : xyDisplay.YAxisFrom;
            bLog = bX ? xyDisplay.XAxisLogScale : xyDisplay.YAxisLogScale;
            // Divisions are at least 1, so a zero or negative setting cannot give a division by
            // zero in Shift.
            nDivisions = Math.Max(1, bX ? xyDisplay.XLinMainDivisions : xyDisplay.YLinMainDivisions);
            if (bLog)
            {
                // On a log axis the ends become exponents, so shifts and zooms work in decades.
                // For example, ends 1 and 1000 become 0 and 3.
                dLow = Math.Log10(dLow);
                dHigh = Math.Log10(dHigh);
            }
            return true;
        }

        private void SetEnds(double dLow, double dHigh, bool bLog)
        {
            if (bLog)
            {
                dLow = Math.Pow(10, dLow);
                dHigh = Math.Pow(10, dHigh);
            }
            if (m_ScalingAxis == ScalingAxisType.X_Axis)
                xyDisplay.DoXScale((float)dHigh, (float)dLow);
            else
                xyDisplay.DoYScale((float)dHigh, (float)dLow);
            xyDisplay.UpdateDisplayRequest();
        }

        private void Shift(int nDirection)
        {
            double dLow, dHigh;
            bool bLog;
            int nDivisions;
            if (!this.GetEnds(out dLow, out dHigh, out bLog, out nDivisions))
                return;
            // Each click moves one main division. X from 0 to 10 with 10 divisions gives a step of
            // 1, so a click on the right button moves the axis to 1..11.
            double dStep = nDirection * (dHigh - dLow) / nDivisions;
            this.SetEnds(dLow + dStep, dHigh + dStep, bLog);
        }

        /// <summary>
        /// Multiplies the span by dFactor about its centre.
        /// </summary>
        private void Zoom(double dFactor)
        {
            double dLow, dHigh;
            bool bLog;
            int nDivisions;
            if (!this.GetEnds(out dLow, out dHigh, out bLog, out nDivisions))
                return;
            double dCentre = (dLow + dHigh) / 2;
            // X from 0 to 10 zoomed by 0.5 gives centre 5 and a half-span of 2.5, so the new ends
            // are 2.5 and 7.5. On a log axis, 1..1000 zoomed by 2 gives the exponents -1.5 and
            // 4.5.
            double dHalf = (dHigh - dLow) / 2 * dFactor;
            this.SetEnds(dCentre - dHalf, dCentre + dHalf, bLog);
        }

        private void AutoZoom()
        {
            if (xyDisplay == null)
                return;
            if (m_ScalingAxis == ScalingAxisType.X_Axis)
                xyDisplay.AutoScaleX();
            else
                xyDisplay.AutoScaleY();
        }
    }
}
