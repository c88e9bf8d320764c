using System;
using System.Collections.Generic;

namespace De.Lantavo.Common.Localization.Tests
{
    /// <summary>
    /// Collects the library's traces as "Level: text" while a test runs; disposing it stops tracing.
    /// </summary>
    public sealed class TraceCapture : IDisposable
    {
        public List<String> Traces { get; } = new List<String>();

        public TraceCapture()
        {
            SelvoMexExtensions.DefineTracing((level, exception, issue, parameters) =>
                Traces.Add(level + ": " + LantavoCommonToolsForLocalization.InvariantFormat(issue, parameters ?? new object[0])));
        }

        public void Dispose()
        {
            SelvoMexExtensions.DefineTracing(null);
        }
    }
}
