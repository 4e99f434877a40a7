using System;
using System.Reflection;

namespace Lorvolin.Core.EventLog
{
    /// <summary>
    /// The class and method a record was written from.
    /// </summary>
    public sealed class MethodInfo
    {
        public MethodInfo(MethodBase methodBase)
        {
            // A null method gives two empty names, so ToString returns an empty string rather than
            // null.
            if (methodBase == null)
            {
                ClassName = string.Empty;
                MethodName = string.Empty;
                return;
            }
            Type type = methodBase.DeclaringType;
            // DeclaringType is null for methods declared at module level, and those get an empty
            // class name.
            ClassName = (type == null) ? string.Empty : type.Name;
            MethodName = methodBase.Name;
        }

        public MethodInfo(string className, string methodName)
        {
            // Null parts become empty, so ToString never has to check for null.
            ClassName = className ?? string.Empty;
            MethodName = methodName ?? string.Empty;
        }

        public string ClassName { get; private set; }
        public string MethodName { get; private set; }

        /// <summary>"Class.Method", or just the part that is known.</summary>
        public override string ToString()
        {
            if (ClassName.Length == 0) { return MethodName; }
            if (MethodName.Length == 0) { return ClassName; }
            return ClassName + "." + MethodName;
        }
    }
}
