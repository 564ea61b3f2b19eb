using System;
using Nokia.TeltaLor.Connectivity;

namespace Nokia.TeltaLor.PlugIns.ConnectivityMediaConstraintExtension
{
    /// <summary>
    /// A feature works only over connections of one medium, such as USB (case ignored).
    /// </summary>
    public sealed class ConnectivityMediaConstraint
    {
        public ConnectivityMediaConstraint(string medium)
        {
            this.Medium = medium;
        }

        public string Medium { get; private set; }

        public bool IsSatisfiedBy(IConnection connection)
        {
            return connection != null && string.Equals(connection.MediaType, this.Medium, StringComparison.OrdinalIgnoreCase);
        }
    }
}
