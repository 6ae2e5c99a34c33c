/*
 * Runs Server.dll from the test output as a dotnet child process and gives its URL to the classes
 * of the "server" collection. xUnit shares one instance per collection and disposes it at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Jaldara.Tests
{
    /// <summary>
    /// Starts stubs/Server on a free port of this machine for the tests of one collection.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process process;

        public StandInServer()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // child can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = Path.Combine(AppContext.BaseDirectory, "Server.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" {port}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            string line;
            // Waits for a line containing "listening". If the output ends first, line is null and
            // the constructor throws.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            if (line == null)
                throw new InvalidOperationException("the server stand-in did not start");
            Url = "http://127.0.0.1:" + port;
        }

        public string Url { get; }

        public void Dispose()
        {
            // Kill(true) ends the child together with any processes it started.
            process.Kill(true);
            process.Dispose();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StandInServer>
    {
    }
}
