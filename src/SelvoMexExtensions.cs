/*
 * Extension methods on CultureInfo that turn a key, button, special button, member path or enum
 * value into a localized string. Each composes the resource key with SelvoMex and a readable hint
 * with SelvoMexReport, then calls SelvoMex.GetLocalizedString with both. The hint only matters
 * when the lookup fails and the key is reported as missing. A null culture falls through to
 * SelvoMex, which uses the current culture; the format helpers also format with that culture.
 * DefineTracing routes the trace output of this library and of the WPF localization library into
 * one callback.
 */
using System;
using System.Globalization;
using System.Linq;
using WpfLocalization = De.Lantavo.WpfLocalization;

namespace De.Lantavo.Common.Localization
{
    public static class SelvoMexExtensions
    {
        public static String GetLocalizedStringForKeyWithHint(this CultureInfo culture, String resourceKey, String resourceKeyHint)
        {
            return SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint);
        }

        public static String GetLocalizedStringForKey(this CultureInfo culture, String resourceKey)
        {
            return SelvoMex.GetLocalizedString(culture, resourceKey, null);
        }

        public static String GetLocalizedStringForButton(this CultureInfo culture, SelvoMexButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            String resourceKey = SelvoMex.GetResourceKeyForButton(button, purpose, context);
            String resourceKeyHint = SelvoMexReport.GetResourceKeyHintForButton(button, purpose, context);
            return SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint);
        }

        public static String GetLocalizedStringForSpecialButton(this CultureInfo culture, SelvoMexSpecialButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            String resourceKey = SelvoMex.GetResourceKeyForButton(button, purpose, context);
            String resourceKeyHint = SelvoMexReport.GetResourceKeyHintForButton(button, purpose, context);
            return SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint);
        }

        public static String GetLocalizedStringForMember(this CultureInfo culture, Type root, String path, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            String resourceKey = SelvoMex.GetResourceKeyForMember(root, path, purpose, context);
            String resourceKeyHint = SelvoMexReport.GetResourceKeyHintForMember(root, path, purpose, context);
            return SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint);
        }

        public static String GetLocalizedStringForEnum(this CultureInfo culture, Enum enumerator, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            String resourceKey = SelvoMex.GetResourceKeyForEnum(enumerator, purpose, context);
            String resourceKeyHint = SelvoMexReport.GetResourceKeyHintForEnum(enumerator, purpose, context);
            return SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint);
        }

        /// <summary>
        /// Each single flag is localized on its own and the results are joined with ", ", so a
        /// value made of two flags gives two translations separated by a comma. A null value goes
        /// through the enum path, whose key composition yields null.
        /// </summary>
        public static String GetLocalizedStringForFlagsEnum(this CultureInfo culture, Enum value, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            if (value == null)
            {
                return GetLocalizedStringForEnum(culture, null, purpose, context);
            }

            var stringValues = LantavoCommonToolsForLocalization.GetSingleFlags(value).Select(enumerator => GetLocalizedStringForEnum(culture, enumerator, purpose, context));
            return String.Join(", ", stringValues);
        }

        /// <summary>
        /// A blank key returns the display name unchanged; otherwise the display name becomes the
        /// hint reported if the key is missing.
        /// </summary>
        public static String GetLocalizedStringOrDisplayName(this CultureInfo culture, String localizationKey, String displayName)
        {
            if (String.IsNullOrWhiteSpace(localizationKey))
            {
                return displayName;
            }

            return culture.GetLocalizedStringForKeyWithHint(localizationKey, displayName);
        }

        /// <summary>
        /// A null culture is replaced by the current one up front, so the same culture drives both
        /// the lookup and the formatting of args.
        /// </summary>
        public static string GetLocalizedStringForFormatKeyWithHint(this CultureInfo culture, string resourceKey, string resourceKeyHint, params object[] args)
        {
            culture = culture ?? SelvoMex.CurrentCulture.Culture;
            args = args ?? new object[0];
            String format = SelvoMex.GetLocalizedString(culture, resourceKey, resourceKeyHint) ?? string.Empty;
            return string.Format(culture, format, args);
        }

        public static string GetLocalizedStringForFormatKey(this CultureInfo culture, string resourceKey, params object[] args)
        {
            return GetLocalizedStringForFormatKeyWithHint(culture, resourceKey, null, args);
        }

        /// <summary>
        /// A null culture means SelvoMex.CurrentCulture; a null format or null args are treated as
        /// empty.
        /// </summary>
        public static string Format(this CultureInfo culture, string format, params object[] args)
        {
            culture = culture ?? SelvoMex.CurrentCulture.Culture;
            format = format ?? string.Empty;
            args = args ?? new object[0];
            return string.Format(culture, format, args);
        }

        /// <summary>
        /// One callback receives the traces of both libraries; with a null callback, the WPF tracer
        /// is given a lambda that does nothing.
        /// </summary>
        public static void DefineTracing(Action<SelvoMexTracingLevel, Exception, String, object[]> traceAction)
        {
            LantavoCommonToolsForLocalization.DefineTracing(traceAction);
            // The WPF tracer has no level, so its messages are mapped to Error when an exception
            // is present and to Info otherwise.
            WpfLocalization.LantavoSimpleTracer.TraceAction = (exception, issue, parameters) =>
            {
                traceAction?.Invoke(exception == null ? SelvoMexTracingLevel.Info : SelvoMexTracingLevel.Error, exception, issue, parameters);
            };
        }
    }
}
