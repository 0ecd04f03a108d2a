/*
 * Key function codes, numbered 1 (Init) through 8 (ReadData) by implicit increment.
 */
#region Using Directives


#endregion

namespace Perception
{
    internal enum KeyFunc
    {
        Init = 1,
        Exit,
        Data,
        Network,
        UpdateKey,
        ShutDown,
        WriteData,
        ReadData
    }
}
