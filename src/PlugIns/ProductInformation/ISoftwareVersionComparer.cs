namespace Nokia.TeltaLor.PlugIns.ProductInformation
{
    /// <summary>
    /// Compares two software versions of one adaptation: below zero when the first is older.
    /// </summary>
    public interface ISoftwareVersionComparer
    {
        int Compare(string version, string otherVersion);
    }
}
