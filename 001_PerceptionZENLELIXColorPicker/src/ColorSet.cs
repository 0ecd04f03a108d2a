/*
 * Enumerates three color sets: System, Web and Custom.
 */
namespace Perception.ZENLELIX.ColorPicker
{
    #region ColorSet
    public enum ColorSet
    {
        System,
        Web,
        Custom
    }
    #endregion
}
