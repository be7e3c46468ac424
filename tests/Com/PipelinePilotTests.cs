using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using com.evvitec.proxy;
using Xunit;

namespace Seltezo.Tests.Com
{
    /// <summary>
    /// The 010_com client library's jobs (login, catalogue, files, jobs) and its error paths,
    /// against the workflow-server stand-in.
    /// </summary>
    public class PipelinePilotTests : IClassFixture<PipelinePilotServerFixture>
    {
        private readonly PipelinePilotServerFixture fixture;

        public PipelinePilotTests(PipelinePilotServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private PipelinePilotServer Login()
        {
            return new PipelinePilotServer(fixture.Url, "demo", "demo123");
        }

        [Fact]
        public void LogsInWithPasswordAndSessionIdAndReadsConfig()
        {
            PipelinePilotServer server = Login();
            string sessionId = server.Session.SessionID;
            Assert.False(string.IsNullOrEmpty(sessionId));

            PipelinePilotServer again = new PipelinePilotServer(fixture.Url, sessionId);
            Assert.Equal("demo", again.Session.User);
            Assert.Equal(sessionId, again.Session.SessionID);
            Assert.Equal(fixture.Url, again.ServerConfig.Root);
            Assert.Equal(fixture.Url + "/evvitec/runner", again.ServerConfig.EvviTecRunnerEndPoint);
            Assert.Equal("/users/demo", again.UserDataFolderName);
            Assert.Equal("21.2.0.1", PipelinePilotServer.GetServerConfigFromNamedServer(fixture.Url).ServerVersion);
        }

        [Fact]
        public void BrowsesCatalogueReadsParametersAndEditsFolders()
        {
            ComponentDatabase db = Login().ComponentDatabase;
            XmldbItem tree = db.GetXmldbContentsRecursive("/Protocols/");
            Assert.Equal(new[] { "Protocols/Math", "Protocols/Text", "Protocols/Utilities" }, tree.Children.Select(c => c.FullPath));
            Assert.Equal("Protocols/Text/Change Case", tree.Children[1].Children.Single().FullPath);
            Assert.Equal(new[] { "Protocols/Math/Sum" }, db.GetProtocolNamesInFolder("Protocols/Math"));
            Assert.Equal("Protocols/Utilities/Wait", db.FindComponentPath("Wait"));

            ComponentInfo info = db.GetComponentInfo("Change Case");
            Assert.Equal(new[] { "Text", "Mode", "Options" }, info.Parameters.Select(p => p.Name));
            Assert.Equal(new[] { "Upper", "Lower" }, info.Parameters[1].LegalValues);
            Assert.Equal(new[] { "Mode" }, db.GetComponentInfoWithGroups("Change Case").GetParameter("Options").Members);

            db.CreateFolder("Protocols/Scratch");
            db.MoveComponent("Protocols/Math/Sum", "Protocols/Scratch");
            db.MoveFolder("Protocols/Scratch", "Protocols/Moved");
            Assert.Equal(new[] { "Protocols/Moved/Sum" }, db.GetComponentNamesInFolder("Protocols/Moved"));
            db.MoveComponent("Protocols/Moved/Sum", "Protocols/Math");
            db.DeleteFolder("Protocols/Moved");
            Assert.Equal(new[] { "Protocols/Math", "Protocols/Text", "Protocols/Utilities" }, db.GetFolderNamesInFolder("Protocols"));
        }

        [Fact]
        public void UploadsListsDownloadsAndDeletesFiles()
        {
            // Logged in the way the legacy adapter does: a session object with endpoint and session ID.
            PipelinePilotSession session = new PipelinePilotSession { ServerEndpoint = fixture.Url };
            session.SessionID = Login().Session.SessionID;
            RemoteFileManager files = new PipelinePilotServer(session).RemoteFileManager;
            string folder = files.EvviTecUsersRoot + "/" + session.User + "/";

            byte[] content = Enumerable.Range(0, 1500000).Select(i => (byte)(i * 7)).ToArray();
            FileInfo local = new FileInfo(Path.Combine(fixture.DataFolder, "upload.bin"));
            File.WriteAllBytes(local.FullName, content);
            files.UploadFileForced(folder, local, true);
            FileData listed = files.GetFolderContents("/users/demo").Single();
            Assert.Equal("upload.bin", listed.Name);
            Assert.Equal("1500000", listed.Size);
            Assert.True(files.DoesFileExist("/users/demo/upload.bin"));

            FileInfo back = new FileInfo(local.FullName + ".back");
            files.DownloadFile("/users/demo/upload.bin", back);
            Assert.Equal(content, File.ReadAllBytes(back.FullName));

            files.DeleteFile("/users/demo/upload.bin");
            Assert.False(files.DoesFileExist("/users/demo/upload.bin"));
            Assert.Equal("/users/demo", files.getShortcutForName("home").Path);
            Assert.Equal("Public", files.getShortcutForName("shared").Name);
        }

        [Fact]
        public void LaunchesJobsReadsResultsStopsReleasesAndListsThem()
        {
            PipelinePilotServer server = Login();
            Job job = server.CreateJob("Protocols/Text/Change Case");
            job.LaunchJob(new Hashtable { { "Text", new[] { "Pipeline", "Pilot" } }, { "Mode", new[] { "Lower" } } });
            while (job.GetStatus() == JobStatus.Running)
            {
                Thread.Sleep(50);
            }
            Assert.Equal(JobStatus.Finished, job.Status);
            Assert.Equal(new[] { "pipeline", "pilot" }, (string[])job.GetResults()["Text"]);
            Assert.Equal(new[] { 2 }, job.GetStatistics().NumOutsTrue);
            Assert.Equal(new[] { "Lower" }, job.GetComponentInfo().Parameters.Single(p => p.Name == "Mode").Value);

            Job sum = server.CreateJob("Sum");
            Assert.Equal(new[] { "6.5" }, (string[])sum.LaunchBlockingJob(new Hashtable { { "Numbers", new[] { "1", "2", "3.5" } } }, 5000)["Sum"]);
            Job bad = server.CreateJob("Sum");
            bad.LaunchBlockingJob(new Hashtable { { "Numbers", new[] { "1", "x" } } }, 5000);
            Assert.Equal(JobStatus.Error, bad.Status);
            Assert.Equal(new[] { "Not a number: x" }, bad.GetErrors());

            Job wait = server.CreateJob("Wait");
            wait.LaunchJob(new Hashtable { { "Seconds", new[] { "60" } } });
            Assert.Equal(JobStatus.Running, wait.GetStatus());
            server.StopJob(wait);
            Assert.Equal(JobStatus.Stopped, wait.GetStatus());

            Job listed = server.AllJobs.Single(j => j.GetJobId() == wait.GetJobId());
            Assert.Equal("Protocols/Utilities/Wait", listed.ProtocolName);
            Assert.Equal(JobStatus.Stopped, listed.Status);
            server.ReleaseJob(wait);
            Assert.DoesNotContain(server.AllJobs, j => j.GetJobId() == wait.GetJobId());
            Assert.Contains(server.AllJobs, j => j.GetJobId() == job.GetJobId());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            PipelinePilotException e = Assert.Throws<PipelinePilotException>(() => new PipelinePilotServer(fixture.Url, "demo", "wrong"));
            Assert.Equal("Invalid user name or password.", e.InnerException.Message);
        }

        [Fact]
        public void UnknownSessionIdIsRefused()
        {
            PipelinePilotException e = Assert.Throws<PipelinePilotException>(() => new PipelinePilotServer(fixture.Url, "0123456789abcdef"));
            Assert.Equal("Unable to log in with session ID.", e.Message);
        }

        [Fact]
        public void MissingFileIsReported()
        {
            RemoteFileManager files = Login().RemoteFileManager;
            FileInfo target = new FileInfo(Path.Combine(fixture.DataFolder, "missing.txt"));
            PipelinePilotException e = Assert.Throws<PipelinePilotException>(() => files.DownloadFile("/public/missing.txt", target));
            Assert.Equal("File not found: /public/missing.txt", e.InnerException.Message);
        }

        [Fact]
        public void ServerFaultOnUnknownProtocolIsReported()
        {
            Job job = Login().CreateJob("Protocols/No Such Protocol");
            PipelinePilotException e = Assert.Throws<PipelinePilotException>(() => job.LaunchJob(new Hashtable()));
            Assert.Equal("Protocol not found: Protocols/No Such Protocol", e.InnerException.Message);
        }
    }
}
