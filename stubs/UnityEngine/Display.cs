// Stand-in for the Unity engine, not Unity itself: immediate GUI, GUI textures and texts, cameras,
// sound, animation clips, particles and gizmos. Nothing is drawn: the host lists what was.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class GUI
    {
        internal static Vector2? click;
        internal static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

        public static GUISkin skin { get; set; }

        // True in the frame's OnGUI when the host's click lies inside.
        public static bool Button(Rect position, string text)
        {
            drawn.Add(("Button", text, position));
            return click is Vector2 point && position.Contains(point);
        }

        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            drawn.Add(("HorizontalScrollbar", $"{value}, size {size}", position));
            return value;
        }
    }

    public class GUISkin : Object { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        // The screen rect is transform.position as a fraction of the screen, plus pixelInset.
        public bool HitTest(Vector2 screenPosition) => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
    }

    public enum WrapMode { Default, Once, Loop }

    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationState
    {
        public float speed = 1;
        public int layer;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public WrapMode wrapMode;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        public void CrossFade(string animation) => playing = animation;

        public bool Play(string animation, PlayMode mode)
        {
            playing = animation;
            return true;
        }

        public void Stop() => playing = null;

        public bool IsPlaying(string name) => playing == name;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name) => Host.Icons.Add((center, name));
    }
}
