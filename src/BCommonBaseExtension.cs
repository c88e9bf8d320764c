namespace De.Lantavo.Common.Localization {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Base class for internally converting markup extension <see cref="MarkupExtension.ProvideValue"/>
    /// to a dynamic binding. This enables <see cref="SelvoMexReport"/> lists.
    /// </summary>
    public abstract class BCommonBaseExtension : MultiBinding {
        /// <summary>
        /// Return tuple of origin information, i.e. 'first' is for resource key and 'second' is for resource key hint.
        /// The tuple is used for initializing <see cref="ResourceKey"/> and <see cref="ResourceKeyHint"/>.
        /// </summary>
        /// <returns></returns>
        protected abstract Tuple<string,string> GetResourceKeyAndHint();

        /// <summary>
        /// Return the resource path in localization catalog.
        /// </summary>
        public string ResourcePath { get; private set; }

        /// <summary>
        /// Return (pseudo-) resource key.
        /// </summary>
        public string ResourceKey { get; private set; }

        /// <summary>
        /// Return the resource key hint, which is the design path when querying the resource key from this extension.
        /// </summary>
        public string ResourceKeyHint { get; private set; }

        /// <summary>
        /// Return or set a function that may tune the output of string value. For example this property can be used to
        /// add postfix colons. List of tuning methods and functions:
        /// <list type="bullet">
        /// <item>{x:Static lantavo:SelvoMexFormatter.WithColon} appends a colon.</item>
        /// <item>{x:Static lantavo:SelvoMexFormatter.ToUpper} changes the text to upper case.</item>
        /// </list>
        /// </summary>
        public Func<string, string> StringFormatter { get; set; }

        /// <summary>
        /// There is one converter instance per extension, and it reads only the first value.
        /// </summary>
        private IMultiValueConverter _Converter = new BCommonBaseExtensionConverter();

        /// <summary>
        /// Internal class for providing the converter with bindings.
        /// </summary>
        private class BCommonBaseExtensionConverter : IMultiValueConverter {
            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
                // values[0] comes from the "." binding to this extension. The culture value at
                // index 1 is not read; it only triggers a new conversion.
                BCommonBaseExtension extension = values[0] as BCommonBaseExtension;
                return extension?.PrepareOutput();
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
                // The extension is OneWay only, so converting back is not supported.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Create a new binding.
        /// </summary>
        protected BCommonBaseExtension() {
            this.Converter = this._Converter;
            // The self binding must come first because the converter reads index 0.
            this.Bindings.Add(new Binding(".") { Source = this, Mode = BindingMode.OneWay });
            // Every change of the bound culture runs the converter again, so the text follows the
            // language.
            this.Bindings.Add(SelvoMex.CurrentCultureBindingOneWay);
            this.ResourcePath = null;
            this.ResourceKey = null;
            this.ResourceKeyHint = null;
            this.StringFormatter = null;
        }

        /// <summary>
        /// Create a <see cref="BindingExpressionBase"/> by connecting <see cref="MultiBinding.Bindings"/> to the target
        /// property. This may emulate <see cref="MarkupExtension.ProvideValue"/>, but does not provide
        /// a shared instance.
        /// </summary>
        /// <param name="target">Target object supporting a dependency property given by second parameter.</param>
        /// <param name="property">Target property.</param>
        /// <returns>Instance of binding expression.</returns>
        public BindingExpressionBase SetBinding(DependencyObject target, DependencyProperty property) {
            return BindingOperations.SetBinding(target, property, this);
        }

        /// <summary>
        /// Prepare <see cref="ResourcePath"/> and return localized string. This method is a private helper to convert the
        /// markup extension into a dynamic binding. This enables <see cref="SelvoMexReport"/> lists.
        /// </summary>
        /// <returns></returns>
        private string PrepareOutput() {
            // Key and hint are resolved at the first conversion rather than in the constructor, so
            // properties assigned in markup after construction, such as Button and Context, are
            // included. Later changes to them do not alter the key. The missing-key report is made
            // only on this first pass.
            if (this.ResourcePath == null) {
                // resource key (and hint)
                // hint is important here because there may be a broken reference through {x:Static module:SomeType.SomeEnumValue}
                // indicating the enum type (and value), for example for a data template which is used independent from data objects
                // resource report therefore helps locating broken short cuts
                Tuple<string, string> tuple = this.GetResourceKeyAndHint();
                this.ResourceKey = tuple.Item1;
                this.ResourceKeyHint = tuple.Item2;
                this.ResourcePath = SelvoMex.GetResourcePath(this.ResourceKey);

                // resource report
                SelvoMexReport.ReportMissingResourceKey(this.ResourceKey, this.ResourceKeyHint);
            }

            // The text is looked up anew on each conversion with the current culture.
            string resourceString = SelvoMexExtensions.GetLocalizedStringForKey(SelvoMex.CurrentCulture.Culture, this.ResourceKey);
            if (this.StringFormatter != null) {
                // Formatters never receive null here: a missing text is passed as an empty string,
                // which WithColon turns into ":".
                return this.StringFormatter(resourceString ?? String.Empty);
            } else {
                return resourceString;
            }
        }

        public override string ToString() {
            // ResourcePath stays null until the first conversion has run.
            return LantavoCommonToolsForLocalization.InvariantFormat("{0}:{1}", this.GetType().Name, this.ResourcePath);
        }
    }

    /// <summary>
    /// Abstract markup extension for localization behavior. This class holds the purpose and the localization
    /// context.
    /// </summary>
    public abstract class BPurposeBaseExtension : BCommonBaseExtension {
        private const SelvoMexContext _context = SelvoMexContext.General;

        /// <summary>
        /// Return purpose.
        /// </summary>
        protected SelvoMexPurpose Purpose { get; private set; }

        /// <summary>
        /// Localization context, default <see cref="SelvoMexContext.General"/>.
        /// </summary>
        public SelvoMexContext Context { get; set; }

        /// <summary>
        /// Create an extension with a mandatory <see cref="Purpose"/>.
        /// </summary>
        /// <param name="purpose">Purpose.</param>
        protected BPurposeBaseExtension(SelvoMexPurpose purpose) {
            // The purpose is fixed by the derived class; its private setter keeps markup from
            // changing it.
            this.Purpose = purpose;
            // Context defaults to General. Markup may override it, but only a value set before the
            // first conversion takes effect.
            this.Context = _context;
        }
    }

    /// <summary>
    /// Abstract markup extension for button related localization.
    /// </summary>
    public abstract class BPurposeForButtonExtension : BPurposeBaseExtension {
        /// <summary>
        /// Overall touch- and mouse-button, default is {x:Static scplang:SelvoMexButton.Unknown}.
        /// </summary>
        public SelvoMexButton Button { get; set; }

        /// <summary>
        /// Create an extension with a mandatory <see cref="BPurposeBaseExtension.Purpose"/>.
        /// </summary>
        /// <param name="purpose">Purpose, i.e. label or header.</param>
        protected BPurposeForButtonExtension(SelvoMexPurpose purpose)
            : base(purpose) {
            // Button stays Unknown until markup sets it.
            this.Button = SelvoMexButton.Unknown;
        }

        /// <summary>
        /// Return tuple of origin information, i.e. 'first' is for resource key and 'second' is for resource key hint.
        /// The tuple is used for initializing <see cref="BCommonBaseExtension.ResourceKey"/> and <see cref="BCommonBaseExtension.ResourceKeyHint"/>.
        /// </summary>
        /// <returns></returns>
        protected sealed override Tuple<string, string> GetResourceKeyAndHint() {
            // Key and hint are both derived from the same Button, Purpose and Context values.
            string resourceKey = SelvoMex.GetResourceKeyForButton(this.Button, this.Purpose, this.Context);
            string resourceKeyHint = SelvoMexReport.GetResourceKeyHintForButton(this.Button, this.Purpose, this.Context);
            return new Tuple<string, string>(resourceKey, resourceKeyHint);
        }

        public override string ToString() {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}]",
                base.ToString(),
                this.Button);
        }
    }
}
