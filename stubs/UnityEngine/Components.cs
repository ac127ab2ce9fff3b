// Stand-in for the Unity engine, which is not rebuilt here: cameras, bodies, colliders, sounds and
// assets. No rendering, physics or audio runs; a sound played prints one line.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The enabled camera on the active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var cam = go.GetComponent<Camera>();
                    if (cam && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    // Only marks what enters triggers; nothing moves it.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool freezeRotation;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Contains(Vector3 point)
        {
            Vector3 c = transform.position + center;
            Vector3 half = Vector3.Scale(size, transform.lossyScale) / 2f;
            return Math.Abs(point.x - c.x) <= Math.Abs(half.x) && Math.Abs(point.y - c.y) <= Math.Abs(half.y)
                && Math.Abs(point.z - c.z) <= Math.Abs(half.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Console.WriteLine("sound: " + (clip ? clip.name : "(none)") + " from " + name); }

        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + (clip ? clip.name : "(none)") + " from " + name); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + (clip ? clip.name : "(none)") + " at " + position);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    // A silent placeholder: a name and a length.
    public class AudioClip : Object
    {
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
    }

    // A blank placeholder with a name.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}
