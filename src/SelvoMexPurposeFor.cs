/*
 * XAML markup extensions that each fix a SelvoMexPurpose and turn their own properties into a
 * resource key and a resource-key hint. The concrete sealed classes only pass a purpose to their
 * base. The abstract bases hold the input (a type and member path, an enum value, a special button
 * or a tile), build the pair from SelvoMex and SelvoMexReport with the inherited Purpose and
 * Context, and return it from GetResourceKeyAndHint. ValueForExtension skips the purpose step and
 * hands its Key over unchanged. The ToString overrides append the input to the base text for
 * tracing.
 */
using System;
using System.Windows.Markup;
using JetBrains.Annotations;

namespace De.Lantavo.Common.Localization
{
    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class WatermarkForExtension : BPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Watermark;

        public WatermarkForExtension()
            : base(_purpose)
        {
        }
    }
    
    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class TooltipForExtension : BPurposeForMemberExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Tooltip;

        public TooltipForExtension()
            : base(_purpose)
        {
        }
    }
    
    /// <summary>
    /// Its Button property and key lookup come from BPurposeForButtonExtension; only the Tooltip
    /// purpose is fixed here.
    /// </summary>
    [UsedImplicitly]
    [MarkupExtensionReturnType(typeof(String))]
    public sealed class TooltipForButtonExtension : BPurposeForButtonExtension
    {
        private const SelvoMexPurpose _purpose = SelvoMexPurpose.Tooltip;

        public TooltipForButtonExtension()
            : base(_purpose)
        {
        }
    }

    [UsedImplicitly]
    public sealed class ValueForExtension : BCommonBaseExtension
    {
        public String Key { get; set; }

        public ValueForExtension()
        {
        }

        /// <summary>
        /// The key is used as given and no hint is sent; with Key unset the pair holds two nulls.
        /// </summary>
        protected sealed override Tuple<String, String> GetResourceKeyAndHint()
        {
            var resourceKey = Key;
            String resourceKeyHint = null;
            return new Tuple<String, String>(resourceKey, resourceKeyHint);
        }
    }

    /// <summary>
    /// Root and Path start as null and must be set from markup; they are read only when
    /// GetResourceKeyAndHint runs.
    /// </summary>
    public abstract class BPurposeForMemberExtension : BPurposeBaseExtension
    {
        public Type Root { get; set; }

        public String Path { get; set; }

        protected BPurposeForMemberExtension(SelvoMexPurpose purpose)
        : base(purpose)
        {
            Root = null;
            Path = null;
        }

        /// <summary>
        /// A missing Root is only traced as a warning; the key and hint are still built with a null
        /// root and returned.
        /// </summary>
        protected sealed override Tuple<String, String> GetResourceKeyAndHint()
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
            // Example: with Root typeof(Order), Path "Customer.Name" and Purpose Label this
            // appends " [Order:Customer.Name:Label]" to the base text.
            return LantavoCommonToolsForLocalization.InvariantFormat("{0} [{1}:{2}:{3}]", base.ToString(), rootName, Path, Purpose);
        }
    }

    public abstract class BPurposeForEnumExtension : BPurposeBaseExtension
    {
        public Enum Enumerator { get; set; }

        protected BPurposeForEnumExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // Left null until set from markup; a null Enumerator is passed on as is.
            Enumerator = null;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint()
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

    public abstract class BPurposeForSpecialButtonExtension : BPurposeBaseExtension
    {
        public SelvoMexSpecialButton Button { get; set; }

        protected BPurposeForSpecialButtonExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // Unknown is the starting value, so an unset Button still yields a key, the one for
            // Unknown.
            Button = SelvoMexSpecialButton.Unknown;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint()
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

    public abstract class BPurposeForTileExtension : BPurposeBaseExtension
    {
        public SelvoMexTile Tile { get; set; }

        protected BPurposeForTileExtension(SelvoMexPurpose purpose)
            : base(purpose)
        {
            // Same default rule as the button base: an unset Tile looks up the key for
            // SelvoMexTile.Unknown.
            Tile = SelvoMexTile.Unknown;
        }

        protected sealed override Tuple<String, String> GetResourceKeyAndHint()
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
}
