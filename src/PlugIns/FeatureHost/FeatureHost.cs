/*
 * Tracks, for each plug-in type marked with FeatureAttribute, whether its feature is supported and
 * whether it is the one active feature, and reports changes through two events. Initialize fills
 * two lists in step, so index i in implementations belongs to index i in features. Every later
 * change (a new product type, a new connection, an override toggled, or a SetIsActive call) goes
 * through Update, which is given the name that should be active. Update re-checks support for
 * every feature, replaces the Feature entries that changed and switches
 * ActiveFeatureImplementation. Until Initialize runs, both lists are empty and Update changes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.TeltaLor.Configuration;
using Nokia.TeltaLor.Connectivity;
using Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.TeltaLor.PlugIns.ProductSelection;

namespace Nokia.TeltaLor.PlugIns.FeatureHost
{
    /// <summary>
    /// A feature for each plug-in class marked with FeatureAttribute. A feature is supported when
    /// overridden, or when the selected product's configuration lists it and its media constraints
    /// hold for the selected connection. At most one supported feature is active.
    /// </summary>
    public sealed class FeatureHost : IFeatureHost, IFeatureSupportOverrides
    {
        private readonly IPlugInManager plugInManager;
        private readonly IProductConfiguration productConfiguration;
        private readonly ISelectedProduct selectedProduct;
        private readonly ISelectedConnection selectedConnection;
        /// <summary>
        /// Parallel to features: Update takes the implementation at the same index as the feature
        /// it makes active.
        /// </summary>
        private readonly List<FeatureImplementation> implementations = new List<FeatureImplementation>();
        private readonly List<Feature> features = new List<Feature>();
        /// <summary>
        /// A name is never held twice, because SetIsFeatureSupportOverridden removes it before
        /// adding it again.
        /// </summary>
        private readonly List<string> overriddenFeatureNames = new List<string>();

        public FeatureHost(IPlugInManager plugInManager, IProductConfiguration productConfiguration, ISelectedProduct selectedProduct, ISelectedConnection selectedConnection)
        {
            this.plugInManager = plugInManager;
            this.productConfiguration = productConfiguration;
            this.selectedProduct = selectedProduct;
            this.selectedConnection = selectedConnection;
            // These handlers may fire before Initialize; with no features yet, Update finds
            // nothing to change.
            selectedProduct.ProductTypeChanged += this.HandleChanged;
            selectedConnection.ConnectionChanged += this.HandleChanged;
        }

        public event EventHandler<FeatureImplementationEventArgs> ActiveFeatureImplementationChanged;

        public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated;

        public FeatureImplementation ActiveFeatureImplementation { get; private set; }

        public void Initialize()
        {
            foreach (Type type in this.plugInManager.PlugInTypes)
            {
                FeatureAttribute attribute = (FeatureAttribute)Attribute.GetCustomAttribute(type, typeof(FeatureAttribute));
                if (attribute != null)
                {
                    this.implementations.Add(new FeatureImplementation(attribute.Name, type));
                    // Each feature starts inactive with support worked out now, and no event is
                    // raised for it.
                    this.features.Add(new Feature(attribute.Name, attribute.DisplayName, null, this.IsSupported(attribute.Name), false));
                }
            }
        }

        public ReadOnlyCollection<Feature> GetFeatures()
        {
            // ToList copies the list, so a caller's collection keeps the old entries when Update
            // later replaces them.
            return this.features.ToList().AsReadOnly();
        }

        public void SetIsActive(string featureName, bool isActive)
        {
            string active = this.ActiveFeatureImplementation?.FeatureName;
            // With "A" active, ("B", true) asks for "B"; ("B", false) keeps "A"; ("A", false) asks
            // for none. Asking for an unsupported "B" leaves no feature active, so "A" is dropped.
            this.Update(isActive ? featureName : (featureName == active ? null : active));
        }

        public object GetInstance(FeatureImplementation implementation)
        {
            return this.plugInManager.GetPlugIn(implementation.PlugInType);
        }

        public bool GetIsFeatureSupportOverridden(string featureName)
        {
            return this.overriddenFeatureNames.Contains(featureName);
        }

        public void SetIsFeatureSupportOverridden(string featureName, bool isOverridden)
        {
            this.overriddenFeatureNames.Remove(featureName);
            if (isOverridden)
            {
                this.overriddenFeatureNames.Add(featureName);
            }

            // The current feature stays active only while it is still supported; taking the
            // override off an unsupported active feature deactivates it.
            this.HandleChanged(this, EventArgs.Empty);
        }

        private void HandleChanged(object sender, EventArgs e)
        {
            // The active name is kept; if the change costs that feature its support, Update leaves
            // nothing active.
            this.Update(this.ActiveFeatureImplementation?.FeatureName);
        }

        private bool IsSupported(string featureName)
        {
            string productType = this.selectedProduct.ProductType;
            // With no product type selected, product is null and only an override can make the
            // feature supported.
            IProductSupportInfo product = productType == null ? null : this.productConfiguration.GetProductSupport(productType, string.Empty, string.Empty);
            FeatureSupportInfo feature = product?.Features.FirstOrDefault(f => f.FeatureName == featureName);
            // An override wins outright; otherwise the product must list the feature and each
            // ConnectivityMediaConstraint on it must accept the current connection, which holds at
            // once when it has none.
            return this.overriddenFeatureNames.Contains(featureName)
                || (feature != null && feature.Extensions.OfType<ConnectivityMediaConstraint>().All(c => c.IsSatisfiedBy(this.selectedConnection.Connection)));
        }

        /// <summary>
        /// Re-evaluates support, makes the named feature the only active one if it is supported
        /// (else none is), then raises the events for what changed.
        /// </summary>
        private void Update(string activeFeatureName)
        {
            List<Feature> updated = new List<Feature>();
            FeatureImplementation active = null;
            for (int i = 0; i < this.features.Count; i++)
            {
                Feature feature = this.features[i];
                bool isSupported = this.IsSupported(feature.Name);
                // A null or unsupported name matches no supported feature, so active stays null.
                bool isActive = isSupported && feature.Name == activeFeatureName;
                active = isActive ? this.implementations[i] : active;
                // Unchanged features keep their object and raise no event.
                if (isSupported != feature.IsSupported || isActive != feature.IsActive)
                {
                    this.features[i] = new Feature(feature.Name, feature.DisplayName, null, isSupported, isActive);
                    updated.Add(this.features[i]);
                }
            }

            // The change event fires only when a different implementation, or none, becomes
            // active.
            if (active != this.ActiveFeatureImplementation)
            {
                this.ActiveFeatureImplementation = active;
                // This is raised before any FeatureUpdated, with features already holding their
                // new flags.
                this.ActiveFeatureImplementationChanged?.Invoke(this, new FeatureImplementationEventArgs(active));
            }

            // One event per changed feature, in list order, on the thread that caused the change.
            updated.ForEach(feature => this.FeatureUpdated?.Invoke(this, new FeatureUpdatedEventArgs(feature)));
        }
    }
}
