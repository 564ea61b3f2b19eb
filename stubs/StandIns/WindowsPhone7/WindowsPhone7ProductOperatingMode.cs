// Stand-in for the Windows Phone 7 definitions library (Nokia.WindowsPhone7.Definitions).
namespace Nokia.WindowsPhone7.Definitions.OperatingMode
{
    /// <summary>
    /// The modes a Windows Phone 7 product shows itself in over USB.
    /// </summary>
    public enum WindowsPhone7ProductOperatingMode
    {
        Unknown,
        Normal,
        Flash,
        QualcommUsbFileTransfer,
        CmdDiagWithTime,
        CmdDiagWithoutTime,
        CmdStreamDebug
    }
}
