/*
 * Declares the handler signature for events that carry a ColorSelectedEventArgs.
 */
namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorSelectedEventHandler
    public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);
    #endregion
}
