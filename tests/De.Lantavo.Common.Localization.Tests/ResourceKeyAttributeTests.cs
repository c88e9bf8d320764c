/*
 * Checks that LantavoResourceKeyAttribute.GetAttribute returns the attribute only for a property
 * that has one.
 */
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class ResourceKeyAttributeTests
    {
        private class Sample
        {
            [LantavoResourceKey("Sample_Decorated_Label_General", "Sample.Decorated")]
            public string Decorated { get; set; }

            public string Plain { get; set; }
        }

        [Fact]
        public void GetAttributeFindsTheDecoratedMemberOnly()
        {
            Assert.Equal("Sample_Decorated_Label_General", LantavoResourceKeyAttribute.GetAttribute(typeof(Sample), "Decorated").ResourceKey);
            // A property without the attribute, an unknown name, a null type or a null name all
            // give null rather than throwing.
            Assert.Null(LantavoResourceKeyAttribute.GetAttribute(typeof(Sample), "Plain"));
            Assert.Null(LantavoResourceKeyAttribute.GetAttribute(typeof(Sample), "Missing"));
            Assert.Null(LantavoResourceKeyAttribute.GetAttribute(null, "Decorated"));
            Assert.Null(LantavoResourceKeyAttribute.GetAttribute(typeof(Sample), null));
        }
    }
}
