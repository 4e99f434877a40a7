/*
 * Declares an exception type in the Framework.View namespace that adds no state or behaviour to
 * Lorvolin.Core.CoreException.FrameworkException. Each constructor hands its arguments unchanged
 * to the base constructor with the same parameter list. Together they cover every mix of a
 * message, an hr value, a MethodBase and an inner exception, plus a parameterless form.
 */
using System;
using System.Reflection;

namespace Framework.View {
    /// <summary>
    /// A catch for FrameworkException also receives this type, while a catch for this type receives
    /// only it and its subclasses.
    /// </summary>
    public class ViewException : Lorvolin.Core.CoreException.FrameworkException {
        public ViewException() 
            : base() {
        }

        public ViewException(string message)
            : base(message) {
        }

        public ViewException(int hr) 
            : base(hr) {
        }

        public ViewException(string message, int hr)
            : base(message, hr) {
        }

        /// <summary>
        /// The MethodBase is forwarded as given, with no null check in this class.
        /// </summary>
        public ViewException(string message, MethodBase methodBase)
            : base(message, methodBase) {
        }

        public ViewException(int hr, MethodBase methodBase)
            : base(hr, methodBase) {
        }

        public ViewException(string message, int hr, MethodBase methodBase)
            : base(message, hr, methodBase) {
        }

        public ViewException(string message, Exception innerException)
            : base(message, innerException) {
        }

        public ViewException(int hr, Exception innerException)
            : base(hr, innerException) {
        }

        public ViewException(string message, int hr, Exception innerException)
            : base(message, hr, innerException) {
        }

        public ViewException(string message, MethodBase methodBase, Exception innerException) 
            : base(message, methodBase, innerException) {
        }

        public ViewException(int hr, MethodBase methodBase, Exception innerException)
            : base(hr, methodBase, innerException) {
        }

        public ViewException(string message, int hr, MethodBase methodBase, Exception innerException)
            : base(message, hr, methodBase, innerException) {
        }
    }
}
