using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;

namespace JaltaVan.Deco.UDCP.Tests
{
    /// <summary>
    /// UDCP.exe started as the server starts it: a registry of its own (MONO_REGISTRY_PATH) that
    /// records it as installed, its log, canister file and translations in a temporary folder, and
    /// commands given through the command folder, each message answered as the server does.
    /// </summary>
    internal sealed class DriverRun : IDisposable
    {
        internal static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "udcp-" + Guid.NewGuid().ToString("N"));
        internal readonly string Commands, Registry;
        internal readonly bool Installed;
        internal readonly List<string> Messages = new List<string>();
        internal Process Process;

        /// <summary>
        /// With a CommandFolder given, no CommandPath is recorded: the driver takes its default.
        /// </summary>
        internal DriverRun(bool Installed = true, Dictionary<string, object> Settings = null, string CommandFolder = null, string Server = null)
        {
            this.Installed = Installed;
            Commands = CommandFolder ?? Path.Combine(Dir, "Commands");
            Registry = Path.Combine(Dir, "registry");
            Directory.CreateDirectory(Dir);
            Directory.CreateDirectory(Commands);
            File.Copy(Path.Combine(BinDir, "Translations.xml"), Path.Combine(Dir, "Translations.xml"));
            // Message level 2 shows the can, purge and clean messages too.
            var Driver = new Dictionary<string, object> { { "MessageLevel", 2 },
                { "LogFile", Path.Combine(Dir, "udcpdriver.log") },
                { "CanisterConfig", Path.Combine(Dir, "CanisterConfig.ini") },
                { "Translations", Path.Combine(Dir, "Translations.xml") } };
            foreach (var s in Settings ?? new Dictionary<string, object>()) Driver[s.Key] = s.Value;
            var Udcp = new Dictionary<string, object>();
            if (Installed)
                Udcp = new Dictionary<string, object> { { "Driver", Path.Combine(BinDir, "UDCP.exe") }, { "DispenserFamily", "100" }, { "ClientUDCPVersion", "1" } };
            if (Installed && CommandFolder == null)
                Udcp["CommandPath"] = Commands;
            // By default the test host is recorded as the server, so the driver runs while it runs.
            Udcp["Server"] = Server ?? Process.GetCurrentProcess().ProcessName + ".exe";
            WriteKey("udcp", Udcp);
            WriteKey("jaltavan/udcp - manual", Driver);
        }

        /// <summary>
        /// Writes a key as Mono keeps it: LocalMachine/&lt;key&gt;/values.xml.
        /// </summary>
        internal void WriteKey(string Key, Dictionary<string, object> Values)
        {
            string KeyDir = Path.Combine(Registry, "LocalMachine", "software", Key);
            Directory.CreateDirectory(KeyDir);
            var Xml = new StringBuilder("<values>\n");
            foreach (var v in Values)
                Xml.AppendFormat("<value name=\"{0}\" type=\"{1}\">{2}</value>\n", v.Key, v.Value is int ? "int" : "string", SecurityElement.Escape(v.Value.ToString()));
            File.WriteAllText(Path.Combine(KeyDir, "values.xml"), Xml.Append("</values>\n").ToString());
        }

        internal string ReadKey(string Key)
        {
            return File.ReadAllText(Path.Combine(Registry, "LocalMachine", "software", Key, "values.xml"));
        }

        internal static Process StartProgram(string Exe, string Registry, string Args = "")
        {
            var Info = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, Exe) + "\" " + Args) { UseShellExecute = false };
            Info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Registry;
            Info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(Info);
        }

        internal void Start(string Args = "")
        {
            Process = StartProgram("UDCP.exe", Registry, Args);
            // The driver reads its message level once it watches the command folder and has cleared
            // old signal files; in install mode it only opens its log.
            string Ready = Installed && Args == "" ? "MessageLevel = " : "LOG OPENED";
            WaitFor(() => File.Exists(Path.Combine(Dir, "udcpdriver.log")) && Log.Contains(Ready));
        }

        internal string Log
        {
            get { using (var r = new StreamReader(new FileStream(Path.Combine(Dir, "udcpdriver.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }
        }

        internal string CommandFile(string Name)
        {
            return Path.Combine(Commands, Name);
        }

        /// <summary>
        /// Sends one command (tag lines between @RUN and @END) and returns result.dat. Each message
        /// that needs an answer gets Answer(msg.dat): "OK", "CANCEL" or "ABORT".
        /// </summary>
        internal string Send(Func<string, string> Answer, params string[] Tags)
        {
            File.WriteAllText(CommandFile("cmd.dat"), "@RUN\r\n" + string.Join("\r\n", Tags) + "\r\n@END\r\n");
            File.WriteAllText(CommandFile("cmd.sig"), "");
            DateTime End = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < End)
            {
                if (File.Exists(CommandFile("msg.sig")))
                {
                    Thread.Sleep(100);
                    string Msg = File.ReadAllText(CommandFile("msg.dat"), Encoding.Unicode);
                    Messages.Add(Msg);
                    File.Delete(CommandFile("msg.sig"));
                    if (!Msg.Contains("DlgType=-1"))
                        Reply(Answer(Msg), Value(Msg, "Code"));
                }
                if (File.Exists(CommandFile("result.sig")))
                {
                    Thread.Sleep(100);
                    File.Delete(CommandFile("result.sig"));
                    return File.ReadAllText(CommandFile("result.dat"));
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("No result.sig; log:\n" + Log);
        }

        internal string Send(params string[] Tags)
        {
            return Send(m => "OK", Tags);
        }

        internal void Reply(string Answer, string Code)
        {
            if (Answer == "ABORT")
            {
                File.WriteAllText(CommandFile("abort.dat"), "");
                File.WriteAllText(CommandFile("abort.sig"), "");
                return;
            }
            File.WriteAllText(CommandFile("reply.dat"), "[Reply]\r\nCode=" + Code + "\r\nButton=" + (Answer == "OK" ? 4 : 8) + "\r\n");
            File.WriteAllText(CommandFile("reply.sig"), "");
        }

        /// <summary>
        /// The value of an INI line "Name=value" (or "Name = value").
        /// </summary>
        internal static string Value(string Ini, string Name)
        {
            foreach (string Line in Ini.Split('\n'))
                if (Line.Split('=')[0].Trim() == Name)
                    return Line.Substring(Line.IndexOf('=') + 1).Trim();
            return null;
        }

        /// <summary>
        /// The last parameter of each message with the given code.
        /// </summary>
        internal List<string> Instructions(string Code)
        {
            var Found = new List<string>();
            foreach (string Msg in Messages)
                if (Value(Msg, "Code") == Code)
                    Found.Add(Value(Msg, "Parm" + Value(Msg, "Count")));
            return Found;
        }

        internal void WriteCanisters(string Lines)
        {
            File.WriteAllText(Path.Combine(Dir, "CanisterConfig.ini"), "[CanisterConfig]\r\n" + Lines);
        }

        /// <summary>
        /// A running program, found by its file on the command line (Mono names the process after
        /// the runtime).
        /// </summary>
        internal static Process FindProgram(string Exe)
        {
            foreach (Process p in Process.GetProcesses())
                try { if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(Exe)) return p; }
                catch (IOException) { }
            return null;
        }

        internal static void WaitFor(Func<bool> Condition, int Seconds = 30)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            while (!Condition())
            {
                if (DateTime.Now > End) throw new TimeoutException();
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            if (Process != null && !Process.HasExited) Process.Kill();
            if (Process != null) Process.WaitForExit(5000);
        }
    }
}
