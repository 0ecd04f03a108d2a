/*
 * Lists sort orders passed to ColorsProvider.GetSortedNamedColors by NamedColorsListBox.
 */
namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorsSortOrder
    public enum ColorsSortOrder
    {
        HSB, Alphabetical, None
    }
    #endregion
}
