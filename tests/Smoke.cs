using Xunit;

namespace Enterprise.Tests
{
    public class BuildTests
    {
        [Fact]
        public void TestAssemblyLoads() => Assert.NotNull(typeof(BuildTests).Assembly);
    }
}
