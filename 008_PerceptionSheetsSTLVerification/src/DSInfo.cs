namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Holds information about a dataset.
    /// </summary>
    public struct DSInfo
    {
        /// <summary>
        /// Short name of dataset.
        /// </summary>
        public string ShortName;
        /// <summary>
        /// Full path of dataset.
        /// </summary>
        public string FullPath;
        }
}
