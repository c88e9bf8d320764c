/*
 * A DisplayNameAttribute whose text is looked up anew on every read of DisplayName. The text comes
 * either from a plain resource key or from a key and hint built once in the constructor from a
 * type member, a purpose (Label by default) and the General context.
 */
using System;
using System.ComponentModel;

namespace De.Lantavo.Common.Localization
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private const SelvoMexContext _context = SelvoMexContext.General;

        public String ResourceKey { get; }

        public String ResourceKeyHint { get; }

        public LocalizedDisplayNameAttribute(String resourceKey)
        {
            ResourceKey = resourceKey;
            ResourceKeyHint = null;
        }

        public LocalizedDisplayNameAttribute(Type root, String path)
            : this(root, path, SelvoMexPurpose.Label)
        {
        }

        public LocalizedDisplayNameAttribute(Type root, String path, SelvoMexPurpose purpose)
        {
            ResourceKey = SelvoMex.GetResourceKeyForMember(root, path, purpose, _context);
            ResourceKeyHint = SelvoMexReport.GetResourceKeyHintForMember(root, path, purpose, _context);
        }

        /// <summary>
        /// Each read looks up the text for the current culture and also stores it in
        /// DisplayNameValue, so the inherited value follows the last lookup.
        /// </summary>
        public override String DisplayName => DisplayNameValue = Loc.GetLocalizedStringWithHint(ResourceKey, ResourceKeyHint);
    }
}
