namespace De.Lantavo.Common.Localization {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    #region MarkupExtensionReturnType

    /// <summary>
    /// Markup extension for header localization in a home page tile. This extension generates
    /// a non-hybrid dynamic binding to a localized value from the resource localization catalog (see <see cref="SelvoMex" />).
    /// In addition, it to generate a hybrid dynamic binding to a resource catalog items <see cref="SelvoMexReport"/>
    /// list, supplying the key of the missing resource and the design-time string.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public sealed class HeaderForTileExtension : BPurposeForTileExtension {
        /// <summary>
        /// Tile headers always use the Header purpose. The private setter of Purpose keeps markup
        /// from choosing another one.
        /// </summary>
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Header;

        /// <summary>
        /// Create an instance of localized string variants extension i.e. of home page tile. 
        /// </summary>
        public HeaderForTileExtension()
            : base(_purpose) {
        }
    }

    #endregion
}
