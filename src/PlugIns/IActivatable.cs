namespace Nokia.TeltaLor.PlugIns
{
    /// <summary>
    /// A view that works only while it is shown: Activate when shown, Deactivate when hidden.
    /// </summary>
    public interface IActivatable
    {
        void Activate();

        void Deactivate();
    }
}
