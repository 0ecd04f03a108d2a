/*
 * Holds the trigger table's display settings (time marker format, delta-timer format, linked
 * displays, filter and extra columns) and stores them as child elements of an XML node. SaveToXml
 * writes each field as its own element, with enums written as ints and the extra-column list
 * flattened to one string by ExtraColumnsToString. LoadFromXml reads the same element names back,
 * passing each field's current value as the default, and rebuilds the column list through
 * StringToExtraColumns. ExtraColumn converts to and from a '~' separated string, and the list
 * joins those strings with ';'. Either XML method returns false if any step throws, possibly after
 * some elements were already written or read.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

using Common = Perception.Common;

namespace Perception.TriggerTableEx
{
	//Extra column definition
	public class ExtraColumn
	{
		public string Title;
		public string DataSource;
		public string FormatString;

		/// <summary>
		/// The optional formatString defaults to empty, so ToString emits the two-part
		/// "Title~DataSource" form for columns built without one.
		/// </summary>
		public ExtraColumn(string title, string ds, string formatString = "")
		{
			Title = title;
			DataSource = ds;
			FormatString = formatString;
		}

		//construct from title~DS
		public ExtraColumn(string titleds)
		{
			// Parts past the third are ignored. "Speed~Ch1~F2" fills all three fields and
			// "Speed~Ch1" leaves FormatString empty. A string with no '~' becomes the Title alone,
			// with DataSource empty and FormatString left null.
			string[] words = titleds.Split('~');

			if (words.Length > 2)
			{
				Title = words[0];
				DataSource = words[1];
				FormatString = words[2];
			}
			else if (words.Length > 1)
			{
				Title = words[0];
				DataSource = words[1];
				FormatString = "";
			}
			else
			{
				Title = titleds;
				DataSource = ""; ;
			}
		}


		/// <summary>
		/// Inverse of the string constructor. The third part is dropped when FormatString is null
		/// or empty, so "Speed~Ch1" round-trips unchanged. Values containing '~' or ';' would split
		/// into different fields on reload.
		/// </summary>
		public override string ToString()
		{
			if (String.IsNullOrEmpty(FormatString))
			{
				return Title + '~' + DataSource;
			}
			else
			{
				return Title + '~' + DataSource + '~' + FormatString;
			}

		}
	} // ExtraColumn definition

	/// <summary>
	/// TriggerTableEx preferences - controls how times are displayed
	/// Settings accessed within a Linq Xpath query require public visibility.
	/// </summary>
	public class Preferences
	{
		//Time Markers
		private int						m_TimemarkerDecimals			= 3;
		/// <summary>
		/// Fields without an initializer start at their type's default: 0 for m_DT_Decimals and the
		/// zero value of the enum types.
		/// </summary>
		private TrigTimeFormat			m_TimemarkerTimeFormat			= TrigTimeFormat.Local;
		private	Common.DateFormat		m_TimemarkerDateFormat;
		private	bool					m_ShowEventMarks				= false;

		//Trigger data
		private bool					m_ShowTriggers					= true;
		/// <summary>
		/// Both linked displays start as the resource string STR_NO_LINK, and that value is also
		/// the load default when the element is absent.
		/// </summary>
		private string					m_LinkedDisplay1				= Properties.Resources.STR_NO_LINK;
		private string					m_LinkedDisplay2				= Properties.Resources.STR_NO_LINK;

		//Deltatimer
		private int						m_DT_Decimals;
		private int						m_DT_NumberOfDigits				= 5;
		private DeltaTFormat			m_DT_Format;
		private TrigSecondsFormat		m_DT_TrigSecondsFormat			= TrigSecondsFormat.Engineering;
		private int						m_DT_BeforeSeparator			= 2;
		private int						m_DT_AfterSeparator				= 3;
		private int						m_DT_AutoThreshold				= 60;

		//Filter
		private bool					m_bFilterEnabled				= false;
		private string					m_FilterString					= "";

		//Extra columns
		private	List<ExtraColumn>		m_extraColumns					= new List<ExtraColumn>();
		private	int						m_ExtraDelay					= 0;

		#region Properties
		public TrigSecondsFormat DT_TrigSecondsFormat
		{
			get { return m_DT_TrigSecondsFormat; }
			set { m_DT_TrigSecondsFormat = value; }
		}

		public int DT_BeforeSeparator
		{
			get { return m_DT_BeforeSeparator; }
			set { m_DT_BeforeSeparator = value; }
		}

		public int DT_AfterSeparator
		{
			get { return m_DT_AfterSeparator; }
			set { m_DT_AfterSeparator = value; }
		}

		public int DT_AutoThreshold
		{
			get { return m_DT_AutoThreshold; }
			set { m_DT_AutoThreshold = value; }
		}

		public int DT_NumberOfDigits
		{
			get { return m_DT_NumberOfDigits; }
			set { m_DT_NumberOfDigits = value; }
		}

		public DeltaTFormat DT_Format
		{
			get { return m_DT_Format; }
			set { m_DT_Format = value; }
		}

		public int DT_Decimals
		{
			get { return m_DT_Decimals; }
			set { m_DT_Decimals = value; }
		}

		public string LinkedDisplay1
		{
			get { return m_LinkedDisplay1; }
			set { m_LinkedDisplay1 = value; }
		}

		public string LinkedDisplay2
		{
			get { return m_LinkedDisplay2; }
			set { m_LinkedDisplay2 = value; }
		}

		public bool ShowTriggers
		{
			get { return m_ShowTriggers; }
			set { m_ShowTriggers = value; }
		}

		public bool ShowEventMarks
		{
			get { return m_ShowEventMarks; }
			set { m_ShowEventMarks = value; }
		}

		public int TimemarkerDecimals
		{
			get { return m_TimemarkerDecimals; }
			set { m_TimemarkerDecimals = value; }
		}

		internal TrigTimeFormat TimemarkerTimeFormat
		{
			get { return m_TimemarkerTimeFormat; }
			set { m_TimemarkerTimeFormat = value; }
		}

		internal Common.DateFormat TimemarkerDateFormat
		{
			get { return m_TimemarkerDateFormat; }
			set { m_TimemarkerDateFormat = value; }
		}

		public bool FilterEnabled
		{
			get { return m_bFilterEnabled; }
			set { m_bFilterEnabled = value; }
		}

		public string FilterString
		{
			get { return m_FilterString; }
			set { m_FilterString = value; }
		}

		/// <summary>
		/// The setter stores the caller's list reference. StringToExtraColumns clears and refills
		/// that same list in place, so a list passed in here is changed by a later load.
		/// </summary>
		public List<ExtraColumn> ExtraColumns
		{
			get { return m_extraColumns; }
			set { m_extraColumns = value; }
		}

		public int ExtraDelay
		{
			get { return m_ExtraDelay; }
			set { m_ExtraDelay = value; }
		}
		#endregion

		/// <summary>
		/// Extra columns helper
		///  Extra columns are stored as ~ separated strings. One for each column.
		///  The strings are concatenated with a ; for storage.
		/// </summary>
		#region Extra columns helper
		internal string ExtraColumnsToString()
		{
			// An empty list gives an empty string, which StringToExtraColumns turns back into an
			// empty list.
			if (m_extraColumns.Count == 0)
			{
				return string.Empty;
			}

			// Starting from the first entry and prefixing ';' only to later ones avoids a leading
			// separator: columns "A~x" and "B~y~F2" give "A~x;B~y~F2".
			string strColumns = m_extraColumns[0].ToString();

			for (int i=1; i<m_extraColumns.Count; i++)
			{
				strColumns += ';' + m_extraColumns[i].ToString();
			}
			return strColumns;
		}

		internal void StringToExtraColumns(string strColumns)
		{
			// Cleared before the empty check, so null or empty input leaves the list empty rather
			// than keeping old entries.
			m_extraColumns.Clear();
			if (String.IsNullOrEmpty(strColumns))
			{
				return;
			}
			string[] words = strColumns.Split(';');

			if (words.Length == 0)
			{
				return;
			}
			for (int i=0; i<words.Length; i++)
			{
				// Every segment becomes a column, including empty ones. "A~x;" yields a second
				// column whose Title and DataSource are empty.
				ExtraColumn extraColumn = new ExtraColumn(words[i]);
				m_extraColumns.Add(extraColumn);
			}
		}
		#endregion


		/// <summary>
		/// Saves all preferences in an XML document for later loading.
		/// </summary>
		/// <param name="xmlDoc">
		/// Xml document that receives the settings.
		/// </param>
		/// <param name="xmlParent">
		/// Node under which the settings are written.
		/// </param>
		/// <returns>
		/// True if successful. 
		/// </returns>
		public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			try
			{
				// Element names here must match those read in LoadFromXml, or saved values are not
				// found on reload.
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerDecimals", m_TimemarkerDecimals);
				// Enums are stored as their integer values, so reordering the enum members changes
				// what saved settings mean.
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerTimeFormat", (int)m_TimemarkerTimeFormat);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerDateFormat", (int)m_TimemarkerDateFormat);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ShowEventMarks", m_ShowEventMarks);
				
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ShowTriggers", m_ShowTriggers);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LinkedDisplay1", m_LinkedDisplay1);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LinkedDisplay2", m_LinkedDisplay2);

				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_Decimals", m_DT_Decimals);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_NumberOfDigits", m_DT_NumberOfDigits);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_Format", (int)m_DT_Format);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_TrigSecondsFormat", (int)m_DT_TrigSecondsFormat);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_BeforeSeparator", m_DT_BeforeSeparator);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_AfterSeparator", m_DT_AfterSeparator);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_AutoThreshold", m_DT_AutoThreshold);

				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "FilterEnabled", m_bFilterEnabled);
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "FilterString", m_FilterString);

				// The whole column list is one element holding the ';' joined string.
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ExtraColumns", ExtraColumnsToString());
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ExtraDelay", m_ExtraDelay);
			}
			catch
			{
				// Elements appended before the exception stay under xmlParent, so the node may be
				// partly filled.
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads previously save setting from xmlNode.   
		/// </summary>
		/// <param name="xmlNode">
		/// The Linq helper function takes care of searching for the required
		/// node and gracefully handles missing nodes for those cases.    
		/// </param>
		/// <returns>
		/// True if successful.
		/// </returns>
		public bool LoadFromXml(XmlNode xmlNode)
		{
			try
			{
				m_TimemarkerDecimals			= XmlHelper.GetElement(xmlNode, "TimemarkerDecimals",			m_TimemarkerDecimals);

				// An enum is read by passing its current int as the default and casting the result
				// back. A C# cast accepts any int, so a stored value outside the enum's members
				// passes through without error.
				int iset	=	(int)m_TimemarkerTimeFormat;
				iset		=	XmlHelper.GetElement(xmlNode, "TimemarkerTimeFormat",	iset);
				m_TimemarkerTimeFormat = (TrigTimeFormat)iset;

				iset		=	(int)m_TimemarkerDateFormat;
				iset		=	XmlHelper.GetElement(xmlNode, "TimemarkerDateFormat",	iset);
				m_TimemarkerDateFormat = (Common.DateFormat)iset;

				m_ShowEventMarks				= XmlHelper.GetElement(xmlNode, "ShowEventMarks",				m_ShowEventMarks);

				m_ShowTriggers					= XmlHelper.GetElement(xmlNode, "ShowTriggers",					m_ShowTriggers);
				m_LinkedDisplay1				= XmlHelper.GetElement(xmlNode, "LinkedDisplay1",				m_LinkedDisplay1);
				m_LinkedDisplay2				= XmlHelper.GetElement(xmlNode, "LinkedDisplay2",				m_LinkedDisplay2);

				m_DT_Decimals					= XmlHelper.GetElement(xmlNode, "DT_Decimals",					m_DT_Decimals);
				m_DT_NumberOfDigits				= XmlHelper.GetElement(xmlNode, "DT_NumberOfDigits",			m_DT_NumberOfDigits);

				iset							= (int)m_DT_Format;
				iset							= XmlHelper.GetElement(xmlNode, "DT_Format",					iset);
				m_DT_Format						= (DeltaTFormat)iset;

				int iSecFormat					= (int)m_DT_TrigSecondsFormat;
				iSecFormat						= XmlHelper.GetElement(xmlNode, "DT_TrigSecondsFormat",			iSecFormat);
				// Same int round-trip as the other enums, here with the fully qualified type name.
				m_DT_TrigSecondsFormat			= (Perception.TriggerTableEx.TrigSecondsFormat)iSecFormat;

				m_DT_BeforeSeparator			= XmlHelper.GetElement(xmlNode, "DT_BeforeSeparator",			m_DT_BeforeSeparator);
				m_DT_AfterSeparator				= XmlHelper.GetElement(xmlNode, "DT_AfterSeparator",			m_DT_AfterSeparator);
				m_DT_AutoThreshold				= XmlHelper.GetElement(xmlNode, "DT_AutoThreshold",				m_DT_AutoThreshold);

				m_bFilterEnabled				= XmlHelper.GetElement(xmlNode, "FilterEnabled", 				m_bFilterEnabled);
				m_FilterString					= XmlHelper.GetElement(xmlNode, "FilterString",					m_FilterString);

				// The default passed is an empty string, not the current columns, so if that
				// default comes back the list ends up empty instead of keeping its previous
				// entries.
				string strColumns				= XmlHelper.GetElement(xmlNode, "ExtraColumns", 				"");
				StringToExtraColumns(strColumns);
				// ExtraDelay is read after the columns. An exception during column parsing leaves
				// it at its previous value.
				m_ExtraDelay					= XmlHelper.GetElement(xmlNode, "ExtraDelay",					m_ExtraDelay);
			}
			catch
			{
				// Fields assigned before the exception keep their newly read values, so the object
				// can hold a mix of loaded and previous settings.
				return false;
			}
			return true;
		}
	}
}
