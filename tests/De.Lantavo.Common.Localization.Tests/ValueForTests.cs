using System.Globalization;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.Providers;
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class ValueForTests
    {
        /// <summary>
        /// Joins the extension to the catalogue as SelvoMex and OnServiceProviderChanged do; both
        /// need WPF, so the provider and the resource path are set here directly.
        /// </summary>
        [Fact]
        public void NonStringResourceReachesTheTarget()
        {
            string assembly = typeof(LantavoLanguage.Resources.Language).Assembly.GetName().Name;
            ResxLocalizationProvider.Instance.UpdateCultureList(assembly, nameof(LantavoLanguage.Resources.Language));
            LocalizeDictionary.Instance.DefaultProvider = ResxLocalizationProvider.Instance;
            LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("en-US");
            XValueForExtension extension = new XValueForExtension();
            ((LocExtension)extension).Key = assembly + ":Language:IsImperial_Value";
            Assert.Equal(true, extension.FormatOutput(null, null));
        }
    }
}
