// Stands in for the FiRe server: the package listings and files, read from a folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FiReServer
{
    /// <summary>
    /// Answers {prefix}packages?productType=..&amp;productCode=.. and {prefix}files/{package}/{file}.
    /// Each package is a sub-folder named after it, holding one .vpl file and its files.
    /// </summary>
    public sealed class PackageServer
    {
        private readonly string packagesFolderPath;

        private readonly string prefixPath;

        private readonly HttpListener listener = new HttpListener();

        public PackageServer(string packagesFolderPath, string prefix)
        {
            this.packagesFolderPath = packagesFolderPath;
            this.prefixPath = new Uri(prefix).AbsolutePath;
            this.listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            this.listener.Start();
            new Thread(this.Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = this.listener.GetContext();
                    ThreadPool.QueueUserWorkItem(state => this.Answer(context));
                }
            }
            catch (Exception)
            {
                // Stop closes the listener.
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                using (HttpListenerResponse response = context.Response)
                {
                    // Each answer closes its connection, so no client reuses one the server drops.
                    response.KeepAlive = false;
                    string[] path = context.Request.Url.AbsolutePath.Substring(this.prefixPath.Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
                    // GetFileName keeps a request inside the packages folder.
                    string filePath = path.Length == 3 && path[0] == "files" ? Path.Combine(this.packagesFolderPath, Path.GetFileName(path[1]), Path.GetFileName(path[2])) : null;
                    Console.WriteLine("{0} {1}", context.Request.HttpMethod, context.Request.Url);
                    if (path.Length == 1 && path[0] == "packages")
                    {
                        byte[] listing = Encoding.UTF8.GetBytes(this.List(context.Request.QueryString["productType"], context.Request.QueryString["productCode"]).ToString());
                        response.ContentLength64 = listing.Length;
                        response.OutputStream.Write(listing, 0, listing.Length);
                    }
                    else if (filePath != null && File.Exists(filePath))
                    {
                        using (FileStream file = File.OpenRead(filePath))
                        {
                            response.ContentLength64 = file.Length;
                            file.CopyTo(response.OutputStream);
                        }
                    }
                    else
                    {
                        response.StatusCode = 404;
                    }
                }
            }
            catch (Exception exception)
            {
                // A client that goes away mid-answer ends only its own answer.
                Console.WriteLine(exception.Message);
            }
        }

        private XElement List(string productType, string productCode)
        {
            return new XElement(
                "packages",
                from vplPath in Directory.GetFiles(this.packagesFolderPath, "*.vpl", SearchOption.AllDirectories)
                let package = XElement.Load(vplPath)
                where (string)package.Attribute("productType") == productType && (string)package.Attribute("productCode") == productCode
                select new XElement(
                    "package",
                    package.Attributes(),
                    Directory.GetFiles(Path.GetDirectoryName(vplPath)).Select(file => new XElement("file", new XAttribute("name", Path.GetFileName(file))))));
        }
    }
}
