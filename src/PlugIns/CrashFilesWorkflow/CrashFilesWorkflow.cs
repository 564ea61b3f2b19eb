/*
 * Takes the PAPI connection filter, the application network mode and a crash files manager, and
 * only keeps them in fields. It subscribes to no event and does no other work.
 */
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.ProductAdaptation;

namespace Nokia.TeltaLor.PlugIns.CrashFilesWorkflow
{
    /// <summary>
    /// Collects crash files from PAPI phones (constructor only).
    /// </summary>
    public sealed class CrashFilesWorkflow
    {
        private readonly IPapiConnection papiConnection;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly CrashFilesManager.CrashFilesManager crashFilesManager;

        public CrashFilesWorkflow(IPapiConnection papiConnection, IApplicationNetworkMode applicationNetworkMode, CrashFilesManager.CrashFilesManager crashFilesManager)
        {
            this.papiConnection = papiConnection;
            this.applicationNetworkMode = applicationNetworkMode;
            this.crashFilesManager = crashFilesManager;
        }
    }
}
