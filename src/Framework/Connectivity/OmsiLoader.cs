using System;
using Nokia.ApplicationService.Services;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// Keeps the application service and the application's name, version and company that OMSI
    /// is loaded with.
    /// </summary>
    public sealed class OmsiLoader : IDisposable
    {
        private ApplicationServiceMain applicationService;

        private string[] applicationInfo;

        public void SetApplicationService(ApplicationServiceMain applicationService)
        {
            this.applicationService = applicationService;
        }

        public void SetApplicationInfo(string name, string version, string company)
        {
            this.applicationInfo = new[] { name, version, company };
        }

        public void Dispose()
        {
            this.applicationService = null;
        }
    }
}
