/*
 * Tracks resource keys for diagnostics. Initialize receives the invariant resource keys exactly
 * once. After that, ReportMissingResourceKey, called by SelvoMex when a lookup returns null,
 * records keys outside that set along with the hints of the places that asked for them. Keys found
 * in the set are instead struck from the list of keys not yet seen in use. The hint helpers build
 * the readable origin strings the extension methods pass along.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace De.Lantavo.Common.Localization
{
    internal static class SelvoMexReport
    {
        /// <summary>
        /// Wraps the caller's list rather than copying it, so it shows the same keys as
        /// SelvoMex.ResourceKeys.
        /// </summary>
        private static ReadOnlyCollection<string> _availableResourceKeys;
        /// <summary>
        /// A copy of the available keys; a key leaves it when it is reported and found among the
        /// available keys.
        /// </summary>
        private static List<string> _unusedResourceKeys;
        /// <summary>
        /// Maps each missing key to the distinct hints it was requested with.
        /// </summary>
        private static Dictionary<String, List<String>> _missingResourceKeys;
        private static bool _initialized = false;

        internal static void Initialize(IList<String> availableResourceKeys)
        {
            // Initialize may run only once; SelvoMex's static constructor calls it.
            if (_initialized)
            {
                // A second call throws, so the recorded state is never replaced.
                throw new InvalidOperationException("The class is already initialized.");
            }

            _availableResourceKeys = new ReadOnlyCollection<string>(availableResourceKeys);
            _unusedResourceKeys = new List<string>(availableResourceKeys);
            _missingResourceKeys = new Dictionary<string, List<String>>();

            _initialized = true;
        }

        #region discovery of missing resource keys or defined but unused resource keys

        // missing functional resource keys

        internal static void ReportMissingResourceKey(String resourceKey, String resourceKeyHint)
        {
            resourceKey = resourceKey ?? "<null>";
            // A key present among the available keys is not recorded as missing; it is only
            // removed from the unused list.
            if (_availableResourceKeys.Contains(resourceKey))
            {
                _unusedResourceKeys.Remove(resourceKey);
                return;
            }

            // Each missing key is traced once, when it is first recorded; its hints are kept once each.
            List<String> resourceKeyHints;
            if (!_missingResourceKeys.TryGetValue(resourceKey, out resourceKeyHints))
            {
                resourceKeyHints = new List<String>();
                _missingResourceKeys.Add(resourceKey, resourceKeyHints);
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "Missing resource key '{0}' (hint: {1}).", resourceKey, resourceKeyHint);
            }
            // A null hint is stored like any other, at most once per key.
            if (!resourceKeyHints.Contains(resourceKeyHint))
            {
                resourceKeyHints.Add(resourceKeyHint);
            }
        }

        // unused functional resource keys

        internal static void ReportResourceKeyIssue(String resourceKey, string format, params object[] args)
        {
        }

        #endregion discovery of missing resource keys or defined but unused resource keys

        #region SelvoMex-use reports

        internal static String GetResourceKeyHintForTile(SelvoMexTile tile, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return GetResourceKeyHint(typeof(SelvoMexTile).Name, tile.ToString(), purpose, context);
        }

        internal static String GetResourceKeyHintForButton(SelvoMexButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return GetResourceKeyHint(typeof(SelvoMexButton).Name, button.ToString(), purpose, context);
        }

        internal static String GetResourceKeyHintForButton(SelvoMexSpecialButton button, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return GetResourceKeyHint(typeof(SelvoMexSpecialButton).Name, button.ToString(), purpose, context);
        }

        internal static String GetResourceKeyHintForMember(Type root, String path, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            // A null root shows as "null" in the hint.
            return GetResourceKeyHint(root == null ? "null" : root.Name, path, purpose, context);
        }

        internal static String GetResourceKeyHintForEnum(Enum enumerator, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return GetResourceKeyHint(enumerator == null ? "null" : enumerator.GetType().Name, enumerator?.ToString(), purpose, context);
        }

        // For example "SelvoMexTile.Copy (Header, General)".
        private static String GetResourceKeyHint(String origin, String name, SelvoMexPurpose purpose, SelvoMexContext context)
        {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0}.{1} ({2}, {3})", origin, name, purpose, context);
        }

        #endregion SelvoMex-use reports
    }
}
