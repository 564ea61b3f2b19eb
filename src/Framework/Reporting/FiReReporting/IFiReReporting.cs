using System;

namespace Nokia.TeltaLor.Reporting.FiReReporting
{
    /// <summary>
    /// Sends reports to FiRe; SendCompleted tells the outcome.
    /// </summary>
    public interface IFiReReporting
    {
        event EventHandler<FiReReportSendCompletedEventArgs> SendCompleted;

        void SendAsync(FiReReport report);

        void SendAsync(FiReReport report, object userState);
    }
}
