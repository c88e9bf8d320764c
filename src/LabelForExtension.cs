namespace De.Lantavo.Common.Localization {
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for generic label localization. This extension generates a non-hybrid dynamic binding to
    /// a localized value from the resource localization catalog (see <see cref="SelvoMex"/>).
    /// in addition, it generates a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class LabelForExtension : BPurposeForMemberExtension {
        /// <summary>
        /// This extension always passes the Label purpose to its base. Markup cannot change it
        /// because the Purpose setter is private.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        /// <summary> Create an instance of localized string variants extension, i.e. of generic label type.</summary>
        public LabelForExtension()
            : base(_purpose) {
        }
    }
    #endregion
}
