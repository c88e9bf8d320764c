/*
 * Checks that length, area, length-array and file-size texts follow the given culture and unit
 * system, and that file sizes convert in both directions.
 */
using System.Globalization;
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class ConversionToolsTests
    {
        private static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo German = CultureInfo.GetCultureInfo("de-DE");

        [Fact]
        public void LengthAndAreaStringsFollowCultureAndUnits()
        {
            // 215.9 mm is shown rounded to 216 mm; with centimetres and true, it becomes "21,6"
            // with a German decimal comma and no unit symbol.
            Assert.Equal("216 mm", LantavoConversionTools.MakeLengthString(German, LantavoUnitsInfo.MillimeterBased, false, 215.9));
            Assert.Equal("21,6", LantavoConversionTools.MakeLengthString(German, LantavoUnitsInfo.CentimeterBased, true, 215.9));
            // 92903.04 is 304.8 squared, so it is exactly one square foot.
            Assert.Equal("1.00 sq ft", LantavoConversionTools.MakeAreaString(English, LantavoUnitsInfo.InchBased, false, 92903.04));
        }

        [Fact]
        public void LengthArraysGoBothWaysDroppingBadEntries()
        {
            // 25.4 and 50.8 mm are 1 and 2 inches; the unparsable "x" is left out, and the parse
            // below drops it the same way.
            Assert.Equal("1.00; 2.00", LantavoConversionTools.MakeLengthArrayString(English, LantavoUnitsInfo.InchBased, "25.4;x;50.8"));
            Assert.Equal("25.4; 50.8", LantavoConversionTools.ParseLengthArrayString(English, LantavoUnitsInfo.InchBased, "1.00; x; 2.00"));
        }

        [Fact]
        public void FileSizesGoBothWaysAndHoldAtTheLongEdges()
        {
            // 1025 bytes is just over 1 KB and is shown as 2 KB, so partial kilobytes round up.
            Assert.Equal("2 KB", LantavoConversionTools.MakeFileSizeString(English, 1025));
            Assert.Equal("-1 KB", LantavoConversionTools.MakeFileSizeString(English, -1));
            Assert.Equal(2048, LantavoConversionTools.MakeFileSizeInBytes(2));
            // Multiplying back by 1024 would overflow, so the result stops at long.MaxValue and,
            // on the next line, at long.MinValue.
            Assert.Equal(long.MaxValue, LantavoConversionTools.MakeFileSizeInBytes(LantavoConversionTools.MakeFileSizeValue(long.MaxValue)));
            Assert.Equal(long.MinValue, LantavoConversionTools.MakeFileSizeInBytes(LantavoConversionTools.MakeFileSizeValue(long.MinValue)));
        }
    }
}
