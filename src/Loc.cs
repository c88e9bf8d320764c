/*
 * Static helpers that turn resource keys, buttons, type members, enum values, file sizes and
 * format strings into text for the culture in CultureInfo.CurrentCulture at the moment of each
 * call. Each method only forwards to SelvoMexExtensions, LantavoConversionTools, LantavoConversion
 * or String.Format, so nothing is cached and a culture change affects only later calls. Where a
 * context is passed it is always SelvoMexContext.General. Buttons and special buttons get the
 * Label purpose, enums the Name purpose, and members the purpose named by the method.
 */
using System;
using System.Globalization;

namespace De.Lantavo.Common.Localization
{
    public static class Loc
    {
        public static String GetLocalizedStringWithHint(String resourceKey, String resourceKeyHint)
        {
            return SelvoMexExtensions.GetLocalizedStringForKeyWithHint(CultureInfo.CurrentCulture, resourceKey, resourceKeyHint);
        }

        public static String ValueFor(String resourceKey)
        {
            return SelvoMexExtensions.GetLocalizedStringForKey(CultureInfo.CurrentCulture, resourceKey);
        }

        public static String LabelForButton(SelvoMexButton button)
        {
            return SelvoMexExtensions.GetLocalizedStringForButton(CultureInfo.CurrentCulture, button, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        public static String LabelForSpecialButton(SelvoMexSpecialButton button)
        {
            return SelvoMexExtensions.GetLocalizedStringForSpecialButton(CultureInfo.CurrentCulture, button, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        /// <summary>
        /// root and path are handed on unchanged; HeaderFor, LabelFor, TooltipFor and WatermarkFor
        /// differ only in the purpose they pass.
        /// </summary>
        public static String HeaderFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Header, SelvoMexContext.General);
        }

        public static String LabelFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        public static String TooltipFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Tooltip, SelvoMexContext.General);
        }

        public static String WatermarkFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Watermark, SelvoMexContext.General);
        }

        public static String NameForEnum(Enum enumerator)
        {
            return SelvoMexExtensions.GetLocalizedStringForEnum(CultureInfo.CurrentCulture, enumerator, SelvoMexPurpose.Name, SelvoMexContext.General);
        }

        /// <summary>
        /// Separate from NameForEnum: it calls GetLocalizedStringForFlagsEnum, so flag combinations
        /// go to the flags-specific lookup.
        /// </summary>
        public static String NameForFlagsEnum(Enum value)
        {
            return SelvoMexExtensions.GetLocalizedStringForFlagsEnum(CultureInfo.CurrentCulture, value, SelvoMexPurpose.Name, SelvoMexContext.General);
        }

        public static String MakeFileSizeString(Int64 fileSizeInBytes)
        {
            return LantavoConversionTools.MakeFileSizeString(CultureInfo.CurrentCulture, fileSizeInBytes);
        }

        /// <summary>
        /// Formats with the current culture, so with de-DE Format("{0:N1}", 1234.5) yields
        /// "1.234,5" where the invariant culture would give "1,234.5".
        /// </summary>
        public static String Format(String format, params object[] args)
        {
            return String.Format(CultureInfo.CurrentCulture, format, args);
        }

        public static CultureInfo GetCurrentCulture()
        {
            return CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Asks LantavoConversion for the fallback units system of the current culture.
        /// </summary>
        public static LantavoUnitsInfo GetCurrentSystem()
        {
            return LantavoConversion.GetFallbackSystem(CultureInfo.CurrentCulture);
        }

        public static String GetLocalizedStringOrDisplayName(String localizationKey, String displayName)
        {
            return SelvoMexExtensions.GetLocalizedStringOrDisplayName(CultureInfo.CurrentCulture, localizationKey, displayName);
        }

        /// <summary>
        /// Maps true to the label of SelvoMexButton.On and false to that of SelvoMexButton.Off, so
        /// the on/off wording comes from the button resources.
        /// </summary>
        public static String ConvertBooleanToOnOffText(bool value)
        {
            return SelvoMexExtensions.GetLocalizedStringForButton(CultureInfo.CurrentCulture, value ? SelvoMexButton.On : SelvoMexButton.Off, SelvoMexPurpose.Label, SelvoMexContext.General);
        }
    }
}
