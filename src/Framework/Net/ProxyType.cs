/*
 * Lists three kinds of proxy: given by hand, none, and the system's.
 */
namespace Nokia.TeltaLor.Net
{
    public enum ProxyType
    {
        Manual,
        NoProxy,
        SystemProxy
    }
}
