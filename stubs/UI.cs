// Stand-in for the Unity engine's UI, not Unity itself: the components, events and pointer
// handlers that the scripts use, with nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text; }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite overrideSprite;
    }

    public class RawImage : MonoBehaviour { public Texture2D texture; }

    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }

    public class Scrollbar : MonoBehaviour
    {
        float _value;
        public UnityEvent onValueChanged = new UnityEvent();

        public float value
        {
            get { return _value; }
            set { _value = value; onValueChanged.Invoke(); }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        List<Tuple<Object, string, object[]>> calls = new List<Tuple<Object, string, object[]>>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        // A call as a scene stores it: a target object, a method name and at most one argument.
        public void AddPersistentListener(Object target, string methodName, params object[] args)
        {
            calls.Add(Tuple.Create(target, methodName, args));
        }

        public void Invoke()
        {
            foreach (Tuple<Object, string, object[]> call in calls.ToArray())
                Engine.Invoke(call.Item1, call.Item1.GetType().GetMethods()
                    .First(m => m.Name == call.Item2 && m.GetParameters().Length == call.Item3.Length), call.Item3);
            foreach (UnityAction listener in listeners.ToArray())
                Engine.Invoke(listener.Target, listener.Method, null);
        }

        internal UnityEvent Copy(Dictionary<Object, Object> map)
        {
            UnityEvent copy = new UnityEvent();
            foreach (UnityAction listener in listeners)
                copy.listeners.Add(listener.Target is Object && map.ContainsKey((Object)listener.Target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), map[(Object)listener.Target], listener.Method) : listener);
            foreach (Tuple<Object, string, object[]> call in calls)
                copy.calls.Add(Tuple.Create((Object)Engine.CopyValue(call.Item1, map), call.Item2, call.Item3));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    public class PointerEventData { }

    // The host's finger touches only the drawing area: its taps on the UI go as clicks.
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and call nothing in it.
    public static class SceneManager { }
}
