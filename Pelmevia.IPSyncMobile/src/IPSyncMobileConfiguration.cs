using System;
using Pelmevia.IPSyncMobile.IPSyncService;

namespace Pelmevia.IPSyncMobile
{
    /// <summary>
    /// How the sync engine reaches the service, and the callbacks it reports its operations through.
    /// </summary>
    public class IPSyncMobileConfiguration
    {
        public string ServiceURL { get; set; }
        public string ServiceLogin { get; set; }
        public string ServicePassword { get; set; }
        /// <summary>Seconds.</summary>
        public int ServiceTimeout { get; set; } = 100;
        /// <summary>Milliseconds the engine's thread waits between looks at its queue.</summary>
        public int ThreadLoopWait { get; set; } = 1000;
        /// <summary>Login tries before a connection counts as failed.</summary>
        public int RetryCount { get; set; } = 3;
        /// <summary>Bytes in a transfer chunk; 0 keeps the engine's own size.</summary>
        public int MaxChunkSize { get; set; }

        public bool UseWindowsAuthentication { get; set; }
        public string DomainName { get; set; }
        public string DomainUserName { get; set; }
        public string DomainUserPassword { get; set; }

        public Func<IPSyncOperation, IPSyncOperation> operationStartingCallback;
        public Action<object> operationProgressCallback;
        public Action<object> operationCompleteCallback;
        public Action operationQueueEmpty;
        /// <summary>Called with the operation's PelmeviaError[].</summary>
        public Action<object> operationErrorCallback;
        /// <summary>Called with a bool: whether the service answered.</summary>
        public Action<object> serviceConnectionStatusCheck;
    }
}
