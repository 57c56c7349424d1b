using torneTec.Veos.Common.Libraries.VeosObjectModel.Classes;
using Xunit;

namespace VeosObjectModel.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Builds()
        {
            Assert.NotNull(new SimulationSystem());
        }
    }
}
