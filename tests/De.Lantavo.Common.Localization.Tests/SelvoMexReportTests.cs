/*
 * Checks how SelvoMexReport reports missing resource keys: which keys are traced, how often, and
 * how the hint appears in the warning.
 */
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class SelvoMexReportTests
    {
        [Fact]
        public void MissingKeyIsTracedOnceWithItsHintAndAvailableKeysNever()
        {
            using (TraceCapture capture = new TraceCapture())
            {
                // These two keys are registered as known, so reporting either of them is not a
                // missing key.
                SelvoMexReport.Initialize(new[] { "Button_Save_Label_General", "Button_On_Label_General" });
                string hint = SelvoMexReport.GetResourceKeyHintForTile(SelvoMexTile.Copy, SelvoMexPurpose.Header, SelvoMexContext.General);

                // A registered key produces no trace.
                SelvoMexReport.ReportMissingResourceKey("Button_Save_Label_General", null);
                Assert.Empty(capture.Traces);

                SelvoMexReport.ReportMissingResourceKey("Tile_Copy_Header_General", hint);
                // The same missing key is reported twice but must be traced only once.
                SelvoMexReport.ReportMissingResourceKey("Tile_Copy_Header_General", hint);
                Assert.Equal("Warning: Missing resource key 'Tile_Copy_Header_General' (hint: SelvoMexTile.Copy (Header, General)).", Assert.Single(capture.Traces));
            }
        }
    }
}
