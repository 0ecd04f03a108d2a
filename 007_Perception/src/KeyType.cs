/*
 * Key kinds: Undefined is -1, and File, Integrated, Free and Offline take 0x1000 to 0x1003.
 */
#region Using Directives


#endregion

namespace Perception
{
    internal enum KeyType
    {
        Undefined = -1,
        Hasp_Local = 0,
        Hasp_10 = 10,
        Hasp_50 = 10,
        Hasp_Unlimited = 250,
        File = 0x1000,
        Integrated,
        Free,
        Offline
    }
}
