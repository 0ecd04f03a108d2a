using System;
using System.Drawing;

namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorChangedEventArgs
    /// <summary>
    /// Carries the colour of the well the user picked in a colour panel.
    /// </summary>
    [Serializable()]
    public class ColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Read-only, so handlers cannot change the colour passed to other handlers.
        /// </summary>
        public readonly Color Color;

        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }
    }
    #endregion
}
