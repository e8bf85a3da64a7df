// Stand-in for the Unity engine, not Unity: the player loop. It runs frames and takes a user's
// input as text commands, one a line; it draws nothing.
using System;
using System.Globalization;
using System.IO;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Where the stand-in prints what it would otherwise show or play.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Clears every object, scene and clock of the stand-in.</summary>
        public static void Reset()
        {
            World.Reset();
            Time.Reset();
            Physics2D.Reset();
            Random.Reset();
            AudioListener.volume = 1;
            Advertisements.Advertisement.Reset();
            Purchasing.IAPButton.Reset();
        }

        /// <summary>A template object: it belongs to no scene and never runs; its copies do.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            GameObject go = new GameObject(name, true);
            go.template = true;
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>
        /// One frame. A frame that loads a scene is followed by the new scene's first frame, as in
        /// Unity, where its Starts and first Update run before input reaches it.
        /// </summary>
        public static void Frame()
        {
            while (World.Frame()) { }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds * 60); i++) Frame();
        }

        public static void Run(TextReader input)
        {
            // Builds and starts the scene loaded before the loop.
            Frame();
            string line;
            while ((line = input.ReadLine()) != null && Command(line)) { }
        }

        /// <summary>Runs one command, then a frame; false for quit.</summary>
        public static bool Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string verb = words[0], arg = words.Length > 1 ? words[1] : "";
            switch (verb)
            {
                case "quit": return false;
                case "show": Show(); return true;
                case "wait":
                    Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                    return true;
                case "set":
                    int space = arg.LastIndexOf(' ');
                    Slider slider = Target<Slider>(space < 0 ? arg : arg.Substring(0, space));
                    if (slider != null) slider.value = float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture);
                    break;
                case "click":
                    foreach (IPointerClickHandler h in Targets<IPointerClickHandler>(arg)) h.OnPointerClick(new PointerEventData());
                    break;
                case "press":
                    foreach (IPointerDownHandler h in Targets<IPointerDownHandler>(arg)) h.OnPointerDown(new PointerEventData());
                    break;
                case "release":
                    foreach (IPointerUpHandler h in Targets<IPointerUpHandler>(arg)) h.OnPointerUp(new PointerEventData());
                    break;
                default:
                    Out.WriteLine("unknown command: " + verb + " (click, press, release, set, wait, show, quit)");
                    return true;
            }
            Frame();
            return true;
        }

        static T[] Targets<T>(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                Out.WriteLine("no " + name + " here");
                return new T[0];
            }
            return go.GetComponents<T>();
        }

        static T Target<T>(string name)
        {
            T[] found = Targets<T>(name);
            return found.Length > 0 ? found[0] : default(T);
        }

        static void Show()
        {
            Out.WriteLine("scene " + World.activeScene);
            foreach (GameObject go in World.all)
                if (go.transform.parent is null) Show(go, 1);
        }

        static void Show(GameObject go, int depth)
        {
            if (!go.activeInHierarchy) return;
            Transform t = go.transform;
            string line = string.Format(CultureInfo.InvariantCulture, "{0}{1} at ({2:0.##}, {3:0.##}) rot {4:0.#} scale ({5:0.##}, {6:0.##})",
                new string(' ', depth * 2), go.name, t.position.x, t.position.y, t.eulerAngles.z, t.localScale.x, t.localScale.y);
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) line += " \"" + text.text + "\"";
            Out.WriteLine(line);
            foreach (Transform child in t) Show(child.gameObject, depth + 1);
        }
    }
}
