using System;
using System.Runtime.InteropServices;
using OpenTK;

namespace CalmeVan
{
    /// <summary>
    /// bounding box of a model, given by the minimum and maximum of each axis
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct modelInfo
    {
        public double minX;
        public double maxX;
        public double minY;
        public double maxY;
        public double minZ;
        public double maxZ;
        /// <summary>
        /// Construct a new modelInfo.
        /// </summary>
        /// <param name="_minX">The minimum x value.</param>
        /// <param name="_maxX">The maximum x value.</param>
        /// <param name="_minY">The minimum y value.</param>
        /// <param name="_maxY">The maximum y value.</param>
        /// <param name="_minZ">The minimum z value.</param>
        /// <param name="_maxZ">The maximum z value.</param>
        public modelInfo(double _minX, double _maxX, double _minY, double _maxY, double _minZ, double _maxZ)
        {
            minX = _minX;
            maxX = _maxX;
            minY = _minY;
            maxY = _maxY;
            minZ = _minZ;
            maxZ = _maxZ;
        }
    }
    /// <summary>
    /// 3 component vector of floats, usefull for vertex, normalvector or rgb storing
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct Vector3f : IEquatable<Vector3f>
	{
		public float x;
		public float y;
		public float z;

        /// <summary>
        /// Construct a new Vector3.
        /// </summary>
        /// <param name="x">The x component of the Vector3.</param>
        /// <param name="y">The y component of the Vector3.</param>
        /// <param name="z">The z component of the Vector3.</param> 
		public Vector3f(float x, float y,float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public bool Equals(Vector3f other)
		{
			// Exact float comparison. Components that are NaN never compare equal.
			return x == other.x && y == other.y && z == other.z;
		}

		/// <summary>
		/// Computed once from the marshalled layout: 3 floats give 12 bytes.
		/// </summary>
		public static readonly int ByteSize = Marshal.SizeOf(new Vector3f());
	}

    /// <summary>
    /// 2 component vector of floats, usefull for uv texture coords
    /// </summary>
	public struct Vector2f : IEquatable<Vector2f>
	{
		public float u;
        public float v;

        /// <summary>
        /// Construct a new Vector2.
        /// </summary>
        /// <param name="u">The u component of the Vector2.</param>
        /// <param name="v">The v component of the Vector2.</param>
		public Vector2f(float u, float v)
		{
			this.u = u;
			this.v = v;
		}

		public bool Equals(Vector2f other)
		{
			return u == other.u && v == other.v;
		}

		/// <summary>
		/// 2 floats give 8 bytes.
		/// </summary>
		public static readonly int ByteSize = Marshal.SizeOf(new Vector2f());
	}
}
