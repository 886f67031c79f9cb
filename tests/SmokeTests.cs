using Xunit;

namespace OblaTro.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Builds()
        {
            Assert.NotNull(new CogDeviceConfig(null));
        }
    }
}
