using System;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns.Phones;

namespace Nokia.TeltaLor.Tests
{
    /// <summary>
    /// Writes the devices file of the phone stand-in and waits until it has been read; the
    /// handlers attached before have run by then.
    /// </summary>
    public static class PhonesFile
    {
        /// <summary>
        /// Each phone is "id connectivity productType mode", on USB, its IMEI "35600000000001" and the id.
        /// </summary>
        public static void Write(params string[] phones)
        {
            WriteElements(string.Concat(phones.Select(phone =>
                string.Format("<phone id='{0}' connectivity='{1}' media='USB' productType='{2}' imei='35600000000001{0}' mode='{3}'/>", phone.Split(' ')))));
        }

        public static void WriteElements(string phoneElements)
        {
            ManualResetEvent read = new ManualResetEvent(false);
            EventHandler handler = (sender, args) => read.Set();
            AttachedPhones.Instance.PhonesChanged += handler;
            File.WriteAllText(AttachedPhones.Instance.FilePath, "<devices>" + phoneElements + "</devices>");
            bool wasRead = read.WaitOne(5000);
            AttachedPhones.Instance.PhonesChanged -= handler;
            Xunit.Assert.True(wasRead, "The devices file was not read.");
        }
    }
}
