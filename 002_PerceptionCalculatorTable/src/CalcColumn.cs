/*
 * Describes one column of the calculator table: its stored index, its measurement type, header and
 * tooltip text, visibility, alignment and width. The constructor fills the header and tooltip from
 * resources chosen by the type. The XML methods save and restore these fields. CalcCell.ColIndex
 * reads Visible so that it counts only shown columns, which means this stored index and a cell's
 * visible position can differ.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Xml;

using Perception;
using Perception.CalculatorTable.Properties;
using Perception.Common;

namespace Perception.CalculatorTable
{
	public class CalcColumn
	{
		#region Column Properties

		/// <summary>
		/// Set only by the constructor or LoadFromXml. It is the stored index, not the visible
		/// position that CalcCell.ColIndex computes.
		/// </summary>
		private	Int32		m_nColIndex;

		private colType	m_ColType;
		public colType ColType
		{
			get { return m_ColType; }
		}
		
		public int ColIndex
		{
			get { return m_nColIndex; }
		}

		/// <summary>
		/// Derived from the type only in the constructor. The setter and LoadFromXml replace it
		/// without consulting ColType.
		/// </summary>
		private string		m_strColHeader;
		public string ColHeader
		{
			get { return m_strColHeader; }
			set { m_strColHeader = value; }
		}

		private string		m_strColHeaderToolTip;
		public string ColHeaderToolTip
		{
			get { return m_strColHeaderToolTip; }
			set { m_strColHeaderToolTip = value; }
		}

		private bool		m_bVisible = true;
		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		private	HorizontalAlign m_Alignment = HorizontalAlign.Right;
		public HorizontalAlign Alignment
		{
			get { return m_Alignment; }
			set { m_Alignment = value; }
		}

		private	int			m_nWidth = 100; 
		public int Width
		{
			get { return m_nWidth; }
			set { m_nWidth = value; }
		}

		#endregion

		public CalcColumn(Int32 aColIndex, colType aColType)
		{
			m_nColIndex = aColIndex;
			m_ColType = aColType;
			m_strColHeader = enumToColumnHeaderText(m_ColType);
			m_strColHeaderToolTip = enumToColumnHeaderToolTipText(m_ColType);
		}

		#region Converters
		/// <summary>
		/// Maps each type to its short header resource. A type with no case, such as an integer
		/// cast in by LoadFromXml, yields "?".
		/// </summary>
		string enumToColumnHeaderText(colType aColType)
		{
			switch (aColType)
			{
				case colType.RMS:				return Resources.COL_RMS_Short;
				case colType.Mean:				return Resources.COL_MEAN_Short;
				case colType.Max:				return Resources.COL_MAX_Short;
				case colType.MaxPos:			return Resources.COL_MAX_POS_Short;
				case colType.Min:				return Resources.COL_MIN_Short;
				case colType.MinPos:			return Resources.COL_MIN_POS_Short;
				case colType.PeakPeak:			return Resources.COL_PEAK_PEAK_Short;
				case colType.Sigma:				return Resources.COL_SIGMA_Short;
				case colType.AreaUnderCurve:	return Resources.COL_AREA_UNDER_CURVE_Short;
				case colType.EnergyUnderCurve:	return Resources.COL_ENERGY_UNDER_CURVE_Short;
				case colType.Period:			return Resources.COL_PERIOD_Short;
				case colType.Frequency:			return Resources.COL_FREQUENCY_Short;
				case colType.Cycles:			return Resources.COL_CYCLES_Short;
				case colType.RiseTime:			return Resources.COL_RISE_TIME_Short;
				case colType.FallTime:			return Resources.COL_FALL_TIME_Short;
				case colType.PulseTime:			return Resources.COL_PULSE_TIME_Short;
				case colType.PeakPeakA:			return Resources.COL_PEAK_PEAK_A_Short;
				case colType.PeakPeakB:			return Resources.COL_PEAK_PEAK_B_Short;
				default:						return "?";
			}
		}

		/// <summary>
		/// Same mapping for the longer tooltip text. The two peak-to-peak A/B variants use the STAT
		/// resources, and types with no case yield "?".
		/// </summary>
		string enumToColumnHeaderToolTipText(colType aColType)
		{
			switch (aColType)
			{
				case colType.RMS:				return Resources.COL_RMS;
				case colType.Mean:				return Resources.COL_MEAN;
				case colType.Max:				return Resources.COL_MAX;
				case colType.MaxPos:			return Resources.COL_MAX_POS;
				case colType.Min:				return Resources.COL_MIN;
				case colType.MinPos:			return Resources.COL_MIN_POS;
				case colType.PeakPeak:			return Resources.COL_PEAK_PEAK;
				case colType.Sigma:				return Resources.COL_SIGMA;
				case colType.AreaUnderCurve:	return Resources.COL_AREA_UNDER_CURVE;
				case colType.EnergyUnderCurve:	return Resources.COL_ENERGY_UNDER_CURVE;
				case colType.Period:			return Resources.COL_PERIOD;
				case colType.Frequency:			return Resources.COL_FREQUENCY;
				case colType.Cycles:			return Resources.COL_CYCLES;
				case colType.RiseTime:			return Resources.COL_RISE_TIME;
				case colType.FallTime:			return Resources.COL_FALL_TIME;
				case colType.PulseTime:			return Resources.COL_PULSE_TIME;
				case colType.PeakPeakA:			return Resources.COL_PEAK_PEAK_STAT_A;
				case colType.PeakPeakB:			return Resources.COL_PEAK_PEAK_STAT_B;
				default:						return "?";
			}
		}
		#endregion

		#region XML IO
		/// <summary>
		/// Writes each property as a child element of xmlParent, with ColType and Alignment
		/// converted to double. Any exception returns false, and elements already written stay in
		/// the document.
		/// </summary>
		public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			try
			{
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ColHeader", m_strColHeader);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ColHeaderToolTip", m_strColHeaderToolTip);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ColIndex", m_nColIndex);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Visible", m_bVisible);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ColType", (double)m_ColType);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Alignment", (double)m_Alignment);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Width", m_nWidth);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Restores the saved fields, reading ColType and Alignment as Int32 and casting them back
		/// to their enums. The header text therefore comes from the file rather than from the type.
		/// An exception returns false, and fields read before it have already been replaced.
		/// </summary>
		public bool LoadFromXml(XmlNode xmlNode)
		{
			try
			{
				m_strColHeader = XmlStorage.GetElement(xmlNode, "ColHeader", m_strColHeader);
				m_strColHeaderToolTip = XmlStorage.GetElement(xmlNode, "ColHeaderToolTip", m_strColHeaderToolTip);
				m_nColIndex = XmlStorage.GetElement(xmlNode, "ColIndex", m_nColIndex);
				m_bVisible = XmlStorage.GetElement(xmlNode, "Visible", m_bVisible);
				Int32 nTemp = XmlStorage.GetElement(xmlNode, "ColType", (Int32)m_ColType);
				m_ColType = (colType)nTemp;
				nTemp = XmlStorage.GetElement(xmlNode, "Alignment", (Int32)m_Alignment);
				m_Alignment = (HorizontalAlign)nTemp;
				m_nWidth = XmlStorage.GetElement(xmlNode, "Width", m_nWidth);
			}
			catch
			{
				return false;
			}

			return true;
		}
		#endregion
	}
}
