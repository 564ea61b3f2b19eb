namespace Nokia.TeltaLor.PlugIns.RefurbishLoggerWrapper
{
    /// <summary>
    /// The refurbish logger; Dispose has nothing to release.
    /// </summary>
    public sealed class RefurbishLoggerWrapper : IRefurbishLoggerWrapper
    {
        public void Dispose()
        {
        }
    }
}
