/*
 * Pairs a CultureInfo with two values taken from that culture's localized resources through
 * SelvoMex.GetLocalizedObject: whether the culture is imperial, and a flag picture stored as a
 * XAML string. Both values are read once in the constructor. A missing or wrongly typed resource
 * is traced as an error and replaced: the imperial value becomes false, and the flag is looked up
 * again under InvariantCulture. LantavoConversion uses the imperial value to choose between inch
 * and millimetre fallback systems.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

namespace De.Lantavo.Common.Localization
{
    public class LantavoCultureWrapper
    {
        public const string ResourceKeyForImperial = "IsImperial_Value";
        public const string ResourceKeyForXamlFlag = "Flag_Xaml";

        public static readonly string[] SpecialResourceKeys = new[]
        {
            LantavoCultureWrapper.ResourceKeyForImperial,
            LantavoCultureWrapper.ResourceKeyForXamlFlag
        };

        public CultureInfo Culture { get; private set; }
        public bool IsImperial { get; private set; }
        public DataTemplate? XamlFlag { get; private set; }

        public LantavoCultureWrapper(CultureInfo culture)
        {
            if (culture is null) { throw new ArgumentNullException(nameof(culture)); }

            this.Culture = culture;
            // A missing or non-boolean resource counts as not imperial, so LantavoConversion gives
            // such a culture the millimetre system as its fallback.
            this.IsImperial = LantavoCultureWrapper.GetLocalizedIsImperial(culture) ?? false;
            this.XamlFlag = LantavoCultureWrapper.GetLocalizedXamlFlag<DataTemplate>(culture);
        }

        public static bool? GetLocalizedIsImperial(CultureInfo culture)
        {
            object? isImperialObject = SelvoMex.GetLocalizedObject(culture, LantavoCultureWrapper.ResourceKeyForImperial, "IsImperial: " + culture);
            // Only a boxed bool passes this cast. A string resource such as "true" gives null and
            // is traced.
            bool? isImperialBool = isImperialObject as bool?;
            if (isImperialBool is null)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, "The '{0}' value for culture '{1}' couldn't be converted to {2}. Type: {3}. Value: {4}.",
                    LantavoCultureWrapper.ResourceKeyForImperial, culture, typeof(bool).Name, isImperialObject is not null ? isImperialObject.GetType().Name : @"Null", isImperialObject is not null ? isImperialObject.ToString() : "null");
            }
            return isImperialBool;
        }

        public static T? GetLocalizedXamlFlag<T>(CultureInfo culture) where T : class
        {
            object? flagXamlObject = SelvoMex.GetLocalizedObject(culture, LantavoCultureWrapper.ResourceKeyForXamlFlag, "XamlFlag: " + culture);
            string? flagXamlString = flagXamlObject as string;
            T? flagXamlClass = null;
            try
            {
                // The resource has to be a XAML string whose root parses to T. If it parses to
                // some other type, the as-cast also gives null.
                flagXamlClass = XamlReader.Parse(flagXamlString) as T;
            }
            catch (ArgumentNullException) { }
            catch (XamlParseException) { }
            if (flagXamlClass is null)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, "The '{0}' value for culture '{1}' couldn't be converted to {2}. Type: {3}. Value: {4}.",
                    LantavoCultureWrapper.ResourceKeyForXamlFlag, culture, typeof(T).Name, flagXamlObject is not null ? flagXamlObject.GetType().Name : @"Null", flagXamlObject is not null ? flagXamlObject.ToString() : "null");

                // InvariantCulture is never retried, so there is at most one extra lookup, and the
                // result may still be null.
                if (!CultureInfo.InvariantCulture.Equals(culture)) // prevent endless recursion
                {
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Info, "Trying flag for InvariantCulture instead.");
                    flagXamlClass = LantavoCultureWrapper.GetLocalizedXamlFlag<T>(CultureInfo.InvariantCulture);
                }
            }
            return flagXamlClass;
        }

        public static CultureInfo? GetCultureInfo(string? name)
        {
            // Returns null instead of throwing when the name is null or not found, but only for
            // the two caught exception types.
            CultureInfo? info = null;
            try
            {
                info = CultureInfo.GetCultureInfo(name);
            }
            catch (ArgumentNullException) { }
            catch (CultureNotFoundException) { }
            return info;
        }

        public override string ToString()
        {
            return this.Culture.ToString();
        }
    }
}
