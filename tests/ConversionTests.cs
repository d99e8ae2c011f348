/*
 * Checks the conversion helpers with fixed inputs: nibble to hex character and back, byte to
 * packed BCD, and byte-order reversal of 16- and 32-bit words. The second test pins the rules for
 * values outside the normal range, and the last one times pausa with a stopwatch.
 */
using System.Diagnostics;
using Xunit;

namespace d.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void HexBcdAndByteOrderConvert()
        {
            // With false, 0 to 15 map to '0' to '9' and then 'A' to 'F'.
            Assert.Equal((sbyte)'7', Module1.getHex(7, false));
            Assert.Equal((sbyte)'B', Module1.getHex(11, false));
            Assert.Equal(11, Module1.getBin((sbyte)'B'));
            Assert.Equal(3, Module1.cnv_hex((sbyte)'3'));
            Assert.Equal(11, Module1.cnv_hex((sbyte)'B'));
            Assert.Equal(0x42, Module1.cnvByteBCD(42));
            Assert.Equal(0x3412, Module1.invertirWord(0x1234));
            Assert.Equal(0x78563412u, Module1.invertirDword(0x12345678));
        }

        [Fact]
        public void OutOfRangeBcdLowerCaseAndNonHexFollowTheirRules()
        {
            // 16 is past one nibble and gives '?'. With true, only 0 to 9 are accepted, so 11 also
            // gives '?' while 9 still gives '9'.
            Assert.Equal((sbyte)'?', Module1.getHex(16, false));
            Assert.Equal((sbyte)'?', Module1.getHex(11, true));
            Assert.Equal((sbyte)'9', Module1.getHex(9, true));
            // Values above 99 clamp to 0x99, the largest two-digit BCD.
            Assert.Equal(0x99, Module1.cnvByteBCD(150));
            Assert.Equal(10, Module1.getBin((sbyte)'a'));
            // getBin gives 0 for a non-hex character, while cnv_hex gives 16, one past the largest
            // nibble.
            Assert.Equal(0, Module1.getBin((sbyte)'g'));
            Assert.Equal(12, Module1.cnv_hex((sbyte)'c'));
            Assert.Equal(16, Module1.cnv_hex((sbyte)'g'));
        }

        [Fact]
        public void PausaWaitsTheMillisecondsItIsGiven()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            Module1.pausa(200u);
            // The lower bound leaves 5 ms for timer granularity, and the upper bound allows for a
            // loaded machine.
            Assert.InRange(stopwatch.ElapsedMilliseconds, 195, 2000);
        }
    }
}
