/*
 * Wires the container's menu and toolbar actions and the IXYDisplay interface to the inner
 * display. Click handlers shared by menu items and toolbar buttons call public methods such as
 * Print, CopyToClipBoard and Post, which render the chart through xyDisplay and send it to a
 * printer, the clipboard, a file or Word. Data calls and data-pool notifications are forwarded to
 * xyDisplay. Cursor events update the status-bar label.
 */
using System;
using System.Windows.Forms;
using Perception.Interfaces;
using System.Drawing.Printing;
using System.Drawing;
using Perception.Common.Office_Controllers;
using Perception.Common;
using Perception.ZENLELIX.XYDisplay.Properties;

namespace Perception.ZENLELIX.XYDisplay
{
    partial class XYDisplayContainer
    {
        private void miMainProperties_Click(object sender, EventArgs e)
        {
            ShowPropertiesDialog();
        }

        private void miMainAutoScaleXAxis_Click(object sender, EventArgs e)
        {
            AutoScaleX();
        }

        private void miMainAutoScaleYAxis_Click(object sender, EventArgs e)
        {
            AutoScaleY();
        }

        private void miMainPrint_Click(object sender, EventArgs e)
        {
            this.Print();
        }
        /// <summary>
        /// Only PrintOption.Selected prints; every other option does nothing.
        /// </summary>
        public void Print(PrintOption Option)
        {
            if (Option == PrintOption.Selected)
            {
                this.Print();
            }
        }

        /// <summary>
        /// Prints to the default printer with colour enabled and no print dialog; pd_PrintPage
        /// draws the page.
        /// </summary>
        private void Print()
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            pd.DefaultPageSettings.Color = true;
            pd.Print();
        }

        /// <summary>
        /// Fits the chart to the page in two passes. First it sizes the graph rectangle from the
        /// control size against the margin edges; then it shrinks the rendered bitmap if it is
        /// still larger than the margin width or height.
        /// </summary>
        public void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int nWidth = this.Width;
            int nHeight = this.Height;

            // These are the right and bottom edges of the margin box, measured from the page
            // origin. For example, a margin at X=100 with Width=650 gives dMargRight=750.
            double dMargRight = e.MarginBounds.Width + e.MarginBounds.X;
            double dMargBottom = e.MarginBounds.Height + e.MarginBounds.Y;

            double dFacX = 1.0;
            // Worked example: a 900x400 control with margins X=100, Width=650 gives dFacX =
            // 900/750 = 1.2 while dFacY stays 1.0, so the else branch sets width 750 and height
            // round(400/1.2) = 333.
            if (this.Width > e.MarginBounds.Width)
            {
                dFacX = (1.0 * this.Width / dMargRight);
            }

            double dFacY = 1.0;
            if (this.Height > e.MarginBounds.Height)
            {
                dFacY = (1.0 * this.Height / dMargBottom);
            }

            if ((dFacY != 1.0) || (dFacX != 1.0))
            {
                // The larger factor wins, so both sides fit while the aspect ratio is kept.
                if (dFacY > dFacX)
                {
                    nHeight = (int)dMargBottom;
                    nWidth = (int)System.Math.Round(nWidth / dFacY);
                }
                else
                {
                    nWidth = (int)dMargRight;
                    nHeight = (int)System.Math.Round(nHeight / dFacX);
                }
            }

            Rectangle rect = new Rectangle(0, 0, nWidth, nHeight);

            // The computed rectangle is handed to the inner display before the bitmap is
            // requested; the bitmap's actual size is checked again below.
            this.xyDisplay.GraphRectangle = rect;
            Bitmap bitmap = this.xyDisplay.GetBitmap();
            // A null bitmap leaves the page blank.
            if (bitmap == null)
            {
                return;
            }

            // The second pass compares against the margin width and height only. For example, a
            // 750x333 bitmap with a margin width of 650 gives a factor of about 1.154, so it is
            // redrawn at 650 x 289.
            dFacX = 1.0;
            if (bitmap.Width > e.MarginBounds.Width)
            {
                dFacX = (1.0 * bitmap.Width / e.MarginBounds.Width);
            }

            dFacY = 1.0;
            if (bitmap.Height > e.MarginBounds.Height)
            {
                dFacY = (1.0 * bitmap.Height / e.MarginBounds.Height);
            }

            if ((dFacY != 1.0) || (dFacX != 1.0))
            {
                nWidth = bitmap.Width;
                nHeight = bitmap.Height;

                if (dFacY > dFacX)
                {
                    nHeight = e.MarginBounds.Height;
                    nWidth = (int)System.Math.Round(nWidth / dFacY);
                }
                else
                {
                    nWidth = e.MarginBounds.Width;
                    nHeight = (int)System.Math.Round(nHeight / dFacX);
                }
                bitmap = this.ResizeBitmap(bitmap, nWidth, nHeight);
            }


            // The image is drawn at the page origin (0,0), not at the margin offset.
            e.Graphics.DrawImage(bitmap, new Point(0, 0));
        }

        /// <summary>
        /// Creates a new bitmap of the requested size and stretches b into it; b itself is left
        /// unchanged.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            Bitmap result = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage(result))
                g.DrawImage(b, 0, 0, nWidth, nHeight);
            return result;
        }

        private void miMainCopyToClipBoard_Click(object sender, EventArgs e)
        {
            this.CopyToClipBoard();
        }

        public void CopyToClipBoard()
        {
            this.xyDisplay.CopyToClipBoard();
        }

        /// <summary>
        /// A null or empty name opens a save dialog that defaults to the user name plus ".png";
        /// cancelling returns without saving.
        /// </summary>
        public void SaveToFile(string cFilename)
        {
            if (string.IsNullOrEmpty(cFilename) == true)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = this.m_strUserName + ".png";
                dlg.Title = "Save as bitmap file";
                dlg.Filter = "Bitmap file (*.png)|*.png|All Files (*.*)|*.*.";
                dlg.AddExtension = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                cFilename = dlg.FileName;
                dlg.Dispose();
                dlg = null;
            }
            this.xyDisplay.SaveToFile(cFilename);
        }


        /// <summary>
        /// Starts Word through WordController and uses the active document, or a new blank one if
        /// there is none. It inserts the chart bitmap followed by a line break and makes Word
        /// visible. The nested finally blocks release the document object and then call StopWord,
        /// even if insertion throws. If StartWord returns null, nothing happens.
        /// </summary>
        public void Post()
        {
            IWordEngine engine = new WordController();

            object app = engine.StartWord(true);
            if (app == null)
            {
                return;
            }
            try
            {
                object doc = engine.GetActiveDocument();
                if (doc == null)
                {
                    doc = engine.CreateBlankDocument();
                }

                try
                {
                    // The container itself is passed, since this class implements the image
                    // interfaces.
                    engine.InsertBitmap(this);
                    engine.InsertText(Environment.NewLine);
                    ((WordController)engine).Visible = true;
                }
                finally
                {
                    ((WordController)engine).ReleaseAppObject(ref doc);
                }
            }
            finally
            {
                engine.StopWord();
            }
        }
        private void postToWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Post();
        }
        #region /***Function UpdateDisplayRequest()******************************************/
        public void UpdateDisplayRequest()
        {
            this.xyDisplay.UpdateDisplayRequest();
        }
        #endregion
        #region /***Function SetTraceColor(nTraceNumber,aColor)***********************************/
        public void SetTraceColor(int nTrace, Color aColor)
        {
            this.xyDisplay.SetPen(nTrace, aColor);
        }
        #endregion
        #region /***Function GetTraceColor(nTraceNumber)****************************************/
        public Color GetTraceColor(int nTrace)
        {
            return this.xyDisplay.GetPen(nTrace);
        }
        #endregion
        #region IXYDisplay Members
        /// <summary>
        /// For each pool name that equals the current X or Y source name, that source name is
        /// assigned again. The loop stops after two matches.
        /// </summary>
        public void PoolEntriesAdded(object Names)
        {
            if (Names == null)
            {
                return;
            }
            Array nams = Names as Array;
            if (nams == null)
            {
                return;
            }
            int nAssignments = 0;
            foreach (string name in nams)
            {
                if (name == this.XDataSourceName)
                {
                    this.XDataSourceName = name;
                    nAssignments++;
                }
                if (name == this.YDataSourceName)
                {
                    // Y is first set to "" and then set back to the name, so the setter runs with
                    // a different value before the name is restored.
                    this.YDataSourceName = ""; this.YDataSourceName = name;
                    nAssignments++;
                }
                // Two matches cover X and Y. If X and Y share one name, a single element counts
                // twice and ends the loop.
                if (nAssignments >= 2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// When a pool name matches the X or Y source, that source is detached on the inner display
        /// by setting it to "", and a garbage collection is forced after each detach. At most two
        /// detaches happen.
        /// </summary>
        public void PoolEntriesRemoved(object Names)
        {
            if (Names == null)
            {
                return;
            }
            Array nams = Names as Array;
            if (nams == null)
            {
                return;
            }
            int nAssignments = 0;
            foreach (string name in nams)
            {
                if (name == this.XDataSourceName)
                {
                    this.xyDisplay.SetXDS("");
                    nAssignments++;
                    GCSupport.CollectNow();
                }
                if (name == this.YDataSourceName)
                {
                    this.xyDisplay.SetYDS("");
                    nAssignments++;
                    GCSupport.CollectNow();
                }
                if (nAssignments >= 2)
                {
                    break;
                }
            }
        }
        #endregion
        #region Cursor value events
        private void xyDisplay_OnCursorValueChanged(object sender, double dXVal, double dYVal, string cXVal, string cYVal)
        {
            if (this.m_bShowCursorValue == true)
            {
                // The label is only updated while ShowCursorValue is on, and it uses the formatted
                // strings from the event rather than the raw doubles.
                this.lblCursorValue.Text = string.Format("x = {0} y = {1}", cXVal, cYVal);
            }
        }
        #endregion
        #region /***Function AddPoint(nTrace,x,y)**************************************************/
        /// <summary>
        /// Trace 0 uses the single-trace overload and traces 1 to 19 use the indexed overload;
        /// negative numbers and 20 or above are ignored.
        /// </summary>
        public void AddPoint(int nTrace, float x, float y)
        {
            if (nTrace == 0)
            {
                this.xyDisplay.AddPoint(x, y);
            }
            else if (nTrace < 20)
            {
                this.xyDisplay.AddPoint(x, y, nTrace);
            }
        }
        #endregion
        #region /***Function ClearTrace(nTrace)******************************************************/
        public void ClearTrace(int nTrace)
        {
            this.xyDisplay.ClearTrace(nTrace);
        }
        #endregion
        #region /***Function ClearDisplay()*******************************************/
        public void ClearDisplay()
        {
            this.xyDisplay.Reset();
        }
        #endregion
        #region /***Event Resize(e)**********************************************************/
        /// <summary>
        /// Repositions the cursor label after each resize of the container.
        /// </summary>
        private void XYDisplayContainer_Resize(object sender, EventArgs e)
        {
            this.ResizeCursorReading();
        }
        #endregion
    }
}
