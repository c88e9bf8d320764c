/*
 * WPF bindings that show localized text for a bound value. Each passes LantavoPathBaseBinding a
 * culture binding next to the source path, and the length binding also passes a units-system
 * binding. Conversions read SelvoMex.CurrentCulture.Culture, not CultureInfo.CurrentCulture. Enum
 * bindings derive from PurposeBaseBinding, which builds a per-instance converter around the
 * abstract GetLocalizedString, so each subclass only decides how one source value becomes text for
 * its Purpose and Context.
 */
using System;
using System.Windows.Data;
using JetBrains.Annotations;

namespace De.Lantavo.Common.Localization
{
    [UsedImplicitly]
    public sealed class DisplayNameBinding : LantavoPathBaseBinding
    {
        // ReSharper disable once InconsistentNaming
        private static readonly IMultiValueConverter _converter =
            new LantavoGenericFallbackMultiConverter<String, String, String, String>(
                ToLocalizedString,
                null,
                GetLocalizedFallback);

        // ReSharper disable once InconsistentNaming
        private static readonly Func<String, String[]> _pathCallback = path =>
            new[]
            {
                MakePath(path, "LocalizationKey"),
                MakePath(path, "DisplayName"),
            };

        public DisplayNameBinding()
            : base(_pathCallback, SelvoMex.CurrentCultureBindingOneWay)
        {
            Converter = _converter;
        }

        /// <summary>
        /// Works together with the path callback: the first input is the key, the second the
        /// display name that is passed along as the alternative.
        /// </summary>
        private static String ToLocalizedString(String localizationKey, String displayName)
        {
            return SelvoMexExtensions.GetLocalizedStringOrDisplayName(SelvoMex.CurrentCulture.Culture, localizationKey, displayName);
        }

        /// <summary>
        /// A fallback string is itself treated as a resource key and looked up with the hint
        /// "Fallback"; null stays null.
        /// </summary>
        private static String GetLocalizedFallback(String fallback)
        {
            return fallback != null ? SelvoMexExtensions.GetLocalizedStringForKeyWithHint(SelvoMex.CurrentCulture.Culture, fallback, "Fallback") : null;
        }
    }

    [UsedImplicitly]
    public sealed class LengthStringBinding : LantavoPathBaseBinding
    {
        // ReSharper disable once InconsistentNaming
        private static readonly IMultiValueConverter _converter =
            new LantavoGenericSimpleMultiConverter<Double, String>(
                LantavoConversionTools.MakeLengthString, LantavoConversionTools.ParseLengthString);

        /// <summary>
        /// Passes null as the path callback and adds the units-system binding before the culture
        /// one; the shared converter formats a Double with MakeLengthString and parses back with
        /// ParseLengthString.
        /// </summary>
        public LengthStringBinding()
            : base(null, LantavoConversion.CurrentSystemBindingOneWay, SelvoMex.CurrentCultureBindingOneWay)
        {
            Converter = _converter;
        }
    }

    [UsedImplicitly]
    public sealed class NameForEnumBinding : PurposeForEnumBinding
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Name;

        public NameForEnumBinding()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    public sealed class NameForFlagsEnumBinding : PurposeBaseBinding<Enum>
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Name;

        public NameForFlagsEnumBinding()
            : base(_purpose)
        {
        }

        protected sealed override String GetLocalizedString(Enum value)
        {
            return value != null ? SelvoMexExtensions.GetLocalizedStringForFlagsEnum(SelvoMex.CurrentCulture.Culture, value, Purpose, Context) : null;
        }
    }

    [UsedImplicitly]
    public sealed class TooltipForEnumBinding : PurposeForEnumBinding
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Tooltip;

        public TooltipForEnumBinding()
            : base(_purpose)
        {
        }
    }
    
    public abstract class PurposeBaseBinding<TSource> : LantavoPathBaseBinding
    {
        private const SelvoMexContext _context = SelvoMexContext.General;

        protected abstract String GetLocalizedString(TSource value);

        protected SelvoMexPurpose Purpose { get; private set; }

        public SelvoMexContext Context { get; set; }

        protected PurposeBaseBinding(SelvoMexPurpose purpose)
            : base(null, SelvoMex.CurrentCultureBindingOneWay)
        {
            Purpose = purpose;
            Context = _context;
            // Built per instance, not shared, because GetLocalizedString is an instance method
            // that reads Purpose and Context; Context can still be changed after construction and
            // is read on each conversion.
            Converter = new LantavoGenericSimpleMultiConverter<TSource, String>(GetLocalizedString, null);
        }
    }

    public abstract class PurposeForEnumBinding : PurposeBaseBinding<Enum>
    {
        protected PurposeForEnumBinding(SelvoMexPurpose purpose)
            : base(purpose)
        {
        }

        protected sealed override String GetLocalizedString(Enum value)
        {
            return value != null ? SelvoMexExtensions.GetLocalizedStringForEnum(SelvoMex.CurrentCulture.Culture, value, Purpose, Context) : null;
        }
    }
}
