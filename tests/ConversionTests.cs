using Xunit;

namespace d.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void Probe()
        {
            Assert.Equal((sbyte)11, Module1.cnv_hex((sbyte)'B'));
            Assert.Equal(1, Module1.bly);
        }
    }
}
