/*
 * Persists and restores the container's settings as XML. SaveToXml writes one child element per
 * setting under an "XY_Display_Info" node, and LoadFromXml reads the same names back, giving each
 * call the setting's current value. SaveToStream, GetXmlSetupString and SetXmlSetupString wrap
 * those two around a fresh XmlDocument. GetObjectData stores the XML string under the key
 * "xyDisplay" for .NET serialization. The axis scaling methods narrow double limits to float and
 * forward them to the inner display.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.IO;
using Perception.Common;

namespace Perception.ZENLELIX.XYDisplay
{
    #region /***Class XYDisplayContainer**********************************************************/
    partial class XYDisplayContainer
    {
        #region [IsSerialized] Xml
        #region /ISerializable Members
        /// <summary>
        /// The whole setup goes in as one XML string rather than one entry per property, so the XML
        /// form is the single persisted format for both paths.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("xyDisplay", GetXmlSetupString());
        }
        #endregion

        #region Public Members
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlNode)
        {
            // All settings hang under one "XY_Display_Info" node added to xmlNode. LoadFromXml
            // looks up that same name, so renaming it here stops saved setups from being read
            // back.
            XmlNode node = XmlHelper.CreateNode(xmlDoc, xmlNode, "XY_Display_Info");

            // Each element name must match the name LoadFromXml asks for; the two lists are kept
            // in step by hand.
            XmlHelper.CreateAndFillElement(xmlDoc, node, "UserName", UserName);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "HeaderText", this.HeaderText);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowHeader", this.ShowHeader);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "SpectrumView", this.SpectrumView);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "StartTime", StartTime);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "EndTime", EndTime);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XDataSourceName", XDataSourceName);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisTimeLabel", XAxisTimeLabel);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YDataSourceName", YDataSourceName);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReplaceTraceColor", ReplaceTraceColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "AutoScaling", AutoScaling);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowCursorValue", ShowCursorValue);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisFrom", XAxisFrom);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisTo", XAxisTo);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YAxisFrom", YAxisFrom);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YAxisTo", YAxisTo);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XLinMainDivisions", XLinMainDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YLinMainDivisions", YLinMainDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XLinSubDivisions", XLinSubDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YLinSubDivisions", YLinSubDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "LabelX", LabelX);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "LabelY", LabelY);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisFormat", XAxisFormat);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YAxisFormat", YAxisFormat);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "DotShapeExtraTraces", DotShapeExtraTraces);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YAxisLogScale", YAxisLogScale);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisLogScale", XAxisLogScale);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "XAxisShowSubDivisions", XAxisShowSubDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YAxisShowSubDivisions", YAxisShowSubDivisions);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowZeroYLine", ShowZeroYLine);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowZeroXLine", ShowZeroXLine);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowYEnvelopeLine1", ShowYEnvelopeLine1);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YEnvelopeLevel1", YEnvelopeLevel1);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowYEnvelopeLine2", ShowYEnvelopeLine2);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "YEnvelopeLevel2", YEnvelopeLevel2);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "EnvelopeColor", EnvelopeColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "EnvelopeLineWidth", EnvelopeLineWidth);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ConnectPointsFlag", ConnectPointsFlag);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "Grid", Grid);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "SubGrid", SubGrid);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReportGrid", ReportGrid);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReportSubGrid", ReportSubGrid);
            // Enums are written as their int values and LoadFromXml casts the int back, so
            // renumbering or reordering ReportColorSetting or dotShape members changes what saved
            // files mean. For example, a value saved as 1 reloads as whichever member then has the
            // value 1.
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReportColorSetting", (int)this.ReportColorSetting);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "FixedReportSize", FixedReportSize);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReportHeight", ReportHeight);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ReportWidth", ReportWidth);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "TraceWidth", TraceWidth);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "DotShape", (int)DotShape);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "TraceColor", TraceColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "CursorValueLabelColor", CursorValueLabelColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "BackgroundReportingColor", BackgroundReportingColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "BackgroundColor", BackgroundColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "SubGridLineColor", SubGridLineColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "GridColor", GridColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "LineColor", LineColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "LabelTextColor", LabelTextColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "GraphBackgroundColor", GraphBackgroundColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "LabelColor", LabelColor);
            // ShowName, SideBarNameCollapse and ShowControlBar are container-level settings for
            // the sidebar and status bar, not values forwarded to the inner display.
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowName", ShowName);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "SideBarNameCollapse", SideBarNameCollapse);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ShowControlBar", ShowControlBar);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "BackHeaderColor", BackHeaderColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "ForeHeaderColor", ForeHeaderColor);
            XmlHelper.CreateAndFillElement(xmlDoc, node, "HeaderFont", HeaderFont);
            // The result is true on every path that reaches it; an exception thrown while writing
            // is not caught here and reaches the caller.
            return true;
        }

        public bool LoadFromXml(XmlNode xmlNode)
        {
            XmlNode xyDisplayNode = XmlHelper.GetNode(xmlNode, "XY_Display_Info");
            // The whole read runs inside one try with an empty catch. If any read or assignment
            // throws, the settings already applied stay, the later ones keep their previous
            // values, and the method still returns true.
            try
            {
                // Each read passes the setting's current value along with the element name.
                UserName = XmlHelper.GetElement(xyDisplayNode, "UserName", UserName);
                // HeaderText goes through the container's own setter, which rebuilds the header
                // parser when the text changes, instead of setting the inner display directly.
                HeaderText = XmlHelper.GetElement(xyDisplayNode, "HeaderText", HeaderText);
                SpectrumView = XmlHelper.GetElement(xyDisplayNode, "SpectrumView", SpectrumView);
                ShowHeader = XmlHelper.GetElement(xyDisplayNode, "ShowHeader", ShowHeader);

                StartTime = XmlHelper.GetElement(xyDisplayNode, "StartTime", StartTime);
                EndTime = XmlHelper.GetElement(xyDisplayNode, "EndTime", EndTime);
                XDataSourceName = XmlHelper.GetElement(xyDisplayNode, "XDataSourceName", XDataSourceName);
                XAxisTimeLabel = XmlHelper.GetElement(xyDisplayNode, "XAxisTimeLabel", XAxisTimeLabel);
                YDataSourceName = XmlHelper.GetElement(xyDisplayNode, "YDataSourceName", YDataSourceName);
                ReplaceTraceColor = XmlHelper.GetElement(xyDisplayNode, "ReplaceTraceColor", ReplaceTraceColor);
                AutoScaling = XmlHelper.GetElement(xyDisplayNode, "AutoScaling", AutoScaling);
                // The ShowCursorValue setter also updates status-bar visibility and may resize the
                // cursor label, so restoring it has layout side effects.
                ShowCursorValue = XmlHelper.GetElement(xyDisplayNode, "ShowCursorValue", ShowCursorValue);

                XAxisFrom = XmlHelper.GetElement(xyDisplayNode, "XAxisFrom", XAxisFrom);
                XAxisTo = XmlHelper.GetElement(xyDisplayNode, "XAxisTo", XAxisTo);
                YAxisFrom = XmlHelper.GetElement(xyDisplayNode, "YAxisFrom", YAxisFrom);
                YAxisTo = XmlHelper.GetElement(xyDisplayNode, "YAxisTo", YAxisTo);
                XLinMainDivisions = XmlHelper.GetElement(xyDisplayNode, "XLinMainDivisions", XLinMainDivisions);
                YLinMainDivisions = XmlHelper.GetElement(xyDisplayNode, "YLinMainDivisions", YLinMainDivisions);
                XLinSubDivisions = XmlHelper.GetElement(xyDisplayNode, "XLinSubDivisions", XLinSubDivisions);
                YLinSubDivisions = XmlHelper.GetElement(xyDisplayNode, "YLinSubDivisions", YLinSubDivisions);
                LabelX = XmlHelper.GetElement(xyDisplayNode, "LabelX", LabelX);
                LabelY = XmlHelper.GetElement(xyDisplayNode, "LabelY", LabelY);
                XAxisFormat = XmlHelper.GetElement(xyDisplayNode, "XAxisFormat", XAxisFormat);
                YAxisFormat = XmlHelper.GetElement(xyDisplayNode, "YAxisFormat", YAxisFormat);
                DotShapeExtraTraces = XmlHelper.GetElement(xyDisplayNode, "DotShapeExtraTraces", DotShapeExtraTraces);
                YAxisLogScale = XmlHelper.GetElement(xyDisplayNode, "YAxisLogScale", YAxisLogScale);
                XAxisLogScale = XmlHelper.GetElement(xyDisplayNode, "XAxisLogScale", XAxisLogScale);
                XAxisShowSubDivisions = XmlHelper.GetElement(xyDisplayNode, "XAxisShowSubDivisions", XAxisShowSubDivisions);
                YAxisShowSubDivisions = XmlHelper.GetElement(xyDisplayNode, "YAxisShowSubDivisions", YAxisShowSubDivisions);

                ShowZeroYLine = XmlHelper.GetElement(xyDisplayNode, "ShowZeroYLine", ShowZeroYLine);
                ShowZeroXLine = XmlHelper.GetElement(xyDisplayNode, "ShowZeroXLine", ShowZeroXLine);
                ShowYEnvelopeLine1 = XmlHelper.GetElement(xyDisplayNode, "ShowYEnvelopeLine1", ShowYEnvelopeLine1);
                YEnvelopeLevel1 = XmlHelper.GetElement(xyDisplayNode, "YEnvelopeLevel1", YEnvelopeLevel1);
                ShowYEnvelopeLine2 = XmlHelper.GetElement(xyDisplayNode, "ShowYEnvelopeLine2", ShowYEnvelopeLine2);
                YEnvelopeLevel2 = XmlHelper.GetElement(xyDisplayNode, "YEnvelopeLevel2", YEnvelopeLevel2);
                EnvelopeColor = XmlHelper.GetElement(xyDisplayNode, "EnvelopeColor", EnvelopeColor);
                EnvelopeLineWidth = XmlHelper.GetElement(xyDisplayNode, "EnvelopeLineWidth", EnvelopeLineWidth);

                ConnectPointsFlag = XmlHelper.GetElement(xyDisplayNode, "ConnectPointsFlag", ConnectPointsFlag);

                Grid = XmlHelper.GetElement(xyDisplayNode, "Grid", Grid);
                SubGrid = XmlHelper.GetElement(xyDisplayNode, "SubGrid", SubGrid);
                ReportGrid = XmlHelper.GetElement(xyDisplayNode, "ReportGrid", ReportGrid);
                ReportSubGrid = XmlHelper.GetElement(xyDisplayNode, "ReportSubGrid", ReportSubGrid);
                FixedReportSize = XmlHelper.GetElement(xyDisplayNode, "FixedReportSize", FixedReportSize);
                ReportHeight = XmlHelper.GetElement(xyDisplayNode, "ReportHeight", ReportHeight);
                ReportWidth = XmlHelper.GetElement(xyDisplayNode, "ReportWidth", ReportWidth);
                // ReportColorSetting is read as an int, using the current value cast to int, and
                // then cast back. An int with no matching enum member is still assigned, because
                // C# enum casts do not validate.
                int nVal = XmlHelper.GetElement(xyDisplayNode, "ReportColorSetting", (int)this.ReportColorSetting);
                this.ReportColorSetting = (ReportColorSetting)nVal;
                TraceWidth = XmlHelper.GetElement(xyDisplayNode, "TraceWidth", TraceWidth);


                TraceColor = XmlHelper.GetElement(xyDisplayNode, "TraceColor", TraceColor);
                CursorValueLabelColor = XmlHelper.GetElement(xyDisplayNode, "CursorValueLabelColor", CursorValueLabelColor);
                BackgroundReportingColor = XmlHelper.GetElement(xyDisplayNode, "BackgroundReportingColor", BackgroundReportingColor);
                BackgroundColor = XmlHelper.GetElement(xyDisplayNode, "BackgroundColor", BackgroundColor);
                SubGridLineColor = XmlHelper.GetElement(xyDisplayNode, "SubGridLineColor", SubGridLineColor);
                GridColor = XmlHelper.GetElement(xyDisplayNode, "GridColor", GridColor);
                LineColor = XmlHelper.GetElement(xyDisplayNode, "LineColor", LineColor);
                LabelTextColor = XmlHelper.GetElement(xyDisplayNode, "LabelTextColor", LabelTextColor);
                GraphBackgroundColor = XmlHelper.GetElement(xyDisplayNode, "GraphBackgroundColor", GraphBackgroundColor);
                LabelColor = XmlHelper.GetElement(xyDisplayNode, "LabelColor", LabelColor);

                BackHeaderColor = XmlHelper.GetElement(xyDisplayNode, "BackHeaderColor", BackHeaderColor);
                ForeHeaderColor = XmlHelper.GetElement(xyDisplayNode, "ForeHeaderColor", ForeHeaderColor);

                // DotShape follows the same int round trip as ReportColorSetting, split across
                // three statements.
                int nVal2 = (int)DotShape;
                nVal2 = XmlHelper.GetElement(xyDisplayNode, "DotShape", nVal2);
                DotShape = (XYGraphControl.dotShape)nVal2;



                // The ShowName setter toggles the sidebar and the ShowControlBar setter updates
                // the status bar; both redraw the inner display.
                ShowName = XmlHelper.GetElement(xyDisplayNode, "ShowName", ShowName);
                SideBarNameCollapse = XmlHelper.GetElement(xyDisplayNode, "SideBarNameCollapse", SideBarNameCollapse);
                ShowControlBar = XmlHelper.GetElement(xyDisplayNode, "ShowControlBar", ShowControlBar);

                // HeaderFont is read last, so an exception in any earlier read skips it as well.
                HeaderFont = XmlHelper.GetElement(xyDisplayNode, "HeaderFont", HeaderFont);
            }
            catch { }
            // True is returned even when the catch above has swallowed an error.
            return true;
        }

        public bool SaveToStream(Stream stream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The document itself is passed as the parent, so the settings node is created
            // directly under the document.
            SaveToXml(xmlDoc, xmlDoc);
            xmlDoc.Save(stream);
            return true;
        }

        public string GetXmlSetupString()
        {
            XmlDocument xmlDoc = new XmlDocument();
            SaveToXml(xmlDoc, xmlDoc);
            // InnerXml is the whole tree as one string; this is the value GetObjectData stores.
            return xmlDoc.InnerXml;
        }
        #endregion
        #region X-Axis Scaling
        /// <summary>
        /// Limits arrive as double and are narrowed to float, keeping about 7 significant digits
        /// (1.23456789 becomes roughly 1.2345679); magnitudes beyond float's range become infinity.
        /// The maximum is passed before the minimum.
        /// </summary>
        public void DoXScale(double dXMax, double dXMin)
        {
            this.xyDisplay.DoXScale((float)dXMax, (float)dXMin);
        }
        #endregion
        #region Y-Axis Scaling
        public void DoYScale(double dYMax, double dYMin)
        {
            this.xyDisplay.DoYScale((float)dYMax, (float)dYMin);
        }
        #region XML SETUP SUpport
        /// <summary>
        /// Inverse of GetXmlSetupString. A null or empty string is ignored and the current settings
        /// stay unchanged.
        /// </summary>
        public void SetXmlSetupString(string cXML)
        {
            if (string.IsNullOrEmpty(cXML) == true)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            // Assigning InnerXml parses the string; malformed XML throws here, outside
            // LoadFromXml's catch.
            doc.InnerXml = cXML;
            // The document is passed as the node to search for XY_Display_Info, matching where
            // SaveToXml placed it.
            LoadFromXml(doc);
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
