/*
 * Keeps the process-wide unit system used to show lengths and areas, and keeps it in step with the
 * culture held by SelvoMex. The static constructor fills a fixed list of three systems, picks a
 * default from SelvoMex.DefaultRegionIsMetric, and prepares WPF bindings to CurrentSystem. Every
 * change of CurrentSystem is announced through StaticPropertyChanged, which those bindings listen
 * to. Culture changes can also switch the system to a fallback. The conversion methods read
 * CurrentSystem on each call, so their results follow the latest system.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace De.Lantavo.Common.Localization
{
    public static class LantavoConversion
    {
        #region Constants

        public const MidpointRounding Rounding = MidpointRounding.AwayFromZero;

        #endregion

        #region Properties

        /// <summary>
        /// The collection wraps a list built only in the static constructor, so callers can read
        /// the three systems but cannot add or remove any.
        /// </summary>
        public static ReadOnlyObservableCollection<LantavoUnitsInfo> AvailableSystems { get; private set; }

        public static LantavoUnitsInfo DefaultSystem { get; private set; }

        /// <summary>
        /// This constant is used both as the change notification name and for the reflection lookup
        /// that builds the binding path, so it has to match the property name exactly or the
        /// bindings will not find the property.
        /// </summary>
        public const string CurrentSystemPropertyName = "CurrentSystem";

        private static LantavoUnitsInfo _currentSystem;

        public static LantavoUnitsInfo CurrentSystem
        {
            get { return LantavoConversion._currentSystem; }
            // The event is raised only when the value differs under !=, so assigning the current
            // system again notifies nobody. No null check is made here; GetAvailableSystem can
            // return null, but SetCultureAndUnits replaces that with another value before
            // assigning.
            set
            {
                if (value != LantavoConversion._currentSystem)
                {
                    LantavoConversion._currentSystem = value;
                    LantavoConversion.OnStaticPropertyChanged(LantavoConversion.CurrentSystemPropertyName);
                }
            }
        }

        /// <summary>
        /// WPF seals a Binding once it is in use, so these shared instances cannot be altered
        /// afterwards; a caller needing other settings has to build its own Binding.
        /// </summary>
        public static Binding CurrentSystemBindingOneWay { get; private set; }

        public static Binding CurrentSystemBindingTwoWay { get; private set; }

        /// <summary>
        /// When true, each CurrentCulture change reported by SelvoMex resets CurrentSystem to the
        /// culture's fallback system, and SetCultureAndUnits(string, string) uses the fallback for
        /// an unknown units name.
        /// </summary>
        public static bool IsFallbackSystemWhenCurrentCultureChanged { get; set; }

        #region Init

        static LantavoConversion()
        {
            LantavoConversion.AvailableSystems = new(new ObservableCollection<LantavoUnitsInfo>
            {
                LantavoUnitsInfo.InchBased,
                LantavoUnitsInfo.MillimeterBased,
                LantavoUnitsInfo.CentimeterBased
            });

            // The default depends only on SelvoMex.DefaultRegionIsMetric; any value other than
            // metric gives inches.
            LantavoConversion.DefaultSystem = SelvoMex.DefaultRegionIsMetric ? LantavoUnitsInfo.MillimeterBased : LantavoUnitsInfo.InchBased;
            // This assignment goes through the setter and raises StaticPropertyChanged, but it has
            // no subscribers yet, because subscribing to the event first runs this static
            // constructor.
            LantavoConversion.CurrentSystem = LantavoConversion.DefaultSystem;

            // The path is built from the PropertyInfo of the static property, which is the form
            // WPF needs for binding to a static member.
            PropertyPath path = new(typeof(LantavoConversion).GetProperty(LantavoConversion.CurrentSystemPropertyName));
            LantavoConversion.CurrentSystemBindingOneWay = new()
            {
                Path = path,
                Mode = BindingMode.OneWay
            };
            LantavoConversion.CurrentSystemBindingTwoWay = new()
            {
                Path = path,
                Mode = BindingMode.TwoWay
            };

            LantavoConversion.IsFallbackSystemWhenCurrentCultureChanged = false;

            // Only CurrentCulture changes are acted on; see Localization_StaticPropertyChanged.
            SelvoMex.StaticPropertyChanged += LantavoConversion.Localization_StaticPropertyChanged;

            if (LantavoConversion.IsFallbackSystemWhenCurrentCultureChanged)
            {
                LantavoConversion.SetCurrentSystemToFallbackSystem();
            }
        }

        #endregion

        #endregion

        #region ChangeLocalization

        #region StaticPropertyChange

        /// <summary>
        /// WPF expects this event name and signature for change notification on static properties.
        /// Without it, the CurrentSystem bindings would not update.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs>? StaticPropertyChanged;

        private static void OnStaticPropertyChanged(string propertyName)
        {
            // Raise catches and traces an exception thrown by a handler, so the setter does not
            // fail. Handlers after the throwing one are not called.
            LantavoConversion.StaticPropertyChanged.Raise(null, new PropertyChangedEventArgs(propertyName));
        }

        #endregion StaticPropertyChange

        #region ChangeUnitsOfMeasurement

        public static void SetCurrentSystemToFallbackSystem()
        {
            LantavoConversion.CurrentSystem = LantavoConversion.GetFallbackSystem(SelvoMex.CurrentCulture);
        }

        public static LantavoUnitsInfo GetFallbackSystem(string cultureName)
        {
            return LantavoConversion.GetFallbackSystem(SelvoMex.GetAvailableCulture(cultureName, false));
        }

        public static LantavoUnitsInfo GetFallbackSystem(CultureInfo culture)
        {
            return LantavoConversion.GetFallbackSystem(SelvoMex.GetAvailableCulture(culture, false));
        }

        public static LantavoUnitsInfo GetFallbackSystem(LantavoCultureWrapper? culture)
        {
            // A null culture or one not marked imperial gives MillimeterBased, and an imperial one
            // gives InchBased. CentimeterBased is never chosen as a fallback.
            return (culture is null) || !culture.IsImperial ? LantavoUnitsInfo.MillimeterBased : LantavoUnitsInfo.InchBased;
        }

        public static LantavoUnitsInfo GetAvailableSystem(string unitsName)
        {
            // With no match the result is null. With several matches the first one is returned and
            // an error is traced.
            return LantavoConversion.AvailableSystems.SingleOrFirstOrDefault(
                u => u.Name == unitsName,
                u =>
                {
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, "More than one UnitsInfo has {0} '{1}'.", nameof(u.Name), unitsName);
                });
        }

        public static void SetCultureAndUnits(string cultureName, string unitsName)
        {
            LantavoConversion.SetCultureAndUnits(cultureName, unitsName, LantavoConversion.IsFallbackSystemWhenCurrentCultureChanged);
        }

        public static void SetCultureAndUnits(string cultureName, string unitsName, bool useFallback)
        {
            // The culture is set first so that the fallback on the next line is taken from the new
            // culture. An unknown culture name keeps the current culture.
            SelvoMex.CurrentCulture = SelvoMex.GetAvailableCulture(cultureName, true) ?? SelvoMex.CurrentCulture;
            // A known units name always wins. Otherwise useFallback chooses between the culture's
            // fallback and the system already in use.
            LantavoConversion.CurrentSystem = LantavoConversion.GetAvailableSystem(unitsName) ?? (useFallback ? LantavoConversion.GetFallbackSystem(SelvoMex.CurrentCulture) : LantavoConversion.CurrentSystem);
        }

        public static void SetCultureAndUnitsToDefault()
        {
            SelvoMex.CurrentCulture = SelvoMex.DefaultCulture;
            LantavoConversion.CurrentSystem = LantavoConversion.DefaultSystem;
        }

        #endregion ChangeUnitsOfMeasurement

        private static void Localization_StaticPropertyChanged(object? sender, PropertyChangedEventArgs? e)
        {
            if (e is null) { return; }
            // Other property names, null arguments and a false flag are all ignored.
            if (e.PropertyName == nameof(SelvoMex.CurrentCulture) && LantavoConversion.IsFallbackSystemWhenCurrentCultureChanged)
            {
                LantavoConversion.SetCurrentSystemToFallbackSystem();
            }
        }

        #endregion

        #region Convert Value <-> Unit

        #region Length

        /// <summary>
        ///     Converts given value from standard to current unit of measurement.
        /// </summary>
        public static double ToLength(double standard)
        {
            return LantavoConversion.CurrentSystem.Length.FromStandard(standard);
        }

        /// <summary>
        ///     Converts given value from current unit of measurement to standard.
        /// </summary>
        public static double FromLength(double length)
        {
            return LantavoConversion.CurrentSystem.Length.ToStandard(length);
        }

        #endregion

        #region Area

        /// <summary>
        ///     Converts given value from standard to current unit of measurement.
        /// </summary>
        public static double ToArea(double standard)
        {
            return LantavoConversion.CurrentSystem.Area.FromStandard(standard);
        }

        /// <summary>
        ///     Converts given value from current unit of measurement to standard.
        /// </summary>
        public static double FromArea(double area)
        {
            return LantavoConversion.CurrentSystem.Area.ToStandard(area);
        }

        #endregion

        #endregion
    }
}
