using System;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Information about units of length, area and percentage.
    /// </summary>
    public class LantavoUnitsInfo
    {
        /// <summary>
        /// Gets the system of units.
        /// </summary>
        public static readonly LantavoUnitsInfo InchBased = new LantavoUnitsInfo
            ("InchBased", "inch, square foot",
            true, "″", false, _factorInchToMillimeter, 2,
            "sq ft", true, _factorFootToMillimeter * _factorFootToMillimeter, 2);

        /// <summary>
        /// Gets the system of units.
        /// </summary>
        public static readonly LantavoUnitsInfo MillimeterBased = new LantavoUnitsInfo
            ("MillimeterBased", "mm, mm²",
            false, "mm", true,
            _factorMillimeterToMillimeter, 0,
            "m²", true,
            _factorMeterToMillimeter * _factorMeterToMillimeter, 2);

        /// <summary>
        /// Gets the system of units.
        /// </summary>
        public static readonly LantavoUnitsInfo CentimeterBased = new LantavoUnitsInfo
            ("CentimeterBased", "cm, cm²",
            false, "cm", true,
            _factorCentimeterToMillimeter, 1,
            "m²", true,
            _factorMeterToMillimeter * _factorMeterToMillimeter, 2);

        /// <summary>
        /// Factors convert into millimetres, the standard unit for lengths; area factors are the
        /// squares of these.
        /// </summary>
        private const double _factorMillimeterToMillimeter = 1.0;
        private const double _factorCentimeterToMillimeter = 10.0;
        private const double _factorDecimeterToMillimeter = 100.0;
        private const double _factorMeterToMillimeter = 1000.0;
        /// <summary>
        /// 25.4 mm per inch; 2 decimals let inch values show hundredths, as in "8.50″".
        /// </summary>
        private const double _factorInchToMillimeter = 25.4;
        /// <summary>
        /// 304.8 mm per foot; squared this gives 92903.04 mm² per square foot as the area factor.
        /// </summary>
        private const double _factorFootToMillimeter = 304.8;

        /// <summary>
        /// Gets the name by which this set of units is identified 
        /// culture-independently.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the culture-dependent display name of this set of units.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the unit of length.
        /// </summary>
        public LantavoUnitData Length { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this is an imperial unit system.
        /// </summary>
        /// <value>
        /// <c>true</c> if using inches as base unit of length, otherwise 
        /// <c>false</c>.
        /// </value>
        public bool IsImperial { get; private set; }

        /// <summary>
        /// Gets the unit of area.
        /// </summary>
        public LantavoUnitData Area { get; private set; }

        /// <summary>
        /// Gets the percentage unit.
        /// </summary>
        public LantavoUnitData Percentage { get; private set; }

        /// <summary>
        /// Gets the percentage unit with 0 decimals
        /// </summary>
        public LantavoUnitData Percentage0 { get; private set; }

        /// <summary>
        /// Gets the percentage unit with 1 decimals.
        /// </summary>
        public LantavoUnitData Percentage1 { get; private set; }

        /// <summary>
        /// Gets the percentage unit with 2 decimals.
        /// </summary>
        public LantavoUnitData Percentage2 { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoUnitsInfo"/> class.
        /// </summary>
        /// <param name="name">The name of this unit system which is identified
        /// culture-independently.</param>
        /// <param name="displayName">The culture-dependent display name of this
        /// unit system.</param>
        /// <param name="isImperial">A value indicating whether this is an
        /// imperial unit system. If <c>true</c>, inches are used as base unit,
        /// otherwise millimeters are used</param>
        /// <param name="lengthSymbol">The symbol that represents length units.</param>
        /// <param name="lengthSpaced">if set to <c>true</c> length units are
        /// spaced from length values.</param>
        /// <param name="lengthFactor">The length factor.</param>
        /// <param name="lengthDecimals">The number of decimal digits for length
        /// values.</param>
        /// <param name="areaSymbol">The symbol that represents area units.</param>
        /// <param name="areaSpaced">if set to <c>true</c> area units are
        /// spaced from area values.</param>
        /// <param name="areaFactor">The area factor.</param>
        /// <param name="areaDecimals">The number of decimal digits for area
        /// values.</param>
        public LantavoUnitsInfo(
            string name, string displayName, bool isImperial,
            string lengthSymbol, bool lengthSpaced, double lengthFactor, int lengthDecimals,
            string areaSymbol, bool areaSpaced, double areaFactor, int areaDecimals)
        {
            // The name and display name must carry visible text, so white space alone is rejected
            // here before any unit is built.
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("The name must not be null, empty, or consists only of white-space characters.", "name");
            if (string.IsNullOrWhiteSpace(displayName)) throw new ArgumentException("The display name must not be null, empty, or consists only of white-space characters.", "displayName");
            if (lengthSymbol == null) throw new ArgumentNullException("lengthSymbol");
            if (areaSymbol == null) throw new ArgumentNullException("areaSymbol");
            // These checks repeat the ones in LantavoUnitData so the failure names the length or
            // area argument rather than a generic factor.
            if ((lengthFactor <= 0.0) || double.IsPositiveInfinity(lengthFactor)) throw new ArgumentOutOfRangeException("lengthFactor", lengthFactor, "The factor must be positive.");
            if ((areaFactor <= 0.0) || double.IsPositiveInfinity(areaFactor)) throw new ArgumentOutOfRangeException("areaFactor", areaFactor, "The factor must be positive.");
            if ((lengthDecimals < 0) || (lengthDecimals > 15)) throw new ArgumentOutOfRangeException("lengthDecimals", lengthDecimals, "The number of decimal places must not be less than 0 or greater than 15.");
            if ((areaDecimals < 0) || (areaDecimals > 15)) throw new ArgumentOutOfRangeException("areaDecimals", areaDecimals, "The number of decimal places must not be less than 0 or greater than 15.");

            Name = name;
            DisplayName = displayName;
            IsImperial = isImperial;
            // Length and area are separate units so each keeps its own symbol, spacing and
            // decimals.
            Length = new LantavoUnitData(lengthSymbol, lengthSpaced, lengthFactor, lengthDecimals);
            Area = new LantavoUnitData(areaSymbol, areaSpaced, areaFactor, areaDecimals);
            // A factor of 0.01 makes the standard value a fraction: 50 % is 0.5 in standard form.
            Percentage = new LantavoUnitData("%", true, 0.01, 2);
            // The decimal variants copy the percentage symbol, spacing and factor and replace only
            // the number of decimals.
            Percentage0 = LantavoUnitData.CreateFrom(Percentage, null, null, null, 0);
            Percentage1 = LantavoUnitData.CreateFrom(Percentage, null, null, null, 1);
            Percentage2 = LantavoUnitData.CreateFrom(Percentage, null, null, null, 2);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Placeholder 1 is the factor and 2 the symbol, for example "{MillimeterBased:
            // length/1=mm.0 area/1000000=m².2 (mm, mm²)}".
            return LantavoCommonToolsForLocalization.InvariantFormat("{{{0}: length/{1}={2}.{3} area/{4}={5}.{6} ({7})}}", Name, Length.Factor, Length.Symbol, Length.Decimals, Area.Factor, Area.Symbol, Area.Decimals, DisplayName);
        }
    }
}
