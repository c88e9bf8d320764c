namespace De.Lantavo.Common.Localization {
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Attribute for annotating (data) elements requiring localization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class LantavoResourceKeyAttribute : Attribute {
        /// <summary>
        /// Every member-based constructor resolves the key and the hint in the General context.
        /// </summary>
        private const SelvoMexContext _context = SelvoMexContext.General;

        /// <summary>
        /// Resource key for this attribute.
        /// </summary>
        public string ResourceKey { get; private set; }

        /// <summary>
        /// Resource key compound name hints for this attribute.
        /// </summary>
        public string ResourceKeyHint { get; private set; }

        /// <summary>
        /// Instantiate a new attribute supplying a resource key and compound name hint.
        /// </summary>
        /// <param name="resourceKey">Name or full key of requested resource.</param>
        /// <param name="resourceKeyHint">Hints describing the context from which the referenced resource key originally resulted.</param>
        public LantavoResourceKeyAttribute(string resourceKey, string resourceKeyHint) {
            this.ResourceKey = resourceKey;
            this.ResourceKeyHint = resourceKeyHint;
        }

        /// <summary>
        /// Instantiate a new attribute supplying only a resource key but using a fixed compound name hint.
        /// </summary>
        /// <param name="resourceKey">Name or full key of requested resource.</param>
        public LantavoResourceKeyAttribute(string resourceKey)
            : this(resourceKey, typeof(LantavoResourceKeyAttribute).Name) {
        }

        /// <summary>
        /// Create a new attribute using a pair of source and path which can be resolved to a resource key as well as a
        /// compound name. Note, that this process requires reflection for analyzing the source type. It is not
        /// recommended to leave this constructor call in a non-constant expression. Instead, (hard-) code the
        /// resource key in an additional attribute or <see cref="ResourceKey"/>.
        /// </summary>
        /// <param name="root">Type supplying the path to a resource. The property needs to have a <see cref="SelvoMexContextAttribute"/> because the
        /// <see cref="SelvoMexContext"/> is not defined in this case.</param>
        /// <param name="path">Path to a resource key; for resolution the property need to be decorated with a <see cref="SelvoMexPathAttribute"/>.</param>
        /// <param name="purpose">Purpose of the displayed text.</param>
        public LantavoResourceKeyAttribute(Type root, string path, SelvoMexPurpose purpose)
            : this(SelvoMex.GetResourceKeyForMember(root, path, purpose, _context),
                   SelvoMexReport.GetResourceKeyHintForMember(root, path, purpose, _context)) {
        }

        /// <summary>
        /// Create a new attribute using a pair of source and path which can be resolved to a resource key as well as a
        /// compound name. Note, that this process requires reflection for analyzing the source type. It is not
        /// recommended to leave this constructor call in a non-constant expression. Instead, (hard-) code the
        /// resource key in an additional attribute or <see cref="ResourceKey"/>.
        /// <para>
        /// The purpose is <see cref="SelvoMexPurpose.Label"/>.
        /// </para>
        /// </summary>
        /// <param name="root">Type supplying the path to a resource. The property needs to have a <see cref="SelvoMexContextAttribute"/> because the
        /// <see cref="SelvoMexContext"/> is not defined in this case.</param>
        /// <param name="path">Path to a resource key; for resolution the property need to be decorated with a <see cref="SelvoMexPathAttribute"/>.</param>
        public LantavoResourceKeyAttribute(Type root, string path)
            : this(root, path, SelvoMexPurpose.Label) {

        }

        /// <summary>
        /// Return the localized string for <see cref="ResourceKey"/>. If no resource or default replacement is
        /// available the resource key is returned as fallback.
        /// </summary>
        /// <param name="culture">Requested culture.</param>
        /// <returns>Localized string.</returns>
        public string GetLocalizedString(CultureInfo culture) {
            // The lookup is repeated on every call, using the culture passed in rather than the
            // current one.
            return SelvoMex.GetLocalizedString(culture, this.ResourceKey, this.ResourceKeyHint);
        }

        /// <summary>
        /// Return the resource key attribute associated to the member of the given identifier. The member needs to
        /// have a <see cref="LantavoResourceKeyAttribute"/> attribute; otherwise the full resource key and the compound
        /// resource key remain unknown. Without having a definite full resource key the member resource reports will
        /// be not efficient.
        /// </summary>
        /// <param name="ownerType">Type owning the resource key. Typically, the data item or UI element, for example an instance of <see cref="DependencyObject"/>.</param>
        /// <param name="memberName">Name of member in given owner type. The member refers to a UI or data element with is bound to a resource key.</param>
        /// <returns>Attribute if the required information is available; otherwise null.</returns>
        public static LantavoResourceKeyAttribute GetAttribute(Type ownerType, string memberName) {
            MemberInfo memberInfo = null;
            // A null owner or member name skips reflection and yields null. GetMember returns an
            // empty array for an unknown name.
            if ((ownerType != null) && (memberName != null)) {
                // The callback only writes a warning. Overloaded methods share a name, so more
                // than one member can match.
                memberInfo = LantavoCommonToolsForLocalization.SingleOrFirstOrDefault(ownerType.GetMember(memberName), x => {
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "No or more than one member with name {0} in {1}.", memberName, ownerType.Name);
                });
            }
            return GetResourceKeyAttribute(memberInfo);
        }

        /// <summary>
        /// Return the resource key attribute associated to the member. The member needs to have a <see cref="LantavoResourceKeyAttribute"/>
        /// attribute; otherwise the full resource key and the compound resource key remain unknown.
        /// Without having a definite full resource key the member resource reports will be not efficient.
        /// </summary>
        /// <param name="memberInfo">Member used for querying an associated resource key attribute.</param>
        /// <returns>Resource key attribute if the member is decorated with this attribute; otherwise null.</returns>
        public static LantavoResourceKeyAttribute GetResourceKeyAttribute(MemberInfo memberInfo) {
            if (memberInfo != null) {
                // Inherited attributes are included. The as cast turns any entry of another type
                // into null.
                return LantavoCommonToolsForLocalization.SingleOrFirstOrDefault(memberInfo.GetCustomAttributes(typeof(LantavoResourceKeyAttribute), true), x => {
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "No or more than one {2} for member {0} in {1}.", memberInfo.Name, memberInfo.ReflectedType.Name, typeof(LantavoResourceKeyAttribute).Name);
                }) as LantavoResourceKeyAttribute;
            }
            return null;
        }
    }
}
