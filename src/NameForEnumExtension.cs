namespace De.Lantavo.Common.Localization {
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for name localization of an enumeration type. This extension generates a non-hybrid dynamic
    /// binding to a localized value from the resource localization catalog (see <see cref="SelvoMex" />).
    /// In addition, it generates a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class NameForEnumExtension : BPurposeForEnumExtension {
        /// <summary>
        /// This extension always passes the Name purpose to its base. Purpose has a private setter,
        /// so markup cannot change it.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Name;

        /// <summary>Create an instance of localized string variants extension.</summary>
        public NameForEnumExtension()
            : base(_purpose) {
        }
    }
    #endregion
}
