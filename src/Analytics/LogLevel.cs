using UnityEngine;

namespace Analytics
{
    //! Describes the log level used by LogHandler.
    public enum LogLevel : int
    {
        //! The logging is disabled.
        None,

        //! Only critical messaged are logged.
        CriticalOnly,

        //! Verbose logging.
        Debug,

        //! Maximum logging.
        All,
    }
}
