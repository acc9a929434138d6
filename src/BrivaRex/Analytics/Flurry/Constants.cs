using UnityEngine;

namespace BrivaRex.Analytics.Flurry
{
    /// <summary>
    /// Flurry log levels.
    /// </summary>
    public enum LogLevel
    {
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
