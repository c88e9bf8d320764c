using System;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Data related to a physical or geometric unit.
    /// </summary>
    public class LantavoUnitData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoUnitData"/> class.
        /// </summary>
        /// <param name="symbol">The symbol the unit is denoted by.</param>
        /// <param name="isSpaced">A value indicating whether a space is set
        /// between a physical value and the symbol that denotes the unit.</param>
        /// <param name="factor">The factor to calculate standardized values
        /// from values referred to this unit.</param>
        /// <param name="decimals">The number of decimals of values referred 
        /// to this unit.</param>
        public LantavoUnitData(string symbol, bool isSpaced, double factor, int decimals)
        {
            // A null symbol is rejected here, so AppendSymbol and the symbol checks below can rely
            // on it.
            if (symbol == null) throw new ArgumentNullException("symbol");
            // Zero is excluded because FromStandard divides by the factor; NaN is not caught by
            // these comparisons.
            if ((factor <= 0.0) || double.IsPositiveInfinity(factor)) throw new ArgumentOutOfRangeException("factor", factor, "The factor must be positive.");
            // The range 0 to 15 matches what Math.Round accepts for decimal places; outside it
            // FromStandardRounded would throw.
            if ((decimals < 0) || (decimals > 15)) throw new ArgumentOutOfRangeException("decimals", decimals, "The number of decimal places must not be less than 0 or greater than 15.");

            Symbol = symbol;
            IsSpaced = isSpaced;
            Factor = factor;
            Decimals = decimals;
            HasDecimals = Decimals > 0;
            // The step is one unit in the last shown decimal: 2 decimals give 0.01, 0 decimals
            // give 1.
            DecimalStep = Math.Pow(10.0, -Decimals);
        }

        /// <summary>
        /// Copies the properties of unit data. Each property can be optionally
        /// replaced with a given value.
        /// </summary>
        /// <param name="unitData">The unit data to be copied.</param>
        /// <param name="symbol">The symbol to replace the original value or
        /// <value>null</value> if the original value shall be used.</param>
        /// <param name="isSpaced">The spaced flag to replace the original value
        /// or <value>null</value> if the original value shall be used.</param>
        /// <param name="factor">The factor to replace the original value or
        /// <value>null</value> if the original value shall be used.</param>
        /// <param name="decimals">The number of decimals to replace the
        /// original value or <value>null</value> if the original value shall
        /// be used.</param>
        /// <returns>A new set of unit data with the same values as the original
        /// unit, but the replacements given.</returns>
        public static LantavoUnitData CreateFrom(LantavoUnitData unitData, string symbol, bool? isSpaced, double? factor, int? decimals)
        {
            if (unitData == null) throw new ArgumentNullException("unitData");
            return new LantavoUnitData(symbol ?? unitData.Symbol, isSpaced ?? unitData.IsSpaced, factor ?? unitData.Factor, decimals ?? unitData.Decimals);
        }

        /// <summary>
        /// Gets the symbol the unit is denoted by.
        /// </summary>
        /// <value>
        /// The symbol.
        /// </value>
        public string Symbol { get; private set; }
        /// <summary>
        /// Gets a value indicating whether a space is set between a physical
        /// value and the symbol that denotes the unit.
        /// </summary>
        /// <value>
        /// <c>true</c> if this unit is spaced from values; otherwise 
        /// <c>false</c>.
        /// </value>
        public bool IsSpaced { get; private set; }
        /// <summary>
        /// Gets the factor to calculate standardized values.
        /// </summary>
        /// <value>
        /// The factor.
        /// </value>
        public double Factor { get; private set; }
        /// <summary>
        /// Gets the number of decimal digits for values in this unit.
        /// </summary>
        /// <value>
        /// The decimal digits.
        /// </value>
        public int Decimals { get; private set; }
        /// <summary>
        /// Gets a value indicating whether values in this unit have decimal
        /// digits or are integral.
        /// </summary>
        /// <value>
        /// <c>true</c> if values in this unit have decimal
        /// digits; otherwise <c>false</c>.
        /// </value>
        public bool HasDecimals { get; private set; }
        /// <summary>
        /// Gets the step that is incremented or decremented when using fixed
        /// decimals.
        /// </summary>
        /// <value>
        /// The decimal step.
        /// </value>
        public double DecimalStep { get; private set; }

        /// <summary>
        /// Converts a value from this unit to a standardized value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value referring to the standardized unit.</returns>
        public double ToStandard(double value)
        {
            // With a factor of 25.4, as for inches, 2 units give a standard value of 50.8.
            return value * Factor;
        }

        /// <summary>
        /// Converts a value from a standardized unit to a value in this unit.
        /// </summary>
        /// <param name="standard">The standardized value.</param>
        /// <returns>The value referring to this unit.</returns>
        public double FromStandard(double standard)
        {
            return standard / Factor;
        }

        /// <summary>
        /// Converts a value from a standardized unit to a rounded value in this unit.
        /// </summary>
        /// <param name="standard">The standardized value.</param>
        /// <returns>The rounded value referring to this unit.</returns>
        public double FromStandardRounded(double standard)
        {
            // Midpoints round away from zero, so with 2 decimals 1.005 rounds up rather than to
            // the even neighbour, as far as the double value allows.
            return Math.Round(FromStandard(standard), Decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Converts a given value into a formatted text, regardlessly the
        /// value is referred to this unit or a standardized value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="omitSymbol">If this parameter is set to <c>true</c>
        /// the unit symbol will be omitted in the given text. If, however, this
        /// parameter is set to <c>false</c>, the unit symbol will be included
        /// in the given text or not depending if it is spaced from the value.</param>
        /// <param name="formatProvider">An object that exposes methods to
        /// format numbers dependently on their culture. The text can optionally
        /// be constrained to a specific culture.</param>
        /// <returns>The text.</returns>
        public string MakeValueString(double value, bool omitSymbol, IFormatProvider formatProvider)
        {
            if (formatProvider == null) throw new ArgumentNullException("formatProvider");

            // The "N" format adds group separators from the provider, for example 1234.5 with 2
            // decimals becomes "1,234.50" under an English culture.
            var text = value.ToString("N" + Decimals, formatProvider);

            // The symbol is appended with a space only when the unit is spaced, for example "12.50
            // %" but "3.00″".
            return !omitSymbol ? AppendSymbol(text) : text;
        }

        /// <summary>
        /// Parses a text into a value referred to this unit.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="formatProvider">An object that exposes methods to
        /// format numbers dependently on their culture. The text can optionally
        /// be constrained to a specific culture.</param>
        /// <returns>The value referred to this unit.</returns>
        public double ParseValueString(string text, IFormatProvider formatProvider)
        {
            if (formatProvider == null) throw new ArgumentNullException("formatProvider");

            // TrimEnd with an empty array trims trailing white space, so the symbol test sees text
            // ending with the symbol; null becomes an empty string, which double.Parse rejects
            // with a FormatException.
            return double.Parse(TrimSymbol((text ?? string.Empty).TrimEnd(new char[0])), formatProvider);
        }

        /// <summary>
        /// Converts a standardized value into a formatted text, referred to 
        /// this unit.
        /// </summary>
        /// <param name="standard">The standardized value.</param>
        /// <param name="omitSymbol">If this parameter is set to <c>true</c>
        /// the unit symbol will be omitted in the given text. If, however, this
        /// parameter is set to <c>false</c>, the unit symbol will be included
        /// in the given text or not depending if it is spaced from the value.</param>
        /// <param name="formatProvider">An object that exposes methods to
        /// format numbers dependently on their culture. The text can optionally
        /// be constrained to a specific culture.</param>
        /// <returns>The text.</returns>
        public string MakeValueStringFromStandard(double standard, bool omitSymbol, IFormatProvider formatProvider)
        {
            // The standard value is divided by the factor before formatting, so the text shows the
            // value in this unit rather than the standard one.
            var value = FromStandard(standard);
            return MakeValueString(value, omitSymbol, formatProvider);
        }

        /// <summary>
        /// Parses a text into a standardized value.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="formatProvider">An object that exposes methods to
        /// format numbers dependently on their culture. The text can optionally
        /// be constrained to a specific culture.</param>
        /// <returns>The standardized value.
        /// </returns>
        public double ParseValueStringToStandard(string text, IFormatProvider formatProvider)
        {
            var value = ParseValueString(text, formatProvider);
            return ToStandard(value);
        }

        /// <summary>
        /// Appends the symbol that denotes this unit to a given text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        /// The text with the symbol appended.
        /// </returns>
        public string AppendSymbol(string text)
        {
            // Null text passes through as null instead of becoming just the symbol.
            if (text == null) return null;
            else return text + (IsSpaced ? " " : string.Empty) + Symbol;

        }

        /// <summary>
        /// Trims the symbol from the given text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        /// The text with the symbol removed.
        /// </returns>
        public string TrimSymbol(string text)
        {
            return TrimSymbol(text, Symbol, IsSpaced);
        }

        /// <summary>
        /// Trims the symbol from the given text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="symbol">The symbol to trim.</param>
        /// <param name="isSpaced">A value indicating whether the unit is spaced
        /// from values.</param>
        /// <returns>
        /// The text with the symbol removed.
        /// </returns>
        public static string TrimSymbol(string text, string symbol, bool isSpaced)
        {
            if ((text == null) || (symbol == null))
                return text;

            var result = text;
            // The comparison is ordinal, so the symbol must match exactly, including case; text
            // without the symbol is returned unchanged.
            if (result.EndsWith(symbol, StringComparison.Ordinal))
            {
                // An empty symbol matches any text, so the removal is skipped to keep the text
                // intact.
                if (symbol.Length > 0)
                    result = result.Remove(result.Length - symbol.Length);
                // Only one space is removed, and only for spaced units, mirroring what
                // AppendSymbol adds.
                if (isSpaced && result.EndsWith(" ", StringComparison.Ordinal))
                    result = result.Remove(result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// Indicates whether the given text ends with the symbol denoting this
        /// unit.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns><value>True</value> if the text ends with this unit's
        /// symbol, otherwise <value>False</value>.
        /// </returns>
        public bool EndsWithSymbol(string text)
        {
            return text?.EndsWith(Symbol, StringComparison.Ordinal) ?? false;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The doubled braces produce literal braces, for example "{unit: %.2 (x 0.01)}".
            return LantavoCommonToolsForLocalization.InvariantFormat("{{unit: {0}.{2} (x {1})}}", Symbol, Factor, Decimals);
        }
    }
}
