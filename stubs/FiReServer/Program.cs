// Stands in for the FiRe server: FiReServer.exe <packages folder> <url prefix>, until killed.
using System;
using System.Threading;

namespace FiReServer
{
    /// <summary>
    /// Serves the packages folder until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            new PackageServer(args[0], args[1]).Start();
            Console.WriteLine("Serving the packages of '{0}' at {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
