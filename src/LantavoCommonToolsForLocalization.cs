using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Static helpers shared by the localization classes: guarded formatting, exception-swallowing
    /// event raising, flag enum helpers and a replaceable trace sink.
    /// </summary>
    internal static class LantavoCommonToolsForLocalization
    {
        #region Formatting

        /// <summary>
        ///     Uses string.Format with the specified provider.
        /// </summary>
        /// <param name="provider">
        ///     Should not be null.
        /// </param>
        /// <param name="format">
        ///     Formatting string with optional format numbers inside "{}"-brackets: "{0}", "{1:F}", ...
        ///     (See string.Format documentation)
        /// </param>
        /// <param name="args">
        ///     The values that substitute the format numbers.
        /// </param>
        public static string GuardedFormat(IFormatProvider provider, string format, params object?[]? args)
        {
            // Only ArgumentNullException and FormatException are caught, so a bad format string or
            // a null format gives a readable placeholder text instead of throwing; any other
            // exception still propagates.
            try
            {
                return string.Format(provider, format, args);
            }
            catch (ArgumentNullException ex) { return LantavoCommonToolsForLocalization.InvalidFormat(ex, provider, format, args); }
            catch (FormatException ex) { return LantavoCommonToolsForLocalization.InvalidFormat(ex, provider, format, args); }
        }

        /// <summary>
        /// Builds a diagnostic text that lists the format and all arguments, e.g. format "{0" with
        /// args 5 and "a" gives: Invalid Format("{0", 5, "a").
        /// </summary>
        private static string InvalidFormat(Exception? ex, IFormatProvider provider, string? format, object?[]? args)
        {
            if (ex is not null)
            {
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, "InvalidFormatException: {0} [{1}]", ex.Message, ex.GetType());
            }

            // init
            object?[] argsOriginal = args ?? new object[1]; // substitute
            object?[] formatArgs = new object[1 + argsOriginal.Length]; // 1 + n for formatString
            // The original format text is an argument, so it is inserted literally and cannot fail
            // the second string.Format below.
            formatArgs[0] = format ?? string.Empty;
            Array.Copy(argsOriginal, 0, formatArgs, 1, argsOriginal.Length);

            // build format
            string resultFormat = string.Empty;
            resultFormat += "Invalid Format(";
            for (int i = 0; i < formatArgs.Length; i++)
            {
                resultFormat += i > 0 ? ", " : "";
                // String arguments are quoted so their boundaries stay visible in the trace text.
                resultFormat += formatArgs[i] is string ? "\"{" + i + "}\"" : "{" + i + "}";
            }
            resultFormat += ")";

            // substitute
            return string.Format(provider, resultFormat, formatArgs);
        }

        /// <summary>
        ///     Uses string.Format with CultureInfo.InvariantCulture.
        /// </summary>
        /// <param name="format">
        ///     Formatting string with optional format numbers inside "{}"-brackets: "{0}", "{1:F}", ...
        ///     (See string.Format documentation)
        /// </param>
        /// <param name="args">
        ///     The values that substitute the format numbers.
        /// </param>
        public static string InvariantGuardedFormat(string format, params object?[]? args)
        {
            return LantavoCommonToolsForLocalization.GuardedFormat(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        ///     Uses string.Format with CultureInfo.InvariantCulture.
        /// </summary>
        /// <param name="format">
        ///     Formatting string with optional format numbers inside "{}"-brackets: "{0}", "{1:F}", ...
        ///     (See string.Format documentation)
        /// </param>
        /// <param name="args">
        ///     The values that substitute the format numbers.
        /// </param>
        public static string InvariantFormat(string format, params object?[]? args)
        {
            // Unlike InvariantGuardedFormat, this lets a FormatException or ArgumentNullException
            // reach the caller.
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        #endregion

        #region Events

        /// <summary>
        ///     Call this method instead of handler.Invoke() to avoid potential Exceptions in event handlers.
        /// </summary>
        public static void Raise<TEventArgs>(this EventHandler<TEventArgs>? handler, object? sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            LantavoCommonToolsForLocalization.Raise<EventHandler<TEventArgs>>(handler, h => h.Invoke(sender, e));
        }

        /// <summary>
        ///     Call this method instead of handler.Invoke() to avoid potential Exceptions in event handlers.
        /// </summary>
        public static void Raise(this PropertyChangedEventHandler? handler, object? sender, PropertyChangedEventArgs e)
        {
            LantavoCommonToolsForLocalization.Raise<PropertyChangedEventHandler>(handler, h => h.Invoke(sender, e));
        }

        /// <summary>
        /// The handler is copied to a local before the null check so the check and the call act on
        /// the same delegate value. One exception ends the whole invocation list, so the handlers
        /// after the failing one are not run.
        /// </summary>
        private static void Raise<TEvent>(TEvent? handler, Action<TEvent> raiseAction)
        {
            TEvent? handlerNullChecked = handler;
            if (handlerNullChecked is not null)
            {
                try
                {
                    raiseAction(handlerNullChecked);
                }
                catch (Exception ex)
                {
                    LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Exception, ex, "An event handler threw an exception (Potential subsequent event handlers were not executed!)");
                }
            }
        }

        #endregion

        #region Enum

        /// <summary>
        /// True only when the value converts to exactly one bit from 2^0 to 2^62; zero, combined
        /// flags and negative values give false.
        /// </summary>
        public static bool IsSingleFlag(this Enum value)
        {
            if (value is null) { throw new ArgumentNullException(nameof(value)); }
            // Convert.ToInt64 sign-extends signed enum types, so a value with the top bit set is
            // negative and is not in the table.
            return LantavoCommonToolsForLocalization._SingleBitInt64s.Contains(Convert.ToInt64(value));
        }

        public static Enum[] GetSingleFlags(this Enum value)
        {
            if (value is null) { throw new ArgumentNullException(nameof(value)); }
            Type enumType = value.GetType();
            Array flags = Enum.GetValues(enumType);
            // The flags come from the declared enum members that are set in value and have one
            // bit, in Enum.GetValues order. Combined members and a zero member are dropped, and
            // undeclared bits are ignored.
            return flags.Cast<Enum>().Where(value.HasFlag).Where(IsSingleFlag).ToArray();
        }

        #endregion

        #region LINQ

        /// <summary>
        /// Uses an always-true predicate, so this returns the only element, or default if the
        /// sequence is empty, or the first element after running action when there are several.
        /// </summary>
        public static TSource? SingleOrFirstOrDefault<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            Func<TSource, bool> predicateAll = x => true;
            return LantavoCommonToolsForLocalization.SingleOrFirstOrDefault(source, predicateAll, action);
        }

        /// <summary>
        /// Returns the single match, or default when nothing matches. With several matches, the
        /// first one is returned and action is called on it, so callers can report the duplicate
        /// without failing. The source is enumerated twice in that case.
        /// </summary>
        public static TSource? SingleOrFirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, Action<TSource> action)
        {
            if (source is null) { throw new ArgumentNullException(nameof(source)); }
            if (predicate is null) { throw new ArgumentNullException(nameof(predicate)); }
            if (action is null) { throw new ArgumentNullException(nameof(action)); }
            TSource? result;
            try
            {
                result = source.SingleOrDefault(predicate);
            }
            catch (InvalidOperationException)
            {
                // Matches were found by SingleOrDefault, so First does not throw here for a
                // sequence that gives the same items again.
                result = source.First(predicate);
                action(result);
            }
            return result;
        }

        #endregion

        #region Tracing

        /// <summary>
        /// A shared no-op delegate, so Trace can call _traceAction without a null check.
        /// </summary>
        private static readonly Action<SelvoMexTracingLevel, Exception?, string, object?[]?> TraceActionNoop = (level, exception, issue, parameters) => { };
        private static Action<SelvoMexTracingLevel, Exception?, string, object?[]?> _traceAction = LantavoCommonToolsForLocalization.TraceActionNoop;

        public static void DefineTracing(Action<SelvoMexTracingLevel, Exception?, string, object?[]?>? traceAction)
        {
            // sets it to noop if no "real" Trace action is defined
            LantavoCommonToolsForLocalization._traceAction = traceAction ?? LantavoCommonToolsForLocalization.TraceActionNoop;
        }

        public static void Trace(SelvoMexTracingLevel tracingLevel, string issue, params object?[]? parameters)
        {
            LantavoCommonToolsForLocalization._traceAction(tracingLevel, null, issue, parameters);
        }

        public static void Trace(SelvoMexTracingLevel tracingLevel, Exception? exception, string issue, params object?[]? parameters)
        {
            LantavoCommonToolsForLocalization._traceAction(tracingLevel, exception, issue, parameters);
        }

        #endregion Tracing

        #region Cache

        /// <summary>
        ///     Values with only a single flag from 2^0 until 2^62.
        /// </summary>
        private static readonly long[] _SingleBitInt64s = Enumerable.Range(0, 63).Select(x => 1L << x).ToArray();

        #endregion Cache
    }
}
