namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    using System;

    /// <summary>
    /// Event data for ProductAdaptationChanged event.
    /// </summary>
    public class ProductAdaptationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Product adaptation name of the connected product.
        /// </summary>
        private readonly string productAdaptationName;

        /// <summary>
        /// Initializes a new instance of the ProductAdaptationChangedEventArgs class.
        /// </summary>
        /// <param name="productAdaptationName">Product adaptation name can be null.</param>
        public ProductAdaptationChangedEventArgs(string productAdaptationName)
        {
            // Stored as given; null means no product or no known product type.
            this.productAdaptationName = productAdaptationName;
        }

        /// <summary>
        /// Gets a product adaptation name.
        /// </summary>
        public string ProductAdaptationName
        {
            get
            {
                // Read-only after construction, so all subscribers of one event see the same
                // value.
                return this.productAdaptationName;
            }
        }
    }
}
