// Stand-in for the Wezen product library. It reads the phones of the devices file (see
// AttachedPhones) and traces through Nokia.Wezen.Diagnostics.TraceManager.
using System.Diagnostics;
using Nokia.Wezen.Diagnostics;

namespace StandIns.Phones
{
    public static class WezenLibrary
    {
        public static Phone ReadPhone(string phoneId)
        {
            Phone phone = AttachedPhones.Instance.Find(phoneId);
            TraceManager.Instance.Trace("Wezen", TraceEventType.Information, phone != null
                ? string.Format("Read product {0} ({1}), software {2}.", phone.ProductType, phone.Imei, phone.SoftwareVersion)
                : string.Format("No product with id '{0}' is attached.", phoneId));
            return phone;
        }
    }
}
