// Stand-in for Unity's value types, assets and media components: Color, Vector2, Rect, Texture2D,
// Sprite, Animator (parameters and states; a state may carry an animation event), AudioSource (playing
// prints its name, standing in for the speaker) and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Unity treats two vectors less than about 1e-5 apart as equal; == here compares exactly.
        /// </summary>
        public static bool operator ==(Vector2 left, Vector2 right) { return left.x == right.x && left.y == right.y; }
        public static bool operator !=(Vector2 left, Vector2 right) { return !(left == right); }
        public override bool Equals(object other) { return other is Vector2 v && this == v; }
        public override int GetHashCode() { return HashCode.Combine(x, y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect textureRect { get; set; }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        /// <summary>Animation events: the method that a state sends to the object when it plays.</summary>
        public readonly Dictionary<string, string> events = new Dictionary<string, string>();
        public string state = "";

        /// <summary>
        /// Unity warns when a controller lacks the parameter, while SetBool here simply creates it.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }

        public void Play(string stateName)
        {
            state = stateName;
            if (events.TryGetValue(stateName, out string method)) gameObject.SendMessage(method);
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only Stop clears isPlaying here, unlike Unity, where it also turns false when a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("\u266a " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SerializeField : Attribute { }

    public class SpaceAttribute : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
