/*
 * Declares the key error codes, with NoError implicitly zero.
 */
#region Using Directives


#endregion

namespace Perception
{
    internal enum KeyError
    {
        NoError,
        Status,
        Expired
    }
}
