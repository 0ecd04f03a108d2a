using System.Runtime.Serialization;

namespace Perception.Sheets.Calculator
{
    /// <summary>
    /// Marks the calculator sheets, so that each one finds its own place among them in the sheet
    /// manager (the number of its storage key in the workbench).
    /// </summary>
    public interface ICalculatorSheet : ISheet, ISerializable
    {
    }
}
