/*
 * Outcomes of recording an event: failed, recorded, delayed, or a limit exceeded.
 */
using UnityEngine;

namespace Analytics
{
    public enum EventRecordStatus : int
    {
        Failed,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed,
    }
}
