// Stand-in for the Unity engine, not the engine itself: the components, physics and static services
// that the game's scripts call, kept plain. Colliders are boxes from the transform's position and
// scale; a screen point is a world offset from the camera, looking along +z.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main { get { var o = GameObject.FindWithTag("MainCamera"); return o == null ? null : o.GetComponent<Camera>(); } }
        public Ray ScreenPointToRay(Vector3 point) { return new Ray(transform.position + new Vector3(point.x, point.y, 0), Vector3.forward); }
        public Vector3 WorldToScreenPoint(Vector3 point) { return point - transform.position; }
    }

    /// <summary>Switched like a Behaviour, so that turning it on or off is reported.</summary>
    public class Collider : Behaviour
    {
        Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
        Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }

        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (min[i] > other.max[i] || other.min[i] > max[i]) return false;
            return true;
        }

        /// <summary>Distance along the ray to the box, or -1 when missed or when the ray starts inside.</summary>
        internal float Cast(Ray ray)
        {
            float near = float.MinValue, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (d == 0) { if (o < min[i] || o > max[i]) return -1; continue; }
                float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public class BoxCollider : Collider { }
    public class Animator : Behaviour { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class AudioClip { public string name; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() { Engine.Tell(name + " sounds " + clip?.name); }
    }

    /// <summary>Records the clip that plays; Play() plays the object's own animation.</summary>
    public class Animation : Component
    {
        public string playing;
        public void Play() { Record("animation"); }
        public void CrossFade(string clip) { Record(clip); }
        public void Stop(string clip) { if (playing == clip) Record(null); }

        void Record(string clip)
        {
            if (playing == clip) return;
            playing = clip;
            Engine.Tell(name + (clip == null ? " stops" : " plays " + clip));
        }
    }

    public class TextMesh : Component
    {
        string shown = "";
        public string text
        {
            get { return shown; }
            set { if (shown != value) { shown = value; Engine.Tell(name + ": " + value); } }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { public Collider collider; }
    public class ControllerColliderHit { public Collider collider; }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object along the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (var c in Engine.Colliders())
            {
                float t = c.Cast(ray);
                if (t >= 0 && t < best) { best = t; hit.collider = c; }
            }
            return hit.collider != null;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    /// <summary>The host sets the pointer and, for one frame, a press or a key going down or up.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static KeyCode keyDown, keyUp;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
    }

    public enum KeyCode { None, Escape }
    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static int loadedLevel;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>The scene is loaded by the host at the end of this frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public struct Color { }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { Engine.Tell("line " + from + " to " + to); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { return this * (1 / magnitude); } }
        internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }
}
