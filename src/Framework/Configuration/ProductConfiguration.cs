/*
 * Holds the parsed SupportedProducts.xml root and turns it into product objects on demand. Until
 * LoadSupportedProducts runs, the root is an empty products element, so SupportedProducts is empty
 * and GetProductSupport returns null. Each read walks the product and feature elements afresh and
 * passes every child of a feature to the registered readers, in the order the readers were added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Nokia.TeltaLor.Diagnostics;

namespace Nokia.TeltaLor.Configuration
{
    /// <summary>
    /// Built from SupportedProducts.xml at each call, so readers added after loading take part.
    /// </summary>
    public sealed class ProductConfiguration : IProductConfiguration
    {
        private readonly List<FeatureSupportExtensionReader> readers = new List<FeatureSupportExtensionReader>();

        private readonly string filePath;

        private XElement products = new XElement("products");

        public ProductConfiguration(IApplicationInfo applicationInfo)
        {
            this.filePath = Path.Combine(applicationInfo.ApplicationAssemblyDirectoryPath, "SupportedProducts.xml");
        }

        public ReadOnlyCollection<IProductSupportInfo> SupportedProducts
        {
            get
            {
                // A missing type, name or adaptation attribute casts to null rather than throwing.
                // Feature children that no reader claims are dropped by the null filter.
                return this.products.Elements("product").Select(product => (IProductSupportInfo)new ProductSupportInfo(
                    (string)product.Attribute("type"),
                    (string)product.Attribute("name"),
                    (string)product.Attribute("adaptation"),
                    product.Elements("feature").Select(feature => new FeatureSupportInfo((string)feature.Attribute("name"), feature.Elements().Select(this.ReadExtension).Where(extension => extension != null).ToList().AsReadOnly())).ToList().AsReadOnly())).ToList().AsReadOnly();
            }
        }

        public IProductSupportInfo GetProductSupport(string productType, string productName, string productAdaptationName)
        {
            // The type is always compared, ignoring case, and the first product in file order
            // wins. For example, type ABC with an empty name matches the first ABC entry, whatever
            // its name. A null type equals a product that has no type attribute.
            Func<string, string, bool> matches = (given, value) => string.IsNullOrEmpty(given) || string.Equals(given, value, StringComparison.OrdinalIgnoreCase);
            return this.SupportedProducts.FirstOrDefault(product => string.Equals(productType, product.ProductType, StringComparison.OrdinalIgnoreCase)
                && matches(productName, product.ProductName) && matches(productAdaptationName, product.ProductAdaptationName));
        }

        public void LoadSupportedProducts()
        {
            // The root is replaced only once the whole file parses. A missing or malformed file
            // throws and leaves the previous products in place.
            this.products = XDocument.Load(this.filePath).Root;
        }

        public void AddFeatureSupportExtensionReader(FeatureSupportExtensionReader reader)
        {
            // Duplicates are kept, so a reader added twice is asked twice.
            this.readers.Add(reader);
        }

        private object ReadExtension(XElement element)
        {
            object extension = null;
            // Any stops at the first reader that returns true, so the earliest claiming reader
            // wins and the captured extension is its output. A reader that claims an element but
            // yields null is dropped just like an unclaimed element.
            return this.readers.Any(reader => reader(element, out extension)) ? extension : null;
        }
    }
}
