/*
 * GetAncestor's gaFlags values; GA_ROOT asks for the root window.
 */
namespace Nokia.TeltaLor.Controls.Interop
{
    internal enum GetAncestor_gaFlags
    {
        GA_ROOT = 2
    }
}
