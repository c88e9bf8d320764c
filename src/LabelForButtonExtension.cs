namespace De.Lantavo.Common.Localization {
    using System.Windows.Controls;
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for button label localization. This extension generates a non-hybrid dynamic binding to
    /// a localized value from the resource localization catalog (see <see cref="SelvoMex"/>).
    /// In addition, it generates a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class LabelForButtonExtension : BPurposeForButtonExtension {
        /// <summary>
        /// For button labels, the key and hint come from Button, the Label purpose and Context,
        /// resolved once at the first conversion.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        /// <summary>Create an instance of localized string variants extension i.e. of button label type.</summary>
        public LabelForButtonExtension()
            : base(_purpose) {
        }
    }
    #endregion
}
