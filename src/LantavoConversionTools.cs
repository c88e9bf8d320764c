/*
 * Converts values in the standard unit to and from display text: single lengths, areas,
 * width-by-height sizes, separator-joined lists of lengths, and file sizes shown in units of 1024
 * bytes. The short overloads take their culture from SelvoMex.CurrentCulture and their unit system
 * from LantavoConversion.CurrentSystem, and pass them to the overloads that take them explicitly.
 * These in turn hand the work to the Length or Area data of a LantavoUnitsInfo. The parse methods
 * let FormatException and OverflowException through, while the Try variants turn those two into
 * false. The list methods drop any entry that fails instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace De.Lantavo.Common.Localization
{
    public static class LantavoConversionTools
    {
        #region Separators

        public static readonly string SizeStringSeparatorString = new(LantavoConversionTools.SizeStringSeparatorChar, 1);

        /// <summary>
        /// Static initializers run in text order, so this line needs SizeStringSeparatorString
        /// above it. If this line were placed first, it would join a null and give two blanks with
        /// no separator. The const chars are compile-time values and do not depend on order.
        /// </summary>
        public static readonly string SizeStringSeparatorStringWithBlanks = " " + LantavoConversionTools.SizeStringSeparatorString + " ";

        /// <summary>
        /// Evaluates to ";" followed by a blank, and is used as the join text for both list
        /// methods.
        /// </summary>
        public static readonly string LengthArrayStringSeparatorString = LantavoConversionTools.LengthArrayStringSeparatorChar + " ";

        public const char SizeStringSeparatorChar = 'x';

        public const char LengthArrayStringSeparatorChar = ';';

        #endregion

        #region Length

        /// <summary>
        /// The omitSymbol flag is passed through to the units data, which formats the standard
        /// value in that system's length unit.
        /// </summary>
        public static string MakeLengthString(IFormatProvider formatProvider, LantavoUnitsInfo unitsInfo, bool omitSymbol, double standard)
        {
            if (formatProvider is null) { throw new ArgumentNullException(nameof(formatProvider)); }
            if (unitsInfo is null) { throw new ArgumentNullException(nameof(unitsInfo)); }
            return unitsInfo.Length.MakeValueStringFromStandard(standard, omitSymbol, formatProvider);
        }

        public static string MakeLengthString(double standard)
        {
            // The unit symbol is always included here.
            return LantavoConversionTools.MakeLengthString(SelvoMex.CurrentCulture.Culture, LantavoConversion.CurrentSystem, false, standard);
        }

        public static double ParseLengthString(string text)
        {
            return LantavoConversion.CurrentSystem.Length.ParseValueStringToStandard(text, SelvoMex.CurrentCulture.Culture);
        }

        /// <summary>
        /// Only FormatException and OverflowException are turned into false. Any other exception
        /// type from parsing still propagates. On failure standard is 0, which cannot be told apart
        /// from a parsed zero by the value alone.
        /// </summary>
        public static bool TryParseLengthString(string text, out double standard)
        {
            try
            {
                standard = LantavoConversionTools.ParseLengthString(text);
                return true;
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            standard = 0;
            return false;
        }

        #endregion

        #region Area

        /// <summary>
        /// Works like MakeLengthString but uses the Area data of the units info.
        /// </summary>
        public static string MakeAreaString(IFormatProvider formatProvider, LantavoUnitsInfo unitsInfo, bool omitSymbol, double standard)
        {
            if (formatProvider is null) { throw new ArgumentNullException(nameof(formatProvider)); }
            if (unitsInfo is null) { throw new ArgumentNullException(nameof(unitsInfo)); }
            return unitsInfo.Area.MakeValueStringFromStandard(standard, omitSymbol, formatProvider);
        }

        public static string MakeAreaString(double standard)
        {
            return LantavoConversionTools.MakeAreaString(SelvoMex.CurrentCulture.Culture, LantavoConversion.CurrentSystem, false, standard);
        }

        public static double ParseAreaString(string text)
        {
            return LantavoConversion.CurrentSystem.Area.ParseValueStringToStandard(text, SelvoMex.CurrentCulture.Culture);
        }

        /// <summary>
        /// Catches the same two exception types as TryParseLengthString and also gives 0 on
        /// failure.
        /// </summary>
        public static bool TryParseAreaString(string text, out double standard)
        {
            try
            {
                standard = LantavoConversionTools.ParseAreaString(text);
                return true;
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            standard = 0;
            return false;
        }

        #endregion

        #region Size

        /// <summary>
        ///     Makes a string that expresses a size (width and height).
        /// </summary>
        /// <param name="width">
        ///     Value already in the target unit (standard, current etc.).
        /// </param>
        /// <param name="height">
        ///     Value already in the target unit (standard, current etc.).
        /// </param>
        public static string MakeSizeString(double width, double height)
        {
            // Defaults to the separator with blanks, which gives text of the form "w x h".
            return LantavoConversionTools.MakeSizeString(width, height, true);
        }

        /// <summary>
        ///     Makes a string that expresses a size (width and height).
        /// </summary>
        /// <param name="width">
        ///     Value already in the target unit (standard, current etc.).
        /// </param>
        /// <param name="height">
        ///     Value already in the target unit (standard, current etc.).
        /// </param>
        /// <param name="withBlanks">
        ///     If true, the size string separator sign will be surrounded by a blank.
        /// </param>
        public static string MakeSizeString(double width, double height, bool withBlanks)
        {
            string separator = withBlanks ? LantavoConversionTools.SizeStringSeparatorStringWithBlanks : LantavoConversionTools.SizeStringSeparatorString;
            // Each value is treated as a standard value: it is converted to the current system and
            // formatted with its symbol by MakeLengthString(double).
            return LantavoConversionTools.MakeLengthString(width) + separator + LantavoConversionTools.MakeLengthString(height);
        }

        public static Tuple<double, double> ParseSizeString(string text)
        {
            // The split is on the lowercase 'x' only. A null text is treated as empty, which gives
            // one part and so a FormatException.
            string[] splits = (text ?? string.Empty).Split(new[] { LantavoConversionTools.SizeStringSeparatorChar }); // split
            // Exactly two parts are accepted. For example, "10 x 20 x 30" splits into 3 parts and
            // is rejected with the count in the message.
            if (splits.Length != 2) { throw new FormatException(LantavoCommonToolsForLocalization.InvariantFormat("Text has {0} parts instead of 2.", splits.Length)); }
            // Width is parsed before height, so a bad width throws before the height is checked.
            // Each part is parsed in the current system and culture.
            double width = LantavoConversionTools.ParseLengthString(splits[0]);
            double height = LantavoConversionTools.ParseLengthString(splits[1]);
            return new Tuple<double, double>(width, height);
        }

        #endregion

        #region Length array

        /// <summary>
        /// The input is a ';'-separated list of invariant-culture numbers in the standard unit. The
        /// output holds the same values in the given system, without symbols, joined by "; ".
        /// Whitespace-only or null input gives an empty result.
        /// </summary>
        public static string MakeLengthArrayString(IFormatProvider formatProvider, LantavoUnitsInfo unitsInfo, string mmArrayString)
        {
            if (formatProvider is null) { throw new ArgumentNullException(nameof(formatProvider)); }
            if (unitsInfo is null) { throw new ArgumentNullException(nameof(unitsInfo)); }

            List<string> lengthStrings = new();
            if (!string.IsNullOrWhiteSpace(mmArrayString))
            {
                foreach (string mmString in mmArrayString.Split(new[] { LantavoConversionTools.LengthArrayStringSeparatorChar }))
                {
                    try
                    {
                        // Invariant parsing with the default number style allows blanks around the
                        // number, so the blank after each "; " in this method's own output does no
                        // harm. For example, "10;abc; 20" gives two entries, and "abc" is dropped.
                        double mm = double.Parse(mmString, CultureInfo.InvariantCulture);
                        string length = unitsInfo.Length.MakeValueStringFromStandard(mm, true, formatProvider);
                        lengthStrings.Add(length);
                    }
                    catch (FormatException) { }
                    catch (OverflowException) { }
                }
            }
            return string.Join(LantavoConversionTools.LengthArrayStringSeparatorString, lengthStrings);
        }

        /// <summary>
        /// This is the reverse of MakeLengthArrayString. Each entry is parsed in the given system
        /// and culture, written back as an invariant standard number, and joined by "; ". Entries
        /// that fail to parse are dropped without notice.
        /// </summary>
        public static string ParseLengthArrayString(IFormatProvider formatProvider, LantavoUnitsInfo unitsInfo, string lengthArrayString)
        {
            if (formatProvider is null) { throw new ArgumentNullException(nameof(formatProvider)); }
            if (unitsInfo is null) { throw new ArgumentNullException(nameof(unitsInfo)); }

            List<string> mmStrings = new();
            if (!string.IsNullOrWhiteSpace(lengthArrayString))
            {
                foreach (string lengthString in lengthArrayString.Split(new[] { LantavoConversionTools.LengthArrayStringSeparatorChar }))
                {
                    try
                    {
                        double mm = unitsInfo.Length.ParseValueStringToStandard(lengthString, formatProvider);
                        string mmString = mm.ToString(CultureInfo.InvariantCulture);
                        mmStrings.Add(mmString);
                    }
                    catch (FormatException) { }
                    catch (OverflowException) { }
                }
            }
            return string.Join(LantavoConversionTools.LengthArrayStringSeparatorString, mmStrings);
        }

        #endregion

        #region FileSize

        public const string FileSizeSymbol = "KB";

        /// <summary>
        /// File sizes are shown in units of 1024 bytes, labelled with FileSizeSymbol.
        /// </summary>
        public const int FileSizeFactor = 1024;

        public const int FileSizeDecimals = 0;

        private const int _KilobyteFactor = 1000;

        private const string _KilobyteUnit = FileSizeSymbol; // "KB";

        private const int _KibibyteFactor = 1024;

        private const string _KibibyteUnit = "KiB";

        private const int _MegabyteFactor = 1000 * LantavoConversionTools._KilobyteFactor;

        private const string _MegabyteUnit = "MB";

        private const int _MebibyteFactor = 1024 * LantavoConversionTools._KibibyteFactor;

        private const string _MebibyteUnit = "MiB";

        public static string MakeFileSizeString(IFormatProvider formatProvider, long fileSizeInBytes)
        {
            if (formatProvider is null) { throw new ArgumentNullException(nameof(formatProvider)); }
            // N0 adds the culture's group separators and no decimals. For example, 2,000,000 bytes
            // becomes 1953.125 units, rounds up to 1954, and shows as "1,954 KB" in an English
            // culture.
            return string.Format(formatProvider, "{0:N0} {1}", LantavoConversionTools.MakeFileSizeValue(fileSizeInBytes), LantavoConversionTools.FileSizeSymbol);
        }

        public static string MakeFileSizeString(long fileSizeInBytes)
        {
            return LantavoConversionTools.MakeFileSizeString(SelvoMex.CurrentCulture.Culture, fileSizeInBytes);
        }

        public static long ParseFileSizeString(string text)
        {
            // Trailing whitespace and the symbol are removed before parsing. The number styles
            // allow thousands separators, a sign and surrounding blanks, but no decimal point, so
            // "1.5 KB" throws FormatException. For example, "1,954 KB" gives 1954 × 1024 =
            // 2,000,896 bytes.
            return LantavoConversionTools.MakeFileSizeInBytes(long.Parse(LantavoUnitData.TrimSymbol((text ?? string.Empty).TrimEnd(), LantavoConversionTools.FileSizeSymbol, true),
                NumberStyles.AllowThousands | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign,
                SelvoMex.CurrentCulture.Culture));
        }

        public static long MakeFileSizeValue(long fileSizeInBytes)
        {
            // Any partial unit is rounded away from zero, so a non-zero size never shows as 0. For
            // example, 1 byte gives 1 and -1 byte gives -1.
            double fileSizeInUnit = fileSizeInBytes / (double) LantavoConversionTools.FileSizeFactor;
            return fileSizeInUnit >= 0 ? (long) Math.Ceiling(fileSizeInUnit) : (long) Math.Floor(fileSizeInUnit);
        }

        /// <summary>
        /// long.MaxValue converts to the double 2^63, which divides to exactly 2^53 units. The
        /// limit checks below therefore compare against 2^53 and -2^53.
        /// </summary>
        public static long MakeFileSizeInBytes(long fileSizeInUnit)
        {
            // The value that long.MaxValue shows as, or any above it, maps back to long.MaxValue, so
            // the multiplication below cannot overflow at that edge; the same applies to
            // long.MinValue below.
            if (fileSizeInUnit >= LantavoConversionTools.MakeFileSizeValue(long.MaxValue))
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "{0}: The file size value {1} in {2} reached the {3}.", nameof(LantavoConversionTools.MakeFileSizeInBytes), fileSizeInUnit, LantavoConversionTools.FileSizeSymbol, @"maximum");
                return long.MaxValue;
            }
            if (fileSizeInUnit <= LantavoConversionTools.MakeFileSizeValue(long.MinValue))
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "{0}: The file size value {1} in {2} reached the {3}.", nameof(LantavoConversionTools.MakeFileSizeInBytes), fileSizeInUnit, LantavoConversionTools.FileSizeSymbol, @"minimum");
                return long.MinValue;
            }
            // The largest value reaching this line is 2^53 − 1, which gives 2^63 − 1024 bytes and
            // still fits in a long. Because MakeFileSizeValue rounds up, parsing a shown value can
            // give more bytes than the original size.
            return fileSizeInUnit * LantavoConversionTools.FileSizeFactor;
        }

        #endregion
    }
}
