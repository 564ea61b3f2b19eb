/*
 * Stands in for IFiReReporting without sending anything. Each SendAsync raises SendCompleted at
 * once on the calling thread, passing the report, a null second argument and the given user state.
 */
using System;
using Nokia.TeltaLor.Reporting.FiReReporting;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    internal class FakeFireReporting: IFiReReporting
    {
        #region IFiReReporting Members

        public event EventHandler<FiReReportSendCompletedEventArgs> SendCompleted;

        public void SendAsync(FiReReport report)
        {
            OnSendCompleted(new FiReReportSendCompletedEventArgs(report, null, null));
        }

        public void SendAsync(FiReReport report, object userState)
        {
            OnSendCompleted(new FiReReportSendCompletedEventArgs(report, null, userState));
        }

        private void OnSendCompleted(FiReReportSendCompletedEventArgs e)
        {
            // The delegate is copied first, so an unsubscribe between the check and the call
            // cannot lead to a null call.
            EventHandler<FiReReportSendCompletedEventArgs> handler = SendCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
