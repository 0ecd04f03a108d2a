/*
 * Lists the sort orders that a ColorPanel's ColorSortOrder property accepts.
 */
namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorSortOrder
    public enum ColorSortOrder
    {
        Name, Brightness, Hue, Saturation, Distance, Unsorted
    }
    #endregion
}
