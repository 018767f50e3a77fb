using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MelbeTor.Converters
{
    /// <summary>
    /// Deep copy of an object graph: every instance field, private ones too, is copied; objects
    /// referenced twice stay shared in the copy and cycles stay intact. No constructor or setter
    /// runs. Strings, types and delegates are kept as they are.
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            return (T)Copy(source, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
        }

        private static object Copy(object source, Dictionary<object, object> copies)
        {
            if (source == null)
            {
                return null;
            }
            Type type = source.GetType();
            if (type.IsPrimitive || type.IsEnum || source is string || source is Type || source is Delegate)
            {
                return source;
            }
            if (copies.TryGetValue(source, out object copy))
            {
                return copy;
            }

            if (source is Array array)
            {
                Array arrayCopy = (Array)array.Clone();
                copies[source] = arrayCopy;
                if (!type.GetElementType().IsPrimitive)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(Copy(array.GetValue(i), copies), i);
                    }
                }
                return arrayCopy;
            }

            copy = RuntimeHelpers.GetUninitializedObject(type);
            copies[source] = copy;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Copy(field.GetValue(source), copies));
                }
            }
            return copy;
        }
    }
}
