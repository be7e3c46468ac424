// Part of the workflow-server stand-in (stubs/PipelinePilotServer): the example run of the 010_com client against it.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using com.evvitec.proxy;

namespace WorkflowServerStandIn
{
    /// <summary>
    /// The client example: runs each job of the 010_com library against the server at the given
    /// URL and prints what comes back.
    /// </summary>
    internal static class Example
    {
        internal static int Run(string url, string user, string password)
        {
            PipelinePilotServer server = new PipelinePilotServer(url, user, password);
            Console.WriteLine("Logged in as " + server.Session.User + ", session " + server.Session.SessionID);
            PipelinePilotServer again = new PipelinePilotServer(url, server.Session.SessionID);
            Console.WriteLine("Logged in again with the session ID as " + again.Session.User);
            PipelinePilotServerConfig config = again.ServerConfig;
            Console.WriteLine("Server " + config.ServerVersion + " at " + config.Root + "; runner " + config.EvviTecRunnerEndPoint + "; user folder " + server.UserDataFolderName);

            ComponentDatabase db = server.ComponentDatabase;
            Print(db.GetXmldbContentsRecursive("Protocols"), "");
            ComponentInfo info = db.GetComponentInfo("Change Case");
            foreach (ParameterInfo p in info.Parameters)
            {
                Console.WriteLine("  parameter " + p.Name + " (" + p.Type + ") = [" + string.Join(", ", p.Value) + "] legal [" + string.Join(", ", p.LegalValues) + "]");
            }

            RemoteFileManager files = server.RemoteFileManager;
            string folder = server.UserDataFolderName;
            FileInfo local = new FileInfo(Path.Combine(Path.GetTempPath(), "example-upload.txt"));
            File.WriteAllText(local.FullName, "line one\nline two\n");
            files.UploadFileForced(folder, local, true);
            FileInfo back = new FileInfo(local.FullName + ".back");
            files.DownloadFile(folder + "/" + local.Name, back);
            Console.WriteLine("Uploaded and downloaded back: " + File.ReadAllText(back.FullName).Replace("\n", "|"));
            Console.WriteLine("Files in " + folder + ": " + string.Join(", ", files.GetFolderContents(folder).Select(f => f.Name + " (" + f.Size + " bytes)")));
            Console.WriteLine("Exists: " + files.DoesFileExist(folder + "/" + local.Name));
            files.DeleteFile(folder + "/" + local.Name);
            Console.WriteLine("Exists after delete: " + files.DoesFileExist(folder + "/" + local.Name));
            Console.WriteLine("Shortcuts: " + string.Join(", ", files.getShortcuts().Select(s => s.Name + " -> " + s.Path)));
            local.Delete();
            back.Delete();

            Job job = server.CreateJob("Protocols/Text/Change Case");
            job.LaunchJob(new Hashtable { { "Text", new[] { "pipeline", "pilot" } } });
            while (job.GetStatus() == JobStatus.Running)
            {
                Thread.Sleep(100);
            }
            Console.WriteLine("Job " + job.GetJobId() + " " + job.Status + ": Text = " + string.Join(", ", (string[])job.GetResults()["Text"]));
            Job wait = server.CreateJob("Wait");
            wait.LaunchJob(new Hashtable { { "Seconds", new[] { "60" } } });
            server.StopJob(wait);
            Console.WriteLine("Wait job after stop: " + wait.GetStatus());
            foreach (Job j in server.AllJobs)
            {
                Console.WriteLine("  job " + j.GetJobId() + " " + j.ProtocolName + " " + j.Status);
            }
            server.ReleaseJob(wait);
            server.ReleaseJob(job);
            Console.WriteLine("Jobs after release: " + server.AllJobs.Length);

            Try("wrong password", () => new PipelinePilotServer(url, user, password + "x"));
            Try("missing file", () => files.DownloadFile(folder + "/no-such-file.txt", new FileInfo(Path.Combine(Path.GetTempPath(), "none.txt"))));
            Try("unknown protocol", () => server.CreateJob("No Such Protocol").LaunchJob(new Hashtable()));
            return 0;
        }

        private static void Print(XmldbItem item, string indent)
        {
            Console.WriteLine(indent + (item.IsFolder ? "[" + item.Name + "]" : item.FullPath));
            foreach (XmldbItem child in item.Children ?? new XmldbItem[0])
            {
                Print(child, indent + "  ");
            }
        }

        private static void Try(string what, Action action)
        {
            try
            {
                action();
                Console.WriteLine(what + ": no error");
            }
            catch (PipelinePilotException e)
            {
                Console.WriteLine(what + ": " + e.GetType().Name + ": " + e.Message + (e.InnerException != null ? " (" + e.InnerException.Message + ")" : ""));
            }
        }
    }
}
