// Stand-in only: the host's side of the Unity stand-in, what a Unity player does that no game script
// does (scenes in build order, frames, prefabs, input). Nothing in src/ calls it.
using System;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        // A fresh start of the player: every object destroyed, scenes, prefs, time and input forgotten.
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.File = null;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Screen.Reset();
            Random.rng = new System.Random(1);
        }

        public static void AddScene(string name, Action build) => Engine.scenes.Add((name, build));

        public static void Frame(float seconds = 1 / 30f) => Engine.Frame(seconds);

        // Frames until that much time has passed; false once Application.Quit was called.
        public static bool Run(float seconds)
        {
            float end = Time.realtimeSinceStartup + seconds - 1e-4f;
            while (!Engine.quit && Time.realtimeSinceStartup < end) Frame();
            return !Engine.quit;
        }

        // Takes an object and its children out of the scene: an asset that Instantiate copies.
        public static GameObject Prefab(GameObject go)
        {
            Engine.MakePrefab(go);
            return go;
        }

        public static string PrefsFile { get => PlayerPrefs.File; set => PlayerPrefs.File = value; }

        // The EventSystem's click: the first Button or Toggle on go or its parents takes it.
        public static bool Click(GameObject go)
        {
            if (!Lands(go, go ? (Vector2)go.transform.position : default)) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var button = t.GetComponent<Button>();
                var toggle = t.GetComponent<Toggle>();
                if (button == null && toggle == null) continue;
                var selectable = (Selectable)button ?? toggle;
                if (!selectable.interactable || !selectable.enabled) return false;
                Engine.Guard(() => { if (button != null) button.onClick.Invoke(); else toggle.isOn = !toggle.isOn; });
                return true;
            }
            return false;
        }

        static bool Lands(GameObject go, Vector2 position)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var systems = Engine.Find(typeof(EventSystem)).Cast<EventSystem>().ToList();
            if (systems.Count > 0 && !systems.Any(s => s.enabled)) return false;
            if (!go.GetComponentsInChildren<Graphic>().Any(g => g.enabled && g.raycastTarget)) return false;
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var filter in t.gameObject.GetComponents<ICanvasRaycastFilter>())
                    if ((!(filter is Behaviour b) || b.enabled) && !filter.IsRaycastLocationValid(position, null)) return false;
            return true;
        }

        // Fingers down on go, along their paths (one OnDrag per finger and one frame a point), then up.
        public static void Touch(GameObject go, params Vector2[][] fingers)
        {
            if (!Lands(go, fingers[0][0])) return;
            var data = fingers.Select((path, i) => new PointerEventData { pointerId = i, position = path[0] }).ToArray();
            Input.touchSupported = true;
            Input.touchCount = fingers.Length;
            foreach (var d in data) Send<IPointerDownHandler>(go, EventTriggerType.PointerDown, d, h => h.OnPointerDown(d));
            for (int f = 0; f < fingers.Length; f++)
                if (fingers[f].Length > 1) Send<IBeginDragHandler>(go, EventTriggerType.BeginDrag, data[f], h => h.OnBeginDrag(data[f]));
            for (int step = 1; step < fingers.Max(p => p.Length); step++)
            {
                for (int f = 0; f < fingers.Length; f++)
                {
                    if (step >= fingers[f].Length) continue;
                    var d = data[f];
                    d.delta = fingers[f][step] - d.position;
                    d.position = fingers[f][step];
                    Send<IDragHandler>(go, EventTriggerType.Drag, d, h => h.OnDrag(d));
                }
                Frame();
            }
            foreach (var d in data) Send<IPointerUpHandler>(go, EventTriggerType.PointerUp, d, h => h.OnPointerUp(d));
            Input.touchCount = 0;
            Frame();
        }

        static void Send<T>(GameObject go, EventTriggerType type, PointerEventData data, Action<T> call)
        {
            foreach (var handler in go.GetComponents<T>()) Engine.Guard(() => call(handler));
            foreach (var trigger in go.GetComponents<EventTrigger>())
                foreach (var entry in trigger.triggers.Where(e => e.eventID == type)) Engine.Guard(() => entry.callback.Invoke(data));
        }

        public static void Key(KeyCode key) => Input.Press(key);
        public static void Mouse(Vector2 position) => Input.mousePosition = position;
        public static void Focus(bool hasFocus) => Engine.Broadcast("OnApplicationFocus", hasFocus);
        public static void Pause(bool paused) => Engine.Broadcast("OnApplicationPause", paused);

        // Typing into an InputField and leaving it.
        public static void EndEdit(InputField field, string text)
        {
            field.text = text;
            Engine.Guard(() => field.onEndEdit.Invoke(text));
        }
    }
}
