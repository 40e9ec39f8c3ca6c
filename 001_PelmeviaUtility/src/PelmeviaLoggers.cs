using System;
using System.IO;

namespace Pelmevia.Utility
{
    //------------------------------------------------------
    // Message severity levels for event reporting.
    //------------------------------------------------------
    public enum WtLogLevel
    {
        /// <summary>Verbose/trace log level</summary>
        VERBOSE = 0,
        /// <summary>Informational or debugging. </summary>
        INFORMATION = 1,
        /// <summary>Warning: situation could lead to error.</summary>
        WARNING = 2,
        /// <summary>Error: user should be informed.</summary>
        ERROR = 3,
        /// <summary>Fatal error: user must leave application.</summary>
        FATAL = 4,
        /// <summary>Force log output.</summary>
        FORCE = 5
    }

    /// <summary>
    /// File Logger Delegate
    /// </summary>
    /// <param name="level">Level of Logging</param>
    /// <param name="strMessage">Message</param>
    public delegate void PelmeviaLoggerDelegate(WtLogLevel level, string strMessage);
}
