/*
 * Checks unit conversion between the standard unit and the shown unit, the value texts with and
 * without their symbol, and rounding. The assembly attribute turns off parallel test runs, because
 * the tests share global state such as the trace sink and the thread culture.
 */
using System.Globalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace De.Lantavo.Common.Localization.Tests
{
    public class UnitTests
    {
        private static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");

        [Fact]
        public void ValueStringsGoBothWaysWithAndWithoutSymbol()
        {
            LantavoUnitData inch = LantavoUnitsInfo.InchBased.Length;
            // 215.9 mm divided by 25.4 is 8.5 inches, shown with two decimals and the inch symbol;
            // true leaves the symbol out.
            Assert.Equal("8.50″", inch.MakeValueStringFromStandard(215.9, false, English));
            Assert.Equal("8.50", inch.MakeValueStringFromStandard(215.9, true, English));
            Assert.Equal(215.9, inch.ParseValueStringToStandard("8.50″", English), 9);

            LantavoUnitData percentage = LantavoUnitsInfo.MillimeterBased.Percentage;
            // MakeValueString takes a value that is already in the shown unit, while parsing
            // returns the standard value: 1234.50 % becomes 12.345.
            Assert.Equal("1,234.50 %", percentage.MakeValueString(1234.5, false, English));
            Assert.Equal(12.345, percentage.ParseValueStringToStandard("1,234.50 %", English), 9);
        }

        [Fact]
        public void RoundingTakesMidpointsAwayFromZero()
        {
            LantavoUnitData millimeter = LantavoUnitsInfo.MillimeterBased.Length;
            // Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3, where banker's
            // rounding would give 2 and -2.
            Assert.Equal(3.0, millimeter.FromStandardRounded(2.5));
            Assert.Equal(-3.0, millimeter.FromStandardRounded(-2.5));
            Assert.Equal(0.1, LantavoUnitsInfo.CentimeterBased.Length.DecimalStep, 12);
        }
    }
}
