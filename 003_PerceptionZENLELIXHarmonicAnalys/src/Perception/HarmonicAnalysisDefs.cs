/*
 * Declares shared definitions for the harmonic analysis sheet: column and header indices, event
 * delegate types, the IHarmonicAnalysis contract, and gradient panel and border styles. Nothing
 * here has behavior; other code relies on the enums' integer values.
 */
using System.Windows.Forms;
using Perception.Sheets;
using System.Drawing.Drawing2D;

namespace Perception
{
    internal enum Prog
    {
        Perception = 1,
        PerceptionExports = 3,
        TeamProView = 5,
        DataViewer = 7,
        DemoProgrammer = 9,
        VisionNet = 11,
        PerceptionExtended = 13,
        GEN3t = 15,
        DSPAcquisitionBoard = 17,
        EngineeringTooling = 19,
        Calibration = 21
    }
}

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    public enum ColumnsFields
    {
        /// <summary>
        /// Values run consecutively from 0, so casting gives a zero-based index; COL_Empty is last,
        /// at 7.
        /// </summary>
        COL_Order = 0,
        COL_Amplitude = 1,
        COL_AmplitudeRMS = 2,
        COL_Percentage = 3,
        COL_Frequency = 4,
        COL_COSφ_Rad = 5,
        COL_COSφ_Degrees = 6,
        COL_Empty = 7
    };

    public enum HeadersFields
    {
        /// <summary>
        /// Also consecutive from 0, ending with HEADER_Empty at 8.
        /// </summary>
        HEADER_TRACE_NAME = 0,
        HEADER_F = 1,
        HEADER_DC = 2,
        HEADER_RMS = 3,
        HEADER_THD = 4,
        HEADER_THC = 5,
        HEADER_t1 = 6,
        HEADER_t2 = 7,
        HEADER_Empty = 8
    };

    public delegate void PageEventHandler(object sender, PageEventArgs e);
    public delegate void NumberOfTracesSelectedEventHandler(object sender, int nSelectredTraces);



    /// <summary>
    /// Implementers must satisfy both ISheet and ISerializable, so each harmonic analysis sheet
    /// supplies its own serialization through GetObjectData.
    /// </summary>
    public interface IHarmonicAnalysis : ISheet, System.Runtime.Serialization.ISerializable
    {
        void DoRecalculate(bool bAlwaysCalculate = false);
        /// <summary>
        /// Both overloads leave bAlwaysCalculate false when the argument is omitted.
        /// </summary>
        void DoRecalculate(double dCalculationTimeValue, bool bAlwaysCalculate = false);

        string TraceNames
        {
            get;
        }

        int NumberOfHarmonics
        {
            get;
            set;
        }

        int NumberOfUsedCycles
        {
            get;
            set;
        }

        bool IsCalculating
        {
            get;
        }
    }


    public enum eGradientPanelStyle
    {
        Horizontal,
        Vertical,
        ForwardDiagonal,
        BackwardDiagonal,
        Eliptical
    }


    public enum GradientBorderStyle
    {
        /// <summary>
        /// ButtonBorderStyle values (0 to 5) are shifted by 100 so they stay distinct from the
        /// Border3DStyle values in this same enum; subtracting 100 recovers them, e.g. Solid is
        /// 103, giving ButtonBorderStyle.Solid (3).
        /// </summary>
        None = 100 + (int)ButtonBorderStyle.None,
        Dotted = 100 + (int)ButtonBorderStyle.Dotted,
        Dashed = 100 + (int)ButtonBorderStyle.Dashed,
        Solid = 100 + (int)ButtonBorderStyle.Solid,
        Inset = 100 + (int)ButtonBorderStyle.Inset,
        Outset = 100 + (int)ButtonBorderStyle.Outset,
        /// <summary>
        /// These keep their Border3DStyle values unshifted, and none of those falls in 100 to 105.
        /// </summary>
        ThreeD_RaisedOuter = (int)Border3DStyle.RaisedOuter,
        ThreeD_SunkenOuter = (int)Border3DStyle.SunkenOuter,
        ThreeD_RaisedInner = (int)Border3DStyle.RaisedInner,
        ThreeD_Raised = (int)Border3DStyle.Raised,
        ThreeD_Etched = (int)Border3DStyle.Etched,
        ThreeD_SunkenInner = (int)Border3DStyle.SunkenInner,
        ThreeD_Bump = (int)Border3DStyle.Bump,
        ThreeD_Sunken = (int)Border3DStyle.Sunken,
        ThreeD_Adjust = (int)Border3DStyle.Adjust,
        ThreeD_Flat = (int)Border3DStyle.Flat
    }
}
