/*
 * Option sets for formatting seconds values, trigger times as relative, local or UTC, and time
 * differences.
 */
namespace Perception.TriggerTableEx
{
    public enum TrigSecondsFormat
    {
        FloatingPoint,
        FixedPoint,
        Scientific,
        Engineering
    }

    public enum TrigTimeFormat
    {
        Relative,
        Local,
        UTC
    }

    public enum DeltaTFormat
    {
        InSeconds,
        InHoursMinutesSeconds,
        Auto
    }
}
