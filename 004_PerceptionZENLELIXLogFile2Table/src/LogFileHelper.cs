using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Perception.Common;
using System.Threading;
using System.Linq;

namespace Perception.ZENLELIX.LogFile2Table
{
  /// <summary>
  /// Reads LogFile XML records and turns field templates such as "{Name!Value,Format}" into display
  /// text for one record.
  /// </summary>
  class LogFileHelper
  {
    private const Char FIELD_SEPARATOR = '!'; // Might use something like this, to say "Value!Kg"

    /// <summary>
    /// Returns false with aFieldNames null and NumberOfRows 0 when the file is missing, has no
    /// LogFile root, or fails to load; load errors are also reported to the user.
    /// </summary>
    public static bool ReadAvailableLogFields(string aFileName, out string[] aFieldNames, out int NumberOfRows)
    {
      NumberOfRows = 0;
      aFieldNames = null;
      
      if (!System.IO.File.Exists(aFileName))
        return false;
      try
      {
        XmlDocument XmlDoc;

        XmlDoc = new XmlDocument();
        XmlDoc.Load(aFileName);

        var xmlNode_LogFile = XmlDoc.SelectSingleNode("LogFile");

        if (xmlNode_LogFile == null)
          return false;

        List<String> aList = new List<string>() ;
        List<String> aListUnit = new List<string>() ;

        Int32 aCount = 0 ;
        Int32 aMaxFields = 0;
        foreach(XmlNode childNode in xmlNode_LogFile.ChildNodes)
        {
          // Only elements with children count as records, so empty records and bare text nodes add
          // nothing to NumberOfRows.
          if (childNode.ChildNodes.Count != 0)
          {
            aCount++ ;
            // The field list comes from the record with the most children, units included.
            if (childNode.ChildNodes.Count > aMaxFields)
            {
              aList.Clear();
              aListUnit.Clear();
              foreach(XmlNode xmlNode in childNode.ChildNodes)
              {
                if (!xmlNode.Name.EndsWith("_Units"))
                  aList.Add(xmlNode.Name);
                else
                  aListUnit.Add(xmlNode.Name);
              }
              aMaxFields = childNode.ChildNodes.Count;
            }
          }
        }

        aMaxFields = aList.Count;

        aFieldNames = new string[aMaxFields];
        
        for(Int32 i = 0; i < aMaxFields; i++)
        {
          aFieldNames[i] = aList[i] ;
          String aUnitFieldName = aFieldNames[i] + "_Units";
          // Look for the corresponding units field ...
          Int32 USFieldIndex = aListUnit.FindIndex(Unit => Unit == aUnitFieldName);
          if (USFieldIndex > -1)
          {
            // Found a unit string. It is stored per element. Can't be stored per column
            aFieldNames[i] = aFieldNames[i] + ";" + aListUnit[USFieldIndex];
          }
        }

        NumberOfRows = aCount;
      }
      catch(Exception e)
      {
        String aMsg = String.Format("Error reading log file '{0}', Error: {1}", aFileName, e.Message);
        NotificationManager.NotifyUser(NotificationType.Error, false, "LogFile2Table", aMsg, aMsg );
        return false;
      }

      return true;
    }

    //General purpose function to replace anything contained between { .. } 
    public static void AddOrReplaceCompleteFieldInText(ref String cText, String cFieldNameDef)
    {
      if (cText.Contains('{'))
      {
        // Ends with '}', find a '}' after the '{'
        int aOpenCurly = cText.IndexOf('{');
        int aCloseCurly = cText.IndexOf('}', aOpenCurly);
        if (aCloseCurly > aOpenCurly)
        {
          // Found the { } two pieces.  Replace the text with the "closed" version (the caller has one already)
          string aOrigName = cText.Substring(aOpenCurly, aCloseCurly - aOpenCurly + 1);
          // Replace changes every copy of the first {...} text, not only the first one.
          cText = cText.Replace(aOrigName, cFieldNameDef);
        }
        else
        {
          // Missing right curly.  Add it.
          cText = cText.Substring(0, aOpenCurly) + cFieldNameDef;
        }
      }
      else
      {
        // Did not end with '}'.  Just tag on the FieldDefinition
        cText += cFieldNameDef;            // Tag on the field name
      }
    }

    //General purpose function to replace anything contained between { .. } or concat "{NAME}" if a { is not found
    public static void AddOrReplaceFieldInText(ref String cText, String cFieldName)
    {
      if (cText.Contains('{'))
      {
        // Ends with '}', find a '}' after the '{'
        int aOpenCurly = cText.IndexOf('{');
        int aCloseCurly = cText.IndexOf('}', aOpenCurly);
        if (aCloseCurly > aOpenCurly)
        {
          // An empty "{}" receives the name; otherwise the text between the first braces is
          // replaced, and the text around them is kept.
          if (aCloseCurly == (aOpenCurly + 1))
          {
            // "{}" exists.  Put the log field name between the curlys.
            cText = cText.Insert(aOpenCurly + 1, cFieldName);
          }
          else
          {
            // Make sure {XXX} is replaced with cFieldName.
            string aOrigName = cText.Substring(aOpenCurly + 1, aCloseCurly - aOpenCurly - 1);
            cText = cText.Remove(aOpenCurly + 1, aOrigName.Length).Insert(aOpenCurly + 1, cFieldName);    // Update the field name
          }
        }
        else
        {
          // Missing right curly.  Add it.
          cText = cText.Substring(0, aOpenCurly + 1) + cFieldName + "}";
        }
      }
      else
      {
        // Did not end with '}'.  Just tag on the FieldDefinition
        cText += "{" + cFieldName + "}";            // Tag on the field name
      }
    }

    // Looks for '!' in the cText field.  If the log field is already in the text and the format text is empty, remove the '!'.
    public static void AddOrReplaceFormatFieldInText(ref String cText, String cFormatString)
    {
      if (cText.Contains('{'))
      {
        // Ends with '}', find a '}' after the '{'
        int aOpenCurly = cText.IndexOf('{');
        int aCloseCurly = cText.IndexOf('}', aOpenCurly);
        if (aCloseCurly > aOpenCurly)
        {
          if ((aCloseCurly == (aOpenCurly + 1)))
          {
            // "{}" exists.  Put the format between the curlys.
            if (!String.IsNullOrEmpty(cFormatString))
              cText = ';' + cText.Insert(aOpenCurly + 1, cFormatString );  // Add a ';' before the format.
          }
          else
          {
            // a log field with possible some format text might exists between the {}
            int aOpenBang = cText.IndexOf(FIELD_SEPARATOR, aOpenCurly);
            if (aOpenBang < 0 || aOpenBang > aCloseCurly)
            {
              // No '!' was found between the braces.  Insert one just before the '}' and put the cFormatString
              if (!String.IsNullOrEmpty(cFormatString))
                cText = cText.Replace("}", FIELD_SEPARATOR + cFormatString + "}");

            }
            else
            {
              // Found the starting '!', we need to find the ending '}'
              string aOrigFormat = cText.Substring(aOpenBang + 1, aCloseCurly - aOpenBang - 1);
              // Every occurrence of the old format text is replaced; when the new format is empty,
              // the '!' separators then become spaces.
              cText = cText.Replace(aOrigFormat, cFormatString);    // Update the format field name.

              if (String.IsNullOrEmpty(cFormatString))
              {
                cText = cText.Replace(FIELD_SEPARATOR, ' ');
              }
            }
          }
        }
        else
        {
          // Missing right curly.  Add it.
          cText = cText.Substring(0, aOpenCurly + 1) + cFormatString + "}";
        }
      }
      else // If there is no '{', 
      {
        // Did not end with '}'.  Just tag on the FieldDefinition
        if ( !String.IsNullOrEmpty(cFormatString ) )
          cText = cText + "{ " + FIELD_SEPARATOR + cFormatString + "}";            // Tag on the field name with the format
      }
    }

    public static String LogFieldName(String cLogField)
    {
      int nPiecePos = cLogField.IndexOf(';');
      // A ';' at position 0 is not treated as a separator, so the whole string counts as the name
      // and the units are empty.
      if (nPiecePos > 0)
        return cLogField.Substring(0, nPiecePos);
      else
        return cLogField;
    }

    public static String LogFieldUnits(String cLogField)
    {
      int nPiecePos = cLogField.IndexOf(';');
      if (nPiecePos > 0)
        return cLogField.Substring(nPiecePos + 1);
      else
        return String.Empty;
    }

    // This function is used to get the Field Name part of any log file text field, e.g. "{LogFieldName!value}".
    // - If there is "{}" in cText, will find the text between.  If there is no "{}" in the text, an empty string is returned.
    // - The "!Format" text is stripped off.
    public static String GetLogFieldName( String cText )
    {
      if (cText.Contains('{'))
      {
        // Ends with '}', find a '}' after the '{'
        int aOpenCurly = cText.IndexOf('{');
        int aCloseCurly = cText.IndexOf('}', aOpenCurly);
        if (aCloseCurly > aOpenCurly)
        {
          string aFieldName = cText.Substring(aOpenCurly + 1, aCloseCurly - aOpenCurly - 1);
          
          Int32 aExPos = aFieldName.IndexOf(FIELD_SEPARATOR);
          // A '!' at the start of the braces is kept, so "{!x}" yields "!x" rather than an empty
          // name.
          if (aExPos > 0)
            aFieldName = aFieldName.Substring(0, aExPos);

          return aFieldName;
        }
      }
      return "";
    }

    // Might get called on the log field, or the complete test input field.
    //   - Looks for "!Value,".  If there isn't one, return "".
    //   - The part after "!Value," up to the next '!' or '}' is returned back.
    //   - If pass in "Value,<DateFormat>", then return that part back.
    public static String GetLogFieldFormatting(String cText)
    {
      if ( cText.Contains ( FIELD_SEPARATOR + "Value,") )
      {
        // Skips past the matched "!Value," using its literal length of 7, so the result starts at
        // the first formatting character, e.g. "{W!Value,0.00}" gives "0.00".
        int aFieldPos = cText.IndexOf(FIELD_SEPARATOR + "Value,") + "!Value,".Length;

        // Need to look at '!' as wll as '}'
        int ExPos = cText.IndexOf(FIELD_SEPARATOR, aFieldPos);
        int CurlyPos = cText.IndexOf('}', aFieldPos);

        if ((ExPos < 0) && (CurlyPos < 0))
          return cText.Substring(aFieldPos);

        int EndOfField = CurlyPos;
        // When both a '!' and a '}' follow, the nearer one ends the format; with no '}' at all
        // only a '!' can end it.
        if (ExPos > 0)
        {
          if (ExPos < CurlyPos)
            EndOfField = ExPos;
        }
        // Moves back onto the last formatting character, so an empty format such as "!Value,}"
        // leaves EndOfField below aFieldPos and yields "".
        EndOfField--;

        // Found a '!", but it was the last character in the string
        if (EndOfField >= aFieldPos)
        {
          return cText.Substring(aFieldPos, EndOfField - aFieldPos + 1);
        }
      }

      return "";
    }

    // Get the log file value from the currently loaded log file line
    public static String GetLogValue(String cLogField, String[,] aLineData)
    {
      // aLineData holds names in row 0 and values in row 1, so Length / 2 is the column count; the
      // first matching name wins.
      for (int i = 0; i < aLineData.Length / 2; i++)
      {
        if (cLogField == aLineData[0, i])
          return aLineData[1, i];
      }
      return String.Empty;
    }

    //Replace XXX with formatted value in Label or DisplayText formula
    public static String ParseText(String cText, String[,] aLineData)
    {
      // Copy the cText, and but rpoecess
      String ParsedString = cText;
      // Without line data, or without a complete {...} and field name inside it, the text comes
      // back unchanged.
      if (aLineData == null)
        return cText;

      // Get the complete field definition. Replace the field definition with a generic {XXX} text
      String cTestLogFieldPart = GetFormattingPart(ref ParsedString);

      if (String.IsNullOrEmpty(cTestLogFieldPart))
        return cText;

      // Get just the log field name part of the field definition.
      String logFieldName = GetLogFieldName(cTestLogFieldPart);
      if (String.IsNullOrEmpty(logFieldName))
        return cText;

      String ReturnValue = "";
      Boolean bFound = false;

        // Value, Units and Name sections are tested on the whole text in that order, and each one
        // marks that something was found.
        if (cText.Contains("!Value,"))
        {
          // The Value on a log file may have a formating specified for it.  The format is stored in the input cText string after "!Value,"
          String logFieldValue = GetLogValue(logFieldName, aLineData);
          String formatting = GetLogFieldFormatting(cText);

          // Value is formatted with something.
          String logFormat = "";
          if (formatting.StartsWith("DATI-"))
          {
            // Should render as a "Date - Time" string
            DateTime dt;
            if (StrToDateTime(logFieldValue, out dt))
            {
              // The layout is expected as "DATI-dd-tt": characters 5..6 choose the date style and
              // 8..9 the time style, e.g. "DATI-sd-lt". A formatting string shorter than 10
              // characters throws here.
              DateTimeConversionFormat dF = StrToDateTimeFormat(formatting.Substring(5, 2));
              DateTimeConversionFormat tF = StrToDateTimeFormat(formatting.Substring(8, 2));

              String sDate = DateTimeConversion(dt, dF);
              String sTime = DateTimeConversion(dt, tF);

              if (String.IsNullOrEmpty(sDate))
                logFormat = sTime;
              else if (String.IsNullOrEmpty(sTime))
                logFormat = sDate;
              else
                logFormat = sDate + " " + sTime;
            }
            else
            {
              // A value that is not a date is shown as it is.
              logFormat = logFieldValue;
            }
          }
          else
          {
            logFieldValue = logFieldValue.Replace('E','e');   // Use a lower case exponent marker.
            try
            {
              logFormat = Perception.Common.Parser.GetFormatedValue(XmlConvert.ToDouble(logFieldValue), formatting, "");  // Used this method to format the value
            }
            catch (FormatException)
            {
              // A missing or non-numeric value is shown as it is.
              logFormat = logFieldValue;
            }
          }

          // The formatted value stands for the whole first {...} definition; ParsedString keeps
          // "{XXX}" in that place for the final replace.
          ReturnValue = logFormat;
          bFound = true;
        }

      if ((cText.Contains("!Units")))   // Might be {Weight;Units} or {Weight}{Units} or {Weight!Value}{Units}
      {
        // If a !Value{Units}, replace the Units text with the Log Unit's definition
        var aUnits = logFieldName + "_Units" ;
        var aUnitText = "";

        for (int i = 0; i < aLineData.Length / 2; i++)
        {
          if (aUnits == aLineData[0, i])
          {
            aUnitText = aLineData[1, i];
            break;
          }
        }

        // Units are appended after any formatted value already built, so "{W!Value,0}!Units" style
        // text produces value then unit text.
        ReturnValue += aUnitText;
        bFound = true;
      }

      if (cText.Contains("!Name"))
      {
        // Add a {XXX !Name}, add the Name of the field at the beginning of the strong.
        ReturnValue = logFieldName + " " + ReturnValue;
        bFound = true;
      }

        // The log field name was found, but no format was requested.  Use the default format of the log field.
      if (!bFound)
        ReturnValue = GetLogValue(logFieldName, aLineData);

      // STilll need to get the replacted val from ParsedString, put back any other text that was in the origianl cText
      ReturnValue = ParsedString.Replace("{XXX}", ReturnValue);
      return ReturnValue;

    }

    internal static String GetDateTimeString(String cDate)
    {
      return cDate;
    }

    internal enum DateTimeConversionFormat
    {
      Blank = 0,
      ShortDate = 1,
      LongDate = 2,
      ShortTime = 3,
      LongTime = 4
    }

    internal static String DateTimeConversion(DateTime dt, DateTimeConversionFormat cf)
    {
      String retVal = "";
      switch (cf)
      {
        default:
          break;
        case DateTimeConversionFormat.ShortDate:
          retVal = dt.ToShortDateString();
          break;
        case DateTimeConversionFormat.LongDate:
          retVal = dt.ToLongDateString();
          break;
        case DateTimeConversionFormat.ShortTime:
          retVal = dt.ToShortTimeString();
          break;

        case DateTimeConversionFormat.LongTime:
          retVal = dt.ToLongTimeString();
          break;
      }
      return retVal;
    }

    internal static DateTimeConversionFormat StrToDateTimeFormat(String cFormat)
    {
      cFormat = cFormat.Trim();

      // Codes are compared after trimming; anything unknown is treated as Blank, which yields no
      // text.
      if (cFormat == "bl")
        return DateTimeConversionFormat.Blank;
      else if (cFormat == "sd")
        return DateTimeConversionFormat.ShortDate;
      else if (cFormat == "ld")
        return DateTimeConversionFormat.LongDate;
      else if (cFormat == "st")
        return DateTimeConversionFormat.ShortTime;
      else if (cFormat == "lt")
        return DateTimeConversionFormat.LongTime;
      else // Nothing, assume Blank
        return DateTimeConversionFormat.Blank;
    }

    internal static String DateTimeFormat(DateTimeConversionFormat cf)
    {
      String retVal = "";
      switch (cf)
      {
        default:
          break;
        case DateTimeConversionFormat.Blank:
          retVal = "bl";
          break;
        case DateTimeConversionFormat.ShortDate:
          retVal = "sd";
          break;
        case DateTimeConversionFormat.LongDate:
          retVal = "ld";
          break;
        case DateTimeConversionFormat.ShortTime:
          retVal = "st";
          break;
        case DateTimeConversionFormat.LongTime:
          retVal = "lt";
          break;
      }
      return retVal;
    }

    /// <summary>
    /// Parsing follows the current thread culture, so the same text can read differently on another
    /// machine; a string without a zone is taken as local time.
    /// </summary>
    internal static Boolean StrToDateTime(String cDateTime, out DateTime dt)
    {
      // Use the current user's culture info to process the DataTime string
      IFormatProvider cProvider = Thread.CurrentThread.CurrentCulture;

      // If it is in local format, it will be converted to local DateTime.  If it is UTC, it will staya UTC date bot.
      return DateTime.TryParse(cDateTime, cProvider, System.Globalization.DateTimeStyles.AssumeLocal, out dt);
    }

    /// <summary>
    /// Parsing uses the invariant culture with any number style, so "1,234.5" and "1.2E3" pass.
    /// retNum is 0 on failure, not NaN, because TryParse overwrites it.
    /// </summary>
    public static Boolean IsNumeric(Object Expression, out Double retNum)
    {
      retNum = Double.NaN;
      // Convert to a string, and then see if it's a floating point format of ##.##E##
      return Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
    }

    // We are replacing this portion in the input text with "{XXX}", then we can use a Parser.GetFormatedValue function, where the tlempletized input text is passed.
    // At return, the input text will contain a "{XXX}" in place of the field format definition.  
    // At return, the output string will be the Field definition text, including the "{}".
    public static string GetFormattingPart(ref string cText)
    {
      int aOpenCurly = cText.IndexOf('{', 0);
      if (aOpenCurly < 0)
        return string.Empty ;
      int aCloseCurly = cText.IndexOf('}', aOpenCurly);
      // With no '}' after the first '{' the text is left unchanged and "" is returned.
      if (aCloseCurly < 0)
        return string.Empty ;     // Invalid format

      string aOrigName = cText.Substring(aOpenCurly, aCloseCurly - aOpenCurly + 1);
      // Replace swaps every occurrence of the same definition text, not just the first, e.g.
      // "{A}-{A}" becomes "{XXX}-{XXX}".
      cText = cText.Replace(aOrigName, "{XXX}");
      return aOrigName;
    }

    
  }
}
