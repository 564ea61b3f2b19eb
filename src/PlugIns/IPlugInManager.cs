using System;
using System.Collections.ObjectModel;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// Holds the registered service instances and the plug-in classes found by Scan.
    /// </summary>
    public interface IPlugInManager
    {
        /// <summary>
        /// The folder whose assemblies Scan loads.
        /// </summary>
        string PlugInScanPath { get; set; }

        /// <summary>
        /// The classes marked with PlugInAttribute (or a subclass of it) that Scan found.
        /// </summary>
        ReadOnlyCollection<Type> PlugInTypes { get; }

        void AddPlugIn(object plugIn);

        /// <summary>
        /// Loads the assemblies of PlugInScanPath and records their plug-in classes; a missing
        /// folder gives none.
        /// </summary>
        void Scan();

        /// <summary>
        /// The one instance of a plug-in class, created at the first call with its constructor's
        /// parameters filled from the registered instances by type.
        /// </summary>
        object GetPlugIn(Type plugInType);
    }
}
