// Stand-in for the Unity engine, not Unity itself: the values, the camera, the line renderer and
// the assets that the scripts use. The scene has no colliders and no renderer.
using System;
using System.Buffers.Binary;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color && this == (Color)other; }
        public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { }

    public class Collider2D : Component { }

    public static class Physics
    {
        /// <summary>
        /// Always false in this stub; Unity tests the ray against 3D colliders.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Always empty in this stub; Unity returns the 2D colliders found at the point.
        /// </summary>
        public static Collider2D[] OverlapPointAll(Vector2 point) { return new Collider2D[0]; }
    }

    // Orthographic: orthographicSize is half the view's height in world units, centred on the camera.
    public class Camera : MonoBehaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // Takes the first active object with a Camera and ignores tags; Unity's
                // Camera.main looks for an enabled camera tagged MainCamera.
                return Engine.Scene().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * width, p.y + (position.y / Screen.height - 0.5f) * height, p.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // Always aims along +z; Unity aims the ray along the camera's forward direction, which
            // matches only when the camera faces +z.
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), new Vector3(0, 0, 1));
        }
    }

    public class LineRenderer : Component
    {
        public Color startColor = Color.white, endColor = Color.white;
        public float startWidth = 1, endWidth = 1;
        public int sortingOrder;
        Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, value); }
        }

        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public void SetPositions(Vector3[] positions) { Array.Copy(positions, points, Math.Min(positions.Length, points.Length)); }

        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Length);
            Array.Copy(points, positions, n);
            return n;
        }
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Takes the size from a PNG's header; false for anything else.
        public bool LoadImage(byte[] data)
        {
            // Reads only the size from a PNG header and decodes no pixels; Unity also accepts JPG
            // data.
            if (data.Length < 24 || Encoding.ASCII.GetString(data, 12, 4) != "IHDR") return false;
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }
}
