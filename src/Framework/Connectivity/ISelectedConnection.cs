using System;

namespace Nokia.TeltaLor.Connectivity
{
    /// <summary>
    /// The connection the user chose; null when none is chosen or it went away. ConnectionChanged
    /// may come on a worker thread.
    /// </summary>
    public interface ISelectedConnection
    {
        event EventHandler ConnectionChanged;

        IConnection Connection { get; }

        void Select(IConnection connection);
    }
}
