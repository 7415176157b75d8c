// Stand-in for Unity's rendering, physics and animation types: not the engine, just enough for the
// game's scripts to run. Nothing here draws: components keep their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The camera is ignored and the result is always true, since the point is only offset by the
    /// rectangle's position and divided by its world scale; Unity projects through the camera onto
    /// the rectangle's plane and gives false when the ray misses it.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
        // Unity would hand out a copy of the material here; the stand-in has no use for one.
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        // The enabled BoxCollider on an active object whose world rectangle holds the ray's x, y.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            // Unlike Unity, which casts along the ray's direction and reports the nearest hit with
            // its point and distance, this stub ignores direction and z. It returns the first box,
            // in the order Engine.Find gives, whose x, y rectangle holds the origin, and it sets
            // only the collider.
            foreach (BoxCollider box in Engine.Find(typeof(BoxCollider)))
            {
                Vector3 p = box.transform.position, half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
                if (!box.enabled || Math.Abs(ray.origin.x - p.x) > Math.Abs(half.x) || Math.Abs(ray.origin.y - p.y) > Math.Abs(half.y)) continue;
                hit.collider = box;
                return true;
            }
            return false;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        // Screen points are world points (x, y), looking along +z.
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos) => new Ray(screenPos, Vector3.forward);

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.position, s = rect.lossyScale;
            localPoint = new Vector2((screenPoint.x - p.x) / s.x, (screenPoint.y - p.y) / s.y);
            return true;
        }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Texture2D : Texture
    {
        readonly int width, height;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        int Index(int x, int y) => Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;
        /// <summary>
        /// Does nothing: the pixel array is the texture's only copy, so there is nothing to upload
        /// as Unity does.
        /// </summary>
        public void Apply() { }

        // There is no renderer: the render target is blank.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.clear);
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    foreach (var v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255));
                }
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new List<byte>();
            header.AddRange(BigEndian(width));
            header.AddRange(BigEndian(height));
            header.AddRange(new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        static void Chunk(Stream png, string type, byte[] data)
        {
            var body = type.Select(ch => (byte)ch).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            png.Write(BigEndian(data.Length));
            png.Write(body);
            png.Write(BigEndian((int)~crc));
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect textureRect { get; private set; }
        public Vector4 border { get; private set; }

        /// <summary>
        /// The pivot argument is ignored and border stays zero here; Unity keeps the given pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, textureRect = rect };
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<(string parameter, float seconds, Action action)> clipEvents = new List<(string, float, Action)>();

        /// <summary>
        /// A name that was never set reads as false with no warning, and SetBool adds any new name;
        /// Unity warns about parameters the controller lacks.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Debug.Log("Animator " + this.name + ": " + name + " = " + value);
            if (value) Fire(name);
        }

        public void SetTrigger(string name)
        {
            Debug.Log("Animator " + this.name + ": trigger " + name);
            Fire(name);
        }

        // Stand-in only: what an animation clip's event would do, that many seconds after the
        // parameter is triggered or set true.
        public void AddClipEvent(string parameter, float seconds, Action action) => clipEvents.Add((parameter, seconds, action));

        void Fire(string name)
        {
            foreach (var e in clipEvents.Where(e => e.parameter == name)) Engine.Later(e.seconds, e.action);
        }
    }
}
