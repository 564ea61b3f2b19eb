/*
 * Classifies a connected product by its connection, with two checks that share one gate. The
 * connection must be a FuseConnectionInternal with ProductConnected and ProductIdentified both
 * set. The checks then split by media type and by the operating mode that the USB vendor and
 * product IDs map to. A product on non-USB media counts only for PapiProductConnected. On USB, the
 * mode decides which check, if either, returns true.
 */
using System;
using Nokia.TeltaLor.Connectivity;
using Nokia.WindowsPhone7.Definitions.OperatingMode;

namespace Nokia.TeltaLor.Applications.ProductSupportToolForStore
{
    internal class AdaptationTypeExaminer : IDisposable
    {
        public bool PapiProductConnected(IConnection connection)
        {
            FuseConnectionInternal basicConnection = connection as FuseConnectionInternal;
            // Any other connection type, or an unconnected or unidentified product, falls through
            // to false.
            if (basicConnection!=null && basicConnection.ProductConnected && basicConnection.ProductIdentified)
            {
                // The media type is compared upper-cased, so "usb" also counts as USB.
                if (basicConnection.MediaType.ToUpper()!="USB")
                {
                    return true;
                }
                else
                {
                    if (string.IsNullOrEmpty(basicConnection.ProductId) == false)
                    {
                        // ProductId must split on spaces into exactly two parts, or the result is
                        // false. Example: "0421 0abc" becomes "VID_0421&PID_0ABC" before mapping.
                        string[] idParts = basicConnection.ProductId.Split(new[] { ' ' });

                        if (idParts.Length == 2)
                        {
                            string vidAndPid = string.Format("VID_{0}&PID_{1}", idParts[0].ToUpper(), idParts[1].ToUpper());
                            WindowsPhone7ProductOperatingMode mode = WindowsPhone7ProductOperatingModeConverter.MapVidAndPid(vidAndPid);

                            // Only Flash mode counts for this check.
                            if (mode == WindowsPhone7ProductOperatingMode.Flash)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool WezenProductConnected(IConnection connection)
        {
            FuseConnectionInternal basicConnection = connection as FuseConnectionInternal;
            if (basicConnection != null && basicConnection.ProductConnected && basicConnection.ProductIdentified)
            {
                if (basicConnection.MediaType.ToUpper() != "USB")
                {
                    // Non-USB media never count here, the reverse of PapiProductConnected.
                    return false;
                }
                else
                {
                    if (string.IsNullOrEmpty(basicConnection.ProductId) == false)
                    {
                        string[] idParts = basicConnection.ProductId.Split(new[] { ' ' });

                        if (idParts.Length == 2)
                        {
                            string vidAndPid = string.Format("VID_{0}&PID_{1}", idParts[0].ToUpper(), idParts[1].ToUpper());
                            WindowsPhone7ProductOperatingMode mode = WindowsPhone7ProductOperatingModeConverter.MapVidAndPid(vidAndPid);

                            // Only these five modes count; Flash and any other mode return false.
                            if (mode == WindowsPhone7ProductOperatingMode.Normal || mode == WindowsPhone7ProductOperatingMode.QualcommUsbFileTransfer ||
                                mode == WindowsPhone7ProductOperatingMode.CmdDiagWithTime || mode == WindowsPhone7ProductOperatingMode.CmdDiagWithoutTime ||
                                mode == WindowsPhone7ProductOperatingMode.CmdStreamDebug)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Holds nothing to release; the start disposes it with the other services.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
