/*
 * Declares an exception type in the Framework.Resource namespace that adds no state or behaviour
 * to Lorvolin.Core.CoreException.FrameworkException. Each constructor hands its arguments
 * unchanged to the base constructor with the same parameter list. Together they cover every mix of
 * a message, an hr value, a MethodBase and an inner exception, plus a parameterless form.
 */
using System;
using System.Reflection;

namespace Framework.Resource {
    /// <summary>
    /// Because this derives from FrameworkException, a handler written for that base also catches
    /// it, while a catch on this type picks out only these and their subclasses.
    /// </summary>
    public class ResourceException : Lorvolin.Core.CoreException.FrameworkException {
        public ResourceException() 
            : base() {
        }

        public ResourceException(string message)
            : base(message) {
        }

        /// <summary>
        /// The hr value is forwarded as given; this class neither checks nor interprets it.
        /// </summary>
        public ResourceException(int hr) 
            : base(hr) {
        }

        public ResourceException(string message, int hr)
            : base(message, hr) {
        }

        public ResourceException(string message, MethodBase methodBase)
            : base(message, methodBase) {
        }

        public ResourceException(int hr, MethodBase methodBase)
            : base(hr, methodBase) {
        }

        public ResourceException(string message, int hr, MethodBase methodBase)
            : base(message, hr, methodBase) {
        }

        public ResourceException(string message, Exception innerException)
            : base(message, innerException) {
        }

        public ResourceException(int hr, Exception innerException)
            : base(hr, innerException) {
        }

        public ResourceException(string message, int hr, Exception innerException)
            : base(message, hr, innerException) {
        }

        public ResourceException(string message, MethodBase methodBase, Exception innerException) 
            : base(message, methodBase, innerException) {
        }

        public ResourceException(int hr, MethodBase methodBase, Exception innerException)
            : base(hr, methodBase, innerException) {
        }

        public ResourceException(string message, int hr, MethodBase methodBase, Exception innerException)
            : base(message, hr, methodBase, innerException) {
        }
    }

}
