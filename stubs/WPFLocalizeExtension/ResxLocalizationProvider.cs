// Stand-in for the WPFLocalizeExtension package, which the package registry here does not serve:
// a small replacement with only the members that De.Lantavo.Common.Localization calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace WPFLocalizeExtension.Providers
{
    /// <summary>
    /// Looks up values in the resx resources of loaded assemblies by the path "assembly:dictionary:key".
    /// </summary>
    public class ResxLocalizationProvider
    {
        private const string _resourcesExtension = ".resources";

        private readonly Dictionary<string, ResourceManager> _resourceManagers = new Dictionary<string, ResourceManager>();

        public static ResxLocalizationProvider Instance { get; } = new ResxLocalizationProvider();

        public ObservableCollection<CultureInfo> AvailableCultures { get; } = new ObservableCollection<CultureInfo>();

        /// <summary>
        /// Keeps a resource manager for the dictionary of the loaded assembly and adds each culture
        /// that has a resource set of its own: the invariant culture for the neutral resources and
        /// the culture of each satellite.
        /// </summary>
        public void UpdateCultureList(string resourceAssembly, string resourceDictionary)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == resourceAssembly);
            string manifestName = assembly?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + resourceDictionary + _resourcesExtension, StringComparison.Ordinal));
            if (manifestName == null)
            {
                return;
            }

            ResourceManager resourceManager = new ResourceManager(manifestName.Substring(0, manifestName.Length - _resourcesExtension.Length), assembly);
            _resourceManagers[resourceAssembly + ":" + resourceDictionary] = resourceManager;

            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                if (!AvailableCultures.Contains(culture) && resourceManager.GetResourceSet(culture, true, false) != null)
                {
                    AvailableCultures.Add(culture);
                }
            }
        }

        /// <summary>
        /// Returns the value of the path "assembly:dictionary:key" in the culture, or null where the
        /// dictionary or the key is missing.
        /// </summary>
        public object GetLocalizedObject(string resourcePath, CultureInfo culture)
        {
            string[] parts = (resourcePath ?? string.Empty).Split(new[] { ':' }, 3);
            ResourceManager resourceManager;
            if (parts.Length != 3 || parts[2].Length == 0 || !_resourceManagers.TryGetValue(parts[0] + ":" + parts[1], out resourceManager))
            {
                return null;
            }

            return resourceManager.GetObject(parts[2], culture);
        }
    }
}
