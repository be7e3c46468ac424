using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SpotfireHost;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using Xunit;

// The stand-ins keep one event queue: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Seltezo.Tests
{
    /// <summary>Starts the host stand-in with add-ins, as its command line does, on a small data file.</summary>
    public static class TestHost
    {
        public static Host Start(params Assembly[] addIns)
        {
            var host = new Host(new StringWriter());
            foreach (var addIn in addIns) host.Load(addIn);
            return host.Start();
        }

        public static string Output(this Host host) => host.Out.ToString();

        /// <summary>Writes a small comma separated file and opens it as the document.</summary>
        public static Host OpenData(this Host host, string csv = "Name,Value\nalpha,1\nbeta,2\ngamma,3\n")
        {
            var path = TempFile(".csv");
            File.WriteAllText(path, csv);
            host.Run("open " + path);
            return host;
        }

        public static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), "seltezo-" + Guid.NewGuid().ToString("N") + extension);

        public static object Property(this Host host, string name) =>
            host.Application.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, name, out var property) ? property.Value : null;

        /// <summary>What <paramref name="run"/> asks the desktop to open (through xdg-open, replaced by one that records its argument).</summary>
        public static string Opened(Action run)
        {
            var folder = Directory.CreateDirectory(TempFile("")).FullName;
            var record = Path.Combine(folder, "opened");
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + record + ".tmp && mv " + record + ".tmp " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try { run(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            for (var i = 0; i < 100 && !File.Exists(record); i++) System.Threading.Thread.Sleep(50);
            return File.ReadAllText(record).Trim();
        }

        public static Notification[] Errors(this Host host) =>
            host.Application.GetService<NotificationService>().Notifications.Where(n => n.Level == "error").ToArray();
    }
}
