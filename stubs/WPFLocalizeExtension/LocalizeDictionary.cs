// Stand-in for the WPFLocalizeExtension package, which the package registry here does not serve:
// a small replacement with only the members that De.Lantavo.Common.Localization calls.
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using WPFLocalizeExtension.Providers;

namespace WPFLocalizeExtension.Engine
{
    /// <summary>
    /// Holds the culture that the localized values are shown in and the provider they come from.
    /// </summary>
    public class LocalizeDictionary : INotifyPropertyChanged
    {
        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        private CultureInfo _culture = CultureInfo.CurrentUICulture;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool DisableCache { get; set; }

        public bool SetCurrentThreadCulture { get; set; }

        public ResxLocalizationProvider DefaultProvider { get; set; }

        public CultureInfo Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                if (value == null || value.Equals(_culture))
                {
                    return;
                }

                _culture = value;
                if (SetCurrentThreadCulture)
                {
                    Thread.CurrentThread.CurrentCulture = value;
                    Thread.CurrentThread.CurrentUICulture = value;
                }

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Culture)));
            }
        }

        /// <summary>
        /// True only inside a XAML designer, which sets the default of IsInDesignMode to true.
        /// </summary>
        public bool GetIsInDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }
    }
}
