namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// A folder path that can step up to its parent folder.
    /// </summary>
    public class RelativeDirectory
    {
        private string m_Path;

        public RelativeDirectory(string cPath)
        {
            m_Path = cPath;
        }

        public string Path
        {
            get { return m_Path; }
        }

        /// <summary>
        /// Moves to the parent folder; a root folder stays as it is.
        /// </summary>
        public void Up()
        {
            string cTrimmed = m_Path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            if (cTrimmed.Length == 0)
                return;

            string cParent = System.IO.Path.GetDirectoryName(cTrimmed);
            if (!string.IsNullOrEmpty(cParent))
                m_Path = cParent;
        }
    }
}
