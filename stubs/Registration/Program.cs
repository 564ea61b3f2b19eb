// Stand-in for the installers of Fuse, the Multi IMEI Reader and PAPI: it writes the registry
// values the program reads to find them (Mono keeps a registry of its own).
// Usage: Registration.exe <fuse folder> <multi imei reader folder> <papi folder>
using System.IO;
using Microsoft.Win32;

namespace StandIns.Registration
{
    /// <summary>
    /// Registers the outside programs and PAPI under Registry.LocalMachine.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Register(@"SOFTWARE\Nokia\Fuse", "InstPath", args[0]);
            Register(@"SOFTWARE\Nokia\NokiaTeltaLor\Multi IMEI Reader", "InstPath", args[1]);

            // PAPI needs its folder to exist.
            Directory.CreateDirectory(args[2]);
            Register(@"Software\Nokia\NokiaTeltaLor\Product Support Tool For Store", "PapiPath", args[2]);
        }

        private static void Register(string keyPath, string valueName, string folder)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                key.SetValue(valueName, Path.GetFullPath(folder));
            }
        }
    }
}
