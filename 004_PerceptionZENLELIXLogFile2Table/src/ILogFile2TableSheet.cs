/*
 * Extends ISheet and ISerializable with four parameterless void operations, three named for Excel
 * and one for Word.
 */
using System.Runtime.Serialization;
using Perception.Sheets;

namespace Perception.ZENLELIX.LogFile2Table
{
  public interface ILogFile2TableSheet : ISheet, ISerializable
  {
    void PostToExcel ();
    void AppendToExcel();
    void CopyToExcel ();
    void PostToWord ();
  }
}
