// Stand-in for Unity's serialization as Instantiate uses it: the fields Unity would serialize are
// copied into the clone (public fields and [SerializeField] ones of the game's scripts; every
// field not marked [NonSerialized] of the stand-in's own components). References to objects inside
// the cloned hierarchy point at their clones; other objects (assets) stay shared; lists, arrays
// and [Serializable] values are copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly StandIn = typeof(Object).Assembly;
        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> Fields(Type type)
        {
            if (cache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
                    if (t.Assembly != StandIn && !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                    if (t.Assembly != StandIn && !Serializable(f.FieldType)) continue;
                    list.Add(f);
                }
            return cache[type] = list;
        }

        static bool Serializable(Type t)
        {
            // Every value type counts as serializable here. Unity serializes a custom struct only
            // when it is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer) return false;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays of arrays, multidimensional arrays and lists of lists pass this check, though
            // Unity serializes none of them.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType()))
                f.SetValue(dst, Copy(f.GetValue(src), map, depth));
        }

        static object Copy(object value, Dictionary<object, object> map, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var clone) ? clone : o;
                case string _: return value;
                // Delegates in the fields of this assembly's own types are carried into the clone
                // through Remap. Unity's Instantiate copies only serialized data, so a listener
                // added at run time is not in a Unity clone.
                case Delegate d: return Remap(d, map);
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            if (depth > 10) return type.IsValueType ? value : null;
            if (type.IsValueType)
            {
                if (type.Assembly == StandIn || type.IsPrimitive) return value;
                object boxed = RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, boxed, map, depth + 1);
                return boxed;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList) Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Copy(item, map, depth + 1));
                return copy;
            }
            if (value is IDictionary dict)
            {
                var copy = (IDictionary) Activator.CreateInstance(type, true);
                foreach (DictionaryEntry e in dict) copy[Copy(e.Key, map, depth + 1)] = Copy(e.Value, map, depth + 1);
                return copy;
            }
            if (type.Assembly != StandIn && !Serializable(type)) return null;
            object result;
            try { result = Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { result = RuntimeHelpers.GetUninitializedObject(type); }
            CopyFields(value, result, map, depth + 1);
            return result;
        }

        /// <summary>A listener bound to an object inside the cloned hierarchy is bound to its clone.</summary>
        static Delegate Remap(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (var part in d.GetInvocationList())
            {
                var target = part.Target != null && map.TryGetValue(part.Target, out var t) ? t : part.Target;
                var copy = ReferenceEquals(target, part.Target) ? part : Delegate.CreateDelegate(part.GetType(), target, part.Method);
                result = Delegate.Combine(result, copy);
            }
            return result;
        }
    }
}
