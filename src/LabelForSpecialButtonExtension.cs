namespace De.Lantavo.Common.Localization {
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for special button label localization. This extension generates a non-hybrid dynamic binding to
    /// a localized value from the resource localization catalog (see <see cref="SelvoMex" />).
    /// In addition, it generates a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class LabelForSpecialButtonExtension : BPurposeForSpecialButtonExtension {
        /// <summary>
        /// Special button labels always use the Label purpose. The private setter of Purpose keeps
        /// markup from selecting any other.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        /// <summary>
        /// Create an instance of localized string variants extension, i.e. of special button label type.
        /// </summary>
        public LabelForSpecialButtonExtension()
            : base(_purpose) {
        }
    }
    #endregion
}
