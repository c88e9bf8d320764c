// Stand-in for the WPFLocalizeExtension package, which the package registry here does not serve:
// a small replacement with only the members that De.Lantavo.Common.Localization calls.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;
using XAMLMarkupExtensions.Base;

namespace WPFLocalizeExtension.Extensions
{
    /// <summary>
    /// Provides the value of Key in the culture of the LocalizeDictionary, and sets it again on its
    /// target each time that culture changes.
    /// </summary>
    public class LocExtension : MarkupExtension
    {
        public string Key { get; set; }

        public static T GetLocalizedValue<T>(string key, CultureInfo culture)
        {
            object value = LocalizeDictionary.Instance.DefaultProvider?.GetLocalizedObject(key, culture);
            return value is T typedValue ? typedValue : default(T);
        }

        protected virtual void OnServiceProviderChanged(IServiceProvider serviceProvider)
        {
        }

        public virtual object FormatOutput(TargetInfo endPoint, TargetInfo info)
        {
            return GetLocalizedValue<object>(Key, LocalizeDictionary.Instance.Culture);
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            OnServiceProviderChanged(serviceProvider);

            IProvideValueTarget valueTarget = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            TargetInfo info = new TargetInfo(valueTarget?.TargetObject, valueTarget?.TargetProperty);
            if (info.TargetObject is DependencyObject && info.TargetProperty is DependencyProperty)
            {
                // The target is held weakly, so a closed view is not kept alive by the dictionary.
                WeakReference<DependencyObject> target = new WeakReference<DependencyObject>((DependencyObject)info.TargetObject);
                DependencyProperty property = (DependencyProperty)info.TargetProperty;
                PropertyChangedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    DependencyObject targetObject;
                    if (!target.TryGetTarget(out targetObject))
                    {
                        LocalizeDictionary.Instance.PropertyChanged -= handler;
                    }
                    else if (e.PropertyName == nameof(LocalizeDictionary.Culture))
                    {
                        TargetInfo current = new TargetInfo(targetObject, property);
                        targetObject.Dispatcher.Invoke(() => targetObject.SetValue(property, FormatOutput(current, current)));
                    }
                };
                LocalizeDictionary.Instance.PropertyChanged += handler;
            }

            return FormatOutput(info, info);
        }
    }
}
