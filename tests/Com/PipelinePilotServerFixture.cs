using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Seltezo.Tests.Com
{
    /// <summary>
    /// Starts the workflow-server stand-in (bin/PipelinePilotServer.exe) on a free local port with a
    /// fresh copy of its data folder, and stops it when the tests are done.
    /// </summary>
    public class PipelinePilotServerFixture : IDisposable
    {
        private readonly Process process;
        public readonly string Url;
        public readonly string DataFolder;

        public PipelinePilotServerFixture()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(PipelinePilotServerFixture).Assembly.CodeBase).LocalPath);
            DataFolder = Path.Combine(Path.GetTempPath(), "ppserver-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(bin, "PipelinePilotServerData"), DataFolder);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(bin, "PipelinePilotServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Listening"))
            {
                throw new InvalidOperationException("The server did not start: " + line);
            }
            Url = "http://127.0.0.1:" + port;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(DataFolder, true);
        }
    }
}
