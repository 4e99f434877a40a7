/*
 * Serves as an abstract base for resources that expose selected properties by name and follow the
 * standard dispose pattern. The constructor scans the runtime type and all the interfaces it
 * implements, and registers each public property marked with ResourcePropertyAttribute into a
 * PropertyCollection. Explicit disposal runs under the shared lock, calls the managed and
 * unmanaged hooks once, and suppresses finalization. The finalizer runs only the unmanaged hook.
 * Derived types call ThrowExceptionIfDisposed before doing work, and in DEBUG builds
 * VerifyPropertyName checks names against the registered collection.
 */
using System;
using System.Reflection;
using Lorvolin.Core.CoreException;

namespace Framework.Resource
{
    public abstract class BaseResource : IDisposable, IResource
    {
        /// <summary>
        /// Guards disposal and the throw-on-invalid flag; it is protected so derived classes can
        /// synchronize on the same object.
        /// </summary>
        protected readonly object _lockObj = new object();
        protected ResourceReader _reader = null;

        private readonly PropertyCollection _properties = null;
        /// <summary>
        /// Stays false unless a DEBUG build enables it, so invalid names are ignored silently by
        /// default.
        /// </summary>
        private bool _throwOnInvalidPropertyName = false;
        /// <summary>
        /// Once set, later Dispose calls and ThrowExceptionIfDisposed see the object as finished.
        /// </summary>
        private bool _disposed = false;

        //
        //-----------------------------------------------------------------
        // [Constructor/Destructor]
        //-----------------------------------------------------------------
        //
        public BaseResource()
        {
            _properties = new PropertyCollection(this);
            // GetType() returns the most derived runtime type, so attributed properties declared
            // on subclasses are registered too, along with inherited public ones.
            AddProperties(_properties, GetType());
            // Interfaces are scanned separately so that an attribute placed on an interface
            // property is found; a property attributed on both the class and an interface reaches
            // Add twice.
            AddProperties(_properties, GetType().GetInterfaces());
        }

        ~BaseResource()
        {
            // Passing false skips the managed hook, because other managed objects may already have
            // been finalized by the time this runs.
            Dispose(false);
        }

        //
        //-----------------------------------------------------------------
        // [IDisposable interface]
        //-----------------------------------------------------------------
        //
        void IDisposable.Dispose()
        {
            lock (_lockObj)
            {
                // Runs under the lock so two threads disposing at once cannot both pass the
                // _disposed check.
                Dispose(true);
            }
            GC.SuppressFinalize(this);
        }

        //
        //-----------------------------------------------------------------
        // [Destroy]
        //-----------------------------------------------------------------
        //
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The flag is set before the hooks run, so even a hook that throws does not run a
                // second time.
                _disposed = true;

                if (disposing)
                {
                    OnDisposeManagedResource();
                }

                // Runs on both the explicit and finalizer paths, unlike the managed hook.
                OnDisposeUnmanagedResource();
            }
        }

        //
        //-----------------------------------------------------------------
        // [Virtual]
        //-----------------------------------------------------------------
        //
        protected virtual void OnDisposeManagedResource()
        {
        }

        protected virtual void OnDisposeUnmanagedResource()
        {
        }

        //
        //-----------------------------------------------------------------
        // [Check state]
        //-----------------------------------------------------------------
        //
        protected void ThrowExceptionIfDisposed()
        {
            if (_disposed)
            {
                throw new FrameworkException("This object was disposed.",
                    new ObjectDisposedException(GetType().FullName));
            }
        }

        protected void ThrowExceptionIfDisposed(MethodBase methodBase)
        {
            if (_disposed)
            {
                // Same as the overload above, but also passes the calling method to
                // FrameworkException.
                throw new FrameworkException("This object was disposed.", methodBase,
                    new ObjectDisposedException(GetType().FullName));
            }
        }

        //
        //-----------------------------------------------------------------
        // [Properties]
        //-----------------------------------------------------------------
        //
        public PropertyCollection Properties
        {
            get { return _properties; }
        }

        //
        //-----------------------------------------------------------------
        // [Property utility]
        //-----------------------------------------------------------------
        //
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void EnableThrowOnInvalidPropertyName(bool enable)
        {
            // The Conditional attribute removes calls to this method outside DEBUG builds, so
            // release builds never turn on throwing.
            lock (_lockObj)
            {
                _throwOnInvalidPropertyName = enable;
            }
        }
        /// <summary>
        /// 信号名プロパティをコレクションに追加する。
        /// </summary>
        /// <param name="collection">コレクション</param>
        /// <param name="type">対象型</param>
        /// <returns>追加した数</returns>
        private int AddProperties(PropertyCollection collection, Type type)
        {
            PropertyInfo[] infos = type.GetProperties();

            int count = 0;

            foreach (PropertyInfo info in infos)
            {
                // This overload throws AmbiguousMatchException if a property carries more than one
                // ResourcePropertyAttribute.
                Attribute attr = Attribute.GetCustomAttribute(info, typeof(ResourcePropertyAttribute));
                if (attr != null)
                {
                    string propName = ((ResourcePropertyAttribute)attr).Name;
                    // For example, a property Speed marked with an empty or null attribute name is
                    // registered as "Speed".
                    if ((propName == null) || (propName.Length == 0))
                    {
                        propName = info.Name;
                    }
                    collection.Add(info, propName);
                    count++;
                }
            }
            return count;
        }
        
        /// <summary>
        /// 信号名プロパティをコレクションに追加する。
        /// </summary>
        /// <param name="collection">コレクション</param>
        /// <param name="types">対象型</param>
        /// <returns>追加した数</returns>
        private int AddProperties(PropertyCollection collection, Type[] types)
        {
            int count = 0;

            foreach (Type type in types)
            {
                // Each interface is scanned on its own, and the per-type counts are summed.
                count += AddProperties(collection, type);
            }
            return count;
        }
        /// <summary>
        /// プロパティ名を検証する。
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propName)
        {
            string message;
            if (propName == null)
            {
                message = "Property name is null.";
                if (_throwOnInvalidPropertyName)
                {
                    throw new ArgumentNullException(message);
                }
                // Returning here means Contains is never called with null.
                return;
            }
            // Unlike the null case, an empty name does not return when throwing is off and still
            // goes on to the Contains lookup.
            if (propName.Length == 0)
            {
                message = "Property name is empty.";
                if (_throwOnInvalidPropertyName)
                {
                    throw new ArgumentException(message);
                }
            }
            // The lookup uses the registered name, which is the attribute's name when one was
            // given, not necessarily the property's own name.
            if (!_properties.Contains(propName))
            {
                message = "Invalid property name: " + propName;
                if (_throwOnInvalidPropertyName)
                {
                    throw new ArgumentException(message);
                }
            }
        }
    }
}
