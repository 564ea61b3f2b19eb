using System;
using System.ComponentModel;

namespace Nokia.TeltaLor.Reporting.FiReReporting
{
    public sealed class FiReReportSendCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Never marked cancelled; a failed send shows as a non-null Error.
        /// </summary>
        public FiReReportSendCompletedEventArgs(FiReReport report, Exception error, object userState)
            : base(error, false, userState)
        {
            this.Report = report;
        }

        public FiReReport Report { get; private set; }
    }
}
