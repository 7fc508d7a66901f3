// Stand-in for the Unity engine and editor, with only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class MonoBehaviour : Object { }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Transform : IEnumerable
    {
        public GameObject gameObject;
        List<Transform> children = new List<Transform>();

        public string name => gameObject.name;

        public IEnumerator GetEnumerator() => children.GetEnumerator();

        /// <summary>
        /// Never removes the child from an earlier parent, unlike Unity, where reparenting does.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class GUIStyle { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static bool changed;
        public static string Input;
    }

    public static class GUILayout
    {
        public static void Space(float pixels) { }

        public static void Label(string text, GUIStyle style) => Console.WriteLine(text);

        public static bool Toggle(bool value, string text)
        {
            if (GUI.Input == text)
            {
                value = !value;
                GUI.changed = true;
            }
            Console.WriteLine((value ? "[x] " : "[ ] ") + text);
            return value;
        }

        public static string TextField(string text)
        {
            if (GUI.Input.StartsWith("="))
            {
                text = GUI.Input.Substring(1);
                GUI.changed = true;
            }
            Console.WriteLine($"[{text}]");
            return text;
        }

        public static bool Button(string text, GUIStyle style)
        {
            Console.WriteLine($"<{text}>");
            return GUI.Input == text;
        }
    }
}

namespace UnityEditor
{
    using UnityEngine;

    public class CustomEditor : Attribute
    {
        public Type inspectedType;

        public CustomEditor(Type inspectedType) => this.inspectedType = inspectedType;
    }

    public class Editor
    {
        public Object target;

        public virtual void OnInspectorGUI() { }

        /// <summary>
        /// Draws nothing, unlike Unity, which draws the target's serialized fields and returns a
        /// bool.
        /// </summary>
        public void DrawDefaultInspector() { }

        public static Editor CreateEditor(Object target)
        {
            // Throws when no type carries a matching CustomEditor, unlike Unity, which falls back
            // to a default inspector.
            var type = target.GetType().Assembly.GetTypes()
                .First(x => x.GetCustomAttribute<CustomEditor>()?.inspectedType == target.GetType());
            var editor = (Editor)Activator.CreateInstance(type);
            editor.target = target;
            return editor;
        }
    }

    public static class EditorStyles
    {
        /// <summary>
        /// These stay null here, unlike Unity's ready-made styles.
        /// </summary>
        public static GUIStyle boldLabel, miniButtonLeft, helpBox;
    }

    public static class EditorGUI
    {
        static Stack<bool> changes = new Stack<bool>();

        public static void BeginChangeCheck()
        {
            changes.Push(GUI.changed);
            GUI.changed = false;
        }

        public static bool EndChangeCheck()
        {
            var changed = GUI.changed;
            GUI.changed |= changes.Pop();
            return changed;
        }
    }

    public static class EditorGUILayout
    {
        public static int Popup(string label, int selectedIndex, string[] displayedOptions)
        {
            Console.WriteLine($"{label}: {string.Join(" | ", displayedOptions)}");
            var picked = Array.IndexOf(displayedOptions, GUI.Input);
            GUI.changed |= picked >= 0;
            return picked < 0 ? selectedIndex : picked;
        }
    }
}
