/*
 * Reads features.cfg from the application data directory and marks each trimmed line as a
 * supported-feature override on the given IFeatureSupportOverrides. A missing file leaves the
 * overrides untouched. IO and access errors are traced as warnings instead of thrown, so overrides
 * set before the error stay set.
 */
#region using directives

using System;
using System.IO;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.PlugIns.FeatureHost;

#endregion

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    internal sealed class FeatureSupportOverridesReader
    {
        #region Fields

        private readonly ISystemHelper systemHelper;
        private readonly ApplicationInfo applicationInfo;

        #endregion

        #region Constructor

        public FeatureSupportOverridesReader(ISystemHelper systemHelper, ApplicationInfo applicationInfo)
        {
            this.systemHelper = systemHelper;
            this.applicationInfo = applicationInfo;
        } 

        #endregion

        #region FeatureSupportOverridesReader Members

        public void Read(IFeatureSupportOverrides overrides)
        {
            string appDataDirectoryPath = ApplicationDirectories.GetApplicationDataDirectoryPath(applicationInfo);
            string featureListPath = Path.Combine(appDataDirectoryPath, "features.cfg");
            // Without the file, nothing is read and no warning is written.
            if (!systemHelper.FileExists(featureListPath))
            {
                return;
            }

            try
            {
                // FileShare.Read lets other readers open the file while it is being read.
                using (Stream fileStream = systemHelper.GetFileStream(featureListPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (StreamReader reader = new StreamReader(fileStream))
                    {
                        string featureId;
                        while ((featureId = reader.ReadLine()) != null)
                        {
                            // Every line is applied, including blank ones, which reach the
                            // overrides as an empty string. A duplicate ID is simply set to true
                            // again.
                            overrides.SetIsFeatureSupportOverridden(featureId.Trim(), true);
                        }
                    }
                }
            }
            catch (IOException exception)
            {
                Tracer<FeatureSupportOverridesReader>.WriteWarning(exception, "IO error occured while retrieving feature support overrides.");
            }
            catch (UnauthorizedAccessException exception)
            {
                Tracer<FeatureSupportOverridesReader>.WriteWarning(exception, "Unauthorized access error occured while retrieving feature support overrides.");
            }
        } 
        #endregion
    }
}
