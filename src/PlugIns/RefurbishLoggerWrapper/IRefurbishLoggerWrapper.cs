/*
 * Declares no members beyond those of IDisposable.
 */
using System;

namespace Nokia.TeltaLor.PlugIns.RefurbishLoggerWrapper
{
    public interface IRefurbishLoggerWrapper : IDisposable
    {
    }
}
