/*
 * Checks that the LocalizedRequired attribute takes its error message from the catalogue in the
 * thread's UI culture, using English and German as the two cases.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Threading;
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class LocalizedRequiredAttributeTests
    {
        private class Form
        {
            [LocalizedRequired]
            public string Name { get; set; }
        }

        [Theory]
        [InlineData("en-US", "The Name field is required.")]
        [InlineData("de-DE", "Das Feld Name ist erforderlich.")]
        public void MessageComesFromTheCatalogueInTheUICulture(string cultureName, string expected)
        {
            // The UI culture is saved here and restored in finally, so a failing assertion cannot
            // leave German set for later tests.
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureName);
                Form form = new Form();
                List<ValidationResult> results = new List<ValidationResult>();

                // Name is null, so validation fails with exactly one result; the final true makes
                // the validator check all properties.
                Assert.False(Validator.TryValidateObject(form, new ValidationContext(form), results, true));
                Assert.Equal(expected, Assert.Single(results).ErrorMessage);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
