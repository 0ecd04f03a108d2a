/*
 * Key information item codes from Status as 1; later members keep counting, so Request is 11 and
 * KeyType 13.
 */
#region Using Directives


#endregion

namespace Perception
{
    internal enum KeyInfo
    {
        Status = 1,
        Id,
        UserId,
        Expiration,
        ProgramData,
        UserCount,
        StationCount,
        EngineeringKey,
        KeyID,
        Registered,

        Request,
        FileID,
        KeyType
    }
}
