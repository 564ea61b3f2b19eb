// Stand-in for the PAPI product library, installed in the PapiPath folder. It reads and sets the
// modes of the phones of the devices file (see AttachedPhones).
using System.IO;

namespace StandIns.Phones
{
    /// <summary>
    /// Loads only from an existing folder, as the library can only be loaded where it is installed.
    /// </summary>
    public sealed class PapiLibrary
    {
        public PapiLibrary(string papiPath)
        {
            if (string.IsNullOrEmpty(papiPath) || !Directory.Exists(papiPath))
            {
                throw new DirectoryNotFoundException("PAPI is not installed in '" + papiPath + "'.");
            }
        }

        public Phone ReadPhone(string phoneId)
        {
            return AttachedPhones.Instance.Find(phoneId);
        }

        /// <summary>
        /// The mode lasts until the devices file is read again.
        /// </summary>
        public void SetMode(string phoneId, string mode)
        {
            Phone phone = AttachedPhones.Instance.Find(phoneId);
            if (phone != null)
            {
                phone.Mode = mode;
            }
        }
    }
}
