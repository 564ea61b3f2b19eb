/*
 * The three modes of a PAPI phone, matched to the phone's mode text by name.
 */
namespace Nokia.TeltaLor.ProductModeManagement
{
    public enum PapiProductMode
    {
        Normal,
        Local,
        Test
    }
}
