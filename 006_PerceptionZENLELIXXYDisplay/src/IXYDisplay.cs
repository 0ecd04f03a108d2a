/*
 * Declares the contract an XY graph display offers its host: a time window and named X and Y data
 * sources, axis ranges with linear or logarithmic scales and division counts, colors and grid
 * options for screen and report output, and cursor readout settings. Its methods cover scaling,
 * saving the setup as XML into a node, a stream or a string, output to a printer, the clipboard or
 * a file, and feeding trace points. A delegate type reports cursor moves to listeners.
 */
using System.Drawing;
using System.IO;
using System.Xml;

namespace Perception.ZENLELIX.XYDisplay
{  
    /// <summary>
    /// Values start at 1, so an uninitialized field of this type holds 0, which matches no named
    /// member.
    /// </summary>
    public enum ReportColorSetting
    {
        BlackOnWhite = 1,
        ColorOnSelectedBackgroundColor = 2,
        AsIs = 3
    }

    /// <summary>
    /// Handlers get the cursor position twice, as numbers in dXVal and dYVal and again as strings
    /// in cXVal and cYVal.
    /// </summary>
    public delegate void CursorValueChangedEventHandler(object sender, double dXVal, double dYVal, string cXVal, string cYVal);
    public interface IXYDisplay
    {
        #region Properties
        string UserName
        {
            get;set;
        }

        double StartTime
        {
            get;set;
        }

        double EndTime
        {
            get;set;
        }

        string XDataSourceName
        {
            get;set;
        }

        string YDataSourceName
        {
            get;set;
        }

        bool ReplaceTraceColor
        {
            get;set;
        }

        Color TraceColor
        {
            get;set;
        }

        bool AutoScaling
        {
            get;set;
        }

        /// <summary>
        /// The shape type is nested in XYGraphControl, so implementers depend on that control
        /// class.
        /// </summary>
        XYGraphControl.dotShape DotShape
        {
            get;set;
        }

        bool ShowCursorValue
        {
            get;set;
        }

        bool ShowControlBar
        {
            get;set;
        }

        Color CursorValueLabelColor
        {
            get;set;
        }

        int YLinMainDivisions
        {
            get;set;
        }

        int YLinSubDivisions
        {
            get;set;
        }

        int XLinMainDivisions
        {
            get;set;
        }

        int XLinSubDivisions
        {
            get;set;
        }

        float XAxisFrom
        {
            get;set;
        }

        float XAxisTo
        {
            get;set;
        }

        float YAxisFrom
        {
            get;set;
        }

        float YAxisTo
        {
            get;set;
        }

        string LabelX
        {
            get;set;
        }

        string LabelY
        {
            get;set;
        }

        Color BackgroundReportingColor
        {
            get;set;
        }

        Color BackgroundColor
        {
            get;set;
        }

        bool YAxisLogScale
        {
            get;set;
        }

        bool XAxisLogScale
        {
            get;set;
        }

        Color GridColor
        {
            get;set;
        }

        bool XAxisShowSubDivisions
        {
            get;set;
        }

        bool YAxisShowSubDivisions
        {
            get;set;
        }

        bool ShowZeroYLine
        {
            get;set;
        }

        bool Grid
        {
            get;set;
        }

        bool SubGrid
        {
            get;set;
        }

        bool ReportGrid
        {
            get;set;
        }

        bool ReportSubGrid
        {
            get;set;
        }

        /// <summary>
        /// The property shares its name with its enum type; C# resolves the name by context, so
        /// both stay usable in implementers.
        /// </summary>
        ReportColorSetting ReportColorSetting
        {
            get;set;
        }

        bool ConnectPointsFlag
        {
            get;set;
        }

        Color SubGridLineColor
        {
            get;set;
        }

        Color LineColor
        {
            get;set;
        }

        int TraceWidth
        {
            get;set;
        }

        Color LabelTextColor
        {
            get;set;
        }

        Color GraphBackgroundColor
        {
            get;set;
        }

        Color LabelColor
        {
            get;set;
        }

        bool ShowName
        {
            get;set;
        }

        #endregion

        #region Methods
        void AutoScale();
        /// <summary>
        /// New elements and attributes must be created through their owning XmlDocument before
        /// being appended, which is why the document is passed beside the parent node.
        /// </summary>
        bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlNode);
        bool LoadFromXml(XmlNode xmlNode);
        bool SaveToStream(Stream stream);
        string GetXmlSetupString();
        void SetXmlSetupString(string cXML);
        /// <summary>
        /// Maximum comes before minimum here, the reverse of the From/To order of the axis range
        /// properties.
        /// </summary>
        void DoXScale(double dXMax, double dXMin);
        void DoYScale(double dYMax, double dYMin);
        void Print(PrintOption Option);
        void CopyToClipBoard();
        void SaveToFile(string cFilename);
        void Post();
        /// <summary>
        /// Points are single-precision floats tagged with a trace index, while the cursor event
        /// reports doubles.
        /// </summary>
        void AddPoint(int nTrace, float x, float y);
        void ClearDisplay();
        #endregion
    }
}
