using UnityEngine;

namespace BrivaRex.Analytics.Flurry
{
    /// <summary>
    /// Flurry log levels.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Members take the values 0 upward, so reordering changes them; None is the default.
        /// </summary>
        None,
        CriticalOnly,
        Debug,
        All
    }

    /// <summary>
    /// Error results that can be reported when attempting to record the FlurryEvent
    /// </summary>
    public enum EventRecordStatus
    {
        /// <summary>
        /// Failed is 0, so an unset status reads as failure.
        /// </summary>
        Failed,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed
    }

    /// <summary>
    /// User's gender.
    /// </summary>
    public enum UserGender
    {
        None,
        Male,
        Female
    }
}
