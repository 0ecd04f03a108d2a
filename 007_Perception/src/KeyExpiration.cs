/*
 * Combinable expiration flags for a key; None is zero, each other member one bit.
 */
#region Using Directives

using System;

#endregion

namespace Perception
{
    [Flags]
    internal enum KeyExpiration
    {
        None = 0,
        Maintenance = 1,
        BetaExpired = 2,
        Demo = 4,
        BetaRequired = 8,
        PrivateExpired = 16
    }
}
