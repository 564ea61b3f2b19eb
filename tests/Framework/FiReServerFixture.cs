/*
 * Starts one package server for the test run and builds FiRe managers that point at a loopback
 * port, with a fixed test credential and a chosen proxy. The static fields initialise in text
 * order when the class is first used. The packages path comes first, then the port from Start,
 * which needs that path, then the shared manager, which needs the port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FiReServer;
using Nokia.TeltaLor.FiRe;
using Nokia.TeltaLor.Net;

namespace Nokia.TeltaLor.Tests.Framework
{
    /// <summary>
    /// The FiRe server stand-in, serving its shipped Packages folder on a free loopback port for
    /// the whole test run.
    /// </summary>
    internal static class FiReServerFixture
    {
        public static readonly string PackagesFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages");

        public static readonly int Port = Start();

        /// <summary>
        /// A FiRe manager of the server.
        /// </summary>
        public static readonly FiReManager FiReManager = CreateFiReManager(Port, Proxies.None);

        /// <summary>
        /// Binding to port 0 makes the system assign a free port, which is read and then released
        /// for the caller to bind again.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static FiReManager CreateFiReManager(int port, Proxy proxy)
        {
            FiReManager manager = new FiReManager();
            // Every manager gets the same channel layout and credential; only the port and proxy
            // vary, since FiReManagerTests needs an unused port plus a redirecting proxy.
            manager.SetConfiguration(new FiReManagerConfiguration(new FiReAccessChannel("Test", null, null, "http://127.0.0.1:" + port + "/teltalor/TeltaLor", null, null, false), new Credential("user", "secret"), proxy));
            return manager;
        }

        private static int Start()
        {
            int port = FreePort();
            // Serves PackagesFolderPath under /teltalor/TeltaLor/ on the chosen port; the server
            // object is not kept.
            new PackageServer(PackagesFolderPath, "http://127.0.0.1:" + port + "/teltalor/TeltaLor/").Start();
            return port;
        }
    }
}
