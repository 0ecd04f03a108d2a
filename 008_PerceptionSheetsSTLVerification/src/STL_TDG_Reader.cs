namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Reader of the STL test data files. The no-load page creates one while loading its formulas;
    /// it reads nothing.
    /// </summary>
    public class STL_TDG_Reader
    {
    }
}
