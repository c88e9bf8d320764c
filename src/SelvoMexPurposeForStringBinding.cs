/*
 * Bindings that turn a bound value into display text for the culture in SelvoMex.CurrentCulture.
 * StringBinding shows the value's own ToString text, StringForBinding treats the value as a
 * resource key, and the StringForBaseBinding family first maps the value to a key through a key
 * converter and then looks it up. Those key converters are set once from markup. Each accepted set
 * calls AdjustConverter, which installs a new Converter only after ProvideKeyConverter yields one.
 */
using System;
using System.Windows.Data;
using JetBrains.Annotations;

namespace De.Lantavo.Common.Localization
{
    [UsedImplicitly]
    public sealed class StringBinding : LantavoPathBaseBinding
    {
        public String TargetNullKey { get; set; }

        public StringBinding()
            : base(null, SelvoMex.CurrentCultureBindingOneWay)
        {
            // The converter is built per instance because GetString reads this instance's
            // TargetNullKey.
            Converter = new LantavoGenericFallbackMultiConverter<object, String, String>(GetString, null, GetLocalizedFallback);
            TargetNullKey = null;
        }

        /// <summary>
        /// A null value shows the text for TargetNullKey, looked up with the hint "TargetNullKey",
        /// or null if no key is set; any other value shows its ToString text without localization.
        /// </summary>
        private String GetString(object value)
        {
            if (value == null)
                return TargetNullKey != null ? SelvoMexExtensions.GetLocalizedStringForKeyWithHint(SelvoMex.CurrentCulture.Culture, TargetNullKey, "TargetNullKey") : null;
            return value.ToString();
        }

        private static String GetLocalizedFallback(String fallback)
        {
            return fallback != null ? SelvoMexExtensions.GetLocalizedStringForKeyWithHint(SelvoMex.CurrentCulture.Culture, fallback, "Fallback") : null;
        }
    }
    
    [UsedImplicitly]
    public sealed class StringForBinding : LantavoPathBaseBinding
    {
        // ReSharper disable once InconsistentNaming
        private static readonly IMultiValueConverter _converter =
            new LantavoGenericSimpleMultiConverter<object, String>(ToLocalizedString, null);

        public StringForBinding()
            : base(null, SelvoMex.CurrentCultureBindingOneWay)
        {
            Converter = _converter;
        }

        /// <summary>
        /// Anything that is not a string, null included, yields String.Empty; a string is used as
        /// the resource key.
        /// </summary>
        private static String ToLocalizedString(object value)
        {
            var localizationKey = value as String;
            return localizationKey != null ? SelvoMexExtensions.GetLocalizedStringForKey(SelvoMex.CurrentCulture.Culture, localizationKey) : String.Empty;
        }
    }

    [UsedImplicitly]
    public sealed class StringForBooleanBinding : StringForBaseBinding
    {
        private String _trueKey;
        private String _falseKey;

        public String TrueKey
        {
            get
            {
                return _trueKey;
            }
            set
            {
                // Each key can be set once: once it holds a value, any later set goes to
                // HandleAlreadySetIssue and is not stored.
                if (_trueKey != null)
                {
                    HandleAlreadySetIssue(value, "TrueKey");
                    return;
                }
                if (_trueKey != value)
                {
                    _trueKey = value;
                    AdjustConverter();
                }
            }
        }

        public String FalseKey
        {
            get
            {
                return _falseKey;
            }
            set
            {
                if (_falseKey != null)
                {
                    HandleAlreadySetIssue(value, "FalseKey");
                    return;
                }
                if (_falseKey != value)
                {
                    _falseKey = value;
                    AdjustConverter();
                }
            }
        }

        public StringForBooleanBinding()
        {
            _trueKey = null;
            _falseKey = null;
        }

        protected sealed override Func<object, String> ProvideKeyConverter()
        {
            // The converter comes into being only when both keys are set; after only TrueKey is
            // set, AdjustConverter finds null and leaves Converter as it is.
            return _trueKey != null && _falseKey != null ? KeyConverter : (Func<object, String>)null;
        }

        private String KeyConverter(object value)
        {
            // Only a boxed true maps to TrueKey; false, null and non-Boolean values all map to
            // FalseKey.
            return (value is Boolean && (Boolean)value) ? _trueKey : _falseKey;
        }
    }

    [UsedImplicitly]
    public sealed class StringForObjectBinding : StringForBaseBinding
    {
        private Func<object, String> _keyConverter;
        public Func<object, String> KeyConverter
        {
            get
            {
                return _keyConverter;
            }
            set
            {
                // Same set-once rule as the Boolean binding's keys.
                if (_keyConverter != null)
                {
                    HandleAlreadySetIssue(value, "KeyConverter");
                    return;
                }
                if (_keyConverter != value)
                {
                    _keyConverter = value;
                    AdjustConverter();
                }
            }
        }

        public StringForObjectBinding()
        {
            _keyConverter = null;
        }

        protected sealed override Func<object, String> ProvideKeyConverter()
        {
            return _keyConverter;
        }
    }

    public abstract class StringForBaseBinding : LantavoPathBaseBinding
    {
        protected abstract Func<object, String> ProvideKeyConverter();
        
        protected StringForBaseBinding()
            : base(null, SelvoMex.CurrentCultureBindingOneWay)
        {
        }

        /// <summary>
        /// The key converter is captured at this moment, and a null one leaves the current
        /// Converter untouched rather than clearing it.
        /// </summary>
        protected void AdjustConverter()
        {
            var keyConverter = ProvideKeyConverter();
            if (keyConverter != null)
            {
                Converter = new LantavoGenericSimpleMultiConverter<object, String>(v => ToLocalizedStringBy(keyConverter, v), null);
            }
        }

        private static String ToLocalizedStringBy(Func<object, String> keyConverter, object value)
        {
            var localizationKey = keyConverter(value);
            // A null key from the key converter shows String.Empty instead of a lookup.
            return localizationKey != null ? SelvoMexExtensions.GetLocalizedStringForKey(SelvoMex.CurrentCulture.Culture, localizationKey) : String.Empty;
        }
    }
}
