using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Short hands for what a Unity scene file would hold: objects, UI widgets and blank art.
    /// </summary>
    public static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, params Type[] components)
        {
            // Parented first, so that a part of a prefab never comes to life.
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            foreach (Type type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            return Obj(name, parent).AddComponent<T>();
        }

        public static Text Text(string name, Transform parent, string text = "")
        {
            Text t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        public static Image Image(string name, Transform parent, Sprite sprite = null)
        {
            Image i = Add<Image>(name, parent);
            i.sprite = sprite;
            return i;
        }

        public static Button Button(string name, Transform parent, UnityAction onClick)
        {
            GameObject go = Obj(name, parent, typeof(Image), typeof(Button));
            Button b = go.GetComponent<Button>();
            if (onClick != null)
            {
                b.onClick.AddListener(onClick);
            }
            return b;
        }

        public static AudioSource Sound(string name, Transform parent)
        {
            return Add<AudioSource>(name, parent);
        }

        /// <summary>
        /// Missing art: a blank placeholder sprite with a name.
        /// </summary>
        public static Sprite Sprite(string name)
        {
            return new Sprite(name);
        }

        public static GameObject Prefab(string name, params Type[] components)
        {
            return Player.Prefab(name, components);
        }
    }
}
