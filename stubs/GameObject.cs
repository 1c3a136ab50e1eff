// Stand-in for the Unity engine, not the engine itself: objects, components and scripts, with only
// the members that the game's scripts call and the few that the console host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Each change is printed through Engine.Tell here, which Unity's SetActive does not
            // do.
            Engine.Tell(name + (value ? " shown" : " hidden"));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Animation animation { get { return GetComponent<Animation>(); } }

        /// <summary>
        /// Inactive objects are returned too in this stub, unlike Unity, whose GameObject.Find
        /// returns only active objects.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

        /// <summary>Calls the method on every script of this object and of its parents.</summary>
        public void SendMessageUpwards(string method)
        {
            bool received = false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    received |= Engine.Call(s, method);
            if (!received) Engine.Tell("SendMessage " + method + " has no receiver");
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>()
        {
            // Components of inactive children are included here, unlike Unity, where
            // GetComponentsInChildren<T>() skips inactive objects by default.
            var found = gameObject.components.OfType<T>().ToList();
            foreach (var child in transform.children) found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = Vector3.forward;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.magnitude > 0) forward = d.normalized;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                Engine.Tell(name + ": " + GetType().Name + (value ? " on" : " off"));
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Engine.Tell(message?.ToString()); }

        /// <summary>Starts the named IEnumerator method of this script; an unknown name is logged.</summary>
        public void StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, Type.EmptyTypes);
            if (m == null) { Engine.Tell("Coroutine '" + methodName + "' couldn't be started"); return; }
            Engine.Run(this, (IEnumerator)m.Invoke(this, null));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
