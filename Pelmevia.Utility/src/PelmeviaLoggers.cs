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
        FORCE = 5,
        // The other spellings callers use, each the same level as above.
        Verbose = VERBOSE, Details = VERBOSE,
        Debug = INFORMATION, DEBUG = INFORMATION, Info = INFORMATION, info = INFORMATION, message = INFORMATION, wLogInfo = INFORMATION,
        Error = ERROR, error = ERROR, Exception = ERROR, kErrorLevel = ERROR, wLogError = ERROR,
        Fatal = FATAL
    }

    /// <summary>
    /// Appends messages to the log file when their level reaches the logger's level.
    /// </summary>
    public static class PelmeviaLogger
    {
        private static readonly object m_Lock = new object();

        public static string LogFileName { get; set; }

        public static WtLogLevel LogLevel { get; set; } = WtLogLevel.ERROR;

        public static void Log(WtLogLevel level, string strMessage)
        {
            if (string.IsNullOrEmpty(LogFileName) || (level < LogLevel && level != WtLogLevel.FORCE))
            {
                return;
            }
            lock (m_Lock)
            {
                try
                {
                    File.AppendAllText(LogFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level.ToString() + ": " + strMessage + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }

    /// <summary>
    /// File Logger Delegate
    /// </summary>
    /// <param name="level">Level of Logging</param>
    /// <param name="strMessage">Message</param>
    public delegate void PelmeviaLoggerDelegate(WtLogLevel level, string strMessage);
}
