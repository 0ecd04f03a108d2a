using System.Collections.Generic;

namespace Perception.ZENLELIX.XYDisplay
{
    // Takes a string and replaces the {..} placeholders with the values.
    internal class Parser : System.IDisposable
    {
        internal event ParserEvent OriginalTextChanged;
        internal event ParserEvent ParsedTextChanged;

        // the resulting string which is used by the outside.
        private string m_strParsed = string.Empty;

        // the original Text which was put in.
        private string m_strOriginal = string.Empty;

        // a string that has values substituted for actual placeholders
        private string m_strPlaceholderFormat = string.Empty;

        // the placeholders in the original text
        private List<ParserPlaceHolder> m_aPlaceholders = default;

        /// <summary>
        /// Placeholders are found once here; later renames change only OriginalText, not the format
        /// string.
        /// </summary>
        public Parser(string OriginalText)
        {
            m_strOriginal = OriginalText;
            this.BreakDownString(OriginalText, out m_strPlaceholderFormat, out m_aPlaceholders);
        }

        internal string ParsedText
        {
            get { return this.Parse(); }
        }

        internal string OriginalText
        {
            get { return this.m_strOriginal; }
        }

        /// <summary>
        /// If the format string is rejected, for example because of a lone brace, the text is shown
        /// with its index markers and no values.
        /// </summary>
        private string Parse()
        {
            try
            {
                m_strParsed = string.Format(m_strPlaceholderFormat, m_aPlaceholders.ToArray());
            }
            catch
            {
                m_strParsed = m_strPlaceholderFormat;
            }

            return m_strParsed;
        }

        /// <summary>
        /// Each {..} becomes an indexed marker {0}, {1}... in order. Replace swaps every copy of a
        /// placeholder for the first index, so later repeats still get a holder of their own.
        /// </summary>
        private void BreakDownString(string OriginalText, out string FormattingString, out List<ParserPlaceHolder> Placeholders)
        {
            FormattingString = OriginalText;
            Placeholders = new List<ParserPlaceHolder>();

            int nPdx = 0;            // The current Position Detection Index.
            // Scanning goes on from the closing brace; an unclosed { ends the loop.
            while (nPdx != -1 && nPdx < OriginalText.Length) // monitor the loop end criteria .. the content has to be of a certain length
            {
                // since strings are immutable to steer the loop .. things have to be done inside the loop
                // so we can watch the start and end marks of the {..} string.
                int nPsix = OriginalText.IndexOf('{', nPdx); // Placeholder Start Index = Position { (StartSymbol) in the OriginalText
                int nPeix = -1;                              // position of the }(EndSymbol)
                if (nPsix != -1)// we did find a { position
                    nPeix = OriginalText.IndexOf('}', nPsix);

                if (nPsix != -1 && nPeix != -1)
                {
                    // we found a placeholder
                    string strPlaceholder = OriginalText.Substring(nPsix, nPeix - nPsix + 1);
                    FormattingString = FormattingString.Replace(strPlaceholder, "{" + Placeholders.Count.ToString() + "}");

                    // add the placholder 
                    Placeholders.Add(new ParserPlaceHolder(this, strPlaceholder));

                    // set the next 
                    nPdx = nPeix;
                }
                else
                    nPdx = -1;
            }
        }

        /// <summary>
        /// Raised by a placeholder once its value has changed, so listeners can read ParsedText
        /// again.
        /// </summary>
        internal void DataChanged()
        {
            ParsedTextChanged?.Invoke(this);
        }

        /// <summary>
        /// Replaces the old placeholder text in the original, then tells listeners the original
        /// text has changed.
        /// </summary>
        internal void EntryRenamed(string OldName, string NewName)
        {
            m_strOriginal = m_strOriginal.Replace(OldName, NewName);
            OriginalTextChanged?.Invoke(this);
        }

        /// <summary>
        /// Unhooks every placeholder from its pool entry so that it stops queuing parses.
        /// </summary>
        public void Dispose()
        {
            foreach (ParserPlaceHolder placeHolder in m_aPlaceholders)
                placeHolder.Dispose();
        }
    }

    internal partial class ParserPlaceHolder : System.IDisposable
    {
        /// <summary>
        /// Owner and text must be set. Throws on null or empty.
        /// </summary>
        public ParserPlaceHolder(Parser Owner, string TextToParse)
        {
            if (string.IsNullOrEmpty(TextToParse))
                throw new System.Exception("TextToParse is null or empty!");

            if (Owner == null)
                throw new System.Exception("Owner can not be null!");

            m_Owner = Owner;
            m_strTextToParse = TextToParse;
            bool bSystemValueSpecific = false;
            string Subfolder = string.Empty;
            bool bShowHeader = false;
            bool bShowSubheader = false;
            Perception.Common.Parser.BreakDownPlaceHolder(TextToParse, ref m_strDataSource, ref bSystemValueSpecific, ref Subfolder,
                                                                          ref bShowHeader, ref bShowSubheader);

            // With no data source named, m_PoolEntry stays null and nothing is hooked for events.
            if (m_DataManager != null && !string.IsNullOrEmpty(m_strDataSource))
                m_PoolEntry = ((DataSrcManager.IPoolEntries)m_DataManager.PoolEntries)[m_strDataSource];

            this.Hook(m_PoolEntry);

            // at the end add a general update to make sure that we have another attempt
            ParseThread.Instance.Add(this);
        }

        /// <summary>
        /// Notifies the owner only when the value actually changes, which keeps redraws down.
        /// </summary>
        internal void DoParse()
        {
            string old = m_strParsedValue;
            m_strParsedValue = Perception.Common.Parser.ParseText(m_strTextToParse);
            if (old != m_strParsedValue)
                m_Owner.DataChanged();
        }

        public override string ToString()
        {
            // return the already parsed value
            return m_strParsedValue;
        }

        #region event management
        private void Poolentry_PropertiesChanged()
        {
        }

        /// <summary>
        /// Keeps the placeholder text and the source name in step with the new name, then passes
        /// the change up to the owner.
        /// </summary>
        private void Poolentry_EntryRenamed(string NewName)
        {
            string strOld = m_strTextToParse;
            m_strTextToParse = m_strTextToParse.Replace(m_strDataSource, NewName);
            m_strDataSource = NewName;
            m_Owner.EntryRenamed(strOld, m_strTextToParse);
        }

        private void Poolentry_DataSourceInfoChanged(DataSrcManager.DataSourceInformationMaskItem Mask)
        {
            if ((DataSrcManager.DataSourceInformationMaskItem.InformationVelColor & Mask) == DataSrcManager.DataSourceInformationMaskItem.InformationVelColor)
                ParseThread.Instance.Add(this);

            if ((DataSrcManager.DataSourceInformationMaskItem.InformationVelUnit & Mask) == DataSrcManager.DataSourceInformationMaskItem.InformationVelUnit)
                ParseThread.Instance.Add(this);
        }

        private void Poolentry_DataSourceChanged()
        {
            ParseThread.Instance.Add(this);
        }

        private void Poolentry_DataChanged()
        {
            ParseThread.Instance.Add(this);
        }
        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            this.Unhook(m_PoolEntry);
        }
        #endregion

        // DataManager
        private DataSrcManager.DataManager m_DataManager = new DataSrcManager.DataManager();

        // the Pool that owns the required value
        private DataSrcManager.PoolEntry m_PoolEntry;

        // Parser that owns this placholder
        private Parser m_Owner;

        // the placeholder that this Parser looks for and inserts
        private string m_strTextToParse = string.Empty;

        // the Datasource that was given in the Placeholder
        private string m_strDataSource = string.Empty;

        // the current value read from the Datasource specified in the PlaceHolder
        private string m_strParsedValue = string.Empty;
    }
}
