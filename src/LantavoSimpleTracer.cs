using System;

namespace De.Lantavo.WpfLocalization
{
    /// <summary>
    /// The trace sink of the WPF localization parts, set by SelvoMexExtensions.DefineTracing.
    /// </summary>
    public static class LantavoSimpleTracer
    {
        public static Action<Exception, String, object[]> TraceAction { get; set; }
    }
}
