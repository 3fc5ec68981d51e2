using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Small helpers that put objects together as a scene file would.</summary>
    public static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

        public static T Obj<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            return Obj(name, parent, active).AddComponent<T>();
        }

        public static Text Text(string name, Transform parent, bool active = true) { return Obj<Text>(name, parent, active); }

        public static Button Button(string name, Transform parent, bool active = true)
        {
            var b = Obj<Button>(name, parent, active);
            b.targetGraphic = b.gameObject.AddComponent<Image>();
            return b;
        }

        public static AudioSource Audio(GameObject go, string clipName)
        {
            var a = go.AddComponent<AudioSource>();
            a.clip = new AudioClip { name = clipName };
            return a;
        }

        /// <summary>A blank placeholder for a texture the scene would hold.</summary>
        public static Texture2D Texture(string name) { return new Texture2D { name = name }; }
    }
}

namespace Host
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>Sets the references a scene file or prefab holds, as the Inspector does.</summary>
    public static class Inspector
    {
        static bool shown(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(HideInInspector)) || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static bool isArt(Type t)
        {
            return (typeof(Texture).IsAssignableFrom(t) && t != typeof(RenderTexture)) || t == typeof(Material) || t == typeof(AudioClip) || t == typeof(GUISkin) || t == typeof(Font) || t == typeof(Sprite);
        }

        static UnityEngine.Object blank(Type t, string name)
        {
            var o = (UnityEngine.Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t);
            o.name = name;
            var skin = o as GUISkin;
            if (skin != null) skin.customStyles = Enumerable.Range(0, 8).Select(i => new GUIStyle()).ToArray();
            return o;
        }

        /// <summary>
        /// Each empty field the scripts under these objects show points at the object named like the field
        /// (with the field's component), else at the one component of its type among the objects when the
        /// script has no other field of that type; art
        /// fields get blank placeholders. With a parent for new objects, an engine component or object that
        /// nothing stands for is made there, named after the field.
        /// </summary>
        public static void Fill(IEnumerable<GameObject> objects, Transform createUnder = null) { Fill(objects, objects, createUnder, createUnder, new string[0]); }

        /// <summary>
        /// As above, for the scripts of the targets, finding references among the objects in scope; new objects
        /// and UI widgets go under createUnder, other new components under componentsUnder, and the named
        /// fields, which the scripts set as they run, stay empty.
        /// </summary>
        public static void Fill(IEnumerable<GameObject> targets, IEnumerable<GameObject> objects, Transform createUnder, Transform componentsUnder, ICollection<string> leaveEmpty)
        {
            var scope = objects.ToList();
            var all = scope.SelectMany(g => g.GetComponents<Component>()).ToList();
            foreach (var script in targets.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
            {
                for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(shown))
                    {
                        if (leaveEmpty.Contains(f.Name)) continue;
                        var current = f.GetValue(script) as UnityEngine.Object;
                        if (current != null) continue;
                        object value = null;
                        Type ft = f.FieldType;
                        if (ft == typeof(GameObject))
                        {
                            value = scope.FirstOrDefault(g => string.Equals(g.name, f.Name, StringComparison.OrdinalIgnoreCase));
                            if (value == null && createUnder != null) scope.Add((GameObject)(value = Build.Obj(f.Name, createUnder)));
                        }
                        else if (typeof(Component).IsAssignableFrom(ft))
                        {
                            var named = scope.FirstOrDefault(g => string.Equals(g.name, f.Name, StringComparison.OrdinalIgnoreCase) && g.GetComponent(ft) != null);
                            var ofType = all.Where(c => ft.IsInstanceOfType(c)).ToList();
                            if (named != null) value = named.GetComponent(ft);
                            else if (ofType.Count == 1 && t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Count(g => shown(g) && g.FieldType == ft) == 1) value = ofType[0];
                            else if (componentsUnder != null && typeof(Transform).IsAssignableFrom(ft)) value = Build.Obj(f.Name, ft == typeof(RectTransform) ? createUnder : componentsUnder).transform;
                            else if (componentsUnder != null && ft.Namespace != null && ft.Namespace.StartsWith("UnityEngine") && !ft.IsAbstract)
                                value = Build.Obj(f.Name, ft.Namespace == "UnityEngine.UI" ? createUnder : componentsUnder).AddComponent(ft);
                        }
                        else if (isArt(ft)) value = blank(ft, f.Name);
                        else if (ft.IsArray && isArt(ft.GetElementType()) && f.GetValue(script) == null)
                        {
                            var array = Array.CreateInstance(ft.GetElementType(), 2);
                            for (int i = 0; i < 2; i++) array.SetValue(blank(ft.GetElementType(), f.Name + i), i);
                            value = array;
                        }
                        if (value != null) f.SetValue(script, value);
                    }
                }
            }
        }

        public static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform)
                foreach (var g in Tree(child.gameObject)) yield return g;
        }
    }
}
