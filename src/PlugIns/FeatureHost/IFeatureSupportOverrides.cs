namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// Features marked overridden count as supported whatever the product.
    /// </summary>
    public interface IFeatureSupportOverrides
    {
        bool GetIsFeatureSupportOverridden(string featureName);

        void SetIsFeatureSupportOverridden(string featureName, bool isOverridden);
    }
}
