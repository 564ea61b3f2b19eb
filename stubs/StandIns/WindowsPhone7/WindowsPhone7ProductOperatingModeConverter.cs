// Stand-in for the Windows Phone 7 definitions library (Nokia.WindowsPhone7.Definitions).
using System;
using System.Collections.Generic;

namespace Nokia.WindowsPhone7.Definitions.OperatingMode
{
    /// <summary>
    /// Maps a USB "VID_xxxx&amp;PID_yyyy" id to the operating mode it stands for, through a table
    /// of this stand-in's own ids.
    /// </summary>
    public static class WindowsPhone7ProductOperatingModeConverter
    {
        private static readonly Dictionary<string, WindowsPhone7ProductOperatingMode> Modes =
            new Dictionary<string, WindowsPhone7ProductOperatingMode>(StringComparer.OrdinalIgnoreCase)
            {
                { "VID_0421&PID_0661", WindowsPhone7ProductOperatingMode.Normal },
                { "VID_0421&PID_066E", WindowsPhone7ProductOperatingMode.Flash },
                { "VID_05C6&PID_9006", WindowsPhone7ProductOperatingMode.QualcommUsbFileTransfer },
                { "VID_05C6&PID_9001", WindowsPhone7ProductOperatingMode.CmdDiagWithTime },
                { "VID_05C6&PID_9002", WindowsPhone7ProductOperatingMode.CmdDiagWithoutTime },
                { "VID_05C6&PID_9008", WindowsPhone7ProductOperatingMode.CmdStreamDebug }
            };

        public static WindowsPhone7ProductOperatingMode MapVidAndPid(string vidAndPid)
        {
            WindowsPhone7ProductOperatingMode mode;
            return vidAndPid != null && Modes.TryGetValue(vidAndPid, out mode) ? mode : WindowsPhone7ProductOperatingMode.Unknown;
        }
    }
}
