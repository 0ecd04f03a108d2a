namespace Perception.ZENLELIX.HarmonicAnalysis
{
    public partial class SheetControl
    {
        /// <summary>
        /// Follows cursor 1: its moves restart the debounce timer, the end of a move recalculates.
        /// </summary>
        private void HookToCursor()
        {
            if (m_Cursor == null)
                return;

            m_Cursor.TimeChanged += CursorTimeChanged;
            m_Cursor.EndMoving += CursorEndMoving;
        }

        private void UnHookFromCursor()
        {
            if (m_Cursor == null)
                return;

            m_Cursor.TimeChanged -= CursorTimeChanged;
            m_Cursor.EndMoving -= CursorEndMoving;
        }
    }
}
