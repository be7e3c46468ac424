using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using com.evvitec.proxy;
using Seltezo.DataFunctionCore;
using Seltezo.DataFunctionAutomationCore;
using Seltezo.DataFunctionForms;
using Seltezo.DataFunctionWeb;
using Seltezo.Tests.Com;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.Preferences;
using SpotfireHost;
using Xunit;

namespace Seltezo.Tests.DataFunctions
{
    /// <summary>Jobs 12-21: the web login (004), the automation login tasks (008) and the library window (006), against the workflow-server stand-in.</summary>
    public class DataFunctionTests : IClassFixture<PipelinePilotServerFixture>
    {
        private readonly PipelinePilotServerFixture server;

        public DataFunctionTests(PipelinePilotServerFixture server)
        {
            this.server = server;
        }

        private Host Start(Type addIn, string url = null)
        {
            var host = TestHost.Start(typeof(LoginModel).Assembly, addIn.Assembly);
            host.Run("pref DataFunctionConnectorPreference.ServerURL " + (url ?? server.Url));
            host.Run("library " + TestHost.TempFile(""));
            return host;
        }

        private static DataFunctionConnectorPreference.Data Preference(Host host) =>
            new DataFunctionConnectorPreference.Data(host.Application.GetService<PreferenceManager>().GetPreference<DataFunctionConnectorPreference>(), host.Application, true, null);

        private static LibraryManager Library(Host host) => host.Application.GetService<LibraryManager>();

        private string NewSession() => new PipelinePilotServer(server.Url, "demo", "demo123").Session.SessionID;

        [Fact]
        public void LoginToolStopsAtLicenceRefusal()
        {
            var host = Start(typeof(HTMLLoginDialog)).OpenData();
            host.Run("run \"Pipeline Pilot Data Function Login\" user=demo password=demo123");
            Assert.Empty(host.Prompts);
            Assert.Equal("License Expiration", Assert.Single(host.Errors()).Title);
            Assert.Null(Preference(host).SessionID);
        }

        [Fact]
        public void LoginPromptKeepsDialogOpenWithErrorThenLogsIn()
        {
            // Behind the licence check, as the tool goes on: its context and model, shown through the host.
            var host = Start(typeof(HTMLLoginDialog));
            var context = new ModelContext(new PipelineClient(), host.Application, Preference(host));
            var model = new LoginModel(context.PreferenceData);
            Assert.True(host.ShowToolPrompt(model, "user=", "user=demo", "password=wrong", "password=demo123", "savePassword=on"));
            model.Process(context);

            var output = host.Output();
            Assert.Contains("name=\"uri\" value=\"" + server.Url + "\"", output);
            Assert.Contains("validation failed, the dialog stays open: User name is empty please enter one.", output);
            Assert.Contains("validation failed, the dialog stays open: An error occurred while logging in with username. Invalid user name or password.", output);
            Assert.Contains("posted: user=demo, password=*******, savePassword=on", output);
            Assert.True(context.PipelineClient.Authenticated);
            var saved = Preference(host);
            Assert.Equal(context.PipelineClient.SessionID, saved.SessionID);
            Assert.Equal(new object[] { "demo", "demo123", true }, new object[] { saved.Username, saved.Password, saved.SavePassword });
        }

        [Theory]
        [InlineData("UserName=", "False - User name is empty please enter one.")]
        [InlineData("UserName=demo Password=wrong", "False - An error occurred while logging in with username. Invalid user name or password.")]
        [InlineData("UserName=demo Password=demo123", "True")]
        public void UserLoginTaskGivesStatus(string properties, string status)
        {
            var host = Start(typeof(UserLoginTask));
            host.Run("task \"Pipeline Pilot User Login\" " + properties);
            host.Run("job");
            Assert.Contains("task 1 Pipeline Pilot User Login: " + status + Environment.NewLine, host.Output());
            Assert.Equal(status == "True", Preference(host).SessionID != null);
        }

        [Theory]
        [InlineData("", "False - Session ID is empty please enter one.")]
        [InlineData("nope", "False - Unable to log in with session ID.")]
        [InlineData(null, "True")]
        public void SessionLoginTaskGivesStatus(string sessionId, string status)
        {
            var host = Start(typeof(SessionLoginTask));
            sessionId = sessionId ?? NewSession();
            host.Run("task \"Pipeline Pilot Session Login\" SessionID=" + sessionId);
            host.Run("job");
            Assert.Contains("task 1 Pipeline Pilot Session Login: " + status + Environment.NewLine, host.Output());
            Assert.Equal(status == "True" ? sessionId : null, Preference(host).SessionID);
        }

        [Fact]
        public void LoginFailsWhenServerIsDown()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var host = Start(typeof(UserLoginTask), url);
            host.Run("task \"Pipeline Pilot User Login\" UserName=demo Password=demo123");
            host.Run("job");
            Assert.Contains("task 1 Pipeline Pilot User Login: False - An error occurred while ", host.Output());
            var client = new PipelineClient();
            Assert.NotNull(client.Login(url, "demo", "demo123"));
            Assert.False(client.Authenticated);
        }

        /// <summary>Starts the forms add-in with these data functions in the library (and a saved session when logged in), opens the window, runs the commands (or actions), then closes it.</summary>
        private Host WithWindow(bool loggedIn, string[] items, params object[] commands)
        {
            var host = Start(typeof(LibraryView));
            if (loggedIn) Preference(host).SessionID = NewSession();
            foreach (var item in items)
            {
                var parts = item.Split('|');
                Library(host).Save(parts[0], LibraryItemType.DataFunction, parts[1], parts[2]);
            }
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                host.Run("run \"Pipeline Pilot Data Functions\"");
                host.Run("window");
                foreach (var command in commands)
                {
                    if (command is Action<Host> action) action(host);
                    else host.Run((string)command);
                }
            }
            finally
            {
                host.Window?.Dispose();
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return host;
        }

        private static readonly string[] Sum = { "/Data Functions/My Sum|Protocols/Math/Sum|Protocols/Math/Sum" };

        [Fact]
        public void WindowListsDataFunctionsInTableAndTreesAndLogsInWithSavedSession()
        {
            var output = WithWindow(true, new[] { Sum[0], "/Data Functions/Text/Upper|Text/Upper case|Protocols/Text/Change Case" }).Output();
            Assert.Contains("My Sum | Protocols/Math/Sum | ", output);
            Assert.Contains("Upper | Protocols/Text/Change Case | ", output);
            Assert.Contains("Upper [Text/Upper case (", output);
            Assert.Contains("Upper case [Upper (", output);
            Assert.Contains("status: 100% | Connected to Pipeline Pilot", output);
        }

        [Fact]
        public void RegistersNewDataFunctionForPickedProtocol()
        {
            var host = WithWindow(true, new string[0], "click \"Register new\" protocolTreeView=Protocols/Math OK \"protocolTreeView=Protocols/Text/Change Case\" OK nameTextBox=Shout OK");
            var item = Assert.Single(Library(host).Search("type:DataFunction"));
            Assert.Equal(new[] { "/Data Functions/Shout", "Protocols/Text/Change Case", "Protocols/Text/Change Case" }, new[] { item.Path, item.Description, item.Content });
            Assert.Contains("* Shout | Protocols/Text/Change Case", host.Output());
        }

        [Fact]
        public void EditsSelectedDataFunction()
        {
            var host = WithWindow(true, Sum, "tab \"Spotfire Library View\"", "select \"Data Functions/My Sum\"", "click Edit \"nameTextBox=Sum of two\" \"folderTextBox=/Math\" OK");
            var item = Assert.Single(Library(host).Search("*"));
            Assert.Equal(new[] { "/Math/Sum of two", "Protocols/Math/Sum" }, new[] { item.Path, item.Content });
        }

        [Fact]
        public void DeletesSelectedDataFunction()
        {
            var host = WithWindow(false, new[] { Sum[0], "/Data Functions/Other|Protocols/Utilities/Wait|Protocols/Utilities/Wait" }, "select Other", "click Delete");
            Assert.Equal("/Data Functions/My Sum", Assert.Single(Library(host).Search("*")).Path);
        }

        [Fact]
        public void LogsInAndOut()
        {
            var host = WithWindow(false, new string[0], "click Login userTextBox=demo passwordTextBox=wrong OK passwordTextBox=demo123 OK", "click Logout");
            var output = host.Output();
            Assert.Contains("buttons: Register new (disabled), Edit, Help, Delete", output);
            Assert.Contains("errorLabel: An error occurred while logging in with username. Invalid user name or password.", output);
            Assert.Contains("buttons: Register new, Edit, Help, Delete\n  status: 100% | Connected to Pipeline Pilot".Replace("\n", Environment.NewLine), output);
            Assert.EndsWith("status: 100% | Not connected to Pipeline Pilot | Close" + Environment.NewLine, output);
            Assert.Null(Preference(host).SessionID);
        }

        [Fact]
        public void HelpOpensTheTutorialShippedBesideAssembly()
        {
            var opened = TestHost.Opened(() => WithWindow(false, new string[0], "click Help"));
            Assert.StartsWith("file:", opened);
            Assert.EndsWith("/Help/Tutorial.htm", opened);
            Assert.Contains("<title>Seltezo Pipeline Pilot Data Functions - Tutorial</title>", File.ReadAllText(opened.Substring("file:".Length)));
        }

        [Fact]
        public void CloseClosesWindow()
        {
            Assert.Contains("window closed: Seltezo Pipeline Pilot Data Functions", WithWindow(false, Sum, "click Close").Output());
        }

        [Theory]
        [InlineData("")]
        [InlineData("/")]
        public void EmptyOrSlashOnlyPathShowsTitleAtPipelineTreeTop(string description)
        {
            var output = WithWindow(true, new[] { "/Data Functions/Odd|" + description + "|Protocols/Math/Sum" }).Output();
            Assert.Contains("Odd | Protocols/Math/Sum | ", output);
            Assert.Contains("tab \"Pipeline Pilot View\"" + Environment.NewLine + "      Odd [Odd (", output);
            Assert.Contains("status: 100% | Connected to Pipeline Pilot", output);
        }

        [Fact]
        public void DeletingMissingItemShowsMessageAndReloads()
        {
            Action<Host> removeBehindWindow = h => Library(h).Delete(Assert.Single(Library(h).Search("*")));
            var output = WithWindow(false, Sum, "select \"My Sum\"", removeBehindWindow, "click Delete OK").Output();
            var after = output.Substring(output.LastIndexOf("clicked: Delete"));
            Assert.Contains(": The library item /Data Functions/My Sum does not exist.", after);
            Assert.Contains("Library" + Environment.NewLine + "  tab \"Spotfire Library View\"", after);
        }

        [Fact]
        public void DeletingWhileTheReloadRunsReloadsOnceItCompletes()
        {
            Action<Host> clickDelete = h => ((Button)h.Window.Controls.Find("deleteButton", true)[0]).PerformClick();
            var host = WithWindow(false, new[] { Sum[0], "/Data Functions/Other|Protocols/Utilities/Wait|Protocols/Utilities/Wait" },
                "select Other", clickDelete, "select \"My Sum\"", clickDelete, "window");
            Assert.Empty(Library(host).Search("*"));
            var shown = host.Output().Substring(host.Output().LastIndexOf("window \"Seltezo"));
            Assert.Contains("Library" + Environment.NewLine + "  tab \"Spotfire Library View\"" + Environment.NewLine + "  tab \"Pipeline Pilot View\"" + Environment.NewLine, shown);
        }
    }
}
