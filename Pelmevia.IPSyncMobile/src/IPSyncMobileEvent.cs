using System;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    /// <summary>
    /// What the sync engine hands its ipsyncEvent listener: a trace message, an exception or the
    /// service's errors.
    /// </summary>
    public class IPSyncMobileEvent
    {
        public enum IPSyncMobileEventPriorityLevel
        {
            VERBOSE,
            ERROR
        }

        public IPSyncMobileEventPriorityLevel eventPriority;
        public string Message;
        public Exception exception;
        public PelmeviaError[] errors;
    }
}
