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
