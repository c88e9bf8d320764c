/*
 * XAML markup extensions built on the LocExtension of the WPFLocalizeExtension library, covering
 * member, enum, button, special-button and tile texts and plain keys. Each sealed extension fixes
 * only a SelvoMexPurpose, and its abstract base turns its properties into a resource key and hint
 * via SelvoMex and SelvoMexReport. On the first OnServiceProviderChanged, XCommonBaseExtension
 * calls that hook, turns the key into a resource path, passes key and hint to
 * SelvoMexReport.ReportMissingResourceKey, and hands the path to LocExtension's Key for the
 * library to resolve. Since this runs once, the input properties must hold their final values by
 * then.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using JetBrains.Annotations;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Like the other sealed extensions here, it adds nothing but the fixed purpose handed to its
    /// base.
    /// </summary>
    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XWatermarkForExtension : XPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Watermark;

        public XWatermarkForExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XHeaderForExtension : XPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Header;

        public XHeaderForExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XLabelForExtension : XPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        public XLabelForExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XTooltipForExtension : XPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Tooltip;

        public XTooltipForExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XLabelForSpecialButtonExtension : XPurposeForSpecialButtonExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        public XLabelForSpecialButtonExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XLabelForTileExtension : XPurposeForTileExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        public XLabelForTileExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XHeaderForTileExtension : XPurposeForTileExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Header;

        public XHeaderForTileExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XLabelForButtonExtension : XPurposeForButtonExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Label;

        public XLabelForButtonExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XTooltipForButtonExtension : XPurposeForButtonExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Tooltip;

        public XTooltipForButtonExtension()
            : base(_purpose)
        {
        }
    }
    
    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class XNameForEnumExtension : XPurposeForEnumExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Name;

        public XNameForEnumExtension()
            : base(_purpose)
        {
        }
    }

    public abstract class XPurposeForMemberExtension : XPurposeBaseExtension
    {
        /// <summary>
        /// Root and Path name the member; both start null and are read only when the key is
        /// resolved.
        /// </summary>
        public Type Root { get; set; }

        public String Path { get; set; }

        protected XPurposeForMemberExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            Root = null;
            Path = null;
        }

        /// <summary>
        /// Same as the BPurposeForMemberExtension variant: a missing Root is traced as a warning
        /// and still passed on; serviceProvider is not used.
        /// </summary>
        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            if (Root == null)
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Warning, "Missing Root for Path '{0}' (Purpose: {1}).", Path, Purpose);
            var resourceKey = SelvoMex.GetResourceKeyForMember(Root, Path, Purpose, Context);
            var resourceKeyHint = SelvoMexReport.GetResourceKeyHintForMember(Root, Path, Purpose, Context);
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }

        public override String ToString()
        {
            var rootName = Root == null ? "null" : Root.Name;
            // Root shows as "null" when unset, so a missing Root is visible in traces next to Path
            // and Purpose.
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}:{2}:{3}]", base.ToString(), rootName, Path, Purpose);
        }
    }

    public abstract class XPurposeForEnumExtension : XPurposeBaseExtension
    {
        public Enum Enumerator { get; set; }

        protected XPurposeForEnumExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // A null Enumerator is not checked here and goes straight to the key and hint lookups.
            Enumerator = null;
        }

        /// <summary>
        /// serviceProvider is ignored; the key comes only from Enumerator, Purpose and Context.
        /// </summary>
        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            var resourceKey = SelvoMex.GetResourceKeyForEnum(Enumerator, Purpose, Context);
            var resourceKeyHint = SelvoMexReport.GetResourceKeyHintForEnum(Enumerator, Purpose, Context);
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }

        public override String ToString()
        {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}]", base.ToString(), Enumerator);
        }
    }

    /// <summary>
    /// Uses the special-button enum; it is a separate type from SelvoMexButton below, although both
    /// call an overload named GetResourceKeyForButton.
    /// </summary>
    public abstract class XPurposeForSpecialButtonExtension : XPurposeBaseExtension
    {
        public SelvoMexSpecialButton Button { get; set; }

        protected XPurposeForSpecialButtonExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // An unset Button resolves the key for SelvoMexSpecialButton.Unknown.
            Button = SelvoMexSpecialButton.Unknown;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            var resourceKey = SelvoMex.GetResourceKeyForButton(Button, Purpose, Context);
            var resourceKeyHint = SelvoMexReport.GetResourceKeyHintForButton(Button, Purpose, Context);
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }

        public override String ToString()
        {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}]", base.ToString(), Button);
        }
    }

    public abstract class XPurposeForTileExtension : XPurposeBaseExtension
    {
        public SelvoMexTile Tile { get; set; }

        protected XPurposeForTileExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // An unset Tile resolves the key for SelvoMexTile.Unknown.
            Tile = SelvoMexTile.Unknown;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            var resourceKey = SelvoMex.GetResourceKeyForTile(Tile, Purpose, Context);
            var resourceKeyHint = SelvoMexReport.GetResourceKeyHintForTile(Tile, Purpose, Context);
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }

        public override String ToString()
        {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}]", base.ToString(), Tile);
        }
    }

    public abstract class XPurposeForButtonExtension : XPurposeBaseExtension
    {
        public SelvoMexButton Button { get; set; }

        protected XPurposeForButtonExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // Unknown is the default here as well, so a missing Button in markup still yields a
            // key.
            Button = SelvoMexButton.Unknown;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            var resourceKey = SelvoMex.GetResourceKeyForButton(Button, Purpose, Context);
            var resourceKeyHint = SelvoMexReport.GetResourceKeyHintForButton(Button, Purpose, Context);
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }

        public override String ToString()
        {
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}]", base.ToString(), Button);
        }
    }

    #region XValueForExtension
    /// <summary>
    /// Declared with an Object return type, unlike the String-typed purpose extensions.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Object))]
    public sealed class XValueForExtension : XCommonBaseExtension
    {
        /// <summary>
        /// Hides the inherited read-only Key with a settable one, so markup can give the key
        /// directly; GetResourceKeyAndHint reads it and sends no hint.
        /// </summary>
        public new String Key { get; set; }

        public XValueForExtension()
        {
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider)
        {
            var resourceKey = Key;
            String resourceKeyHint = null;
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }
    }
    #endregion

    /// <summary>
    /// Holds the fixed purpose for subclasses and a Context that starts as General and may be
    /// changed from markup before resolution.
    /// </summary>
    public abstract class XPurposeBaseExtension : XCommonBaseExtension
    {
        private const SelvoMexContext _context = SelvoMexContext.General;

        protected SelvoMexPurpose Purpose { get; private set; }

        public SelvoMexContext Context { get; set; }

        protected XPurposeBaseExtension(SelvoMexPurpose purpose)
        {
            Purpose = purpose;
            Context = _context;
        }
    }

    public abstract class XCommonBaseExtension : WPFLocalizeExtension.Extensions.LocExtension
    {
        /// <summary>
        /// Called once per extension, from OnServiceProviderChanged; Item1 is the resource key,
        /// Item2 the hint.
        /// </summary>
        protected abstract Tuple<String, String> GetResourceKeyAndHint(IServiceProvider serviceProvider);

        #region LocExtension
        /// <summary>
        /// The getter shows the resource key, not the resource path handed to LocExtension's Key;
        /// the private setter traces an error and throws InvalidOperationException instead of
        /// storing anything.
        /// </summary>
        public new String Key
        {
            get
            {
                return ResourceKey;
            }
            private set
            {
                // {0} is the rejected value, {1} the concrete type name, {2} the property name
                // Key.
                String message = LantavoCommonToolsForLocalization.InvariantFormat("The property '{1}.{2}' cannot be set directly. (attempt: \"{0}\")", value, GetType().Name, "Key");
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, message);
                throw new InvalidOperationException(message);
            }
        }

        public String ResourcePath { get; private set; }

        /// <summary>
        /// All key state starts null; a null ResourcePath is what makes the first
        /// OnServiceProviderChanged resolve the key.
        /// </summary>
        protected XCommonBaseExtension()
        {
            ResourcePath = null;
            ResourceKey = null;
            ResourceKeyHint = null;
            StringFormatter = null;
        }

        protected sealed override void OnServiceProviderChanged(IServiceProvider serviceProvider)
        {
            // ResourcePath doubles as the resolved marker: later service-provider changes skip
            // recomputing and go straight to the base.
            if (ResourcePath == null)
            {
                var resourceKeyAndHint = GetResourceKeyAndHint(serviceProvider);
                ResourceKey = resourceKeyAndHint.Item1;
                ResourceKeyHint = resourceKeyAndHint.Item2;
                // Order matters: the path is built from the key just stored, and base.Key is set
                // only after the missing-key report, before the base handles the service provider.
                ResourcePath = SelvoMex.GetResourcePath(ResourceKey);
                SelvoMexReport.ReportMissingResourceKey(ResourceKey, ResourceKeyHint);
                base.Key = ResourcePath;
            }
            // Runs on every call, whether or not the key was resolved in this call.
            base.OnServiceProviderChanged(serviceProvider);
        }
        #endregion

        /// <summary>
        /// ResourceKey and ResourceKeyHint are set only by OnServiceProviderChanged and are null
        /// before it runs.
        /// </summary>
        public String ResourceKey { get; private set; }

        public String ResourceKeyHint { get; private set; }

        /// <summary>
        /// Can be set from code or markup at any time; it is read on every FormatOutput call.
        /// </summary>
        public Func<String, String> StringFormatter { get; set; }

        #region Common
        /// <summary>
        /// When a formatter is set it gets String.Empty instead of null, so it never has to handle
        /// null; it gets only string output. Without a formatter the value passes through as it is.
        /// </summary>
        public sealed override Object FormatOutput(XAMLMarkupExtensions.Base.TargetInfo endPoint, XAMLMarkupExtensions.Base.TargetInfo info)
        {
            // Example: with StringFormatter s => s.ToUpper() and a resolved "Save", the target
            // gets "SAVE"; a non-string output reaches the formatter as String.Empty.
            var output = base.FormatOutput(endPoint, info);
            if (StringFormatter != null)
                return StringFormatter(output as String ?? String.Empty);
            return output;
        }

        public override String ToString()
        {
            // Shows the resource path, which stays null until the first OnServiceProviderChanged.
            return LantavoCommonToolsForLocalization.InvariantFormat("{0}:{1}", GetType().Name, ResourcePath);
        }
        #endregion
    } 
}
