/*
 * Tests the library's general helpers: guarded formatting, splitting a flags value, picking from a
 * sequence, raising events, and tracing. The trace tests use TraceCapture, which routes the
 * library's traces into a list as "Level: text" and clears tracing when disposed. That sink is set
 * through a static call, so it is shared by every test in the assembly, which is why the assembly
 * turns off parallel test runs.
 */
using System;
using System.Globalization;
using Xunit;

namespace De.Lantavo.Common.Localization.Tests
{
    public class CommonToolsTests
    {
        /// <summary>
        /// AB is a combined member and None is zero, so the flag-splitting test can check that
        /// neither of them is returned.
        /// </summary>
        [Flags]
        private enum Sample
        {
            None = 0,
            A = 1,
            B = 2,
            AB = A | B,
            C = 4,
        }

        [Fact]
        public void GuardedFormatGivesInvalidFormatTextAndTracesAnError()
        {
            using (TraceCapture capture = new TraceCapture())
            {
                // "{0" is not a valid format string, so the expected result is the "Invalid
                // Format(...)" text with the format and its arguments instead of an exception.
                Assert.Equal("Invalid Format(\"{0\", 5, \"a\")", LantavoCommonToolsForLocalization.GuardedFormat(CultureInfo.InvariantCulture, "{0", 5, "a"));
                Assert.StartsWith("Error: InvalidFormatException", Assert.Single(capture.Traces));
            }
        }

        [Fact]
        public void SingleFlagsComeInDeclaredOrderWithoutCombinedOrZeroMembers()
        {
            // AB | C has the value 7; the expected result is A, B and C in their declared order,
            // without None or AB.
            Assert.Equal(new Enum[] { Sample.A, Sample.B, Sample.C }, (Sample.AB | Sample.C).GetSingleFlags());
        }

        [Fact]
        public void SingleOrFirstOrDefaultCallsTheActionOnlyForSeveralMatches()
        {
            int calls = 0;
            Action<string> action = x => calls++;
            // Each of these first two calls finds at most one match, so the action must not run.
            Assert.Equal("b", new[] { "a", "b" }.SingleOrFirstOrDefault(x => x == "b", action));
            Assert.Null(new[] { "a" }.SingleOrFirstOrDefault(x => x == "c", action));
            Assert.Equal(0, calls);
            // With no predicate, both elements count as matches; the first is returned and the
            // action runs once.
            Assert.Equal("a", new[] { "a", "b" }.SingleOrFirstOrDefault(action));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void RaiseKeepsAThrowingHandlersExceptionFromTheCallerAndTracesIt()
        {
            using (TraceCapture capture = new TraceCapture())
            {
                EventHandler<EventArgs> handler = (sender, e) => throw new InvalidOperationException();
                // Raise must return normally even though the handler throws; the exception shows
                // up only as one trace.
                handler.Raise(null, EventArgs.Empty);
                Assert.StartsWith("Exception: An event handler threw", Assert.Single(capture.Traces));
            }
        }

        [Fact]
        public void DefinedTracingReceivesTheLibrarysTracesUntilItIsCleared()
        {
            long maximum = LantavoConversionTools.MakeFileSizeValue(long.MaxValue);
            using (TraceCapture capture = new TraceCapture())
            {
                LantavoConversionTools.MakeFileSizeInBytes(maximum);
                // Adding one to the largest file-size value would go past the long range, so the
                // call traces this warning.
                Assert.Equal("Warning: MakeFileSizeInBytes: The file size value " + maximum + " in KB reached the maximum.", Assert.Single(capture.Traces));

                SelvoMexExtensions.DefineTracing(null);
                LantavoConversionTools.MakeFileSizeInBytes(maximum);
                // After tracing is cleared with null, the same call adds nothing to the list.
                Assert.Single(capture.Traces);
            }
        }
    }
}
