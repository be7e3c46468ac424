// The host stand-in's command line: SpotfireHost [-v] -a AddIn.dll [-a ...] [-f commands.txt] ["command" ...]
// Commands (one per argument or per line of the file; # starts a comment line):
//   open FILE              open a saved document, or a tab/comma separated data file as a new document
//   save [FILE] | close    save the document (to FILE) | close it
//   props | get NAME | set NAME VALUE     list, read or write document properties
//   prefs | pref TYPE.NAME VALUE          list preferences by category | set one
//   tools | run "MENU TEXT" [key=value ...]   list the tools | execute one (prompts printed, form values given)
//   licenses               the licensed functions the add-ins declare
//   python CODE | python @FILE            run an IronPython script on the document
//   task NAME [PROP=VALUE ...] | job     add an automation task (title or type name) to the job | run the job
//   edit [N] | type TEXT | screenshot FILE   show task N's view | type into its editor (\n: Enter) | capture the screen
//   library [FOLDER]       set the folder that holds the library, list its items
//   window | tab NAME | select NAME|PATH   print the window a tool showed | show its tab | select a table row or tree node
//   click TEXT [ANSWER ...]  click its button; answers fill the dialogs that opens (NAME=VALUE sets a field, a word presses that button)
//   panel [TYPE]           show a registered panel on the active page (created by its factory) and its view in a window
//   call METHOD [ARG ...]  call the panel page's API by name (null: no value; @NAME: a callback object that prints its calls)
//   mark TABLE ROWS [MARKING] | highlight TABLE ROWS   mark or highlight rows (0,2 or 1-3; none)
//   confirm "MENU TEXT" ANSWER ...   run a tool, the answers filling the dialogs it opens
//   let NAME VALUE         set a property of the panel page's API (as window.external.NAME = VALUE)
//   visible true|false     show or hide the panel's view (as the user does)
//   server [URL]           the server the application is connected to (none: offline)
//   visuals | visual TITLE PATH ...   the pages with their panels and visuals | values on a visual (XAxis.Expression ...)
//   route METHOD [JSON] | modify METHOD [JSON]   call a route of the shown web panel's view, as its page would (events it pushes are printed)
//   behind "MENU TEXT" METHOD [ARG ...]   run a tool's step that comes after its licence check, on the tool's context
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;

namespace SpotfireHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host();
            var commands = new List<string>();
            var level = Level.Warn;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "-a") host.Load(Path.GetFullPath(args[++i]));
                else if (args[i] == "-f") commands.AddRange(File.ReadAllLines(args[++i]).Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")));
                else if (args[i] == "-v") level = Level.Debug;
                else commands.Add(args[i]);
            }
            ConfigureLogging(level);
            host.Start();
            var failed = 0;
            foreach (var command in commands)
            {
                try
                {
                    host.Run(command);
                }
                catch (Exception ex)
                {
                    failed++;
                    Console.WriteLine("command failed: " + (ex.InnerException ?? ex).GetType().Name + ": " + (ex.InnerException ?? ex).Message);
                }
            }
            return failed == 0 ? 0 : 1;
        }

        /// <summary>The add-ins log through log4net: their messages are printed with their level.</summary>
        public static void ConfigureLogging(Level level)
        {
            var appender = new ConsoleAppender { Layout = new PatternLayout("[log %level] %logger{1} - %message%newline") { IgnoresException = false }, Threshold = level };
            appender.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(LogManager.GetRepository(typeof(Program).Assembly), appender);
        }
    }
}
