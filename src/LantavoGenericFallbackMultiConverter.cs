namespace De.Lantavo.Common.Localization {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    #region Base Converter

    /// <summary>
    /// This is a base class for using generic functions as multi-converters. This class provides methods to integrate
    /// converter functions that accept multiple arguments.
    /// </summary>
    public abstract class LantavoGenericFallbackMultiConverter : IMultiValueConverter {
        private Func<object[], object> _foreConverter;
        private Func<object, object[]> _backConverter;

        /// <summary>
        /// Create a new converter wrapping given functions.
        /// </summary>
        /// <param name="foreConverter">Converter function for direction source to target.</param>
        /// <param name="backConverter">Converter function for direction target to source.</param>
        protected LantavoGenericFallbackMultiConverter(Func<object[], object> foreConverter, Func<object, object[]> backConverter) {
            // The typed subclasses pass the result of ForeConverter, which is null when no core
            // function is given, so a converter without a forward function fails here with
            // ArgumentNullException.
            if (foreConverter == null) {
                throw new ArgumentNullException("foreConverter");
            }
            this._foreConverter = foreConverter;
            // The back function may be null; ConvertBack then returns null without calling
            // anything.
            this._backConverter = backConverter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            try {
                // An exception from the wrapped function ends here, including a failed cast in a
                // typed subclass. In that case the fallback entry is not consulted and the target
                // gets UnsetValue.
                return this._foreConverter(values);
            } catch (Exception ex) {
                // The values are joined for the trace; for example, an array holding "a", null and
                // 3 is written as [a,null,3].
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Debug, ex, "Exception in foreconverter. Returning '{0}' instead. values={1}", DependencyProperty.UnsetValue, values == null ? "null" : "[" + String.Join(",", values.Select(v => v == null ? "null" : v.ToString())) + "]");
                // CAUTION: DO NOT USE Binding.DoNothing OR ANYTHING DEPENDING ON OTHER ELEMENTS HERE! THIS WILL CAUSE A HUGE PERFORMANCE DROP!
                return DependencyProperty.UnsetValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            // No trace is written on this path; only an exception from the back function is
            // traced.
            if (this._backConverter == null) {
                return null;
            }
            try {
                return this._backConverter(value);
            } catch (Exception ex) {
                // Failures in the back function are reported at Debug level only, and the sources
                // receive null.
                LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Debug, ex, "Exception in backconverter. Returning '{0}' instead. value={1}", "null", value == null ? "null" : value.ToString());
                return null;
            }
        }

        /// <summary>
        /// Return a function for converting from binding source values to a binding target value. The
        /// function handles special cases. The last binding source value is used as fallback source
        /// if one or more relevant binding source values are <see cref="DependencyProperty.UnsetValue"/>.
        /// If all (relevant) binding source values are <see cref="Binding.DoNothing"/>, then the function
        /// returns <see cref="Binding.DoNothing"/>. (A special case returning <see cref="DependencyProperty.UnsetValue"/>
        /// is not defined because this case only applies to the backconverter.)
        /// <para>
        /// In this context 'relevant' refers to the first <paramref name="numberOfRelevantSources"/> sources, not the
        /// special (fallback) source.
        /// </para>
        /// </summary>
        /// <param name="numberOfRelevantSources">Number of relevant binding sources (without the fallback source).</param>
        /// <param name="foreConverterCore">Function to use for regular conversion.</param>
        /// <param name="fallbackConverterCore">
        /// Function to translate fallback source values; this may be null, then the fallback source is treated as
        /// <see cref="DependencyProperty.UnsetValue"/>.
        /// </param>
        /// <returns>Function that converts from binding source to target, considering special cases.</returns>
        protected static Func<object[], object> ForeConverter(int numberOfRelevantSources, Func<object[], object> foreConverterCore, Func<object, object> fallbackConverterCore) {
            // Zero is accepted. No source is then checked for UnsetValue, and the fallback is read
            // from index 0.
            if (numberOfRelevantSources < 0) {
                throw new ArgumentException("The number of relevant binding sources is negative.", "numberOfRelevantSources");
            }
            // A null core yields a null function, which the base constructor rejects.
            if (foreConverterCore == null) {
                return null;
            }
            return values => {
                object result;
                // DoNothing anywhere in the array wins over UnsetValue and skips the core
                // function. This includes the fallback entry and any later entries.
                if (values.Contains(Binding.DoNothing)) {
                    result = Binding.DoNothing;
                } else if (values.Take(numberOfRelevantSources).Contains(DependencyProperty.UnsetValue)) {
                    result = DependencyProperty.UnsetValue;
                } else {
                    result = foreConverterCore(values);
                }
                // The fallback path runs when a source was unset and also when the core function
                // itself returned UnsetValue, so a core function can request the fallback that
                // way.
                if (result == DependencyProperty.UnsetValue && fallbackConverterCore != null) {
                    // The fallback value must sit directly after the relevant sources, at index
                    // numberOfRelevantSources.
                    var fallback = values[numberOfRelevantSources];
                    if (fallback == Binding.DoNothing) {
                        result = Binding.DoNothing;
                    } else if (fallback == DependencyProperty.UnsetValue) {
                        result = DependencyProperty.UnsetValue;
                    } else {
                        result = fallbackConverterCore(fallback);
                    }
                }
                return result;
            };
        }

        /// <summary>
        /// Returns a function that takes a value of the target binding and returns an array of values corresponding to the
        /// binding sources. There may be one additional entry (value of fallback binding) which is always treated as
        /// <see cref="Binding.DoNothing"/>.
        /// If the target value is <see cref="Binding.DoNothing"/>, then this function returns an array of
        /// <paramref name="numberOfRelevantSources"/> <see cref="Binding.DoNothing"/> values.
        /// If the target value is <see cref="DependencyProperty.UnsetValue"/>, then this function returns an array of
        /// <paramref name="numberOfRelevantSources"/> <see cref="DependencyProperty.UnsetValue"/> values.
        /// </summary>
        /// <param name="numberOfRelevantSources">Number of relevant binding sources.</param>
        /// <param name="backConverterCore">Function to use for regular conversion.</param>
        /// <returns>Function that handles special cases.</returns>
        protected static Func<object, object[]> BackConverter(int numberOfRelevantSources, Func<object, object[]> backConverterCore) {
            // Zero is accepted; the special cases then return empty arrays.
            if (numberOfRelevantSources < 0) {
                throw new ArgumentException("The number of relevant binding sources is negative.", "numberOfRelevantSources");
            }
            if (backConverterCore == null) {
                return null;
            }
            return value => {
                object[] result;
                if (value == Binding.DoNothing) {
                    // Only numberOfRelevantSources entries are produced; no entry is added for the
                    // fallback source.
                    result = Enumerable.Repeat(Binding.DoNothing, numberOfRelevantSources).ToArray();
                } else if (value == DependencyProperty.UnsetValue) {
                    result = Enumerable.Repeat(DependencyProperty.UnsetValue, numberOfRelevantSources).ToArray();
                } else {
                    // The core result is returned as is, including null or an array of another
                    // length.
                    result = backConverterCore(value);
                }
                return result;
            };
        }
    }

    /// <summary>
    /// Generic wrapper around functions using a single source as multi-converter.
    /// <para />
    /// See <see cref="LantavoGenericFallbackMultiConverter"/> for special cases.
    /// </summary>
    /// <typeparam name="T1">Source type.</typeparam>
    /// <typeparam name="TF">Fallback source type. Must be a super-type of <typeparamref name="T1"/></typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericFallbackMultiConverter<T1, TF, T> : LantavoGenericFallbackMultiConverter {
        /// <summary>
        /// Create a new generic wrapper.
        /// </summary>
        /// <param name="foreConverterFunction">Regular conversion function from source value to target value.</param>
        /// <param name="backConverterFunction">Regular conversion function back from target value to source value.</param>
        /// <param name="fallbackConverterFunction">Conversion function from fallback value to target value.</param>
        public LantavoGenericFallbackMultiConverter(Func<T1, T> foreConverterFunction, Func<T, T1> backConverterFunction, Func<TF, T> fallbackConverterFunction) :
            base(ForeConverter(foreConverterFunction, fallbackConverterFunction), BackConverter(backConverterFunction)) {
        }

        /// <summary>
        /// These casts are unboxing or reference casts. A boxed value must be exactly T1 (a boxed
        /// int cannot be cast to long), and null fails for a non-nullable value type. Either
        /// exception reaches Convert, which returns UnsetValue.
        /// </summary>
        private static Func<object[], object> ForeConverter(Func<T1, T> foreConverterFunction, Func<TF, T> fallbackConverterFunction) {
            Func<object[], object> foreConverterFunctionWrapper = null;
            if (foreConverterFunction != null) {
                foreConverterFunctionWrapper = values => foreConverterFunction((T1)values[0]);
            }
            Func<object, object> fallbackConverterFunctionWrapper = null;
            if (fallbackConverterFunction != null) {
                // The cast to TF is made only for fallback values other than DoNothing and
                // UnsetValue, because those are handled before this function is called.
                fallbackConverterFunctionWrapper = fallback => fallbackConverterFunction((TF)fallback);
            }
            return LantavoGenericFallbackMultiConverter.ForeConverter(1, foreConverterFunctionWrapper, fallbackConverterFunctionWrapper);
        }

        private static Func<object, object[]> BackConverter(Func<T, T1> backConverterFunction) {
            Func<object, object[]> backConverterFunctionWrapper = null;
            if (backConverterFunction != null) {
                // The single result is wrapped in a one-element array, matching the one relevant
                // source.
                backConverterFunctionWrapper = value => new object[] {
                    backConverterFunction((T)value)
                };
            }
            return LantavoGenericFallbackMultiConverter.BackConverter(1, backConverterFunctionWrapper);
        }
    }

    /// <summary>
    /// Generic wrapper around functions using two sources as multi-converter.
    /// <para />
    /// See <see cref="LantavoGenericFallbackMultiConverter"/> for special cases.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="TF">Fallback source type. Must be a super-type of <typeparamref name="T1"/> and <typeparamref name="T2"/></typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericFallbackMultiConverter<T1, T2, TF, T> : LantavoGenericFallbackMultiConverter {
        /// <summary>
        /// Create a new generic wrapper.
        /// </summary>
        /// <param name="foreConverterFunction">Regular conversion function from source value to target value.</param>
        /// <param name="backConverterFunction">Regular conversion function back from target value to source value.</param>
        /// <param name="fallbackConverterFunction">Conversion function from fallback value to target value.</param>
        public LantavoGenericFallbackMultiConverter(Func<T1, T2, T> foreConverterFunction, Func<T, Tuple<T1, T2>> backConverterFunction, Func<TF, T> fallbackConverterFunction) :
            base(ForeConverter(foreConverterFunction, fallbackConverterFunction), BackConverter(backConverterFunction)) {
        }

        private static Func<object[], object> ForeConverter(Func<T1, T2, T> foreConverterFunction, Func<TF, T> fallbackConverterFunction) {
            Func<object[], object> foreConverterFunctionWrapper = null;
            if (foreConverterFunction != null) {
                foreConverterFunctionWrapper = values => foreConverterFunction((T1)values[0], (T2)values[1]);
            }
            Func<object, object> fallbackConverterFunctionWrapper = null;
            if (fallbackConverterFunction != null) {
                fallbackConverterFunctionWrapper = fallback => fallbackConverterFunction((TF)fallback);
            }
            return LantavoGenericFallbackMultiConverter.ForeConverter(2, foreConverterFunctionWrapper, fallbackConverterFunctionWrapper);
        }

        private static Func<object, object[]> BackConverter(Func<T, Tuple<T1, T2>> backConverterFunction) {
            Func<object, object[]> backConverterFunctionWrapper = null;
            if (backConverterFunction != null) {
                backConverterFunctionWrapper = value => {
                    var tuple = backConverterFunction((T)value);
                    // A null tuple makes the converter return null instead of an array of source
                    // values.
                    if (tuple != null) {
                        return new object[] {
                            tuple.Item1,
                            tuple.Item2
                        };
                    }
                    return null;
                };
            }
            return LantavoGenericFallbackMultiConverter.BackConverter(2, backConverterFunctionWrapper);
        }
    }

    /// <summary>
    /// Generic wrapper around functions using three sources as multi-converter.
    /// <para />
    /// See <see cref="LantavoGenericFallbackMultiConverter"/> for special cases.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="T3">Third source type.</typeparam>
    /// <typeparam name="TF">Fallback source type. Must be a super-type of <typeparamref name="T1"/>, <typeparamref name="T2"/> and <typeparamref name="T3"/></typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericFallbackMultiConverter<T1, T2, T3, TF, T> : LantavoGenericFallbackMultiConverter {
        /// <summary>
        /// Create a new generic wrapper.
        /// </summary>
        /// <param name="foreConverterFunction">Regular conversion function from source value to target value.</param>
        /// <param name="backConverterFunction">Regular conversion function back from target value to source value.</param>
        /// <param name="fallbackConverterFunction">Conversion function from fallback value to target value.</param>
        public LantavoGenericFallbackMultiConverter(Func<T1, T2, T3, T> foreConverterFunction, Func<T, Tuple<T1, T2, T3>> backConverterFunction, Func<TF, T> fallbackConverterFunction) :
            base(ForeConverter(foreConverterFunction, fallbackConverterFunction), BackConverter(backConverterFunction)) {
        }

        private static Func<object[], object> ForeConverter(Func<T1, T2, T3, T> foreConverterFunction, Func<TF, T> fallbackConverterFunction) {
            Func<object[], object> foreConverterFunctionWrapper = null;
            if (foreConverterFunction != null) {
                foreConverterFunctionWrapper = values => foreConverterFunction((T1)values[0], (T2)values[1], (T3)values[2]);
            }
            Func<object, object> fallbackConverterFunctionWrapper = null;
            if (fallbackConverterFunction != null) {
                fallbackConverterFunctionWrapper = fallback => fallbackConverterFunction((TF)fallback);
            }
            return LantavoGenericFallbackMultiConverter.ForeConverter(3, foreConverterFunctionWrapper, fallbackConverterFunctionWrapper);
        }

        private static Func<object, object[]> BackConverter(Func<T, Tuple<T1, T2, T3>> backConverterFunction) {
            Func<object, object[]> backConverterFunctionWrapper = null;
            if (backConverterFunction != null) {
                backConverterFunctionWrapper = value => {
                    var tuple = backConverterFunction((T)value);
                    if (tuple != null) {
                        return new object[] {
                            tuple.Item1,
                            tuple.Item2,
                            tuple.Item3
                        };
                    }
                    return null;
                };
            }
            return LantavoGenericFallbackMultiConverter.BackConverter(3, backConverterFunctionWrapper);
        }
    }

    /// <summary>
    /// Generic wrapper around functions using four sources as multi-converter.
    /// <para />
    /// See <see cref="LantavoGenericFallbackMultiConverter"/> for special cases.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="T3">Third source type.</typeparam>
    /// <typeparam name="T4">Fourth source type.</typeparam>
    /// <typeparam name="TF">Fallback source type. Must be a super-type of <typeparamref name="T1"/>, <typeparamref name="T2"/>, <typeparamref name="T3"/> and <typeparamref name="T4"/></typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericFallbackMultiConverter<T1, T2, T3, T4, TF, T> : LantavoGenericFallbackMultiConverter {
        /// <summary>
        /// Create a new generic wrapper.
        /// </summary>
        /// <param name="foreConverterFunction">Regular conversion function from source value to target value.</param>
        /// <param name="backConverterFunction">Regular conversion function back from target value to source value.</param>
        /// <param name="fallbackConverterFunction">Conversion function from fallback value to target value.</param>
        public LantavoGenericFallbackMultiConverter(Func<T1, T2, T3, T4, T> foreConverterFunction, Func<T, Tuple<T1, T2, T3, T4>> backConverterFunction, Func<TF, T> fallbackConverterFunction) :
            base(ForeConverter(foreConverterFunction, fallbackConverterFunction), BackConverter(backConverterFunction)) {
        }

        private static Func<object[], object> ForeConverter(Func<T1, T2, T3, T4, T> foreConverterFunction, Func<TF, T> fallbackConverterFunction) {
            Func<object[], object> foreConverterFunctionWrapper = null;
            if (foreConverterFunction != null) {
                foreConverterFunctionWrapper = values => foreConverterFunction((T1)values[0], (T2)values[1], (T3)values[2], (T4)values[3]);
            }
            Func<object, object> fallbackConverterFunctionWrapper = null;
            if (fallbackConverterFunction != null) {
                fallbackConverterFunctionWrapper = fallback => fallbackConverterFunction((TF)fallback);
            }
            return LantavoGenericFallbackMultiConverter.ForeConverter(4, foreConverterFunctionWrapper, fallbackConverterFunctionWrapper);
        }

        private static Func<object, object[]> BackConverter(Func<T, Tuple<T1, T2, T3, T4>> backConverterFunction) {
            Func<object, object[]> backConverterFunctionWrapper = null;
            if (backConverterFunction != null) {
                backConverterFunctionWrapper = value => {
                    var tuple = backConverterFunction((T)value);
                    if (tuple != null) {
                        return new object[] {
                            tuple.Item1,
                            tuple.Item2,
                            tuple.Item3,
                            tuple.Item4
                        };
                    }
                    return null;
                };
            }
            return LantavoGenericFallbackMultiConverter.BackConverter(4, backConverterFunctionWrapper);
        }
    }

    #endregion

    #region Simple Converter

    /// <summary>
    /// Generic wrapper around functions using a single source as multi-converter with additional characteristic, that
    /// the source and target type are the same. The fallback source type also needs to be convertible to the target
    /// type.
    /// </summary>
    /// <typeparam name="T1">Source type.</typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericSimpleMultiConverter<T1, T> : LantavoGenericFallbackMultiConverter<T1, T, T> {
        /// <summary>
        /// The identity fallback casts the fallback value to T, so the fallback source must supply
        /// a T, or null for a reference type.
        /// </summary>
        public LantavoGenericSimpleMultiConverter(Func<T1, T> foreConverterFunction, Func<T, T1> backConverterFunction) :
            base(foreConverterFunction, backConverterFunction, fallback => fallback) {
        }
    }

    /// <summary>
    /// Generic wrapper around functions using two sources as multi-converter with additional characteristic, that
    /// the target type is the same as the fallback source type and one of the two sources. The sources may be
    /// different.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericSimpleMultiConverter<T1, T2, T> : LantavoGenericFallbackMultiConverter<T1, T2, T, T> {
        public LantavoGenericSimpleMultiConverter(Func<T1, T2, T> foreConverterFunction, Func<T, Tuple<T1, T2>> backConverterFunction) :
            base(foreConverterFunction, backConverterFunction, fallback => fallback) {
        }
    }

    /// <summary>
    /// Generic wrapper around functions using three sources as multi-converter with additional characteristic, that
    /// the target type is the same as the fallback source type and one of the three sources. The sources may be
    /// different.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="T3">Third source type.</typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericSimpleMultiConverter<T1, T2, T3, T> : LantavoGenericFallbackMultiConverter<T1, T2, T3, T, T> {
        public LantavoGenericSimpleMultiConverter(Func<T1, T2, T3, T> foreConverterFunction, Func<T, Tuple<T1, T2, T3>> backConverterFunction) :
            base(foreConverterFunction, backConverterFunction, fallback => fallback) {
        }
    }

    /// <summary>
    /// Generic wrapper around functions using four sources as multi-converter with additional characteristic, that
    /// the target type is the same as the fallback source type and one of the four sources. The sources may be
    /// different.
    /// </summary>
    /// <typeparam name="T1">First source type.</typeparam>
    /// <typeparam name="T2">Second source type.</typeparam>
    /// <typeparam name="T3">Third source type.</typeparam>
    /// <typeparam name="T4">Fourth source type.</typeparam>
    /// <typeparam name="T">Target type.</typeparam>
    public class LantavoGenericSimpleMultiConverter<T1, T2, T3, T4, T> : LantavoGenericFallbackMultiConverter<T1, T2, T3, T4, T, T> {
        public LantavoGenericSimpleMultiConverter(Func<T1, T2, T3, T4, T> foreConverterFunction, Func<T, Tuple<T1, T2, T3, T4>> backConverterFunction) :
            base(foreConverterFunction, backConverterFunction, fallback => fallback) {
        }
    }

    #endregion
}
