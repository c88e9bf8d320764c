// Stand-in for the XAMLMarkupExtensions package (part of WPFLocalizeExtension), which the package
// registry here does not serve: only the type that LocExtension.FormatOutput takes.
namespace XAMLMarkupExtensions.Base
{
    /// <summary>
    /// The object and property that a markup extension provides its value for.
    /// </summary>
    public class TargetInfo
    {
        public TargetInfo(object targetObject, object targetProperty)
        {
            TargetObject = targetObject;
            TargetProperty = targetProperty;
        }

        public object TargetObject { get; private set; }

        public object TargetProperty { get; private set; }
    }
}
