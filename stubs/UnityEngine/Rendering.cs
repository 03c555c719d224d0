// Stand-in for the Unity engine: cameras with real projection math, GUI elements with their screen
// rectangles, and renderers, materials, textures, audio, animation and particles as state only.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float aspect => (float)Screen.width / Screen.height;

        float TanHalf => Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float z = Mathf.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
            return new Vector3(0.5f + local.x / (z * TanHalf * aspect) / 2, 0.5f + local.y / (z * TanHalf) / 2, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);

        public Ray ScreenPointToRay(Vector3 s)
        {
            var dir = new Vector3((2 * s.x / Screen.width - 1) * TanHalf * aspect, (2 * s.y / Screen.height - 1) * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * dir);
        }
    }

    public class AudioListener : Behaviour { }

    public class GUIElement : Behaviour
    {
        /// <summary>The element's rectangle on screen: viewport position times the screen, plus pixelInset.</summary>
        public Rect GetScreenRect()
        {
            var p = transform.position;
            // A GUIText gets a zero-size rectangle here, while Unity sizes it by its rendered
            // text.
            var inset = this is GUITexture t ? t.pixelInset : new Rect(0, 0, 0, 0);
            return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
        }

        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
        /// <summary>
        /// The camera argument is ignored, while Unity measures against that camera's pixel
        /// rectangle.
        /// </summary>
        public bool HitTest(Vector3 screenPosition, Camera camera) => HitTest(screenPosition);
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }


    public class Texture : Object
    {
        public virtual int width { get; protected set; } = 64;
        public virtual int height { get; protected set; } = 64;
    }

    public class Cubemap : Texture { }

    public enum TextureFormat { RGB24, RGBA32 }

    public class Texture2D : Texture
    {
        readonly byte[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            // The format and mipmap arguments are ignored, and pixels are always stored as 3-byte
            // RGB without alpha or mipmaps.
            pixels = new byte[width * height * 3];
        }

        /// <summary>Reads the frame, which the stand-in does not render: a blank frame.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool mipmaps = false) => Array.Clear(pixels, 0, pixels.Length);

        /// <summary>A real PNG of the texture (8-bit RGB, no filter, zlib-deflated).</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(pixels, y * width * 3, width * 3); }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            WriteInt(header, width); WriteInt(header, height);
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var z = new MemoryStream();
            using (var deflate = new ZLibStream(z, CompressionLevel.Optimal, true)) deflate.Write(raw.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(Stream s, int v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            WriteInt(s, (int)Crc32(body));
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; }
        /// <summary>
        /// Both setters discard their values, while Unity stores them on the material.
        /// </summary>
        public void SetTextureOffset(string property, Vector2 offset) { }
        public void SetVector(string property, Vector4 v) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public string sortingLayerName = "Default";
        internal override void OnCopied() => material = new Material(material);
    }

    public class MeshRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class ParticleSystem : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true even past the end of a non-looping clip, and Pause acts as Stop;
        /// Unity ends playback at the clip's end and can resume after a Pause.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// Plays nothing and leaves isPlaying untouched, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        void Awake() { if (playOnAwake && clip != null) Play(); }
        internal override void OnCopied() { isPlaying = false; }
    }

    public enum AnimationBlendMode { Blend, Additive }
    public class AnimationState
    {
        public string name;
        public float time, speed = 1;
        public bool enabled;
        public AnimationBlendMode blendMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// Any name yields a new state here, while Unity returns null for a clip the Animation
        /// lacks.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
        /// <summary>
        /// Always returns true and never advances time, while Unity returns false when no such clip
        /// exists.
        /// </summary>
        public bool Play(string name) { this[name].enabled = true; return true; }
        internal override void OnCopied() => states = new Dictionary<string, AnimationState>();
    }

    public class GUIStyle { public string name = ""; }
    public class GUISkin : Object
    {
        public GUIStyle GetStyle(string name) => new GUIStyle { name = name };
    }

    public static class GUI
    {
        /// <summary>What OnGUI drew this frame (the stand-in records draws and renders nothing).</summary>
        public static readonly List<string> draws = new List<string>();
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) =>
            draws.Add($"texture {image?.name} at {position}" + (matrix.angle != 0 ? $" rotated {matrix.angle:F0}" : ""));

        /// <summary>A touch inside the rect (GUI rects count y from the top) sets the value from its height.</summary>
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
        {
            foreach (var touch in Input.Touches)
            {
                var p = new Vector2(touch.position.x, Screen.height - touch.position.y);
                if (position.Contains(p)) value = Mathf.Lerp(topValue, bottomValue, (p.y - position.y) / position.height);
            }
            draws.Add($"slider at {position} value {value:F1}");
            return value;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot) =>
            GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivot, scale = GUI.matrix.scale };
    }
}
