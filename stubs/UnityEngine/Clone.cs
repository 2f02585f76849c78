// Part of the engine stand-in (UnityEngine): Instantiate's copy of a GameObject tree, its components and their serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject src = go ?? comp.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = Engine.buildingAsset;
            Engine.buildingAsset = false;
            GameObject clone;
            try { clone = CopyTree(src, map); }
            finally { Engine.buildingAsset = wasBuilding; }
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            clone.name = src.name + "(Clone)";
            Transform t = clone.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                if (place) { t.position = position; t.rotation = rotation; }
            }
            else if (place) { t.position = position; t.rotation = rotation; }
            else { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            clone.SetActiveQuiet(src.activeSelf);
            Engine.RefreshTree(clone);
            return go != null ? (Object)clone : map[comp];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.SetActiveQuiet(false);   // no lifecycle until the whole copy is in place
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.AttachTo(dst);
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                if (child.destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParent(dst.transform, false);
                cc.SetActiveQuiet(child.gameObject.activeSelf);
            }
            return dst;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (f.FieldType.IsSubclassOf(typeof(Delegate))) continue;
                    bool engineField = t.Assembly == typeof(Object).Assembly;
                    if (!engineField && !IsSerialized(f)) continue;
                    object v = f.GetValue(from);
                    if (engineField || engineType)
                    {
                        if (v == null || f.FieldType.IsValueType || v is string || v is Object) f.SetValue(to, Remap(v, map));
                        continue;
                    }
                    object c;
                    if (CopyValue(v, f.FieldType, map, 0, out c)) f.SetValue(to, c);
                }
            }
        }

        // What a loaded or added script holds in Unity: serialized strings, arrays, lists and [Serializable] objects are never null.
        internal static void SerializedDefaults(object target, int depth)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !IsSerialized(f) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (depth < 3 && ft.IsClass && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
                        && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        object v = Activator.CreateInstance(ft, true);
                        SerializedDefaults(v, depth + 1);
                        f.SetValue(target, v);
                    }
                }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            Object m;
            if ((object)o != null && map.TryGetValue(o, out m)) return m;
            return v;
        }

        // Unity's serialization: values, strings, objects, arrays, lists and [Serializable] classes.
        static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = null;
            if (v == null) return !type.IsValueType;
            if (type.IsPrimitive || type.IsEnum || v is string || v is Object) { result = Remap(v, map); return true; }
            if (depth > 7) return false;
            if (type.IsArray)
            {
                Array a = (Array)v;
                if (a.Rank != 1) return false;
                Type et = type.GetElementType();
                Array n = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) { object c; if (CopyValue(a.GetValue(i), et, map, depth + 1, out c)) n.SetValue(c, i); }
                result = n;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                IList n = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)v) { object c; if (CopyValue(e, et, map, depth + 1, out c)) n.Add(c); else n.Add(null); }
                result = n;
                return true;
            }
            if (type.Assembly == typeof(Object).Assembly && type.IsValueType) { result = v; return true; }
            if (!type.IsDefined(typeof(SerializableAttribute), false)) return false;
            // A [Serializable] struct is copied here as one value, so its list, array and class
            // fields stay shared with the original, and Object references inside it are not
            // remapped to the copied tree. Unity copies the struct field by field, so the clone
            // gets its own collections and remapped references.
            if (type.IsValueType) { result = v; return true; }
            object copy;
            try { copy = Activator.CreateInstance(v.GetType(), true); } catch (MissingMethodException) { return false; }
            for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !IsSerialized(f)) continue;
                    object c;
                    if (CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, out c)) f.SetValue(copy, c);
                }
            result = copy;
            return true;
        }
    }
}
