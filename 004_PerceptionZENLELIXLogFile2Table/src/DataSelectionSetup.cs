using System;
using System.Xml;

namespace Perception.ZENLELIX.LogFile2Table
{
  /// <summary>
  /// Filter of the recordings written into the table: either all of them, or those that pass the
  /// used conditions, joined left to right by their And_Or flags.
  /// </summary>
  public class DataSelectionSetup
  {
    /// <summary>
    /// Comparison of a log value with a condition's value.
    /// </summary>
    public enum ComparisionOperator
    {
      Equals,
      Does_not_equal,
      Is_greater_than,
      Is_greater_than_or_equal_to,
      Is_less_than,
      Is_less_than_or_equal_to,
      Begins_with,
      Does_not_begin_with,
      Ends_with,
      Does_not_end_with,
      Contains,
      Does_not_contain
    }

    /// <summary>
    /// One condition. Value is a string, or a DateTime for a date; And_Or true (and) joins it to
    /// the next used condition.
    /// </summary>
    public class DataSelection
    {
      public bool Used = false;
      public bool And_Or = true;
      public string LogFieldName = "";
      public object Value = "";
      public ComparisionOperator Operator = ComparisionOperator.Equals;
    }

    private const int NUMBER_OF_SELECTIONS = 5;

    public bool SelectAll = true;
    public DataSelection[] Data;

    public DataSelectionSetup()
    {
      Data = new DataSelection[NUMBER_OF_SELECTIONS];
      for (int i = 0; i < Data.Length; i++)
        Data[i] = new DataSelection();
    }

    /// <summary>
    /// Writes one DataSelectionSetup element under xmlParent.
    /// </summary>
    public void SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
    {
      XmlNode nodeSetup = XmlHelper.CreateNode(xmlDoc, xmlParent, "DataSelectionSetup");
      XmlHelper.CreateAndFillElement(xmlDoc, nodeSetup, "SelectAll", SelectAll);
      for (int i = 0; i < Data.Length; i++)
      {
        XmlNode nodeSelection = XmlHelper.CreateNode(xmlDoc, nodeSetup, "DataSelection");
        XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "Used", Data[i].Used);
        XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "And_Or", Data[i].And_Or);
        XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "LogFieldName", Data[i].LogFieldName);
        XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "Operator", Data[i].Operator);
        // A date is kept as its ticks, so it comes back as a DateTime and not as text.
        if (Data[i].Value is DateTime)
          XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "DateValue", (object)((DateTime)Data[i].Value).Ticks);
        else
          XmlHelper.CreateAndFillElement(xmlDoc, nodeSelection, "Value", Data[i].Value);
      }
    }

    /// <summary>
    /// Reads the DataSelectionSetup element under xmlParent; without one the defaults stay.
    /// </summary>
    public bool LoadFromXml(XmlNode xmlParent)
    {
      XmlNode nodeSetup = XmlHelper.GetNode(xmlParent, "DataSelectionSetup");
      if (nodeSetup == null)
        return false;

      SelectAll = XmlHelper.GetElement(nodeSetup, "SelectAll", true);
      XmlNodeList nodesSelection = nodeSetup.SelectNodes("DataSelection");
      for (int i = 0; i < Data.Length; i++)
      {
        Data[i] = new DataSelection();
        if (i >= nodesSelection.Count)
          continue;
        XmlNode nodeSelection = nodesSelection[i];
        Data[i].Used = XmlHelper.GetElement(nodeSelection, "Used", false);
        Data[i].And_Or = XmlHelper.GetElement(nodeSelection, "And_Or", true);
        Data[i].LogFieldName = XmlHelper.GetElement(nodeSelection, "LogFieldName", "");
        Data[i].Operator = (ComparisionOperator)Enum.Parse(typeof(ComparisionOperator), XmlHelper.GetElement(nodeSelection, "Operator", "Equals"));
        string cTicks = XmlHelper.GetElement(nodeSelection, "DateValue", "");
        if (!string.IsNullOrEmpty(cTicks))
          Data[i].Value = new DateTime(Convert.ToInt64(cTicks));
        else
          Data[i].Value = XmlHelper.GetElement(nodeSelection, "Value", "");
      }
      return true;
    }
  }
}
