// Stand-in for Unity's state-only components and services: Camera (Camera.main, orthographic
// ScreenToWorldPoint on a fixed screen), SpriteRenderer, Sprite, Animator, AudioSource, AudioClip,
// TrailRenderer, Application and Screen. Nothing is drawn or heard; the state is kept for tests to read.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum HorizontalWrapMode { Wrap, Overflow }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        /// <summary>
        /// Prints the URL instead of opening it, as Unity's OpenURL would.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opened " + url); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get { return Engine.behaviours.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); }
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class TrailRenderer : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string lastTrigger;
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying;
        public int timesPlayed;
        /// <summary>
        /// isPlaying stays true from then on, unlike Unity, where it turns false when the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; timesPlayed++; }
    }
}
