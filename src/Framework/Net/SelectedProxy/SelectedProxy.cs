namespace Nokia.TeltaLor.Net.SelectedProxy
{
    /// <summary>
    /// The proxy chosen in the preferences; none until one is set.
    /// </summary>
    public sealed class SelectedProxy
    {
        public SelectedProxy()
        {
            this.Proxy = Proxies.None;
        }

        public Proxy Proxy { get; set; }
    }
}
