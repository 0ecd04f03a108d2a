/*
 * Declares the handler signature for events that carry a ColorChangedEventArgs.
 */
namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorChangedEventHandler
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
    #endregion
}
