/*
 * InProgress is the default; the other three are the states a download ends in.
 */
namespace Nokia.TeltaLor.DataPackages.DownloadManager
{
    public enum DownloadTaskState
    {
        InProgress,
        Completed,
        Failed,
        Cancelled
    }
}
