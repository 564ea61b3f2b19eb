using System;
using Nokia.TeltaLor.PlugIns.ProductInformation;

namespace Nokia.TeltaLor.ProductAdaptation
{
    /// <summary>
    /// Compares dotted versions number by number; a missing or non-numeric part counts as 0. The
    /// PAPI comparer is the same on normalized versions.
    /// </summary>
    public class WezenSoftwareVersionComparer : ISoftwareVersionComparer
    {
        public int Compare(string version, string otherVersion)
        {
            string[] parts = version.Split('.');
            string[] otherParts = otherVersion.Split('.');
            int comparison = 0;
            for (int i = 0; comparison == 0 && i < Math.Max(parts.Length, otherParts.Length); i++)
            {
                comparison = Part(parts, i).CompareTo(Part(otherParts, i));
            }

            return comparison;
        }

        private static int Part(string[] parts, int index)
        {
            int number;
            return index < parts.Length && int.TryParse(parts[index], out number) ? number : 0;
        }
    }
}
