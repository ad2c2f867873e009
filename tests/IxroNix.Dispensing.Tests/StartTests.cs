using Xunit;

namespace IxroNix.Dispensing.Tests
{
    public class StartTests
    {
        [Fact]
        public void Placeholder() => Assert.True(true);
    }
}
