/*
 * Lets tests reach non-public instance methods, static methods and instance fields by name through
 * reflection. Each helper throws InvalidOperationException when the name is not found.
 */
using System;
using System.Reflection;

namespace TestUtility
{
    public static class Reflection
    {
        public static object InvokePrivateInstanceMethod(object instance, string method, object[] args)
        {
            // Lookup starts from the runtime type, so private members declared only in a base
            // class are not found. Overloads sharing the name make GetMethod throw
            // AmbiguousMatchException.
            var mi = instance.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            if (mi == null)
            {
                throw new InvalidOperationException("Method " + method + " not found");
            }
            // Exceptions thrown inside the target arrive wrapped in TargetInvocationException.
            return mi.Invoke(instance, args);
        }

        public static void InvokePrivateStaticMethod(Type type, string method, object[] args)
        {
            var mi = type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic);
            if (mi == null)
            {
                throw new InvalidOperationException("Method " + method + " not found");
            }
            // The static method's return value is discarded.
            mi.Invoke(null, args);
        }

        public static object GetPrivateFieldValue(object instance, string field)
        {
            // Matches only instance fields, so a static field with this name is reported as not
            // found.
            var fi = instance.GetType().GetField(field, BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fi == null)
            {
                throw new InvalidOperationException("Field " + field + " not found");
            }
            return fi.GetValue(instance);
        }

        public static void SetPrivateFieldValue(object instance, string field, object value)
        {
            var fi = instance.GetType().GetField(field, BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fi == null)
            {
                throw new InvalidOperationException("Field " + field + " not found");
            }
            fi.SetValue(instance, value);
        }
    }

}
