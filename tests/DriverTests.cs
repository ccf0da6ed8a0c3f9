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
        [Fact]
        public void MachineInfoCanisterCount()
        {
            using (var Driver = new DriverRun())
            {
                Driver.Start();
                string Result = Driver.Send("@EXT MACHINE_INFO CANISTERCOUNT");
                Assert.Equal("0", DriverRun.Value(Result, "Result"));
                Assert.Equal("32", DriverRun.Value(Result, "Output"));
            }
        }
    }
}
