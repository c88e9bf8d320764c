/*
 * Central static entry point for localized resources. Its static constructor reads the invariant
 * resource set of the Language resources to learn every resource key, configures the
 * WPFLocalizeExtension dictionary and resx provider, builds the list of available cultures and
 * picks a default and current culture. The selected culture is kept in step in three places: the
 * thread cultures, LocalizeDictionary.Instance.Culture and the CurrentCulture property. Changes
 * from either side pass through the private SetCurrentCulture(LantavoCultureWrapper). Resource
 * keys are composed from types, member paths, enum values, tiles or buttons plus a purpose and
 * context, joined by underscores, and looked up through LocExtension. Lookups that return null are
 * handed to SelvoMexReport.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.Providers;
using LantavoLanguage.Resources;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// A class for localized texts.
    /// </summary>
    public static class SelvoMex
    {
        /// <summary>
        /// Name of the LocalizeDictionary property whose change notification
        /// LocalizeDictionaryInstance_PropertyChanged mirrors into CurrentCulture.
        /// </summary>
        private const string _LocalizeDictionaryCulturePropertyName = "Culture";

        /// <summary>
        /// Assembly and class name of the Language resources; _resourceBasePath joins them as
        /// "Assembly:Class:" so that GetResourcePath yields the full path handed to LocExtension.
        /// </summary>
        private static readonly string _resourceAssemblyName;
        private static readonly string _resourceClassName;
        private static readonly string _resourceBasePath;

        /// <summary>
        /// Every entry of the invariant resource set, keyed by resource name; its keys become
        /// ResourceKeys, and it is the fallback dictionary used by
        /// GetLocalizedObjects(CultureInfo).
        /// </summary>
        private static readonly Dictionary<string, object> _invariantLocalizedObjects;

        private const string _resourceKeySeparator = "_";
        /// <summary>
        /// Name used for an enum value of zero that has no name of its own; see
        /// GetResourceKeyForEnum.
        /// </summary>
        private const string _fallbackZeroEnumName = "Zero";
        /// <summary>
        /// Culture tried, together with its parents, when the system UI culture has no available
        /// match.
        /// </summary>
        private const string _defaultLanguageName = "en-US";
        private const bool _isLocalizeDictionaryCacheDisabled = true;

        public const string CurrentCulturePropertyName = "CurrentCulture";

        /// <summary>
        /// Runs once, before the first use of any member, and the order of its steps matters. The
        /// invariant resources are read before AvailableCultures exists, which works only because a
        /// non-null culture is passed. CurrentCulture is assigned only after AvailableCultures is
        /// filled, since its setter checks membership there.
        /// </summary>
        static SelvoMex()
        {
            // initialize the class
            _resourceAssemblyName = typeof(Language).Assembly.GetName().Name;
            _resourceClassName = typeof(Language).Name;
            _resourceBasePath = _resourceAssemblyName + ":" + _resourceClassName + ":";

            // determine the invariant culture's resources
            _invariantLocalizedObjects = GetLocalizedObjects(CultureInfo.InvariantCulture, null);

            // gather current culture name
            Tuple<CultureInfo, RegionInfo> currentCultureAndRegion = GetCurrentUICultureAndRegionInfo();
            string cultureName = currentCultureAndRegion.Item1.Name;
            // The region is read along with the UI culture, but only its metric flag is kept.
            DefaultRegionIsMetric = currentCultureAndRegion.Item2.IsMetric;

            // adjust the LocalizeDictionary
            Language.ResourceManager.IgnoreCase = false;

            // Lets the resx provider gather the cultures of this resource assembly and class,
            // which are read from AvailableCultures further down.
            ResxLocalizationProvider.Instance.UpdateCultureList(_resourceAssemblyName, _resourceClassName);

            // With the dictionary cache turned off, lookups are not served from cached values.
            LocalizeDictionary.Instance.DisableCache = _isLocalizeDictionaryCacheDisabled;
            LocalizeDictionary.Instance.DefaultProvider = ResxLocalizationProvider.Instance;
            // The LocalizeDictionary does not change the thread culture; SetCurrentCulture changes
            // the thread culture itself, and only outside design mode.
            LocalizeDictionary.Instance.SetCurrentThreadCulture = false;
            // Culture changes made directly on the LocalizeDictionary are mirrored back into
            // CurrentCulture through this handler.
            LocalizeDictionary.Instance.PropertyChanged += LocalizeDictionaryInstance_PropertyChanged;

            // determine available resource keys
            List<string> availableResourceKeys = _invariantLocalizedObjects.Keys.ToList();
            // ResourceKeys and SelvoMexReport both wrap this same list of invariant keys; the
            // report also copies it as its list of unused keys.
            ResourceKeys = new ReadOnlyCollection<string>(availableResourceKeys);

            // initialize localization report (used to report functional resource key issues)
            SelvoMexReport.Initialize(availableResourceKeys);

            // gather available cultures
            List<CultureInfo> cultures = ResxLocalizationProvider.Instance.AvailableCultures.OrderBy(c => c.NativeName).ToList();

            // handle the cultures now available
            if (cultures.Count == 0)
            {
                // With no culture found, the invariant culture keeps the list non-empty, so that
                // AvailableCultures.First() below has an element.
                cultures.Add(CultureInfo.InvariantCulture);
            }
            else if (cultures.Count > 1)
            {
                // The invariant culture stays only when it is the sole culture; otherwise it is
                // dropped and only the specific cultures remain.
                cultures.Remove(CultureInfo.InvariantCulture);
            }

            // handle the #-language
            const string numberSignLanguageName = "nn";
            CultureInfo numberSignCulture = LantavoCultureWrapper.GetCultureInfo(numberSignLanguageName);
            // The null check covers the case where GetCultureInfo yields no culture for this name;
            // only then is removal skipped.
            if (numberSignCulture != null)
            {
                if (cultures.Contains(numberSignCulture))
                {
                    cultures.Remove(numberSignCulture);
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "The language '{0}' (our \"#-language\") was removed from the localization cultures.", numberSignLanguageName);
                }
            }

            // convert to LantavoCultureWrappers
            AvailableCultures = new ReadOnlyObservableCollection<LantavoCultureWrapper>(new ObservableCollection<LantavoCultureWrapper>(cultures.Select(c => new LantavoCultureWrapper(c))));

            // adapt to available cultures
            DefaultCulture = GetAvailableCulture(cultureName, true) ?? GetAvailableCulture(_defaultLanguageName, true) ?? AvailableCultures.First();
            // The default is picked in order: the system UI culture or one of its parents, then
            // en-US or one of its parents, then the first culture by native name. For example, UI
            // culture de-CH with only de and en-US available gives de. Assigning CurrentCulture
            // here also sets the thread cultures and LocalizeDictionary.Instance.Culture.
            CurrentCulture = DefaultCulture;

            // prepare data bindings
            PropertyInfo currentCulturePropertyInfo = typeof(SelvoMex).GetProperty(CurrentCulturePropertyName);
            // The binding path is built from the PropertyInfo of the static CurrentCulture
            // property; changes reach targets through StaticPropertyChanged, raised with
            // CurrentCulturePropertyName.
            PropertyPath currentCulturePropertyPath = new PropertyPath(currentCulturePropertyInfo);

            CurrentCultureBindingOneWay = new Binding() { Path = currentCulturePropertyPath, Mode = BindingMode.OneWay };
            // A two-way binding writes through the CurrentCulture setter, which throws
            // ArgumentException for a culture not in AvailableCultures.
            CurrentCultureBindingTwoWay = new Binding() { Path = currentCulturePropertyPath, Mode = BindingMode.TwoWay };
        }

        /// <summary>
        /// Names of all entries of the invariant resource set; fixed once the static constructor
        /// has run.
        /// </summary>
        public static ReadOnlyCollection<string> ResourceKeys { get; private set; }

        #region current culture / region

        // notification about changing properties

        /// <summary>
        /// Occurs, when a static property of the class changes.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// Notifies the public that a static property of the class has changed.
        /// </summary>
        /// <param name="propertyName">
        /// Specifies the property that has changed.
        /// </param>
        private static void OnStaticPropertyChanged(string propertyName)
        {
            // Raised with a null sender, since the changed property is static.
            LantavoCommonToolsForLocalization.Raise(StaticPropertyChanged, null, new PropertyChangedEventArgs(propertyName));
        }

        // current culture and region

        public static ReadOnlyObservableCollection<LantavoCultureWrapper> AvailableCultures { get; private set; }
        /// <summary>
        /// Metric flag of RegionInfo.CurrentRegion read at start-up; it does not follow later
        /// changes of CurrentCulture.
        /// </summary>
        public static Boolean DefaultRegionIsMetric { get; private set; }
        /// <summary>
        /// Culture chosen in the static constructor, which is also the first value of
        /// CurrentCulture.
        /// </summary>
        public static LantavoCultureWrapper DefaultCulture { get; private set; }

        private static LantavoCultureWrapper _currentCulture = null;
        /// <summary>
        /// Holds one of the wrapper instances in AvailableCultures, so reference comparisons
        /// against those elements hold.
        /// </summary>
        public static LantavoCultureWrapper CurrentCulture
        {
            get
            {
                return _currentCulture;
            }

            set
            {
                // A wrapper not found in AvailableCultures, null included, is traced as an error
                // and rejected with ArgumentException; the current culture stays unchanged.
                if (AvailableCultures.Contains(value))
                {
                    SetCurrentCulture(value);
                }
                else
                {
                    String valueName = value?.Culture?.Name ?? "null";
                    String currentCultureName = CurrentCulture?.Culture?.Name ?? "null";
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, "Culture '{0}' not available, hence adhering to '{1}'.", valueName, currentCultureName);
                    throw new ArgumentException(LantavoCommonToolsForLocalization.InvariantFormat("Culture '{0}' not available.", valueName), "value");
                }
            }
        }

        public static Binding CurrentCultureBindingOneWay { get; private set; }
        public static Binding CurrentCultureBindingTwoWay { get; private set; }

        // set current culture

        public static bool? SetCurrentCulture(String cultureName, bool useParents)
        {
            // The name is passed along so the warning can still show it when GetCultureInfo yields
            // no culture.
            return cultureName == null ? null : (bool?)SetCurrentCulture(LantavoCultureWrapper.GetCultureInfo(cultureName), cultureName, useParents);
        }

        public static bool? SetCurrentCulture(CultureInfo culture, bool useParents)
        {
            return culture == null ? null : (bool?)SetCurrentCulture(culture, null, useParents);
        }

        public static bool? SetCurrentCulture(LantavoCultureWrapper culture, bool useParents)
        {
            return culture == null ? null : (bool?)SetCurrentCulture(culture.Culture, null, useParents);
        }

        /// <summary>
        /// Shared worker: it resolves the culture against AvailableCultures and applies it. If
        /// nothing matches, it traces a warning naming the culture, else cultureName, else "null",
        /// and leaves the current culture as it is.
        /// </summary>
        private static bool SetCurrentCulture(CultureInfo culture, string cultureName, bool useParents)
        {
            LantavoCultureWrapper availableCulture = GetAvailableCulture(culture, useParents);

            if (availableCulture != null)
            {
                SetCurrentCulture(availableCulture);
                return true;
            }
            else
            {
                String valueName = (culture != null) ? culture.Name : (cultureName ?? "null");
                String currentCultureName = CurrentCulture?.Culture?.Name ?? "null";
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "Culture '{0}' not available, hence adhering to '{1}'.", valueName, currentCultureName);
                return false;
            }
        }

        // get available culture

        public static LantavoCultureWrapper GetAvailableCulture(string cultureName, bool useParents)
        {
            return GetAvailableCulture(LantavoCultureWrapper.GetCultureInfo(cultureName), useParents);
        }

        /// <summary>
        /// Matches by CultureInfo.Equals and, with useParents, walks up the parent chain. For
        /// example, de-AT not available but de available gives de. The walk ends at the invariant
        /// culture, whose Parent is itself. Returns null when nothing matches.
        /// </summary>
        public static LantavoCultureWrapper GetAvailableCulture(CultureInfo culture, bool useParents)
        {
            LantavoCultureWrapper availableCulture = null;

            if (culture != null)
            {
                availableCulture = AvailableCultures.FirstOrDefault(c => culture.Equals(c.Culture));

                if (availableCulture == null && useParents && !culture.Equals(culture.Parent))
                {
                    availableCulture = GetAvailableCulture(culture.Parent, useParents);
                }
            }

            return availableCulture;
        }

        public static LantavoCultureWrapper GetAvailableCulture(LantavoCultureWrapper culture, bool useParents)
        {
            return GetAvailableCulture(culture?.Culture, useParents);
        }

        // helpers

        /// <summary>
        /// Tries to set the current culture by the provided <param name="availableCulture">culture</param>.
        /// If the provided culture is already represented by the current culture,
        /// no property changes are applied.
        /// </summary>
        /// <param name="availableCulture">The new culture.</param>
        private static void SetCurrentCulture(LantavoCultureWrapper availableCulture)
        {
            // Reference comparison is enough because each available culture is one wrapper
            // instance in AvailableCultures; an unchanged culture makes the whole method a no-op
            // and raises no event.
            if (!Object.ReferenceEquals(_currentCulture, availableCulture))
            {
                // The field is set before LocalizeDictionary.Instance.Culture changes. That change
                // raises PropertyChanged, the handler resolves the same wrapper again, and the
                // reference check above ends the round trip.
                _currentCulture = availableCulture;

                // In design mode the designer's thread cultures are left unchanged.
                if (!LocalizeDictionary.Instance.GetIsInDesignMode())
                {
                    // synchronize the thread culture
                    Thread.CurrentThread.CurrentCulture = _currentCulture.Culture;
                    // Both the formatting culture and the UI culture of the calling thread follow
                    // the selection; other threads keep their own cultures.
                    Thread.CurrentThread.CurrentUICulture = _currentCulture.Culture;
                }

                // synchronize the culture locality within the LocalizeDictionary (WPFLocalizeExtension)
                if (!Object.ReferenceEquals(LocalizeDictionary.Instance.Culture, _currentCulture.Culture))
                {
                    LocalizeDictionary.Instance.Culture = _currentCulture.Culture;
                }

                // notify listeners
                OnStaticPropertyChanged(CurrentCulturePropertyName);
            }
        }

        private static Tuple<CultureInfo, RegionInfo> GetCurrentUICultureAndRegionInfo()
        {
            // Cached culture and region data is cleared before the current UI culture and region
            // are read.
            CultureInfo.InstalledUICulture.ClearCachedData();

            CultureInfo uiculture = CultureInfo.CurrentUICulture;
            RegionInfo region = RegionInfo.CurrentRegion;

            return new Tuple<CultureInfo, RegionInfo>(uiculture, region);
        }

        /// <summary>
        /// Mirrors culture changes made on the LocalizeDictionary into CurrentCulture, without
        /// parent lookup. A culture outside AvailableCultures only produces a warning:
        /// CurrentCulture keeps the previous culture while the dictionary keeps the new one.
        /// </summary>
        private static void LocalizeDictionaryInstance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.PropertyName == _LocalizeDictionaryCulturePropertyName)
            {
                SetCurrentCulture(LocalizeDictionary.Instance.Culture, null, false);
            }
        }

        #endregion current culture / region

        #region localized objects

        public static String GetLocalizedString(CultureInfo culture, String resourceKey, String resourceKeyHint)
        {
            // Any value that is null or not a string becomes "Key: " plus the key, e.g. "Key:
            // Tile_Copy_Header"; a null key gives just "Key: ".
            return GetLocalizedObject(culture, resourceKey, resourceKeyHint) as String ?? ("Key: " + resourceKey);
        }

        public static object GetLocalizedObject(CultureInfo culture, String resourceKey, String resourceKeyHint)
        {
            // A null culture means the current culture.
            culture = culture ?? CurrentCulture.Culture;

            // The lookup goes through LocExtension with the Assembly:Class:key path; only a null
            // result is passed to SelvoMexReport, together with the hint.
            object value = LocExtension.GetLocalizedValue<object>(GetResourcePath(resourceKey), culture);
            if (value == null)
            {
                SelvoMexReport.ReportMissingResourceKey(resourceKey, resourceKeyHint);
            }

            return value;
        }

        /// <summary>
        /// Returns the invariant entries overlaid with the entries defined for the given culture
        /// itself.
        /// </summary>
        public static Dictionary<String, object> GetLocalizedObjects(CultureInfo culture)
        {
            return GetLocalizedObjects(culture, _invariantLocalizedObjects);
        }

        // fallback: content from fallbacks coalesce unknown resources for the culture
        public static Dictionary<String, object> GetLocalizedObjects(CultureInfo culture, Dictionary<String, object> fallbacks)
        {
            culture = culture ?? CurrentCulture.Culture;

            Dictionary<String, object> localizedObjects;
            if (fallbacks != null)
            {
                // A copy is made, so the caller's fallback dictionary, _invariantLocalizedObjects
                // included, is not changed by the overlay below.
                localizedObjects = new Dictionary<String, object>(fallbacks);
            }
            else
            {
                localizedObjects = new Dictionary<String, object>();
            }

            ResourceSet resourceSet = null;
            // With tryParents false, a culture without its own resource set yields null and only
            // the fallbacks come back; an exception from the resource manager leads to the same
            // result.
            try
            {
                // no fallback resources to the invariant culture (not desired here - we do the fallback customized to the application)
                resourceSet = Language.ResourceManager.GetResourceSet(culture, true, false);
            }
            catch (Exception)
            {
                // no reasonable handling here
            }

            if (resourceSet != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resourceSet)
                {
                    // Culture entries replace fallback entries with the same key.
                    localizedObjects[entry.Key as String] = entry.Value;
                }
            }

            return localizedObjects;
        }

        #endregion localized objects

        #region resource key of horizontal navigation

        #region introducing trait: SelvoMexResourceRelation key composition

        // horizontal navigation resource key composition

        public static String GetResourceKeyForTile(SelvoMexTile tile, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            // Tile keys are the relation name, the tile name, the purpose and the context, e.g.
            // Tile_Copy_Header_General.
            return ComposeResourceKey(SelvoMexResourceRelation.Tile.ToString(), tile.ToString(), purpose, context);
        }

        public static String GetResourceKeyForButton(SelvoMexButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return ComposeResourceKey(SelvoMexResourceRelation.Button.ToString(), button.ToString(), purpose, context);
        }

        /// <summary>
        /// Special buttons get their own relation prefix, so a special button and a normal button
        /// with the same name give different keys.
        /// </summary>
        public static String GetResourceKeyForButton(SelvoMexSpecialButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return ComposeResourceKey(SelvoMexResourceRelation.SpecialButton.ToString(), button.ToString(), purpose, context);
        }

        #endregion introducing trait: SelvoMexResourceRelation key composition

        #region introducing trait: enum, field, property key composition

        // enum, field, property key composition

        public static String GetResourceKeyForMember(Type root, String path, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            // A null root or path is traced as an error and yields null instead of a key.
            if (root == null || path == null)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, ProblemToGetResourceKey(root, path, purpose, context));
                return null;
            }

            // get a good member info
            Tuple<Type, String> discovered;
            // Member resolution throws InvalidOperationException when a path part is missing or
            // ambiguous; that is traced at debug level and yields null.
            try
            {
                // check parts
                discovered = GetDeclaringTypeAndMemberName(root, path);
            }
            catch (InvalidOperationException ex)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Debug, ex, ProblemToGetResourceKey(root, path, purpose, context));
                return null;
            }

            // The key uses the declaring type found for the last path part, not the root type, so
            // the same member reached from different roots shares one key.
            return ComposeResourceKey(discovered.Item1, discovered.Item2, purpose, context);
        }

        public static String GetResourceKeyForEnum(Enum enumerator, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            if (enumerator == null)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, ProblemToGetResourceKey(null, null, purpose, context));
                return null;
            }

            // desired behavior of Enum.GetName is to return null if an enumerator is unrecognized
            Type enumType = enumerator.GetType();
            String name;
            try
            {
                // Enum.GetName returns null for a value with no named member, such as a
                // combination of flags or an undefined number.
                name = Enum.GetName(enumType, enumerator);
            }
            catch (ArgumentException ex)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Debug, ex, ProblemToGetResourceKey(enumType, enumerator.ToString(), purpose, context));
                return null;
            }

            if (name == null)
            {
                // An unnamed zero falls back to the name Zero. If the enum has a member called
                // Zero with a different value, "0" is used instead so the two keys do not collide.
                // For example, an enum whose only member is A = 1 gives Zero for its default
                // value.
                if (Convert.ToInt64(enumerator, CultureInfo.InvariantCulture) == 0)
                {
                    name = Enum.IsDefined(enumType, _fallbackZeroEnumName) ? "0" : _fallbackZeroEnumName;
                }
                else
                {
                    // Any other unnamed value is traced as an error and yields null.
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, ProblemToGetResourceKey(enumType, enumerator.ToString(), purpose, context));
                    return null;
                }
            }

            return ComposeResourceKey(enumType, name, purpose, context);
        }

        #endregion introducing trait: enum, field, property key composition

        /// <summary>
        /// For example, key Tile_Copy_Header becomes the Language type's assembly name, then
        /// ":Language:Tile_Copy_Header".
        /// </summary>
        public static string GetResourcePath(string resourceKey)
        {
            return _resourceBasePath + resourceKey;
        }

        public static string Format(string format, params object[] args)
        {
            // Formats with the current culture; a null format or null args are treated as empty.
            return string.Format(CurrentCulture.Culture, format ?? string.Empty, args ?? new object[0]);
        }

        // internal key composition

        internal static String ComposeResourceKey(Type type, String memberName, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            String majorPart = null;
            if (type != null)
            {
                // For example, LantavoColor and ILantavoColor both give Color; a type name without
                // either prefix is used unchanged.
                majorPart = type.Name;
                // The comparison ignores case; the prefix that was checked is cut off.
                if (majorPart.StartsWith("Lantavo", StringComparison.OrdinalIgnoreCase))
                {
                    majorPart = majorPart.Remove(0, "Lantavo".Length);
                }
                else if (majorPart.StartsWith("ILantavo", StringComparison.OrdinalIgnoreCase))
                {
                    majorPart = majorPart.Remove(0, "ILantavo".Length);
                }
            }

            // A null type gives a null major part, which appears as <null> in the key.
            return ComposeResourceKey(majorPart, memberName, purpose, context);
        }

        internal static String ComposeResourceKey(String majorPart, String minorPart, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            majorPart = majorPart ?? "<null>";
            minorPart = minorPart ?? "<null>";

            // The Constant context adds no part: Color_Red_Header instead of
            // Color_Red_Header_General.
            return context == SelvoMexContext.Constant ?
                ComposeResourceKey(new String[] { majorPart, minorPart, purpose.ToString() }) :
                ComposeResourceKey(new String[] { majorPart, minorPart, purpose.ToString(), context.ToString() });
        }

        internal static String ComposeResourceKey(params String[] parts)
        {
            return String.Join(_resourceKeySeparator, parts);
        }

        #endregion resource key of horizontal navigation

        #region member/enum analysis

        /// <summary>
        /// Walks the dotted path from root. For "Address.City", the type of root's member Address
        /// is the type whose member City is resolved next. At each step, members of that name on
        /// the type's interfaces are preferred. Only when no interface declares one is the type
        /// itself searched, and it must then have exactly one member type. Failures surface as
        /// InvalidOperationException, which GetResourceKeyForMember catches.
        /// </summary>
        private static Tuple<Type, String> GetDeclaringTypeAndMemberName(Type root, String path)
        {
            String currentMemberName = null;
            Tuple<Type, IEnumerable<MemberInfo>> currentMemberTypeAndInfos = null;
            String[] parts = path.Split('.');

            Type currentType = root;
            foreach (String part in parts)
            {
                currentMemberName = part;
                // spot all interfaces supporting a member by same name, before falling back to immediate type
                currentMemberTypeAndInfos = currentType.GetInterfaces().Select(z => GetMemberTypeAndMemberInfos(z, currentMemberName, true))
                                                       .Where(x => x.Item1 != null).GroupBy(x => x.Item1, (t, xs) => new Tuple<Type, IEnumerable<MemberInfo>>(t, xs.SelectMany(x => x.Item2).Distinct())).SingleOrDefault();
                if (currentMemberTypeAndInfos == null)
                {
                    currentMemberTypeAndInfos = GetMemberTypeAndMemberInfos(currentType, currentMemberName, false);
                }

                currentType = currentMemberTypeAndInfos.Item1;
            }

            // keep in mind that an interface can implement other interfaces
            IEnumerable<Type> declaringTypes = currentMemberTypeAndInfos.Item2.Select(m => m.DeclaringType).Distinct();
            // From the declaring types of the final member, the one every other type equals,
            // derives from or implements is chosen. For example, an interface and an interface
            // extending it that both declare the member give the base interface. Single throws
            // when there is no such single type.
            Type mostDominatingType = declaringTypes.Single(s => declaringTypes.All(t => t.Equals(s) || t.IsSubclassOf(s) || t.GetInterfaces().Contains(s)));

            return new Tuple<Type, String>(mostDominatingType, currentMemberName);
        }

        private static Tuple<Type, IEnumerable<MemberInfo>> GetMemberTypeAndMemberInfos(Type type, String memberName, Boolean allowEmptyMemberInfos)
        {
            // Matches public instance and static fields, methods and properties by name; all
            // overloads of a method count.
            IEnumerable<MemberInfo> memberInfos = type.FindMembers(MemberTypes.Field | MemberTypes.Method | MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static, Type.FilterName, memberName);
            // Each member maps to its field, property or return type; duplicates are merged, so
            // overloads sharing a return type count once.
            IEnumerable<Type> memberTypes = memberInfos.Select(x =>
            {
                switch (x.MemberType)
                {
                    case MemberTypes.Field:
                        return ((FieldInfo)x).FieldType;
                    case MemberTypes.Property:
                        return ((PropertyInfo)x).PropertyType;
                    case MemberTypes.Method:
                        return ((MethodInfo)x).ReturnType;
                    default:
                        return null;
                }
            }).Distinct();

            Type memberType;
            if (allowEmptyMemberInfos)
            {
                // Here no member gives a null type, while more than one distinct type still
                // throws.
                memberType = memberTypes.SingleOrDefault();
            }
            else
            {
                // Here the type must have exactly one distinct member type, otherwise
                // InvalidOperationException is thrown.
                memberType = memberTypes.Single();
            }

            return new Tuple<Type, IEnumerable<MemberInfo>>(memberType, memberInfos);
        }

        private static String ProblemToGetResourceKey(Type root, String path, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            // Builds a key from whatever is known, with <null> for missing parts, so trace
            // messages can name the failed request.
            return "resource key problem for: " + ComposeResourceKey(root, path, purpose, context);
        }

        #endregion member/enum analysis
    }
}
