/*
 * Checks how Preferences combines a default file in the application assembly directory with a user
 * file in the application data directory. User values win, and values convert to bool, int, string
 * and the ProxyType enum. A missing name gives the type's default, and a written value is seen by
 * a new Preferences instance.
 */
using System.IO;
using Nokia.TeltaLor.Diagnostics;
using Nokia.TeltaLor.Net;
using Nokia.TeltaLor.Preferences;
using Xunit;

namespace Nokia.TeltaLor.Tests.Framework
{
    public class PreferencesTests
    {
        [Fact]
        public void ReadsTheUserValueOverTheDefaultConvertedAndANewOneReadsAWrittenValue()
        {
            using (var info = new TestApplicationInfo())
            {
                File.WriteAllText(Path.Combine(info.ApplicationAssemblyDirectoryPath, "Preferences.xml"),
                    "<preferences><preference name='On' value='true'/><preference name='Port' value='80'/><preference name='Path' value='logs'/><preference name='Proxy' value='NoProxy'/></preferences>");
                // The user file overrides only Port, so 80 becomes 3128 while the other names fall
                // back to the defaults.
                File.WriteAllText(Path.Combine(ApplicationDirectories.GetApplicationDataDirectoryPath(info), "Preferences.xml"), "<preferences><preference name='Port' value='3128'/></preferences>");
                IPreferencesAccessor accessor = new Preferences.Preferences(info).GetApplicationPreferenceAccessor();

                Assert.True(accessor.Read<bool>("On"));
                Assert.Equal(3128, accessor.Read<int>("Port"));
                Assert.Equal("logs", accessor.Read<string>("Path"));
                Assert.Equal(ProxyType.NoProxy, accessor.Read<ProxyType>("Proxy"));
                // No file names Missing, so default(int), 0, comes back instead of an exception.
                Assert.Equal(0, accessor.Read<int>("Missing"));

                accessor.Write("Proxy", ProxyType.Manual);
                Assert.Equal(ProxyType.Manual, new Preferences.Preferences(info).GetApplicationPreferenceAccessor().Read<ProxyType>("Proxy"));
            }
        }
    }
}
