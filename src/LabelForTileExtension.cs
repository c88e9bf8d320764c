namespace De.Lantavo.Common.Localization {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for label localization in a home page tile. This extension generates a non-hybrid dynamic binding to
    /// a localized value from the resource localization catalog (see <see cref="SelvoMex"/>).
    /// In addition, it generate a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class LabelForTileExtension : BPurposeForTileExtension {
        /// <summary>
        /// Tile labels always use the Label purpose. Because Purpose has a private setter, markup
        /// can only change the remaining properties.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        /// <summary>Create an instance of localized string variants extension.</summary>
        public LabelForTileExtension()
            : base(_purpose) {
        }
    }

    #endregion
}
