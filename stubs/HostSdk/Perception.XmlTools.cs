// Stand-in for the host's SDK: the XML tools' enumerations (Perception.XmlTools). Plain.
namespace Perception.XmlTools.Enumerations
{
    /// <summary>Kinds of progress entries the host lists while it loads a workbench.</summary>
    public enum EntryType { Information, Cover, Sort_Load }
}
