// Stand-in for the engine's renderers, GUI elements, camera, animator and audio (version-4 era):
// they hold their values; nothing is drawn or heard. Sprites are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        // A blank placeholder sprite, one world unit square unless a scene list sizes it.
        public Vector2 size = new Vector2(1f, 1f);
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(size.x, size.y, 0f)); } }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        internal bool visible;
        public string sortingLayerName = "Default";

        // Size in world units at scale 1 of what is drawn.
        public Vector2 size = new Vector2(1f, 1f);

        public virtual Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 sz = DrawnSize;
                return new Bounds(transform.position, new Vector3(Math.Abs(sz.x * s.x), Math.Abs(sz.y * s.y), 0f));
            }
        }
        internal virtual Vector2 DrawnSize { get { return size; } }
        public bool isVisible { get { return visible; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override Vector2 DrawnSize { get { return sprite != null ? sprite.size : size; } }
    }

    public class TrailRenderer : Renderer { }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() { return new Rect(); }
    }

    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public override Rect GetScreenRect() { return pixelInset; }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
        public Color color = Color.white;
        public Material material = new Material();

        // Each character of the fixed-width stand-in font is this share of the font size wide.
        public const float CharWidth = 0.6f;

        // Screen rectangle of the text: longest line x fontSize x CharWidth wide, lines x fontSize high.
        public override Rect GetScreenRect()
        {
            int size = fontSize == 0 ? 16 : fontSize;
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Rect(pixelOffset.x, pixelOffset.y, longest * size * CharWidth, lines.Length * size);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (var go in Engine.Objects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null) return go.camera;
                return null;
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
        public float normalizedTime;
        public float length;
    }

    // Holds its parameters; with no controller assets its state is the one a scene list names,
    // and normalizedTime advances with time (state length: one second unless a scene list sets it).
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state = "";
        public float stateLength = 1f;
        internal float stateTime;

        // FNV-1a, so a name hashes the same in every run.
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char ch in name ?? "") h = (h ^ ch) * 16777619;
            return (int)h;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo { nameHash = StringToHash(state), length = stateLength, normalizedTime = stateTime / Math.Max(stateLength, 0.0001f) };
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;
        public bool loop;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
