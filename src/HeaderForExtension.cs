namespace De.Lantavo.Common.Localization {
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for generic header localization. This extension generates a non-hybrid dynamic binding to
    /// a localized value from the resource localization catalog (see <see cref="SelvoMex"/>).
    /// In addition, it generates a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class HeaderForExtension : BPurposeForMemberExtension {
        /// <summary>
        /// The Header purpose is fixed here. Since Purpose has a private setter in
        /// BPurposeBaseExtension, markup cannot switch it.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Header;

        /// <summary>
        /// Create an instance of localized string variants extension, i.e. of header type.
        /// </summary>
        public HeaderForExtension()
            : base(_purpose) {
        }
    }
    #endregion
}
