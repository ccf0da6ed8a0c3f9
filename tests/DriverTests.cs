/*
 * Runs UDCP.exe as a separate process for each test through DriverRun. DriverRun starts the
 * program, writes commands into its command folder and collects the RESULT.DAT text, the messages
 * the driver raised and the instructions it showed. A test builds a DriverRun with its settings,
 * can seed the canister file with WriteCanisters before Start, then sends commands and reads keys
 * with DriverRun.Value. A callback passed to Send sees each message's text and returns the reply,
 * which is how the tests cancel or abort. Tests that involve the service window or a server
 * process find or start programs by name and kill them to move the driver on.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace JaltaVan.Deco.UDCP.Tests
{
    /// <summary>
    /// UDCP.exe as Program.Main joins it, driven through its command folder. One driver runs at a
    /// time, since a second start exits at once.
    /// </summary>
    [Collection("Programs")]
    public class DriverTests
    {
        /// <summary>
        /// Shorthand for the Result key of a reply, which each test compares with the code its
        /// command should end with.
        /// </summary>
        private static string Result(string ResultDat)
        {
            return DriverRun.Value(ResultDat, "Result");
        }

        [Fact]
        public void MachineInfoVersionAndReset()
        {
            // FeatureCode 5 is set before start and comes back as the FEATURES output, so the
            // setting reaches the reply.
            using (var Driver = new DriverRun(Settings: new Dictionary<string, object> { { "FeatureCode", 5 } }))
            {
                Driver.Start();
                string Features = Driver.Send("@EXT MACHINE_INFO FEATURES");
                Assert.Equal("0", Result(Features));
                Assert.Equal("5", DriverRun.Value(Features, "Output"));
                // The FEATURES reply also carries an [Errorlog] section, which ErrorPaths reads
                // back for the driver's error texts.
                Assert.Contains("[Errorlog]", Features);
                Assert.Equal("0", Result(Driver.Send("@EXT MACHINE_INFO CANISTERSIZE")));
                // With no Pumps setting the pump count is 3, the same start value
                // ServiceWindowWithWrongPassword relies on.
                Assert.Equal("3", DriverRun.Value(Driver.Send("@EXT MACHINE_INFO PUMPCOUNT"), "Output"));
                string Count = Driver.Send("@EXT MACHINE_INFO CANISTERCOUNT");
                // 32 canisters, the last holding 10000 ml, the level the dispense tests below
                // start every canister from.
                Assert.Equal("32", DriverRun.Value(Count, "Output"));
                Assert.Equal("10000", DriverRun.Value(Count, "Canister_32_ml"));
                string Version = Driver.Send("@EXT VERSION");
                Assert.Equal("11000", DriverRun.Value(Version, "Output"));
                // Every listed component must have its own version line in the reply.
                foreach (string Part in new[] { "UDCP", "UDCPLib", "Common", "ServiceWindow" })
                    Assert.Contains(Part + " = 1.1.0.0", Version);
                Assert.Equal("0", Result(Driver.Send("@EXT RESET")));
                Assert.Equal("0", Result(Driver.Send("@EXT RESET HARD")));
            }
        }

        /// <summary>
        /// Message modes 0 total, 1 per canister, 2 per pump, 3 per pump/max (here with one pump),
        /// by canister (352) or by colorant (354). 150.3 shots round to 150.25.
        /// </summary>
        [Theory]
        [InlineData(0, 1, 3, "352", "150.25 (Shots)")]
        [InlineData(1, 0, 3, "354", "1 Large 1 Medium 6.25 Small (Shots)")]
        [InlineData(2, 0, 3, "354", "1 Large|1 Medium|6.25 Small")]
        [InlineData(3, 1, 1, "352", "150.25 Small")]
        public void DispenseByCanister(int Mode, int ShowCanisters, int Pumps, string Code, string Expected)
        {
            // Mode, canister display and pump count go into the settings before start, so each
            // case runs against a fresh driver.
            using (var Driver = new DriverRun(Settings: new Dictionary<string, object> {
                { "MessageTrigger", Mode }, { "ShowCanisters", ShowCanisters }, { "Pumps", Pumps } }))
            {
                Driver.Start();
                // The first message raised is Code 40. The instruction lines for the given message
                // code are joined with a bar so that they can be compared at once, which turns
                // mode 2's three lines into one string.
                string ResultDat = Driver.Send("@CNX 1 150.3");
                Assert.Equal("0", Result(ResultDat));
                Assert.Equal("40", DriverRun.Value(Driver.Messages[0], "Code"));
                Assert.Equal(Expected, string.Join("|", Driver.Instructions(Code)));
                // 10000 - 150.3 = 9849.7, so the canister is debited by the amount asked for, not
                // by the 150.25 shown.
                Assert.Equal("9849.7", DriverRun.Value(ResultDat, "Canister_1_ml"));
            }
        }

        [Fact]
        public void DispenseByColorantCancelAbortAndCans()
        {
            using (var Driver = new DriverRun())
            {
                Driver.Start();
                // @UNT 10 2: 3 shots are 15 ml.
                string ResultDat = Driver.Send("@UNT 10 2", "@CNT WT2 3");
                Assert.Equal("0", Result(ResultDat));
                Assert.Equal("3.00 Small", Driver.Instructions("354").Single());
                // The second message names the colorant, WT2, as Parm2.
                Assert.Contains("Parm2=WT2", Driver.Messages[1]);
                Assert.Equal("9985", DriverRun.Value(ResultDat, "Canister_2_ml"));

                // Cancel at the second canister: only the first is taken off.
                Driver.Messages.Clear();
                // The callback answers OK while fewer than three messages are recorded and CANCEL
                // from the third on. The command then ends with Result 5, canister 1 is debited 10
                // to 9990, and canister 2 stays at the 9985 left above.
                ResultDat = Driver.Send(m => Driver.Messages.Count < 3 ? "OK" : "CANCEL", "@CNX 1 10 2 20");
                Assert.Equal("5", Result(ResultDat));
                Assert.Equal("9990", DriverRun.Value(ResultDat, "Canister_1_ml"));
                Assert.Equal("9985", DriverRun.Value(ResultDat, "Canister_2_ml"));

                // Only the Code 40 prompt gets OK, and ABORT to any other message also ends the
                // command with Result 5.
                Assert.Equal("5", Result(Driver.Send(m => m.Contains("Code=40") ? "OK" : "ABORT", "@CNX 3 10")));

                Driver.Messages.Clear();
                // @LQT 2 makes the following dispense run twice, which shows as two Code 40
                // prompts.
                ResultDat = Driver.Send("@LQT 2", "@CNX 3 10");
                Assert.Equal(2, Driver.Messages.Count(m => m.Contains("Code=40")));
                Assert.Equal("9980", DriverRun.Value(ResultDat, "Canister_3_ml"));

                Driver.Messages.Clear();
                // Can, base and product are set before a dispense. The first message is then Code
                // 41 and carries them as Parm1 to Parm3 in that order.
                Driver.Send("@CAN Bucket 1000 20", "@BAS BaseA", "@PRD Wall", "@CNX 3 1");
                Assert.Contains("Code=41", Driver.Messages[0]);
                Assert.Contains("Parm1=Bucket\nParm2=BaseA\nParm3=Wall", Driver.Messages[0]);
            }
        }

        [Fact]
        public void PurgeAndClean()
        {
            using (var Driver = new DriverRun())
            {
                Driver.Start();
                // Each purge and clean command below adds one message, and the codes of all of
                // them are checked at the end.
                Assert.Equal("0", Result(Driver.Send("@EXT PURGE 1 2")));
                // A callback that cancels every message ends the purge with Result 5.
                Assert.Equal("5", Result(Driver.Send(m => "CANCEL", "@EXT PURGE 0")));
                // A line may end with the delimiter.
                Assert.Equal("0", Result(Driver.Send("@EXT PURGECOL WT1 ")));
                Assert.Equal("0", Result(Driver.Send("@EXT CLEAN 0")));
                Assert.Equal("5", Result(Driver.Send(m => "CANCEL", "@EXT CLEANCOL WT3")));
                // Three purge commands give three Code 360 messages and two clean commands give
                // two Code 370 messages, in the order the commands were sent.
                Assert.Equal(new[] { "360", "360", "360", "370", "370" }, Driver.Messages.Select(m => DriverRun.Value(m, "Code")));
                // Two names of one canister are refused, whatever canisters follow.
                Assert.Equal("37", Result(Driver.Send("@EXT PURGECOL WT1 WT1")));
            }
        }

        [Fact]
        public void FillCanisterAndColorant()
        {
            using (var Driver = new DriverRun())
            {
                // Canister 4 gets a 100 ml minimum in the canister file before start.
                Driver.WriteCanisters("Canister_4_min_ml=100\r\n");
                Driver.Start();
                Assert.Equal("0", Result(Driver.Send("@EXT FILLCANISTER PREPARE 1")));
                // ADD takes a signed amount: -100 brings canister 1 from 10000 down to 9900.
                Assert.Equal("9900", DriverRun.Value(Driver.Send("@EXT FILLCANISTER ADD 1 -100"), "Canister_1_ml"));
                // SET replaces the level outright.
                Assert.Equal("5000", DriverRun.Value(Driver.Send("@EXT FILLCANISTER SET 2 5000"), "Canister_2_ml"));
                Assert.Equal("RED", DriverRun.Value(Driver.Send("@EXT SETCANCOLNAME 3 RED"), "Canister_3_ColorantName"));
                // 50 ml is under canister 4's 100 ml minimum, so SET is refused with Result 4 and
                // the level stays at 10000.
                string Refused = Driver.Send("@EXT FILLCANISTER SET 4 50");
                Assert.Equal("4", Result(Refused));
                Assert.Equal("10000", DriverRun.Value(Refused, "Canister_4_ml"));
            }
        }

        [Fact]
        public void ErrorPaths()
        {
            using (var Driver = new DriverRun())
            {
                // Canister 5 is disabled in the file, which is why the purge of it below ends with
                // 38.
                Driver.WriteCanisters("Canister_5_Enabled=False\r\n");
                Driver.Start();
                // An unknown command word ends with 1.
                Assert.Equal("1", Result(Driver.Send("@XYZ 1")));
                // An extra argument to @LQT ends with 2.
                Assert.Equal("2", Result(Driver.Send("@LQT 1 2", "@CNX 1 1")));
                // 20000 ml is more than the 10000 in canister 1, so the dispense is refused with
                // 37.
                Assert.Equal("37", Result(Driver.Send("@CNX 1 20000")));
                Assert.Equal("38", Result(Driver.Send("@EXT PURGE 5")));

                // A reply to another message is refused; the right one then goes through.
                Driver.Send(m =>
                {
                    // Before answering, the callback writes an OK addressed to message 999 and
                    // waits until the driver has removed reply.sig. The wrong reply is therefore
                    // handled before the right one is written, and its refusal lands in the error
                    // log as the REPLY.DAT syntax error.
                    Driver.Reply("OK", "999");
                    DriverRun.WaitFor(() => !File.Exists(Driver.CommandFile("reply.sig")));
                    return "OK";
                }, "@CNX 1 1");

                // A command signalled while busy.flg exists is logged as the dispenser already
                // being busy.
                File.WriteAllText(Driver.CommandFile("busy.flg"), "");
                File.WriteAllText(Driver.CommandFile("cmd.dat"), "@RUN\r\n@EXT VERSION\r\n@END\r\n");
                File.WriteAllText(Driver.CommandFile("cmd.sig"), "");
                // Nothing reports when the driver has picked up the signal, so the test waits a
                // fixed time.
                Thread.Sleep(1500);
                File.Delete(Driver.CommandFile("busy.flg"));
                File.Delete(Driver.CommandFile("cmd.sig"));
                File.Delete(Driver.CommandFile("cmd.dat"));
                // With the flag, command and signal removed, a bare cmd.sig without cmd.dat
                // follows, which is logged as CMD.DAT expected.
                File.WriteAllText(Driver.CommandFile("cmd.sig"), "");
                Thread.Sleep(1500);

                // The three refusals above are read back from the error log in the FEATURES reply.
                string Errors = Driver.Send("@EXT MACHINE_INFO FEATURES");
                Assert.Contains("Syntax Error in REPLY.DAT.", Errors);
                Assert.Contains("Dispenser is already busy.", Errors);
                Assert.Contains("CMD.DAT File expected.", Errors);
            }
        }

        [Fact]
        public void ServiceWindowWithWrongPassword()
        {
            using (var Driver = new DriverRun(Settings: new Dictionary<string, object> { { "Password", "secret" } }))
            {
                Driver.Start();
                Assert.Equal("3", DriverRun.Value(Driver.Send("@EXT MACHINE_INFO PUMPCOUNT"), "Output"));
                string ResultDat = null;
                // The command is sent on its own thread, which is joined only after the window is
                // killed, so the test can find and kill the window meanwhile.
                var Command = new Thread(() => ResultDat = Driver.Send("@EXT SHOWSERVICEWINDOW wrong"));
                Command.Start();
                Process Window = null;
                DriverRun.WaitFor(() => (Window = DriverRun.FindProgram("ServiceWindow.exe")) != null);
                Thread.Sleep(5000);
                string Key = "jaltavan/udcp - manual";
                // Mono keeps each registry key as a values.xml file under the registry folder, and
                // the Pumps value is rewritten from 3 to 1 directly in that file while the window
                // is open.
                File.WriteAllText(Path.Combine(Driver.Registry, "LocalMachine", "software", Key, "values.xml"),
                    Driver.ReadKey(Key).Replace("name=\"Pumps\"\ntype=\"int\">3<", "name=\"Pumps\"\ntype=\"int\">1<"));
                Window.Kill();
                Command.Join();
                // Killing the window ends the command with Result 60, and the next PUMPCOUNT
                // reports 1, so the changed Pumps value is in effect.
                Assert.Equal("60", Result(ResultDat));
                Assert.Equal("1", DriverRun.Value(Driver.Send("@EXT MACHINE_INFO PUMPCOUNT"), "Output"));
            }
        }

        /// <summary>
        /// Without an install, or with /INSTALL, the driver opens the service window in install
        /// mode and ends when it closes.
        /// </summary>
        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "/INSTALL")]
        public void InstallOpensTheServiceWindow(bool Installed, string Args)
        {
            // With false the driver starts with no install; with true it is installed and the
            // /INSTALL argument does the same.
            using (var Driver = new DriverRun(Installed))
            {
                Driver.Start(Args);
                Process Window = null;
                DriverRun.WaitFor(() => (Window = DriverRun.FindProgram("ServiceWindow.exe")) != null);
                // /proc/<pid>/cmdline separates arguments with NUL bytes, so the window was
                // started with Authorized followed directly by InstallMode.
                Assert.Contains("Authorized\0InstallMode", File.ReadAllText("/proc/" + Window.Id + "/cmdline"));
                Window.Kill();
                // Closing the window ends the driver within 15 seconds.
                Assert.True(Driver.Process.WaitForExit(15000));
            }
        }

        [Fact]
        public void DefaultCommandFolder()
        {
            // The command folder is Commands beside the binaries.
            using (var Driver = new DriverRun(CommandFolder: Path.Combine(DriverRun.BinDir, "Commands")))
            {
                try
                {
                    Driver.Start();
                    Assert.Equal("0", Result(Driver.Send("@EXT RESET")));
                }
                finally
                {
                    // Without it a driver with no install is installed there by default.
                    Directory.Delete(Driver.Commands, true);
                }
            }
        }

        /// <summary>
        /// The server is a copy of a small native program under a name of its own, which Mono
        /// names after its file.
        /// </summary>
        [Fact]
        public void EndsWhenTheServerHasGone()
        {
            // A uniquely named copy of /bin/sleep, so that only this test's process carries the
            // server's name.
            string Server = Path.Combine(Path.GetTempPath(), "server" + Path.GetRandomFileName().Replace(".", ""));
            File.Copy("/bin/sleep", Server);
            using (var Driver = new DriverRun(Server: Server))
            {
                // The copy sleeps 600 s, and the driver must still be up after 7 s while it runs.
                using (var Sleeper = Process.Start(Server, "600"))
                {
                    Driver.Start();
                    Thread.Sleep(7000);
                    Assert.False(Driver.Process.HasExited);
                    Sleeper.Kill();
                }
                // Once the server is killed the driver exits within 15 s and logs why.
                Assert.True(Driver.Process.WaitForExit(15000));
                Assert.Contains("is not running, driver ends.", Driver.Log);
            }
        }

        [Fact]
        public void SecondStartExitsAtOnce()
        {
            using (var Driver = new DriverRun())
            {
                // The first start writes the translations it lacks, empty table and all, for the next.
                File.Delete(Path.Combine(Driver.Dir, "Translations.xml"));
                Driver.Start();
                var Written = new DataSet();
                // The rewritten file must hold a Translations table.
                Written.ReadXml(Path.Combine(Driver.Dir, "Translations.xml"));
                Assert.NotNull(Written.Tables["Translations"]);
                // A second UDCP.exe on the same registry must exit within 15 s; otherwise it is
                // killed so that it does not outlive the test.
                using (var Second = DriverRun.StartProgram("UDCP.exe", Driver.Registry))
                {
                    bool Exited = Second.WaitForExit(15000);
                    if (!Exited) Second.Kill();
                    Assert.True(Exited);
                }
                // The first driver keeps running and still answers commands.
                Assert.False(Driver.Process.HasExited);
                Assert.Equal("32", DriverRun.Value(Driver.Send("@EXT MACHINE_INFO CANISTERCOUNT"), "Output"));
            }
        }
    }
}
