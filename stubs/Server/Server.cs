// Stand-in for the server, the tinting software that drives the dispenser driver. The real one is
// an outside program that cannot be had; this plain console program does its part of the
// command-folder protocol so that the driver can be run by hand.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace JaltaVan.Deco.UDCP.Stubs
{
    /// <summary>
    /// Records itself as the server, starts the driver given on its command line, sends the typed
    /// tag lines as commands and answers the driver's messages with the operator's typed answers:
    /// OK, CANCEL or ABORT. The end of its input ends it, and the driver then ends by itself.
    /// </summary>
    internal static class Server
    {
        private static string CommandPath;
        private static volatile string OpenMessageCode;

        private static void Main(string[] args)
        {
            using (RegistryKey Key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\udcp"))
            {
                Key.SetValue("Server", Assembly.GetExecutingAssembly().Location);
                CommandPath = (string)Key.GetValue("CommandPath");
            }
            Process.Start(args[0]);

            new Thread(Watch) { IsBackground = true }.Start();

            StringBuilder Command = new StringBuilder();
            string Line;
            while ((Line = Console.ReadLine()) != null)
            {
                Line = Line.Trim();
                if (OpenMessageCode != null && !Line.StartsWith("@"))
                {
                    Answer(Line.ToUpper());
                }
                else if (Line.ToUpper() == "@END")
                {
                    File.WriteAllText(FileName("cmd.dat"), "@RUN\r\n" + Command + "@END\r\n");
                    File.WriteAllText(FileName("cmd.sig"), "");
                    Command.Clear();
                }
                else if (Line.StartsWith("@"))
                {
                    Command.Append(Line + "\r\n");
                }
            }
        }

        private static string FileName(string Name)
        {
            return Path.Combine(CommandPath, Name);
        }

        /// <summary>
        /// Writes reply.dat + reply.sig for OK and CANCEL, abort.dat + abort.sig for ABORT.
        /// </summary>
        private static void Answer(string Button)
        {
            if (Button == "ABORT")
            {
                File.WriteAllText(FileName("abort.dat"), "");
                File.WriteAllText(FileName("abort.sig"), "");
            }
            else if (Button == "OK" || Button == "CANCEL")
            {
                File.WriteAllText(FileName("reply.dat"), "[Reply]\r\nCode=" + OpenMessageCode + "\r\nButton=" + (Button == "OK" ? 4 : 8) + "\r\n");
                File.WriteAllText(FileName("reply.sig"), "");
            }
            else
            {
                Console.WriteLine("Answer OK, CANCEL or ABORT.");
                return;
            }
            OpenMessageCode = null;
        }

        /// <summary>
        /// Prints each message and each result the driver writes.
        /// </summary>
        private static void Watch()
        {
            while (true)
            {
                Thread.Sleep(100);
                if (File.Exists(FileName("msg.sig")))
                {
                    string Message = File.ReadAllText(FileName("msg.dat"), Encoding.Unicode);
                    File.Delete(FileName("msg.sig"));
                    Console.Write(Message);
                    // A message of DlgType CANCEL closes the open one and needs no answer.
                    if (Message.Contains("DlgType=-1"))
                    {
                        OpenMessageCode = null;
                        continue;
                    }
                    foreach (string Line in Message.Split('\n'))
                    {
                        if (Line.StartsWith("Code="))
                            OpenMessageCode = Line.Substring(5).Trim();
                    }
                    Console.WriteLine("Answer OK, CANCEL or ABORT:");
                }
                if (File.Exists(FileName("result.sig")))
                {
                    File.Delete(FileName("result.sig"));
                    Console.Write(File.ReadAllText(FileName("result.dat")));
                }
            }
        }
    }
}
