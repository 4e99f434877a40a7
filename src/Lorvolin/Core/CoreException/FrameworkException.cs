using System;
using System.Reflection;

namespace Lorvolin.Core.CoreException {
    /// <summary>
    /// Base of the framework's exceptions. Carries an HRESULT and the method that raised it, when
    /// given, besides the message and inner exception.
    /// </summary>
    public class FrameworkException : Exception {
        /// <summary>
        /// Null when no method was given. The MethodBase property returns this value as it is.
        /// </summary>
        private readonly MethodBase _methodBase;

        /// <summary>
        /// Every shorter constructor passes on to the four-argument one. A missing message, method
        /// or inner exception becomes null, and a missing hr becomes 0.
        /// </summary>
        public FrameworkException() : this(null, 0, null, null) { }
        public FrameworkException(string message) : this(message, 0, null, null) { }
        public FrameworkException(int hr) : this(null, hr, null, null) { }
        public FrameworkException(string message, int hr) : this(message, hr, null, null) { }
        public FrameworkException(string message, MethodBase methodBase) : this(message, 0, methodBase, null) { }
        public FrameworkException(int hr, MethodBase methodBase) : this(null, hr, methodBase, null) { }
        public FrameworkException(string message, int hr, MethodBase methodBase) : this(message, hr, methodBase, null) { }
        public FrameworkException(string message, Exception innerException) : this(message, 0, null, innerException) { }
        public FrameworkException(int hr, Exception innerException) : this(null, hr, null, innerException) { }
        public FrameworkException(string message, int hr, Exception innerException) : this(message, hr, null, innerException) { }
        public FrameworkException(string message, MethodBase methodBase, Exception innerException) : this(message, 0, methodBase, innerException) { }
        public FrameworkException(int hr, MethodBase methodBase, Exception innerException) : this(null, hr, methodBase, innerException) { }

        public FrameworkException(string message, int hr, MethodBase methodBase, Exception innerException)
            : base(message, innerException) {
            // HResult is assigned after the base constructor has run, so it replaces the default
            // that Exception sets. Overloads without hr therefore leave HResult at 0, not at that
            // default.
            HResult = hr;
            _methodBase = methodBase;
        }

        /// <summary>
        /// The method that raised the exception, or null.
        /// </summary>
        public MethodBase MethodBase {
            get { return _methodBase; }
        }
    }
}
