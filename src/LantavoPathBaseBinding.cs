namespace De.Lantavo.Common.Localization {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Base for implementing a path bindings. This class declares all required methods and properties for switch.
    /// </summary>
    public abstract class LantavoPathBaseBinding : MultiBinding, INotifyPropertyChanged {
        private Func<string, string[]> _pathCallback;
        private Binding[] _pathBindings;
        private Binding[] _additionalBindings;
        private String _elementName;
        private RelativeSource _relativeSource;
        private String _path;
        private object _fallback;
        private Binding _fallbackBinding;

        private object _source = DependencyProperty.UnsetValue;

        /// <summary>
        /// Source of bindings in binding hierarchy. This source localizes all derived absolute paths.
        /// </summary>
        /// <remarks>
        /// You may set exactly one out of <see cref="Source"/>, <see cref="ElementName"/> and <see cref="RelativeSource"/>.
        /// </remarks>
        public object Source {
            get {
                return this._source;
            }
            set {
                // Source, ElementName and RelativeSource are write-once and mutually exclusive. A
                // second assignment, even of the same value, traces an error and throws
                // InvalidOperationException. Assigning null while nothing is set changes nothing.
                if (this._source != null) {
                    this.HandleAlreadySetIssue(value, "Source");
                } else if (this._elementName != null) {
                    this.HandleAlreadySetIssue(value, "Source", "ElementName");
                } else if (this._relativeSource != null) {
                    this.HandleAlreadySetIssue(value, "Source", "RelativeSource");
                } else if (this._source != value) {
                    this._source = value;

                    // path refers to new source
                    this.RefreshBindings();
                }
            }
        }

        /// <summary>
        /// Source of bindings identified by a control's name. This source localizes all derived absolute paths.
        /// </summary>
        /// <remarks>
        /// You may set exactly one out of <see cref="Source"/>, <see cref="ElementName"/> and <see cref="RelativeSource"/>.
        /// </remarks>
        public String ElementName {
            get {
                return this._elementName;
            }
            set {
                if (this._source != null) {
                    this.HandleAlreadySetIssue(value, "ElementName", "Source");
                } else if (this._elementName != null) {
                    this.HandleAlreadySetIssue(value, "ElementName");
                } else if (this._relativeSource != null) {
                    this.HandleAlreadySetIssue(value, "ElementName", "RelativeSource");
                } else if (this._elementName != value) {
                    this._elementName = value;

                    // path refers to new element
                    this.RefreshBindings();
                }
            }
        }

        /// <summary>
        /// Source of bindings described by relative positioning in control tree. This source localizes all derived absolute
        /// paths.
        /// </summary>
        /// <remarks>
        /// You may set exactly one out of <see cref="Source"/>, <see cref="ElementName"/> and <see cref="RelativeSource"/>.
        /// </remarks>
        public RelativeSource RelativeSource {
            get {
                return this._relativeSource;
            }
            set {
                if (this._source != null) {
                    this.HandleAlreadySetIssue(value, "RelativeSource", "Source");
                } else if (this._elementName != null) {
                    this.HandleAlreadySetIssue(value, "RelativeSource", "ElementName");
                } else if (this._relativeSource != null) {
                    // setting a relative source more than once is not allowed because a relative source cannot be compared
                    this.HandleAlreadySetIssue(value, "RelativeSource");
                } else if (this._relativeSource != value) {
                    this._relativeSource = value;

                    // path refers to new element
                    this.RefreshBindings();
                }
            }
        }

        /// <summary>
        /// Path in localization tree to entry containing the target value of binding.
        /// Depending on the derived class an absolute path is calculated automatically by combining this
        /// path with the first (if not set manually) and last element of the resource key hierarchy <see cref="SelvoMex"/>.
        /// For example the DesignLabelPrefix and DesignLabelPostfix.
        /// </summary>
        public String Path {
            get {
                return this._path;
            }
            set {
                // Path can be set only once. The check uses the stored value, so assigning null
                // first leaves it settable.
                if (this._path != null) {
                    this.HandleAlreadySetIssue(value, "Path");
                } else if (this._path != value) {
                    this._path = value;

                    // path changed
                    this.RefreshBindings();
                }
            }
        }

        /// <summary>
        /// Dynamic fallback source. Changes in this property trigger a translation to the binding. Use this property for
        /// implementing a fallback binding. Currently the translation to the target is the identity.
        /// </summary>
        public Object Fallback {
            get {
                return this._fallback;
            }
            set {
                // Raising PropertyChanged is what updates DefaultFallbackBinding, which binds to
                // this object's Fallback property.
                if (this._fallback != value) {
                    this._fallback = value;
                    this.OnPropertyChanged("Fallback");
                }
            }
        }

        /// <summary>
        /// Return the default fallback binding.
        /// </summary>
        public Binding DefaultFallbackBinding { get; private set; }

        /// <summary>
        /// Return or set the fallback binding. The fallback binding is a OneWay binding to the fallback source
        /// <see cref="Fallback"/>.
        /// </summary>
        public Binding FallbackBinding {
            get {
                return this._fallbackBinding;
            }
            set {
                // The fallback binding can be replaced only while the default is still in place.
                // After one replacement, every further assignment throws.
                if (this._fallbackBinding != DefaultFallbackBinding) {
                    this.HandleAlreadySetIssue(value, "FallbackBinding");
                } else {
                    // Null and non-OneWay bindings are rejected before anything is replaced.
                    string fallbackBindingCheck = this.CheckFallbackBinding(value);
                    if (fallbackBindingCheck != null) {
                        throw new ArgumentException(fallbackBindingCheck, "value");
                    }
                    if (this._fallbackBinding != value) {
                        this._fallbackBinding = value;
                        this.RefreshBindings();
                    }
                }
            }
        }

        /// <summary>
        /// Create a new path binding. All optional properties have default settings that that have no effect. It
        /// may be modified later.
        /// </summary>
        /// <param name="pathCallback">Callback to determine bindings according to translation path. Some derived classes may call this method twice, where the first argument is
        /// the translation path and the second one in the fallback path.</param>
        /// <param name="additionalBindings">Additional bindings.</param>
        protected LantavoPathBaseBinding(Func<string, string[]> pathCallback, params Binding[] additionalBindings) {
            // A null array is accepted and replaced by an empty one. A null element, or a binding
            // that is not OneWay, throws ArgumentException.
            string additionalBindingsCheck = this.CheckAdditionalBindings(additionalBindings);
            if (additionalBindingsCheck != null) {
                throw new ArgumentException(additionalBindingsCheck, "additionalBindings");
            }
            this._pathCallback = pathCallback;
            this._pathBindings = null;
            this._additionalBindings = additionalBindings ?? new Binding[] {
            };
            this._path = null;
            this._relativeSource = null;
            this._source = null;
            this._elementName = null;
            // UnsetValue lets the default fallback binding report an unset source until Fallback
            // is assigned.
            this._fallback = DependencyProperty.UnsetValue;
            this.DefaultFallbackBinding = new Binding("Fallback") {
                Source = this,
                Mode = BindingMode.OneWay
            };
            // The Bindings collection stays empty until a setter calls RefreshBindings.
            this._fallbackBinding = this.DefaultFallbackBinding;
        }

        /// <summary>
        /// Handle case that a property is set more than once.
        /// </summary>
        /// <param name="value">Value for new assignment.</param>
        /// <param name="propertyName">Name of property.</param>
        protected void HandleAlreadySetIssue(object value, string propertyName) {
            // Example for Path set twice on a type X: The property 'X.Path' cannot be set because
            // it is already set. (attempt: "a.b")
            string message = LantavoCommonToolsForLocalization.InvariantFormat("The property '{1}.{2}' cannot be set because it is already set. (attempt: \"{0}\")", value, this.GetType().Name, propertyName);
            LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, message);
            throw new InvalidOperationException(message);
        }

        /// <summary>
        /// Handle case that a property is set more than once.
        /// </summary>
        /// <param name="value">Value for new assignment.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="blockingName">Name of blocking property.</param>
        protected void HandleAlreadySetIssue(object value, string propertyName, string blockingName) {
            string message = LantavoCommonToolsForLocalization.InvariantFormat("The property '{1}.{2}' cannot be set because '{1}.{3}' is already set. (attempt: \"{0}\")", value, this.GetType().Name, propertyName, blockingName);
            LantavoCommonToolsForLocalization.Trace(SelvoMexTracingLevel.Error, message);
            throw new InvalidOperationException(message);
        }

        /// <summary>
        /// Combine a sequence of strings to a full path. Trim each string from front and end. Filter strings that are
        /// null or white space. Join resulting strings with '.' as separator.
        /// </summary>
        /// <param name="parts"></param>
        /// <returns></returns>
        protected static String MakePath(params String[] parts) {
            parts = parts ?? new String[] {
            };
            // Example: MakePath(".A.", null, "..", "B") returns "A.B". Only dots are trimmed, and
            // parts that end up null, empty or white space are dropped. A null array gives an
            // empty string.
            return String.Join(".",
                parts.
                Select(p => p?.Trim('.')).
                Where(p => !String.IsNullOrWhiteSpace(p)));
        }

        /// <summary>
        /// Set the additional bindings for this path binding.
        /// </summary>
        /// <param name="additionalBindings"></param>
        protected void SetAdditionalBindings(Binding[] additionalBindings) {
            string additionalBindingsCheck = this.CheckAdditionalBindings(additionalBindings);
            if (additionalBindingsCheck != null) {
                throw new ArgumentException(additionalBindingsCheck, "additionalBindings");
            }
            this._additionalBindings = additionalBindings ?? new Binding[] {
            };
            // The whole Bindings collection is rebuilt, so the additional bindings keep their
            // place after the fallback binding.
            this.RefreshBindings();
        }

        private string CheckAdditionalBindings(Binding[] additionalBindings) {
            if ((additionalBindings != null) && additionalBindings.Any(b => (b == null) || (b.Mode != BindingMode.OneWay))) {
                return "The collection of additional bindings contains bindings that are not OneWay.";
            }
            return null;
        }

        private string CheckFallbackBinding(Binding fallbackBinding)
        {
            if ((fallbackBinding == null) || (fallbackBinding.Mode != BindingMode.OneWay)) {
                return "The fallback binding is not OneWay.";
            }
            return null;
        }

        /// <summary>
        /// Refresh bindings if the binding target path has changed.
        /// </summary>
        private void RefreshBindings() {

            // Without a callback the single path is used as is, including null. A null result from
            // the callback yields no path bindings.
            string[] pathes = (this._pathCallback != null) ? this._pathCallback(this._path) : new string[] { this._path };
            if (pathes == null) {
                pathes = new string[] { };
            }

            // replace key bindings
            this._pathBindings = pathes.Select(this.CreateBinding).ToArray();

            // refresh bindings collection
            this.Bindings.Clear();
            // The order is fixed: path bindings first, then the fallback binding, then the
            // additional bindings. A multi-value converter receives values in this order, so the
            // fallback sits at the index equal to the number of paths.
            foreach (var pathBinding in this._pathBindings) {
                this.Bindings.Add(pathBinding);
            }
            if (this._fallbackBinding != null) {
                this.Bindings.Add(this._fallbackBinding);
            }
            foreach (var additionalBinding in this._additionalBindings) {
                this.Bindings.Add(additionalBinding);
            }
        }

        private Binding CreateBinding(string path) {
            // Without Source, ElementName or RelativeSource, the binding resolves against the
            // target's DataContext.
            var binding = new Binding(path) {
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ValidatesOnDataErrors = true
            };
            if (this._source != null) {
                binding.Source = this._source;
            } else if (this._elementName != null) {
                binding.ElementName = this._elementName;
            } else if (this._relativeSource != null) {
                binding.RelativeSource = this._relativeSource;
            }
            return binding;
        }

        /// <summary>
        /// Use this event to indicate updates. This problem is different from updating a normal bound property which is
        /// finished when changing the value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call this method to raise <see cref="PropertyChanged"/> event. The event is invoked in the relevant context
        /// to be consistent with not deferred handlers.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName) {
            LantavoCommonToolsForLocalization.Raise(this.PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
