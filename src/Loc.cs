using System;
using System.Globalization;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Code-side lookups that use the thread's CurrentCulture at call time. Unlike the bindings,
    /// they do not refresh when the culture changes.
    /// </summary>
    public static class Loc
    {
        public static String GetLocalizedStringWithHint(String resourceKey, String resourceKeyHint)
        {
            return SelvoMexExtensions.GetLocalizedStringForKeyWithHint(System.Globalization.CultureInfo.CurrentCulture, resourceKey, resourceKeyHint);
        }

        public static String ValueFor(String resourceKey)
        {
            return SelvoMexExtensions.GetLocalizedStringForKey(System.Globalization.CultureInfo.CurrentCulture, resourceKey);
        }

        public static String LabelForButton(SelvoMexButton button)
        {
            return SelvoMexExtensions.GetLocalizedStringForButton(System.Globalization.CultureInfo.CurrentCulture, button, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        public static String LabelForSpecialButton(SelvoMexSpecialButton button)
        {
            return SelvoMexExtensions.GetLocalizedStringForSpecialButton(System.Globalization.CultureInfo.CurrentCulture, button, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        public static String HeaderFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(System.Globalization.CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Header, SelvoMexContext.General);
        }

        public static String LabelFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(System.Globalization.CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Label, SelvoMexContext.General);
        }

        public static String TooltipFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(System.Globalization.CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Tooltip, SelvoMexContext.General);
        }

        public static String WatermarkFor(Type root, String path)
        {
            return SelvoMexExtensions.GetLocalizedStringForMember(System.Globalization.CultureInfo.CurrentCulture, root, path, SelvoMexPurpose.Watermark, SelvoMexContext.General);
        }

        public static String NameForEnum(Enum enumerator)
        {
            return SelvoMexExtensions.GetLocalizedStringForEnum(System.Globalization.CultureInfo.CurrentCulture, enumerator, SelvoMexPurpose.Name, SelvoMexContext.General);
        }

        public static String NameForFlagsEnum(Enum value)
        {
            return SelvoMexExtensions.GetLocalizedStringForFlagsEnum(System.Globalization.CultureInfo.CurrentCulture, value, SelvoMexPurpose.Name, SelvoMexContext.General);
        }

        public static String MakeFileSizeString(Int64 fileSizeInBytes)
        {
            return LantavoConversionTools.MakeFileSizeString(System.Globalization.CultureInfo.CurrentCulture, fileSizeInBytes);
        }

        public static String Format(String format, params object[] args)
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
        }

        public static CultureInfo GetCurrentCulture()
        {
            return System.Globalization.CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Gives the unit system worked out from the current culture, not a system the user chose
        /// separately.
        /// </summary>
        public static LantavoUnitsInfo GetCurrentSystem()
        {
            return LantavoConversion.GetFallbackSystem(System.Globalization.CultureInfo.CurrentCulture);
        }

        public static String GetLocalizedStringOrDisplayName(String localizationKey, String displayName)
        {
            return SelvoMexExtensions.GetLocalizedStringOrDisplayName(System.Globalization.CultureInfo.CurrentCulture, localizationKey, displayName);
        }

        /// <summary>
        /// Reuses the On and Off button labels for true and false.
        /// </summary>
        public static String ConvertBooleanToOnOffText(bool value)
        {
            return SelvoMexExtensions.GetLocalizedStringForButton(System.Globalization.CultureInfo.CurrentCulture, value ? SelvoMexButton.On : SelvoMexButton.Off, SelvoMexPurpose.Label, SelvoMexContext.General);
        }
    }
}
