using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// Keeps the registered instances and the plug-in classes found in the assemblies of
    /// PlugInScanPath, and creates each plug-in once from the registered instances.
    /// </summary>
    public sealed class PlugInManager : IPlugInManager, IRDInteropServices
    {
        private readonly List<object> instances = new List<object>();
        private readonly List<Type> plugInTypes = new List<Type>();

        public string PlugInScanPath { get; set; }

        public ReadOnlyCollection<Type> PlugInTypes
        {
            get
            {
                return this.plugInTypes.AsReadOnly();
            }
        }

        public void AddPlugIn(object plugIn)
        {
            this.instances.Add(plugIn);
        }

        public void Scan()
        {
            if (!Directory.Exists(this.PlugInScanPath))
            {
                return;
            }

            foreach (string path in Directory.GetFiles(this.PlugInScanPath, "*.dll"))
            {
                this.plugInTypes.AddRange(Assembly.LoadFrom(path).GetTypes().Where(type => type.IsDefined(typeof(PlugInAttribute), false)));
            }
        }

        /// <summary>
        /// Uses the constructor with the most parameters; a parameter no registered instance
        /// fits gets null.
        /// </summary>
        public object GetPlugIn(Type plugInType)
        {
            object plugIn = this.instances.Find(instance => instance.GetType() == plugInType);
            if (plugIn == null)
            {
                ConstructorInfo constructor = plugInType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
                plugIn = constructor.Invoke(constructor.GetParameters().Select(p => this.instances.Find(p.ParameterType.IsInstanceOfType)).ToArray());
                this.instances.Add(plugIn);
            }

            return plugIn;
        }

        void IRDInteropServices.Invoke(Action<IPlugInManager> action)
        {
            action(this);
        }
    }
}
