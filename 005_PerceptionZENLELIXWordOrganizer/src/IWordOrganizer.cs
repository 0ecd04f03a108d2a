/*
 * Declares a serializable sheet contract with settings for the master document and output options,
 * plus bool-returning calls that take a master file, subdocument paths and an output file to
 * create a combined report.
 */
using System.Runtime.Serialization;

namespace Perception.ZENLELIX.WordOrganizer
{
  /// <summary>
  /// Defines the functionality of the Word Organizer Component
  /// </summary>
  public interface IWordOrganizer : Sheets.ISheet, ISerializable
  {
    string MasterDocument { get; set; }
    bool CreatePDF { get; set; }
    bool Unlinked { get; set; }
    bool ViewInWordAftercreation { get; set; }

    bool CreateFinalReport(string cMasterFile, string[] aSubdocuments, string cOutputFile, bool bCreatePDF, bool bUnlinked, bool bViewInWordAftercreation);
    bool GenerateCombinedDocument();

    string[] GetSelectedSubDocuments();
    void SetSelectedSubDocuments(string[] aSubDocuments);
  }
}
