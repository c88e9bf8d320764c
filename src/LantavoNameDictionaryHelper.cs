using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Helper methods dealing with name dictionaries.
    /// </summary>
    public static class LantavoNameDictionaryHelper
    {
        /// <summary>
        /// Gets the display name of a name dictionary.
        /// </summary>
        /// <param name="nameDictionary">The name dictionary.</param>
        /// <param name="displayCultureName">The display culture name.</param>
        /// <returns>The display name.</returns>
        public static string GetDisplayName(LanguageSpecificStringDictionary nameDictionary, string displayCultureName)
        {
            // Create a dictionary with culture names as keys and names as values
            // and proceed with the default method
            return GetDisplayName(nameDictionary.ToDictionary(kv => kv.Key.IetfLanguageTag, kv => kv.Value, StringComparer.OrdinalIgnoreCase), displayCultureName);
        }

        /// <summary>
        /// Gets the display name of a name dictionary.
        /// </summary>
        /// <param name="nameDictionary">The name dictionary.</param>
        /// <param name="displayCultureName">The display culture name.</param>
        /// <returns>The display name.</returns>
        public static string GetDisplayName(IDictionary<CultureInfo, string> nameDictionary, string displayCultureName)
        {
            // Create a dictionary with culture names as keys and names as values
            // and proceed with the default method
            return GetDisplayName(nameDictionary.ToDictionary(kv => kv.Key.Name, kv => kv.Value), displayCultureName);
        }

        /// <summary>
        /// Gets the display name of a name dictionary.
        /// </summary>
        /// <param name="nameDictionary">The name dictionary.</param>
        /// <param name="displayCultureName">The display culture name.</param>
        /// <returns>The display name.</returns>
        public static string GetDisplayName(IDictionary<string, string> nameDictionary, string displayCultureName)
        {
            // An exact key match wins; the relatedness search below runs only when the display
            // culture name is not a key.
            string displayName;
            if (!nameDictionary.TryGetValue(displayCultureName, out displayName))
            {
                // Starting below 0 lets the first pair win even at relatedness 0, so a non-empty
                // dictionary always yields some name; an empty one yields an empty string.
                var mostRelatedRelation = -1;
                var mostRelatedName = string.Empty;
                foreach (var pair in nameDictionary)
                {
                    var relation = GetRelatedness(pair.Key, displayCultureName);
                    // Strictly greater keeps the first pair found among equally related ones, so
                    // ties follow the dictionary's enumeration order.
                    if (relation > mostRelatedRelation)
                    {
                        mostRelatedRelation = relation;
                        mostRelatedName = pair.Value;
                    }
                }
                displayName = mostRelatedName;
            }
            return displayName;
        }

        /// <summary>
        /// Scores 2 when the key is the display culture's language (as with "de" for "de-AT"), 1
        /// when both share a language but differ in region, and 0 otherwise or when either name
        /// does not resolve to a culture.
        /// </summary>
        private static int GetRelatedness(string keyCultureName, string displayCultureName)
        {
            var keyCulture = LantavoCultureWrapper.GetCultureInfo(keyCultureName);
            var displayCulture = LantavoCultureWrapper.GetCultureInfo(displayCultureName);

            if (keyCulture != null && displayCulture != null)
            {
                // A specific culture is lifted to its parent so it compares at language level, for
                // example "de-AT" becomes "de".
                if (!displayCulture.IsNeutralCulture)
                    displayCulture = displayCulture.Parent;

                if (IsPrefixOf(keyCultureName, displayCultureName) || displayCulture.Equals(keyCulture))
                    return 2;
                // Trimming the last subtag lets "de-AT" match a key such as "de-DE", since "de" is
                // a prefix of it.
                if (IsPrefixOf(TrimSuffix(displayCultureName), keyCultureName) || displayCulture.Equals(keyCulture.Parent))
                    return 1;
            }

            return 0;
        }

        private static string TrimSuffix(string tag)
        {
            // Requiring the dash after position 0 leaves a tag starting with a dash or without one
            // unchanged.
            var index = tag.LastIndexOf('-');
            return index > 0 ? tag.Substring(0, index) : tag;
        }

        private static bool IsPrefixOf(string prefix, string tag)
        {
            // The character after the prefix must be a dash, so "de" is a prefix of "de-DE" but
            // not of "des" or of "de" itself.
            return prefix.Length < tag.Length && tag[prefix.Length] == '-' && string.CompareOrdinal(prefix, 0, tag, 0, prefix.Length) == 0;
        }
    }
}
