namespace De.Lantavo.Common.Localization {
    using System;
    using XAMLMarkupExtensions.Base;

    /// <summary>
    /// Provide methods or functions that can be used as additional formatting functions for localization extensions.
    /// E.g. use function {x:Static lantavo:SelvoMexFormatter.ToUpper} in a <see cref="DynamicLocExtension"/> in order
    /// to transform strings to upper case.
    /// </summary>
    public static class SelvoMexFormatter {
        /// <summary>
        /// Function for additional formatting of localized values. This function adds a colon after a label.
        /// use function {x:Static lantavo:SelvoMexFormatter.WithColon} within a <see cref="DynamicLocExtension"/>
        /// </summary>
        public static readonly Func<string, string> WithColon = x => x + ":";

        /// <summary>
        /// Function for additional formatting of localized values. This function changes a value to upper case.
        /// Use function {x:Static lantavo:SelvoMexFormatter.ToUpper} within a <see cref="DynamicLocExtension"/>.
        /// </summary>
        public static readonly Func<string, string> ToUpper = x => x.ToUpper(SelvoMex.CurrentCulture.Culture);
    }
}
