namespace Perception.TriggerTable
{
    /// <summary>
    /// Chooses how a trigger time is shown. Relative counts from the start of device acquisition,
    /// while Local and UTC show wall-clock time.
    /// </summary>
    public enum TrigTimeFormat
    {
        /// <summary>
        /// Display the time as the elapsed time since the start of device acquisition.
        /// </summary>
        Relative,
        /// <summary>
        /// Display the time formatted as a wallclock time.
        /// </summary>
        Local,
        /// <summary>
        /// Display the time formatted as a wallclock UTC time.
        /// </summary>
        UTC
    }

    /// <summary>
    /// Chooses the notation used for the seconds part of a trigger time. Engineering keeps
    /// exponents at multiples of 3.
    /// </summary>
    public enum TrigSecondsFormat
    {
        /// <summary>
        /// Display time as floating point values.
        /// </summary>
        FloatingPoint,
        /// <summary>
        /// Display time as a fixed point value.
        /// </summary>
        FixedPoint,
        /// <summary>
        /// Display the time using scientific notation (x.xxxE+xxx)
        /// </summary>
        Scientific,
        /// <summary>
        /// Display times using the format similar to scientific notation,
        /// but differs in that the exponents are expressed in terms of
        /// multiples of 3.
        /// </summary>
        Engineering
    }
}
