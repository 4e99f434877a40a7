/*
 * Provides an abstract view-model base that uses reflection at construction to collect its
 * properties marked with ViewModelPropertyAttribute, on the class and its interfaces. It also
 * turns its one-argument methods marked with ViewModelCommandAttribute into DelegateCommand
 * instances and registers itself in its parent's Children. It exposes those properties to data
 * binding as PropertyDescriptors and raises PropertyChanged, relaying change events from property
 * values that themselves implement INotifyPropertyChanged. When the view supports
 * ISynchronizeInvoke and is called from another thread, notices are queued to the view's thread.
 * Event subscription, notification, IDisposable.Dispose and the debug flag setters share one lock
 * object, and the file also defines ViewModelException, which the disposed-object checks throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace Framework.ViewModel {
    /// <summary>
    /// Binding code that asks TypeDescriptor about these objects goes through
    /// ViewModelTypeDescriptionProvider rather than plain reflection over the CLR members.
    /// </summary>
    [TypeDescriptionProvider(typeof(ViewModelTypeDescriptionProvider))]
    public abstract class BaseViewModel : IDisposable, INotifyPropertyChanged, IViewModel {
        #region Inner data
        protected readonly Framework.View.IView _view;

        private readonly IViewModel _parent;
        private ViewModelCollection _children;
        private readonly PropertyCollection _properties;
        /// <summary>
        /// Descriptor cache for every property, built on the first GetItemProperties call and never
        /// rebuilt afterwards.
        /// </summary>
        private PropertyDescriptorCollection _propDescs;
        private readonly CommandCollection _commands;

        /// <summary>
        /// Backing delegate for the explicitly implemented PropertyChanged event, so subscribers
        /// reach it only through an INotifyPropertyChanged reference.
        /// </summary>
        private event PropertyChangedEventHandler _propChangedEvent;
        /// <summary>
        /// When false, OnPropertyChanged raises nothing; it changes only through the
        /// IsNotifyPropertyChanged setter, which also hooks or unhooks property values.
        /// </summary>
        private bool _notifyPropertyChanged = true;

        /// <summary>
        /// Both flags start false and only the Enable methods set them, and calls to those are
        /// compiled only where the caller defines DEBUG.
        /// </summary>
        private bool _throwOnInvalidPropertyName;
        private bool _throwOnInvalidCommandName;

        /// <summary>
        /// One lock shared by event subscription, notification, IDisposable.Dispose, the descriptor
        /// cache, the Name lookup and the debug flag setters; derived classes can lock on it too.
        /// </summary>
        protected readonly object _lockObj = new object();

        protected readonly Dictionary<string, string> _errors;
        #endregion

        public BaseViewModel(Framework.View.IView view, IViewModel parent) {
            _view = view;

            _parent = parent;

            _children = new ViewModelCollection();
            _properties = new PropertyCollection(this);
            _commands = new CommandCollection();
            
            _errors = new Dictionary<string, string>();

            // A null parent makes this a root; otherwise it joins the parent's Children before its
            // own properties and commands are collected.
            if (_parent != null) {
                _parent.Children.Add(this);
            }

            // Properties marked on the concrete type are gathered first, then those marked on each
            // interface it implements.
            AddProperties(_properties, this.GetType());
            AddProperties(_properties, this.GetType().GetInterfaces());

            // Commands come only from the concrete type's methods; interfaces are not scanned.
            AddCommands(_commands, this.GetType());

            // Hooks change events of property values that implement INotifyPropertyChanged. This
            // runs before any derived constructor body, so values such a body assigns are not
            // there to hook until the protected setter is called again.
            IsNotifyPropertyChanged = true;
        }

        #region Resource release
        private bool _disposed = false;

        /// <summary>
        /// The finalizer runs only the unmanaged cleanup, since Dispose(false) skips
        /// OnDisposeManagedResource, and it takes no lock.
        /// </summary>
        ~BaseViewModel() {
            Dispose(false);
        }

        /// <summary>
        /// Explicit implementation, so callers need an IDisposable reference or a using block;
        /// SuppressFinalize afterwards stops the finalizer from repeating the work.
        /// </summary>
        void IDisposable.Dispose() {
            lock (_lockObj) {
                Dispose(true);
            }

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing) {
            // The flag is set before the virtual hooks run, so a second Dispose call, or re-entry
            // from a hook, does nothing.
            if (!_disposed) {
                _disposed = true;

                if (disposing) {
                    OnDisposeManagedResource();
                }

                OnDisposeUnmanagedResource();
            }
        }

        /// <summary>
        /// Override to release managed objects; it is called only from IDisposable.Dispose, while
        /// the lock is held.
        /// </summary>
        protected virtual void OnDisposeManagedResource() {
            // virtual method
        }

        /// <summary>
        /// Override to release unmanaged resources; it is called on both paths, and from the
        /// finalizer without the lock.
        /// </summary>
        protected virtual void OnDisposeUnmanagedResource() {
            // virtual method
        }

        /// <summary>
        /// Derived members can call this first to fail with a ViewModelException whose inner
        /// ObjectDisposedException carries the runtime type's full name.
        /// </summary>
        protected void ThrowExceptionIfDisposed() {
            if (_disposed) {
                throw new ViewModelException("This object was disposed.", new ObjectDisposedException(this.GetType().FullName));
            }
        }

        /// <summary>
        /// Same check, also passing the given method on to the exception.
        /// </summary>
        protected void ThrowExceptionIfDisposed(MethodBase methodBase) {
            if (_disposed) {
                throw new ViewModelException("This object was disposed.", methodBase, new ObjectDisposedException(this.GetType().FullName));
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Add and remove run under the lock so subscription does not race the handler snapshot
        /// taken in OnPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add {
                lock (_lockObj) {
                    _propChangedEvent += value;
                }
            }

            remove {
                lock (_lockObj) {
                    _propChangedEvent -= value;
                }
            }
        }
        #endregion

        #region Item Properties
        /// <summary>
        /// With null listAccessors this returns the cached collection of descriptors for every
        /// property, building it on the first call. With an array, it returns a new uncached
        /// collection holding each property whose type equals any accessor's PropertyType, added
        /// once thanks to the break. For example, accessors of types string and int select all
        /// string and int properties, and an empty array yields an empty collection.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
            PropertyDescriptorCollection collection;

            lock (_lockObj) {
                collection = _propDescs;

                if (null == collection) {
                    var desc = new PropertyDescriptor[Properties.Count];
                    int index = 0;
                    foreach (Property prop in Properties) {
                        desc[index++] = new ViewModelPropertyDescriptor(prop);
                    }

                    collection = new PropertyDescriptorCollection(desc);
                    _propDescs = collection;
                }

                if (listAccessors != null) {
                    var descList = new List<PropertyDescriptor>();
                    foreach (Property prop in Properties) {
                        foreach (PropertyDescriptor accessor in listAccessors) {
                            if(prop.PropertyType == accessor.PropertyType) {
                                descList.Add(new ViewModelPropertyDescriptor(prop));
                                break;
                            }
                        }
                    }

                    collection = new PropertyDescriptorCollection(descList.ToArray());
                }
            }

            return collection;
        }

        /// <summary>
        /// The accessors are ignored: the list name is always the runtime type's short name.
        /// </summary>
        public string GetListName(PropertyDescriptor[] listAccessors) {
            return this.GetType().Name;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the first ViewModelAttribute declared directly on the runtime type, ignoring those
        /// on base classes, and yields an empty string when there is none.
        /// </summary>
        public string Name {
            get {
                lock (_lockObj) {
                    var atts = this.GetType().GetCustomAttributes(typeof(ViewModelAttribute), false);
                    if (atts != null && atts.Length > 0) {
                        return (atts[0] as ViewModelAttribute).Name;
                    } else {
                        return string.Empty;
                    }
                }
            }
        }

        public IViewModel Parent {
            get { return this._parent; }
        }

        public ViewModelCollection Children {
            get { return this._children; }
        }

        public PropertyCollection Properties {
            get { return this._properties; }
        }

        public CommandCollection Commands {
            get { return this._commands; }
        }

        /// <summary>
        /// Returned as object; it is the view passed to the constructor, which may be null.
        /// </summary>
        public object View {
            get { return this._view; }
        }

        /// <summary>
        /// Setting true removes then adds the relay handler on every current property value that
        /// implements INotifyPropertyChanged, so repeated enabling never subscribes twice, while
        /// setting false only removes it. Only values present at the time of the set are touched,
        /// and the setter takes no lock.
        /// </summary>
        public bool IsNotifyPropertyChanged {
            get { return _notifyPropertyChanged; }

            protected set {
                INotifyPropertyChanged inp;

                foreach (Property prop in Properties) {
                    inp = prop.Value as INotifyPropertyChanged;
                    if (inp != null) {
                        if (value) {
                            // Removal works with a new delegate instance because delegates to the
                            // same method and target compare equal.
                            inp.PropertyChanged -= new PropertyChangedEventHandler(InternalPropertyChangedEventHandler);
                            inp.PropertyChanged += new PropertyChangedEventHandler(InternalPropertyChangedEventHandler);
                        } else {
                            inp.PropertyChanged -= new PropertyChangedEventHandler(InternalPropertyChangedEventHandler);
                        }
                    }
                }

                _notifyPropertyChanged = value;
            }
        }
        #endregion

        /// <summary>
        /// Because of Conditional("DEBUG"), calls are compiled only where the calling code defines
        /// DEBUG, so elsewhere the flag keeps its default of false.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void EnableThrowOnInvalidPropertyName(bool enable) {
            lock (_lockObj) {
                _throwOnInvalidPropertyName = enable;
            }
        }

        /// <summary>
        /// Command-name counterpart, under the same lock and the same DEBUG-only compilation rule.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void EnableThrowOnInvalidCommandName(bool enable) {
            lock (_lockObj) {
                _throwOnInvalidCommandName = enable;
            }
        }

        /// <summary>
        /// Adds each public property of the type that carries ViewModelPropertyAttribute, under the
        /// attribute's Name or, when that is null or empty, the CLR property name. For example, an
        /// unnamed attribute on a property Count registers it as Count. Returns how many were
        /// added.
        /// </summary>
        private int AddProperties(PropertyCollection collection, Type type) {
            PropertyInfo[] properties = type.GetProperties();
            int count = 0;
            object attr; string name;

            foreach (PropertyInfo property in properties) {
                attr = Attribute.GetCustomAttribute(property, typeof(ViewModelPropertyAttribute));
                if (attr != null) {
                    name = ((ViewModelPropertyAttribute)attr).Name;
                    if (name == null || name.Length == 0) {
                        name = property.Name;
                    }
                    collection.Add(property, name);
                    ++count;
                }
            }

            return count;
        }

        /// <summary>
        /// Sums the per-type counts; the constructor uses it for the implemented interfaces.
        /// </summary>
        private int AddProperties(PropertyCollection collection, Type[] types) {
            int count = 0;

            foreach (Type type in types) {
                count += AddProperties(collection, type);
            }

            return count;
        }

        /// <summary>
        /// Scans public and non-public instance methods for ViewModelCommandAttribute and groups
        /// those with exactly one parameter by the attribute's Name. A void method becomes the
        /// execute Action&lt;T&gt; and a bool method the can-execute Predicate&lt;T&gt;, both bound
        /// to this instance. Within a name, the first method of each kind wins and later ones hit
        /// the continue. Returns the number of commands added.
        /// </summary>
        private int AddCommands(CommandCollection collection, Type type) {
            var dic = new Dictionary<string, Pair<Delegate, Delegate>>();
            MethodInfo[] methodInfos = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            ViewModelCommandAttribute attrib;
            ParameterInfo[] parameters;
            Type retType;
            Pair<Delegate, Delegate> pair;

            foreach (var methodInfo in methodInfos) {
                attrib = Attribute.GetCustomAttribute(methodInfo, typeof(ViewModelCommandAttribute)) as ViewModelCommandAttribute;
                if (attrib != null) {
                    parameters = methodInfo.GetParameters();
                    retType = methodInfo.ReturnType;

                    if (parameters != null && parameters.Length == 1) {
                        // A new name starts with an empty pair, so a name whose only method has
                        // another return type still gets an entry but yields no command.
                        if (false == dic.TryGetValue(attrib.Name, out pair)) {
                            pair.First = null;
                            pair.Second = null;

                            dic.Add(attrib.Name, pair);
                        }

                        if (retType == typeof(void) && pair.First == null) {
                            Type delegateType = typeof(Action<>).MakeGenericType(new Type[] { parameters[0].ParameterType });
                            pair.First = Delegate.CreateDelegate(delegateType, this, methodInfo);
                        } else if (retType == typeof(bool) && pair.Second == null) {
                            Type delegateType = typeof(Predicate<>).MakeGenericType(new Type[] { parameters[0].ParameterType });
                            pair.Second = Delegate.CreateDelegate(delegateType, this, methodInfo);
                        } else {
                            continue;
                        }

                        // The pair is stored back after each change so the dictionary holds the
                        // delegates just set.
                        dic[attrib.Name] = pair;
                    }
                }
            }

            int count = 0;
            // Only names with an execute delegate become commands, so a can-execute method on its
            // own is dropped. For example, void Save(object) and bool CanSave(object), both marked
            // with the name Save, produce one DelegateCommand<object> named Save.
            foreach (var it in dic) {
                if (it.Value.First != null) {
                    Delegate execute = it.Value.First;
                    Delegate canExecute = it.Value.Second;

                    // DelegateCommand<T> is closed over the execute method's parameter type and
                    // given the name, the execute delegate and the can-execute delegate, which may
                    // be null.
                    Type commandType = typeof(DelegateCommand<>).MakeGenericType(new Type[] { execute.Method.GetParameters()[0].ParameterType });
                    ICommand command = (ICommand)Activator.CreateInstance(commandType, new object[] { it.Key, execute, canExecute });
                    
                    collection.Add(command);

                    ++count;
                }
            }

            return count;
        }

        private int AddCommands(CommandCollection collection, Type[] types) {
            int count = 0;

            foreach (var type in types) {
                count += AddCommands(collection, type);
            }

            return count;
        }

        /// <summary>
        /// Also compiled only where the caller defines DEBUG. A null name stops after its own
        /// check, while an empty name goes on to the lookup as well; with the throw flag off, every
        /// case returns silently.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propName) {
            string description;

            // test for null name first
            if (propName == null) {
                description = "Property name is null.";
                if (_throwOnInvalidPropertyName) {
                    throw new ArgumentNullException(description);
                }
                return;
            }

            // test for empty name
            if (propName.Length == 0) {
                description = "Property name is empty.";
                if (_throwOnInvalidPropertyName) {
                    throw new ArgumentException(description);
                }
            }

            if (!_properties.Contains(propName)) {
                description = "Invalid property name: " + propName;
                if (_throwOnInvalidPropertyName) {
                    throw new ArgumentException(description);
                }
            }
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyCommandName(string cmdName) {
            string description;

            // test for null name first
            if (cmdName == null) {
                description = "Command name is null.";
                if (_throwOnInvalidCommandName) {
                    throw new ArgumentNullException(description);
                }
                return;
            }

            // test for empty name
            if (cmdName.Length == 0) {
                description = "Command name is empty.";
                if (_throwOnInvalidCommandName) {
                    throw new ArgumentException(description);
                }
            }

            if (!_commands.Contains(cmdName)) {
                description = "Invalid command name: " + cmdName;
                if (_throwOnInvalidCommandName) {
                    throw new ArgumentException(description);
                }
            }
        }

        #region Notify
        /// <summary>
        /// Uses this view model as sender, so the name is also mapped through its own Properties to
        /// the registered ActualName.
        /// </summary>
        protected void OnPropertyChanged(string propName) {
            OnPropertyChanged(this, propName);
        }

        /// <summary>
        /// Returns without effect when notifications are off or nobody has subscribed; the
        /// subscriber check happens before the lock, and the handler list is copied inside it.
        /// Handlers receive the original sender, which for relayed events is the property value,
        /// not this view model.
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, string propName) {
            if (!_notifyPropertyChanged)
                return;

            if (_propChangedEvent != null) {
                lock (_lockObj) {
                    // 로컬 ViewModel 클래스에 준 영향.
                    Trace.WriteLine(string.Format("!! OnPropertyChanged !! >> {0}", propName));

                    // sender가 ViewModel이라면, ActualName을 PropertyName으로 사용할 수 있도록 한다.
                    BaseViewModel baseViewModel = sender as BaseViewModel;
                    // A sender that is not a BaseViewModel, such as a plain property value, keeps
                    // its property name unchanged.
                    if (null != baseViewModel) {
                        propName = baseViewModel.Properties[propName].ActualName;

                        // 차일드 ViewModel에 준 영향.
                        Trace.WriteLine(string.Format("!! OnPropertyChanged !! >> {0}", propName));
                    }

                    // inner private method
                    try {
                        PropertyChangedEventHandler handler = _propChangedEvent;
                        MethodInvoker mi = () => handler(sender, new PropertyChangedEventArgs(propName));

                        // Off the view's thread, the notice is queued with BeginInvoke and not
                        // waited for, and the handlers subscribed now run later, outside this
                        // lock. Otherwise handlers run here, inside the lock.
                        ISynchronizeInvoke siInvoker = _view as ISynchronizeInvoke;
                        if (siInvoker != null && siInvoker.InvokeRequired) {
                            siInvoker.BeginInvoke(mi, null);
                        } else {
                            mi();
                        }
                    } catch (System.Exception ex) {
                        // Exceptions thrown by handlers run on this thread are traced, with the
                        // stack trace as the trace category, and are not rethrown; those from
                        // queued handlers are not caught here.
                        Trace.WriteLine(ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Relays change events from hooked property values through the virtual OnPropertyChanged,
        /// keeping the value as sender.
        /// </summary>
        private void InternalPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e) {
            OnPropertyChanged(sender, e.PropertyName);
        }
        #endregion
    }

    /// <summary>
    /// Each constructor forwards unchanged to the matching FrameworkException constructor;
    /// ThrowExceptionIfDisposed throws this type with an inner ObjectDisposedException.
    /// </summary>
    public class ViewModelException : Lorvolin.Core.CoreException.FrameworkException {
        public ViewModelException() 
            : base() {
        }

        public ViewModelException(string message)
            : base(message) {
        }

        public ViewModelException(int hr) 
            : base(hr) {
        }

        public ViewModelException(string message, int hr)
            : base(message, hr) {
        }

        public ViewModelException(string message, MethodBase methodBase)
            : base(message, methodBase) {
        }

        public ViewModelException(int hr, MethodBase methodBase)
            : base(hr, methodBase) {
        }

        public ViewModelException(string message, int hr, MethodBase methodBase)
            : base(message, hr, methodBase) {
        }

        public ViewModelException(string message, Exception innerException)
            : base(message, innerException) {
        }

        public ViewModelException(int hr, Exception innerException)
            : base(hr, innerException) {
        }

        public ViewModelException(string message, int hr, Exception innerException)
            : base(message, hr, innerException) {
        }

        public ViewModelException(string message, MethodBase methodBase, Exception innerException) 
            : base(message, methodBase, innerException) {
        }

        public ViewModelException(int hr, MethodBase methodBase, Exception innerException)
            : base(hr, methodBase, innerException) {
        }

        public ViewModelException(string message, int hr, MethodBase methodBase, Exception innerException)
            : base(message, hr, methodBase, innerException) {
        }
    }
}
