namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// A phone attached through a connectivity.
    /// </summary>
    public interface IConnection
    {
        string Name { get; }

        string MediaType { get; }

        string ProductType { get; }
    }
}
