// Stand-in for the Unity engine's value types, frustum test and random numbers.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public Vector2 normalized
		{
			get
			{
				float m = (float)System.Math.Sqrt(x * x + y * y);
				return m > 1e-5f ? new Vector2(x / m, y / m) : zero;
			}
		}
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	// Points p with dot(normal, p) + distance >= 0 lie on the inner side.
	public struct Plane
	{
		public Vector3 normal;
		public float distance;
		/// <summary>
		/// This stub keeps the normal as given, while Unity's constructor normalizes it.
		/// </summary>
		public Plane(Vector3 normal, float distance) { this.normal = normal; this.distance = distance; }
	}

	public static class GeometryUtility
	{
		/// <summary>
		/// This stub builds an axis-aligned orthographic box and ignores rotation, whereas Unity
		/// derives the planes from the camera's full view and projection.
		/// </summary>
		public static Plane[] CalculateFrustumPlanes(Camera c)
		{
			Vector3 p = c.transform.position;
			float h = c.orthographicSize, w = h * c.aspect;
			return new[] {
				new Plane(new Vector3(1, 0, 0), w - p.x),
				new Plane(new Vector3(-1, 0, 0), w + p.x),
				new Plane(new Vector3(0, 1, 0), h - p.y),
				new Plane(new Vector3(0, -1, 0), h + p.y),
				new Plane(new Vector3(0, 0, 1), -p.z - c.nearClipPlane),
				new Plane(new Vector3(0, 0, -1), p.z + c.farClipPlane) };
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds b)
		{
			foreach (var q in planes)
			{
				Vector3 n = q.normal, c = b.center, s = b.size;
				float reach = (System.Math.Abs(n.x) * s.x + System.Math.Abs(n.y) * s.y + System.Math.Abs(n.z) * s.z) / 2;
				if (n.x * c.x + n.y * c.y + n.z * c.z + q.distance + reach < 0)
					return false;
			}
			return true;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
