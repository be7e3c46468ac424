/*
 * Stand-in for the workflow server that the 010_com client library talks to; the real server
 * cannot be had here. It answers, in the SOAP RPC/encoded form that the generated
 * proxies of 010_com send and read, the operations that the library's wrappers call, on
 * http://127.0.0.1:PORT/evvitec/{locator,xmldb,file,runner}:
 *   users and passwords come from users.txt (user:password lines) in the data folder,
 *   the protocol catalogue is the folder tree catalogue/ (folders, and one XML file a protocol
 *   with its parameters and the operation it runs),
 *   files live under files/ (server paths such as /users/demo/a.txt), shortcuts from shortcuts.txt,
 *   jobs run on a thread to completion on their parameter values (case, sum, wait).
 * Job states on the wire: 0 queued, 1 running, 2 finished, 3 failed, 4 stopped.
 * Usage: PipelinePilotServer.exe PORT [DATAFOLDER]   (the data folder defaults to the one beside
 * the exe), or PipelinePilotServer.exe example URL USER PASSWORD to run the client example.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace WorkflowServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 4 && args[0] == "example") return Example.Run(args[1], args[2], args[3]);
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PipelinePilotServer.exe PORT [DATAFOLDER] | example URL USER PASSWORD");
                return 2;
            }
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PipelinePilotServerData");
            Server server = new Server(Path.GetFullPath(data));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/ with data in " + data);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => server.Handle(context));
            }
        }
    }

    /// <summary>A SOAP fault sent back with its message.</summary>
    internal class Fault : Exception
    {
        public Fault(string message) : base(message) { }
    }

    /// <summary>A complex value on the wire: its type name and its fields as name, value pairs.</summary>
    internal class Struct
    {
        public string Type;
        public object[] Fields;
        public Struct(string type, params object[] fields) { Type = type; Fields = fields; }
    }

    /// <summary>An array of complex values of one type.</summary>
    internal class StructArray
    {
        public string Type;
        public Struct[] Items;
        public StructArray(string type, IEnumerable<Struct> items) { Type = type; Items = items.ToArray(); }
    }

    /// <summary>An enumeration value on the wire.</summary>
    internal class EnumValue
    {
        public string Type, Value;
        public EnumValue(string type, string value) { Type = type; Value = value; }
    }

    /// <summary>One request: the operation element of the body and its arguments (inline or by href).</summary>
    internal class Call
    {
        private const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private readonly XElement body, method;
        public readonly string Op;
        /// <summary>The URL this server was reached by, which the settings point back to.</summary>
        public string Root;

        public Call(XDocument doc)
        {
            body = doc.Root.Elements().First(e => e.Name.LocalName == "Body");
            method = body.Elements().First();
            Op = method.Name.LocalName;
        }

        private XElement Deref(XElement e)
        {
            string href = e == null ? null : (string)e.Attribute("href");
            if (href != null && href.StartsWith("#"))
            {
                e = body.Descendants().First(x => (string)x.Attribute("id") == href.Substring(1));
            }
            return e == null || (string)e.Attribute(XName.Get("nil", Xsi)) == "true" || (string)e.Attribute(XName.Get("nil", Xsi)) == "1" ? null : e;
        }

        private XElement Arg(XElement parent, string name)
        {
            return Deref(parent.Elements().FirstOrDefault(e => e.Name.LocalName == name));
        }

        public string Str(string name)
        {
            XElement e = Arg(method, name);
            return e == null ? null : e.Value;
        }

        public int Int(string name)
        {
            return int.Parse(Str(name) ?? "0", CultureInfo.InvariantCulture);
        }

        public bool Bool(string name)
        {
            string s = Str(name);
            return s == "true" || s == "1";
        }

        public byte[] Bytes(string name)
        {
            return Convert.FromBase64String(Str(name) ?? "");
        }

        private string[] Strings(XElement array)
        {
            return array == null ? new string[0] : array.Elements().Select(Deref).Select(e => e == null ? null : e.Value).ToArray();
        }

        /// <summary>An array of NameValuePair as name to values, in order.</summary>
        public List<KeyValuePair<string, string[]>> Pairs(string name)
        {
            XElement array = Arg(method, name);
            List<KeyValuePair<string, string[]>> pairs = new List<KeyValuePair<string, string[]>>();
            if (array != null)
            {
                foreach (XElement item in array.Elements().Select(Deref).Where(e => e != null))
                {
                    XElement n = Arg(item, "name");
                    pairs.Add(new KeyValuePair<string, string[]>(n == null ? null : n.Value, Strings(Arg(item, "values"))));
                }
            }
            return pairs;
        }
    }

    /// <summary>A protocol parameter as the catalogue file describes it.</summary>
    internal class Param
    {
        public string Name, Type, Help;
        public string[] Values, Legal, Members;
        public bool Required, Multiple, Implementation;

        public Param(XElement e)
        {
            Name = (string)e.Attribute("name");
            Type = (string)e.Attribute("type") ?? "String";
            Help = (string)e.Attribute("help") ?? "";
            Values = e.Elements("value").Select(v => v.Value).ToArray();
            Legal = e.Elements("legal").Select(v => v.Value).ToArray();
            string members = (string)e.Attribute("members");
            Members = members == null ? new string[0] : members.Split(',');
            Required = (string)e.Attribute("required") == "true";
            Multiple = (string)e.Attribute("multiple") == "true";
            Implementation = (string)e.Attribute("implementation") == "true";
        }
    }

    /// <summary>A protocol of the catalogue: its full path, operation and parameters.</summary>
    internal class Protocol
    {
        public string Path, Operation;
        public List<Param> Params;

        public Protocol(string path, string file)
        {
            XElement root = XDocument.Load(file).Root;
            Path = path;
            Operation = (string)root.Attribute("operation");
            Params = root.Elements("parameter").Select(e => new Param(e)).ToList();
        }
    }

    /// <summary>A job: the protocol it runs, its values, state, results and errors.</summary>
    internal class RunningJob
    {
        public string Id, User, Protocol;
        public List<KeyValuePair<string, string[]>> Values = new List<KeyValuePair<string, string[]>>();
        public volatile int State;
        public DateTime Start = DateTime.Now;
        public DateTime? End;
        public List<KeyValuePair<string, string[]>> Results = new List<KeyValuePair<string, string[]>>();
        public List<string> Errors = new List<string>();
        public volatile bool StopRequested;
        public ManualResetEvent Done = new ManualResetEvent(false);

        public string[] Value(string name)
        {
            return Values.Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault() ?? new string[0];
        }
    }

    internal class Server
    {
        private const string Version = "21.2.0.1";
        private const string SoapNs = "http://evvitec.com/soap";
        private readonly string dataFolder, catalogue, files;
        private readonly object gate = new object();
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        private readonly Dictionary<string, RunningJob> jobs = new Dictionary<string, RunningJob>();
        private readonly Dictionary<string, Dictionary<string, Func<Call, object[]>>> services;

        public Server(string dataFolder)
        {
            this.dataFolder = dataFolder;
            catalogue = Path.Combine(dataFolder, "catalogue");
            files = Path.Combine(dataFolder, "files");
            Directory.CreateDirectory(files);
            services = new Dictionary<string, Dictionary<string, Func<Call, object[]>>>
            {
                { "locator", LocatorOperations() },
                { "xmldb", XmldbOperations() },
                { "file", FileOperations() },
                { "runner", RunnerOperations() },
            };
            foreach (var service in services.Values)
            {
                string methods = string.Join(";", service.Keys.Concat(new[] { "ListMethods" }));
                service["ListMethods"] = c => new object[] { "methods", methods };
            }
        }

        public void Handle(HttpListenerContext context)
        {
            string op = "Unknown", reply;
            try
            {
                Call call = new Call(XDocument.Load(context.Request.InputStream));
                op = call.Op;
                string service = context.Request.Url.AbsolutePath.TrimEnd('/');
                service = service.Substring(service.LastIndexOf('/') + 1);
                Dictionary<string, Func<Call, object[]>> operations;
                Func<Call, object[]> operation;
                if (!services.TryGetValue(service, out operations) || !operations.TryGetValue(op, out operation)) throw new Fault("Unknown operation " + op + " on " + context.Request.Url.AbsolutePath);
                call.Root = "http://" + context.Request.Url.Authority;
                reply = Envelope(op, operation(call), null);
                context.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                reply = Envelope(op, null, e is Fault || e is IOException || e is XmlException ? e.Message : e.ToString());
                context.Response.StatusCode = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // ---- envelopes -------------------------------------------------------------------------

        private static string Envelope(string op, object[] parts, string fault)
        {
            const string Env = "http://schemas.xmlsoap.org/soap/envelope/", Enc = "http://schemas.xmlsoap.org/soap/encoding/";
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { Encoding = Encoding.UTF8 }))
            {
                w.WriteStartElement("SOAP-ENV", "Envelope", Env);
                w.WriteAttributeString("xmlns", "SOAP-ENC", null, Enc);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteAttributeString("xmlns", "ns", null, SoapNs);
                w.WriteStartElement("SOAP-ENV", "Body", Env);
                if (fault != null)
                {
                    w.WriteStartElement("SOAP-ENV", "Fault", Env);
                    w.WriteElementString("faultcode", "SOAP-ENV:Server");
                    w.WriteElementString("faultstring", fault);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteAttributeString("SOAP-ENV", "encodingStyle", Env, Enc);
                    w.WriteStartElement("ns", op + "Response", SoapNs);
                    for (int i = 0; i < parts.Length; i += 2)
                    {
                        Write(w, (string)parts[i], parts[i + 1]);
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static void Write(XmlWriter w, string name, object value)
        {
            w.WriteStartElement(name);
            if (value == null)
            {
                w.WriteAttributeString("xsi", "nil", null, "true");
            }
            else if (value is string || value is bool || value is int || value is byte[])
            {
                string type = value is string ? "xsd:string" : value is bool ? "xsd:boolean" : value is int ? "xsd:int" : "xsd:base64Binary";
                w.WriteAttributeString("xsi", "type", null, type);
                w.WriteString(value is bool ? ((bool)value ? "true" : "false") : value is byte[] ? Convert.ToBase64String((byte[])value)
                    : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is EnumValue)
            {
                w.WriteAttributeString("xsi", "type", null, "ns:" + ((EnumValue)value).Type);
                w.WriteString(((EnumValue)value).Value);
            }
            else if (value is Struct)
            {
                Struct s = (Struct)value;
                w.WriteAttributeString("xsi", "type", null, "ns:" + s.Type);
                for (int i = 0; i < s.Fields.Length; i += 2)
                {
                    Write(w, (string)s.Fields[i], s.Fields[i + 1]);
                }
            }
            else
            {
                string type = value is string[] ? "xsd:string" : value is int[] ? "xsd:int" : "ns:" + ((StructArray)value).Type;
                object[] items = value is string[] ? (object[])value : value is int[] ? ((int[])value).Cast<object>().ToArray() : ((StructArray)value).Items;
                w.WriteAttributeString("xsi", "type", null, "SOAP-ENC:Array");
                w.WriteAttributeString("SOAP-ENC", "arrayType", null, type + "[" + items.Length + "]");
                foreach (object item in items) Write(w, "item", item);
            }
            w.WriteEndElement();
        }

        private static Struct Pair(string name, params string[] values)
        {
            return new Struct("NameValuePair", "name", name, "values", values);
        }

        // ---- sessions and settings -------------------------------------------------------------

        private string User(string sessionID)
        {
            lock (gate)
            {
                string user;
                if (sessionID == null || !sessions.TryGetValue(sessionID, out user)) throw new Fault("Invalid session ID.");
                return user;
            }
        }

        private static Dictionary<string, string> Settings(string root)
        {
            return new Dictionary<string, string>
            {
                { "ROOT", root },
                { "SERVERVERSION", Version },
                { "SERVEROS", Environment.OSVersion.Platform.ToString() },
                { "LOCALROOT", "/public" },
                { "USERDIRECTORY", "/users" },
                { "JOBSDIRECTORY", "/jobs" },
                { "FILEENDPOINT", root + "/evvitec/file" },
                { "XMLDBENDPOINT", root + "/evvitec/xmldb" },
                { "RUNNERENDPOINT", root + "/evvitec/runner" },
                // No transfer endpoints: files go through the file service in chunks.
                { "UPLOADENDPOINT", "" },
                { "DOWNLOADENDPOINT", "" },
            };
        }

        /// <summary>Versions compare number by number; the same major version is compatible.</summary>
        private static Struct ServerInfo(string clientVersion)
        {
            int[] client = (clientVersion ?? "0").Split('.').Select(s => int.TryParse(s, out int n) ? n : 0).ToArray();
            int[] server = Version.Split('.').Select(int.Parse).ToArray();
            int cmp = 0;
            for (int i = 0; i < Math.Max(client.Length, server.Length) && cmp == 0; i++)
            {
                cmp = (i < client.Length ? client[i] : 0).CompareTo(i < server.Length ? server[i] : 0);
            }
            return new Struct("ServerInfo", "serverVersion", Version,
                "clientCompatibleEnum", new EnumValue("VersionCompatibility", client[0] == server[0] ? "CompatibilityTrue" : "CompatibilityFalse"),
                "versionComparisonEnum", new EnumValue("VersionComparison", cmp < 0 ? "ClientIsOlderThanServer" : cmp == 0 ? "ClientIsSameAsServer" : "ClientIsNewerThanServer"));
        }

        private Dictionary<string, Func<Call, object[]>> LocatorOperations()
        {
            return new Dictionary<string, Func<Call, object[]>>
            {
                { "CheckClientTypeCompatibility", c => new object[] { "return", ServerInfo(c.Str("clientVersion")) } },
                { "CheckPipelinePilotClientVersion", c => new object[] { "return", ServerInfo(c.Str("clientVersion")) } },
                { "Login", c =>
                    {
                        string name = c.Str("name"), password = c.Str("password");
                        bool known = File.ReadAllLines(Path.Combine(dataFolder, "users.txt"))
                            .Where(l => !l.StartsWith("#") && l.Contains(":"))
                            .Any(l => l.Substring(0, l.IndexOf(':')) == name && l.Substring(l.IndexOf(':') + 1) == password);
                        if (!known) throw new Fault("Invalid user name or password.");
                        string id = Guid.NewGuid().ToString("N");
                        lock (gate)
                        {
                            sessions[id] = name;
                        }
                        return new object[] { "sessionID", id };
                    }
                },
                { "GetValidSessionID2", c =>
                    {
                        string id = c.Str("sessionID"), user;
                        lock (gate)
                        {
                            if (id == null || !sessions.TryGetValue(id, out user)) return new object[] { "response", new StructArray("NameValuePair", new Struct[0]) };
                        }
                        return new object[] { "response", new StructArray("NameValuePair", new[] { Pair("sessionID", id), Pair("userName", user), Pair("isGSSAPI", "false") }) };
                    }
                },
                { "GetConfigurationSettings", c => new object[] { "settings", new StructArray("NameValuePair", Settings(c.Root).Select(s => Pair(s.Key, s.Value))) } },
                { "GetConfigurationSettingsSecure", c =>
                    {
                        User(c.Str("sessionID"));
                        return new object[] { "settings", new StructArray("NameValuePair", Settings(c.Root).Select(s => Pair(s.Key, s.Value))) };
                    }
                },
                { "GetEndpoint", c =>
                    {
                        string url;
                        if (!Settings(c.Root).TryGetValue(c.Str("name") ?? "", out url)) throw new Fault("Unknown endpoint " + c.Str("name"));
                        return new object[] { "url", url };
                    }
                },
                { "GetAllJobs", c =>
                    {
                        string user = User(c.Str("sessionID"));
                        lock (gate)
                        {
                            return new object[] { "jobsArray", new StructArray("Job", jobs.Values.Where(j => j.User == user)
                                .Select(j => new Struct("Job", "jobID", j.Id, "jobHostEndPoint", c.Root + "/evvitec/runner"))) };
                        }
                    }
                },
            };
        }

        // ---- catalogue -------------------------------------------------------------------------

        private static string[] Split(string path)
        {
            string[] parts = (path ?? "").Split('/', '\\').Where(p => p.Length > 0).ToArray();
            if (parts.Any(p => p == ".." || p == ".")) throw new Fault("Invalid path " + path);
            return parts;
        }

        private string Folder(string path)
        {
            return Path.Combine(new[] { catalogue }.Concat(Split(path)).ToArray());
        }

        private string ExistingFolder(string path)
        {
            string dir = Folder(path);
            if (!Directory.Exists(dir)) throw new Fault("Folder not found: " + path);
            return dir;
        }

        private string CataloguePath(string file)
        {
            string relative = file.Substring(catalogue.Length).TrimStart(Path.DirectorySeparatorChar);
            relative = relative.EndsWith(".xml") ? relative.Substring(0, relative.Length - 4) : relative;
            return relative.Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>Finds a protocol by its full path, or by its bare name when that is unique.</summary>
        private string ProtocolFile(string name)
        {
            string file = Folder(name) + ".xml";
            if (Split(name).Length > 0 && File.Exists(file)) return file;
            string[] found = Split(name).Length != 1 ? new string[0] : Directory.GetFiles(catalogue, "*.xml", SearchOption.AllDirectories)
                .Where(f => Path.GetFileNameWithoutExtension(f) == Split(name)[0]).ToArray();
            if (found.Length != 1) throw new Fault(found.Length == 0 ? "Protocol not found: " + name : "Protocol name is ambiguous: " + name);
            return found[0];
        }

        private Protocol FindProtocol(string name)
        {
            string file = ProtocolFile(name);
            return new Protocol(CataloguePath(file), file);
        }

        private static object[] ParamFields(Param p, string[] values)
        {
            return new object[] { "name", p.Name, "help", p.Help, "type", p.Type, "class", p.Type, "values", values,
                "legalValues", p.Legal, "required", p.Required, "multipleSelect", p.Multiple };
        }

        private static Struct ParameterInfo2(Param p)
        {
            return new Struct("ParameterInfo2", ParamFields(p, p.Values).Concat(new object[] { "members", p.Members, "implementation", p.Implementation }).ToArray());
        }

        private void WriteFolder(XmlWriter w, string dir, string name, bool recursive)
        {
            w.WriteStartElement("folder");
            w.WriteAttributeString("name", name);
            foreach (string sub in Directory.GetDirectories(dir).OrderBy(d => d))
            {
                if (recursive)
                {
                    WriteFolder(w, sub, Path.GetFileName(sub), true);
                }
            }
            foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f))
            {
                w.WriteStartElement("item");
                w.WriteAttributeString("name", Path.GetFileNameWithoutExtension(file));
                w.WriteEndElement();
            }
            w.WriteFullEndElement();
        }

        private Dictionary<string, Func<Call, object[]>> XmldbOperations()
        {
            Func<Call, object[]> protocolNames = c =>
            {
                User(c.Str("sessionID"));
                string[] names = Directory.GetFiles(ExistingFolder(c.Str("folder")), "*.xml").OrderBy(f => f).Select(CataloguePath).ToArray();
                return new object[] { c.Op == "GetProtocolNames" ? "protocolNames" : "componentNames", names };
            };
            return new Dictionary<string, Func<Call, object[]>>
            {
                { "FindUser", c => new object[] { "user", User(c.Str("sessionID")) } },
                { "GetComponentNames", protocolNames },
                { "GetProtocolNames", protocolNames },
                { "GetFolderNames", c =>
                    {
                        User(c.Str("sessionID"));
                        return new object[] { "folderNames", Directory.GetDirectories(ExistingFolder(c.Str("folder"))).OrderBy(d => d).Select(CataloguePath).ToArray() };
                    }
                },
                { "GetXMLDBFolderContents", c =>
                    {
                        User(c.Str("sessionID"));
                        string folder = c.Str("folder"), dir = ExistingFolder(folder);
                        StringBuilder sb = new StringBuilder();
                        using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                        {
                            WriteFolder(w, dir, Split(folder).LastOrDefault() ?? "", (c.Int("flags") & 1) != 0);
                        }
                        return new object[] { "folderContents", sb.ToString() };
                    }
                },
                { "FindComponentPath", c =>
                    {
                        User(c.Str("sessionID"));
                        return new object[] { "fullPath", CataloguePath(ProtocolFile(c.Str("componentName"))) };
                    }
                },
                { "GetComponentInfo", c =>
                    {
                        User(c.Str("sessionID"));
                        Protocol p = FindProtocol(c.Str("componentName"));
                        return new object[] { "return", new Struct("ComponentInfo", "fullName", p.Path,
                            "parameters", new StructArray("ParameterInfo", p.Params.Select(x => new Struct("ParameterInfo", ParamFields(x, x.Values))))) };
                    }
                },
                { "GetComponentInfo2", c =>
                    {
                        User(c.Str("sessionID"));
                        Protocol p = FindProtocol(c.Str("componentName"));
                        return new object[] { "return", new Struct("ComponentInfo2", "fullName", p.Path,
                            "parameters", new StructArray("ParameterInfo2", p.Params.Select(ParameterInfo2))) };
                    }
                },
                { "FindParameterInfo2", c =>
                    {
                        User(c.Str("sessionID"));
                        Param p = FindProtocol(c.Str("componentName")).Params.FirstOrDefault(x => x.Name == c.Str("parameterName"));
                        return new object[] { "return", p == null ? null : ParameterInfo2(p) };
                    }
                },
                { "CreateFolder", c =>
                    {
                        User(c.Str("sessionID"));
                        string dir = Folder(c.Str("folder"));
                        if (Split(c.Str("folder")).Length == 0 || Directory.Exists(dir)) throw new Fault("Folder already exists: " + c.Str("folder"));
                        Directory.CreateDirectory(dir);
                        return new object[0];
                    }
                },
                { "DeleteFolder", c =>
                    {
                        User(c.Str("sessionID"));
                        string dir = ExistingFolder(c.Str("folder"));
                        if (Split(c.Str("folder")).Length == 0) throw new Fault("The catalogue root cannot be deleted.");
                        Directory.Delete(dir, true);
                        return new object[0];
                    }
                },
                { "MoveFolder", c =>
                    {
                        User(c.Str("sessionID"));
                        string from = ExistingFolder(c.Str("oldFolderLocation")), to = Folder(c.Str("newFolderLocation"));
                        if (Directory.Exists(to) || File.Exists(to)) throw new Fault("Folder already exists: " + c.Str("newFolderLocation"));
                        Directory.CreateDirectory(Path.GetDirectoryName(to));
                        Directory.Move(from, to);
                        return new object[0];
                    }
                },
                { "MoveComponent", c =>
                    {
                        User(c.Str("sessionID"));
                        string from = ProtocolFile(c.Str("oldComponentLocation")), to = Folder(c.Str("newComponentLocation"));
                        to = Directory.Exists(to) ? Path.Combine(to, Path.GetFileName(from)) : to + ".xml";
                        if (File.Exists(to)) throw new Fault("Component already exists: " + CataloguePath(to));
                        Directory.CreateDirectory(Path.GetDirectoryName(to));
                        File.Move(from, to);
                        return new object[0];
                    }
                },
            };
        }

        // ---- files -----------------------------------------------------------------------------

        private string FilePath(string path)
        {
            return Path.Combine(new[] { files }.Concat(Split(path)).ToArray());
        }

        private Dictionary<string, Func<Call, object[]>> FileOperations()
        {
            return new Dictionary<string, Func<Call, object[]>>
            {
                { "DoesFileExist", c =>
                    {
                        User(c.Str("sessionID"));
                        string path = FilePath(c.Str("folderPath"));
                        return new object[] { "result", File.Exists(path) || Directory.Exists(path) };
                    }
                },
                { "GetFolderContents", c =>
                    {
                        User(c.Str("sessionID"));
                        string dir = FilePath(c.Str("folderPath"));
                        if (!Directory.Exists(dir)) return new object[] { "folderContents", null };
                        return new object[] { "folderContents", new StructArray("FileData", new DirectoryInfo(dir).GetFileSystemInfos().OrderBy(f => f.Name)
                            .Select(f => new Struct("FileData", "name", f.Name, "isFolder", f is DirectoryInfo,
                                "size", f is FileInfo ? ((FileInfo)f).Length.ToString(CultureInfo.InvariantCulture) : "0",
                                "lastModified", f.LastWriteTime.ToString("s", CultureInfo.InvariantCulture)))) };
                    }
                },
                { "UploadFile", c =>
                    {
                        User(c.Str("sessionID"));
                        string path = FilePath(c.Str("destinationPath"));
                        byte[] data = c.Bytes("data");
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        using (FileStream stream = new FileStream(path, c.Bool("append") ? FileMode.Append : FileMode.Create))
                        {
                            stream.Write(data, 0, data.Length);
                        }
                        return new object[0];
                    }
                },
                { "DownloadFile", c =>
                    {
                        User(c.Str("sessionID"));
                        string path = FilePath(c.Str("sourcePath"));
                        if (!File.Exists(path)) throw new Fault("File not found: " + c.Str("sourcePath"));
                        return new object[] { "data", File.ReadAllBytes(path) };
                    }
                },
                { "DeleteFile", c =>
                    {
                        User(c.Str("sessionID"));
                        string path = FilePath(c.Str("filePath"));
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        else if (Directory.Exists(path) && Split(c.Str("filePath")).Length > 0)
                        {
                            Directory.Delete(path, true);
                        }
                        else
                        {
                            throw new Fault("File not found: " + c.Str("filePath"));
                        }
                        return new object[0];
                    }
                },
                { "GetShortcuts", c =>
                    {
                        string user = User(c.Str("sessionID"));
                        return new object[] { "shortcuts", File.ReadAllLines(Path.Combine(dataFolder, "shortcuts.txt"))
                            .Where(l => !l.StartsWith("#") && l.Split(';').Length == 3)
                            .Select(l => l.Replace("{user}", user).Split(';'))
                            .Select(s => s[0] + "<" + s[1] + ">;<" + s[2] + ">;").ToArray() };
                    }
                },
            };
        }

        // ---- jobs ------------------------------------------------------------------------------

        private RunningJob FindJob(Call c)
        {
            string user = User(c.Str("sessionID")), id = c.Str("jobID");
            lock (gate)
            {
                RunningJob job;
                if (id == null || !jobs.TryGetValue(id, out job) || job.User != user) throw new Fault("Unknown job ID: " + id);
                return job;
            }
        }

        private RunningJob NewJob(string user)
        {
            RunningJob job = new RunningJob { Id = Guid.NewGuid().ToString("N"), User = user };
            lock (gate)
            {
                jobs[job.Id] = job;
            }
            return job;
        }

        /// <summary>
        /// Checks the given values against the protocol (known names, required values, legal
        /// values), fills in the defaults, and starts the job on its own thread.
        /// </summary>
        private void Launch(RunningJob job, string protocolName, List<KeyValuePair<string, string[]>> given)
        {
            Protocol protocol = FindProtocol(protocolName);
            foreach (KeyValuePair<string, string[]> pair in given)
            {
                Param p = protocol.Params.FirstOrDefault(x => x.Name == pair.Key);
                if (p == null) throw new Fault("Unknown parameter " + pair.Key + " of protocol " + protocol.Path);
                string bad = pair.Value.FirstOrDefault(v => p.Legal.Length > 0 && !p.Legal.Contains(v));
                if (bad != null) throw new Fault("Value " + bad + " is not legal for parameter " + p.Name);
            }
            job.Protocol = protocol.Path;
            job.Values = protocol.Params.Select(p => new KeyValuePair<string, string[]>(p.Name,
                given.Where(g => g.Key == p.Name).Select(g => g.Value).FirstOrDefault() ?? p.Values)).ToList();
            Param missing = protocol.Params.FirstOrDefault(p => p.Required && job.Value(p.Name).Length == 0);
            if (missing != null) throw new Fault("Missing value for required parameter " + missing.Name);
            job.State = 1;
            job.Start = DateTime.Now;
            new Thread(() => Run(job, protocol.Operation)) { IsBackground = true }.Start();
        }

        private static void Run(RunningJob job, string operation)
        {
            List<KeyValuePair<string, string[]>> results = new List<KeyValuePair<string, string[]>>();
            int state = 2;
            try
            {
                switch (operation)
                {
                    case "case":
                        bool upper = job.Value("Mode").FirstOrDefault() != "Lower";
                        results.Add(new KeyValuePair<string, string[]>("Text", job.Value("Text").Select(t => upper ? t.ToUpperInvariant() : t.ToLowerInvariant()).ToArray()));
                        break;
                    case "sum":
                        double sum = 0;
                        foreach (string v in job.Value("Numbers"))
                        {
                            double d;
                            if (!double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) throw new Exception("Not a number: " + v);
                            sum += d;
                        }
                        results.Add(new KeyValuePair<string, string[]>("Sum", new[] { sum.ToString("R", CultureInfo.InvariantCulture) }));
                        results.Add(new KeyValuePair<string, string[]>("Count", new[] { job.Value("Numbers").Length.ToString(CultureInfo.InvariantCulture) }));
                        break;
                    case "wait":
                        DateTime until = DateTime.Now.AddSeconds(int.Parse(job.Value("Seconds").FirstOrDefault() ?? "0", CultureInfo.InvariantCulture));
                        while (DateTime.Now < until && !job.StopRequested) Thread.Sleep(50);
                        results.Add(new KeyValuePair<string, string[]>("Waited", new[] { ((int)(DateTime.Now - job.Start).TotalSeconds).ToString(CultureInfo.InvariantCulture) }));
                        break;
                    default:
                        throw new Exception("Unknown operation " + operation);
                }
                state = job.StopRequested ? 4 : 2;
            }
            catch (Exception e)
            {
                job.Errors.Add(e.Message);
                state = 3;
            }
            job.Results = results;
            job.End = DateTime.Now;
            job.State = state;
            job.Done.Set();
        }

        private static StructArray Results(RunningJob job)
        {
            return new StructArray("NameValuePair", job.Results.Select(r => Pair(r.Key, r.Value)));
        }

        private Dictionary<string, Func<Call, object[]>> RunnerOperations()
        {
            return new Dictionary<string, Func<Call, object[]>>
            {
                { "CreateJob", c => new object[] { "jobID", NewJob(User(c.Str("sessionID"))).Id } },
                { "LaunchJob", c =>
                    {
                        string user = User(c.Str("sessionID")), hint = c.Str("jobIDHint");
                        RunningJob job;
                        lock (gate)
                        {
                            job = hint != null && jobs.ContainsKey(hint) && jobs[hint].User == user && jobs[hint].State == 0 ? jobs[hint] : null;
                        }
                        job = job ?? NewJob(user);
                        Launch(job, c.Str("protocolName"), c.Pairs("parameters"));
                        return new object[] { "jobID", job.Id };
                    }
                },
                { "LaunchBlockingJob", c =>
                    {
                        RunningJob job = new RunningJob { Id = Guid.NewGuid().ToString("N"), User = User(c.Str("sessionID")) };
                        Launch(job, c.Str("protocolName"), c.Pairs("parameters"));
                        lock (gate)
                        {
                            jobs[job.Id] = job;
                        }
                        job.Done.WaitOne(Math.Max(0, c.Int("msTimeout")));
                        return new object[] { "return", new Struct("BlockingJobData", "jobID", job.Id, "statusState", job.State, "results", Results(job)) };
                    }
                },
                { "GetJobStatus", c => new object[] { "status", FindJob(c).State } },
                { "GetJobStatistics", c =>
                    {
                        RunningJob job = FindJob(c);
                        return new object[] { "return", new Struct("JobData", "numOutsTrue", new[] { job.Results.Sum(r => r.Value.Length) },
                            "numOutsFalse", new[] { job.Errors.Count }, "componentIDs", new[] { job.Protocol }) };
                    }
                },
                { "GetJobErrors", c => new object[] { "return", new Struct("JobErrors", "errors", FindJob(c).Errors.ToArray()) } },
                { "GetBasicJobInfo", c =>
                    {
                        RunningJob job = FindJob(c);
                        return new object[] { "return", new Struct("JobInfoDetail", "info", new Struct("JobInfo", "protocolName", job.Protocol,
                            "startDate", job.Start.ToString("s", CultureInfo.InvariantCulture),
                            "elapsedTime", (int)((job.End ?? DateTime.Now) - job.Start).TotalSeconds, "statusState", job.State)) };
                    }
                },
                { "GetJobResults", c => new object[] { "runResults", Results(FindJob(c)) } },
                { "GetJobComponentInfo", c =>
                    {
                        RunningJob job = FindJob(c);
                        if (job.Protocol == null) return new object[] { "return", new Struct("ComponentInfo", "fullName", "", "parameters", null) };
                        Protocol p = FindProtocol(job.Protocol);
                        return new object[] { "return", new Struct("ComponentInfo", "fullName", p.Path,
                            "parameters", new StructArray("ParameterInfo", p.Params.Select(x => new Struct("ParameterInfo", ParamFields(x, job.Value(x.Name)))))) };
                    }
                },
                { "StopJob", c =>
                    {
                        RunningJob job = FindJob(c);
                        job.StopRequested = true;
                        if (job.State == 0)
                        {
                            job.State = 4;
                        }
                        else
                        {
                            job.Done.WaitOne(5000);
                        }
                        return new object[0];
                    }
                },
                { "ReleaseJob", c =>
                    {
                        RunningJob job = FindJob(c);
                        job.StopRequested = true;
                        lock (gate)
                        {
                            jobs.Remove(job.Id);
                        }
                        return new object[0];
                    }
                },
            };
        }
    }
}
