namespace Nokia.TeltaLor.Reporting.FiReReporting
{
    /// <summary>
    /// A report to FiRe.
    /// </summary>
    public class FiReReport
    {
    }
}
