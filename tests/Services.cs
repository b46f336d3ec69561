using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the services stand-in (stubs/KtvServices, built beside the tests) on a free port of
    /// this machine and points http_proxy at it, as the README's start command does.
    /// </summary>
    public sealed class Services : IDisposable
    {
        private readonly Process _process;

        public string Proxy { get; private set; }

        public Services()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string configuration = new DirectoryInfo(bin).Parent.Name;
            string root = bin;
            while (!File.Exists(Path.Combine(root, "KTV.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string dll = Path.Combine(root, "stubs", "KtvServices", "bin", configuration, "net10.0", "KtvServices.dll");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _process = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" --urls http://127.0.0.1:{1}", dll, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            _process.OutputDataReceived += delegate { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            Proxy = "http://127.0.0.1:" + port;
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (i < 300) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("http_proxy", Proxy);
            // This process read http_proxy once, when an earlier fixture's services ran.
            WebRequest.DefaultWebProxy = new WebProxy(Proxy);
        }

        /// <summary>
        /// The services' bookings, song books and room queues, as JSON.
        /// </summary>
        public string State()
        {
            using (var client = new WebClient { Proxy = null, Encoding = System.Text.Encoding.UTF8 })
                return client.DownloadString(Proxy + "/_state");
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }
}
