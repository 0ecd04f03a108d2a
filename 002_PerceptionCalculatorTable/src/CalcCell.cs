/*
 * Holds one cell of a calculator table. A cell is a double value with its display format, units,
 * font and colors, plus optional level checking that picks font and background colors by comparing
 * the value with high and low thresholds. The cell keeps references to its row and column. The
 * row's GridManager supplies the column list used to find the cell's visible position and the text
 * shown for a disabled cell. While checking is on, the setters for the value, thresholds and level
 * colors recompute the current level colors. Each background also has an odd variant made by
 * darkening it, and all of this state goes through SaveToXml and LoadFromXml.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Perception;
using Perception.Controls;
using Perception.CalculatorTable.Properties;
using Perception.Common;
using Perception.Common.Helpers;

namespace Perception.CalculatorTable
{
	public class CalcCell
	{
		#region Members

		#region Column and Row Backreferences
		private CalcRow		m_GridRow;
		private CalcColumn	m_GridCol;

		/// <summary>
		/// Returns the cell's 1-based position among visible columns, or -1 when its column is
		/// hidden or is not found among the GridManager's columns. The loop walks columns 1 through
		/// ColCount and counts visible ones before testing identity, so on a match the count
		/// already includes this column. Example: with columns 1 to 4, column 2 hidden and this
		/// cell in column 3, the counts run 1, 1, 2 and the result is 2.
		/// </summary>
		public Int32 ColIndex
		{
			get
			{
				Int32
					nColumnIndex = 0;

				if (!m_GridCol.Visible)
				{
					return -1;
				}

				for (Int32 i = 1; i <= m_GridRow.GridManager.ColCount; i++)
				{
					CalcColumn
						currentCalcColumn = m_GridRow.GridManager.GetColumn(i);

					if (currentCalcColumn.Visible)
					{
						nColumnIndex++;
					}

					if (currentCalcColumn == m_GridCol)
					{
						return nColumnIndex;
					}
				}

				return -1;
			}
		}
		#endregion

		#region Cell Parameters
		private Font		m_Font;
		public	Font Font
		{
			get { return m_Font; }
			set {	m_Font = value; }
		}

		private	cellstatus  m_CellStatus;
		public cellstatus CellStatus
		{
			get { return m_CellStatus; }
			set { m_CellStatus = value; }
		}

		public CalcColumn GridCol
		{
			get { return m_GridCol; }
		}
		public CalcRow GridRow
		{
			get { return m_GridRow; }
		}

		private bool	m_bShowUnits = false;
		public bool ShowUnits
		{
			get { return m_bShowUnits; }
			set { m_bShowUnits = value; }
		}

		public string Units
		{
			get { return m_strUnits; }
			set { m_strUnits = value; }
		}
		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		public string Format
		{
			get { return m_strFormat; }
			set { m_strFormat = value; }
		}
		#endregion

		#region Cell Level Check Parameters

		/// <summary>
		/// Turning checking on recomputes the colors at once. Turning it off leaves LevelFontColor
		/// and the level backgrounds at their last computed values.
		/// </summary>
		private bool	m_bLevelChecking = false;
		public bool LevelChecking
		{
			get { return m_bLevelChecking; }
			set
			{
				m_bLevelChecking = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}

		/// <summary>
		/// Values at or above HighLevel count as high. If HighLevel is not above LowLevel, a value
		/// that falls in both ranges is treated as high, because UpdateFontColors tests the high
		/// threshold first.
		/// </summary>
		private double		m_dHighLevel = 10.0;
		public double HighLevel
		{
			get { return m_dHighLevel; }
			set
			{
				m_dHighLevel = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}

		private double		m_dLowLevel = -10.0;
		public double LowLevel
		{
			get { return m_dLowLevel; }
			set
			{
				m_dLowLevel = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}

		private string		m_strFormat = "#.###k";	// a pretty good default for general numbers

		/// <summary>
		/// NaN marks a cell with no value, and UpdateFontColors then uses the normal level colors.
		/// </summary>
		private Double				m_dValue = double.NaN;
		private string				m_strUnits = "";
		private	bool				m_bEnabled = true;

		
		private Color		m_FontColorNormal = Settings.Default.ColorFontNormal;
		public Color  FontColorNormal
		{
			get { return m_FontColorNormal; }
			set { m_FontColorNormal = value; }
		}

		/// <summary>
		/// Setting this also derives the odd background. The configured even default maps to the
		/// configured odd default, and any other color maps to a darkened copy from GetOddColor.
		/// </summary>
		private Color		m_BackgroundColorNormal = Settings.Default.Cell_ColorBackgroundValidEven;
		public Color BackgroundColorNormal
		{
			get { return m_BackgroundColorNormal; }
			set 
			{ 
				m_BackgroundColorNormal = value;
				if (m_BackgroundColorNormal == Settings.Default.Cell_ColorBackgroundValidEven)
				{
					m_BackgroundColorNormalOdd = Settings.Default.Cell_ColorBackgroundValidOdd;
				}
				else
				{
					m_BackgroundColorNormalOdd = GetOddColor(m_BackgroundColorNormal);
				}
			}
		}

		/// <summary>
		/// Read-only; it changes only through the BackgroundColorNormal setter or LoadFromXml.
		/// </summary>
		private Color		m_BackgroundColorNormalOdd = Settings.Default.Cell_ColorBackgroundValidOdd;
		public Color BackgroundColorNormalOdd
		{
			get { return m_BackgroundColorNormalOdd; }
		}

		private Color		m_LevelFontColorNormal = Settings.Default.Level_ColorFontnormal;
		public Color LevelFontColorNormal
		{
			get { return m_LevelFontColorNormal; }
			set
			{
				m_LevelFontColorNormal = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelFontColorHigh = Settings.Default.Level_ColorFontHigh;
		public Color LevelFontColorHigh
		{
			get { return m_LevelFontColorHigh; }
			set
			{
				m_LevelFontColorHigh = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelFontColorLow = Settings.Default.Level_ColorFontLow;
		public Color LevelFontColorLow
		{
			get { return m_LevelFontColorLow; }
			set
			{
				m_LevelFontColorLow = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelBackgroundColorNormal = Settings.Default.Level_ColorBackgroundNormal;
		public Color LevelBackgroundColorNormal
		{
			get { return m_LevelBackgroundColorNormal; }
			set
			{
				m_LevelBackgroundColorNormal = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelBackgroundColorHigh = Settings.Default.Level_ColorBackgroundHigh;
		public Color LevelBackgroundColorHigh
		{
			get { return m_LevelBackgroundColorHigh; }
			set
			{
				m_LevelBackgroundColorHigh = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelBackgroundColorLow = Settings.Default.Level_ColorBackgroundLow;
		public Color LevelBackgroundColorLow
		{
			get { return m_LevelBackgroundColorLow; }
			set
			{
				m_LevelBackgroundColorLow = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}


		/// <summary>
		/// Current font color chosen by level checking. While checking is on, a value set here is
		/// replaced straight away, because UpdateFontColors assigns this field from the level
		/// palette.
		/// </summary>
		private Color		m_LevelFontColor = SystemColors.ControlText;
		public Color LevelFontColor
		{
			get { return m_LevelFontColor; }
			set
			{
				m_LevelFontColor = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}
		private Color		m_LevelBackgroundColor = SystemColors.Window;
		public Color LevelBackgroundColor
		{
			get { return m_LevelBackgroundColor; }
			set
			{
				m_LevelBackgroundColor = value;
				if (m_bLevelChecking)
					UpdateFontColors();
			}
		}

		/// <summary>
		/// Odd variant of LevelBackgroundColor. UpdateFontColors keeps it in step, and otherwise
		/// only LoadFromXml sets it.
		/// </summary>
		private Color		m_LevelBackgroundColorOdd = SystemColors.Window;
		public Color LevelBackgroundColorOdd
		{
			get { return m_LevelBackgroundColorOdd; }
		}

		#endregion

		/// <summary>
		/// Setting the value recomputes the level colors only while LevelChecking is on; otherwise
		/// the colors still reflect the earlier value.
		/// </summary>
		public Double Value
		{
			get { return m_dValue; }
			set {
				m_dValue = value;
				if (m_bLevelChecking)
					UpdateFontColors(); }
		}
		#endregion

		#region Construction, Destruction

		/// <summary>
		/// The cell starts as invalid, with a regular-style font built from the font of the
		/// GridManager's parent, so aGridRow and its GridManager must already exist. The colors and
		/// levels start from the field initializers, most of them taken from Settings.Default.
		/// </summary>
		public CalcCell(CalcRow aGridRow, CalcColumn aGridCol)
		{
			CellStatus =  cellstatus.invalid;
			m_Font = new Font(aGridRow.GridManager.Parent.Font, FontStyle.Regular);
			m_GridRow = aGridRow;
			m_GridCol = aGridCol;
		}
		#endregion

		public void Clear()
		{

		}
		#region Converisons

		/// <summary>
		/// Formatting is delegated to Parser.GetFormatedValue with this cell's format string and
		/// units.
		/// </summary>
		public string Dbl2Str(Double dVal)
		{
			return Parser.GetFormatedValue(dVal, m_strFormat, m_strUnits);
		}

		/// <summary>
		/// Parses with Double.TryParse under the current culture. Text that fails to parse,
		/// including null, yields NaN instead of throwing.
		/// </summary>
		public double Str2Dbl(string strVal)
		{
			Double	dVal;

			if (Double.TryParse(strVal, out dVal))
				return dVal;

			return Double.NaN;
		}

		#endregion

		#region Level Checking
		/// <summary>
		/// Chooses the level colors in a fixed order: NaN uses the normal colors, then a value
		/// &gt;= HighLevel picks high, a value &lt;= LowLevel picks low, and anything else picks
		/// normal. With the defaults of 10 and -10, a value of 10 is high, -10 is low and 0 is
		/// normal. The odd background is then derived again from the chosen background.
		/// </summary>
		private void UpdateFontColors()
		{
			if (double.IsNaN(m_dValue))
			{
				m_LevelFontColor = m_LevelFontColorNormal;
				m_LevelBackgroundColor = m_LevelBackgroundColorNormal;
				m_LevelBackgroundColorOdd = GetOddColor(m_LevelBackgroundColor);
				return;
			}

			if (m_dValue >= m_dHighLevel)
			{
				m_LevelFontColor = m_LevelFontColorHigh;
				m_LevelBackgroundColor = m_LevelBackgroundColorHigh;
			}
			else if (m_dValue <= m_dLowLevel)
			{
				m_LevelFontColor = m_LevelFontColorLow;
				m_LevelBackgroundColor = m_LevelBackgroundColorLow;
			}
			else
			{
				m_LevelFontColor = m_LevelFontColorNormal;
				m_LevelBackgroundColor = m_LevelBackgroundColorNormal;
			}
			m_LevelBackgroundColorOdd = GetOddColor(m_LevelBackgroundColor); 
		}

		/// <summary>
		/// Odd variants come from ColorHelper.Darker at 10f, so each odd color depends only on its
		/// base color.
		/// </summary>
		private Color GetOddColor(Color aColor)
		{
			return ColorHelper.Darker(aColor, 10f);
		}
		#endregion

		#region Text Operations

		/// <summary>
		/// A disabled cell shows the GridManager's EnabledCellText instead of its value. With
		/// ShowUnits on, the units are appended directly when the formatted text ends in a letter,
		/// and after a space otherwise. For example, "2.32k" with units "V" becomes "2.32kV", and
		/// "5" becomes "5 V". Reading the last character requires Dbl2Str to return at least one
		/// character.
		/// </summary>
		public string StringValue
		{
			get
			{
				if (!m_bEnabled)
				{
					return (m_GridRow.GridManager.EnabledCellText);
				}
					
				if (m_bShowUnits)
				{
					string	strValue = Dbl2Str(m_dValue);
					Int32 nStringLength = strValue.Length;
					// string ends in letter - we assumed that we have something like 2.32k
					if (Char.IsLetter(strValue[nStringLength-1]))
					{
						return strValue + m_strUnits;
					}
					// otherwise use some formatting for amps etc.
					else
					{
						return strValue + " " + m_strUnits;
					}
				}
				// else
				return Dbl2Str(m_dValue);
			}
		}

		 #endregion
		#region XML IO
		/// <summary>
		/// Writes every field, including the odd variants and the current level colors, as child
		/// elements of xmlParent; CellStatus is written as a double. Any exception returns false,
		/// and elements written before it stay in the document.
		/// </summary>
		internal bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			try
			{
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Value", m_dValue);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "HighLevel", m_dHighLevel);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LowLevel", m_dLowLevel);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelChecking", m_bLevelChecking);
				
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Font", m_Font);				
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "FontColorNormal", m_FontColorNormal);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "BackgroundColorNormal", m_BackgroundColorNormal);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Enabled", m_bEnabled);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Units", m_strUnits);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelFontColor", m_LevelFontColor);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelBackgroundColor", m_LevelBackgroundColor);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "Format", m_strFormat);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "ShowUnits", m_bShowUnits);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "CellStatus", (double)m_CellStatus);
				
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "BackgroundColorNormalOdd", m_BackgroundColorNormalOdd);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelFontColorNormal", m_LevelFontColorNormal);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelFontColorHigh", m_LevelFontColorHigh);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelFontColorLow", m_LevelFontColorLow);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelBackgroundColorNormal", m_LevelBackgroundColorNormal);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelBackgroundColorHigh", m_LevelBackgroundColorHigh);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelBackgroundColorLow", m_LevelBackgroundColorLow);
				XmlStorage.CreateAndFillElement(xmlDoc, xmlParent, "LevelBackgroundColorOdd", m_LevelBackgroundColorOdd);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads each element written by SaveToXml, passing each field's current value along with
		/// its name. The current level colors and odd variants are restored as saved rather than
		/// recomputed by UpdateFontColors. An exception returns false, and fields read before it
		/// have already changed.
		/// </summary>
		internal bool LoadFromXml(XmlNode xmlNode)
		{
			try
			{
				m_dValue = XmlStorage.GetElement(xmlNode, "Value", m_dValue);
				m_dHighLevel = XmlStorage.GetElement(xmlNode, "HighLevel", m_dHighLevel);
				m_dLowLevel = XmlStorage.GetElement(xmlNode, "LowLevel", m_dLowLevel);
				m_bLevelChecking = XmlStorage.GetElement(xmlNode, "LevelChecking", m_bLevelChecking);
				m_FontColorNormal = XmlStorage.GetElement(xmlNode, "FontColorNormal", m_FontColorNormal);
				m_Font = XmlStorage.GetElement(xmlNode, "Font", m_Font);
				m_BackgroundColorNormal = XmlStorage.GetElement(xmlNode, "BackgroundColorNormal", m_BackgroundColorNormal);
				m_bEnabled = XmlStorage.GetElement(xmlNode, "Enabled", m_bEnabled);
				m_strUnits = XmlStorage.GetElement(xmlNode, "Units", m_strUnits);
				m_LevelFontColor = XmlStorage.GetElement(xmlNode, "LevelFontColor", m_LevelFontColor);
				m_LevelBackgroundColor = XmlStorage.GetElement(xmlNode, "LevelBackgroundColor", m_LevelBackgroundColor);
				m_strFormat = XmlStorage.GetElement(xmlNode, "Format", m_strFormat);
				m_bShowUnits = XmlStorage.GetElement(xmlNode, "ShowUnits", m_bShowUnits);
				// CellStatus is read as an Int32 and cast back to the enum.
				Int32 nTemp = XmlStorage.GetElement(xmlNode, "CellStatus", (Int32)m_CellStatus);
				m_CellStatus = (cellstatus)nTemp; 
				
				m_BackgroundColorNormalOdd = XmlStorage.GetElement(xmlNode, "BackgroundColorNormalOdd", m_BackgroundColorNormalOdd);
				m_LevelFontColorNormal = XmlStorage.GetElement(xmlNode, "LevelFontColorNormal", m_LevelFontColorNormal);
				m_LevelFontColorHigh = XmlStorage.GetElement(xmlNode, "LevelFontColorHigh", m_LevelFontColorHigh);
				m_LevelFontColorLow = XmlStorage.GetElement(xmlNode, "LevelFontColorLow", m_LevelFontColorLow);
				m_LevelBackgroundColorNormal = XmlStorage.GetElement(xmlNode, "LevelBackgroundColorNormal", m_LevelBackgroundColorNormal);
				m_LevelBackgroundColorHigh = XmlStorage.GetElement(xmlNode, "LevelBackgroundColorHigh", m_LevelBackgroundColorHigh);
				m_LevelBackgroundColorLow = XmlStorage.GetElement(xmlNode, "LevelBackgroundColorLow", m_LevelBackgroundColorLow);
				m_LevelBackgroundColorOdd = XmlStorage.GetElement(xmlNode, "LevelBackgroundColorOdd", m_LevelBackgroundColorOdd);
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
