// Stand-in for the STL writer library QuantumConcepts.Formats.StereoLithography (not served):
// only the members helper.generateSTLData calls; writes a binary STL file
// (80-byte header, facet count, per facet normal, three vertices and attribute byte count, little endian).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuantumConcepts.Formats.StereoLithography
{
    public class Vertex
    {
        /// <summary>
        /// The coordinates are private fields in this stub, so callers cannot read them back,
        /// unlike the library, whose Vertex exposes X, Y and Z as public properties.
        /// </summary>
        private float X, Y, Z;

        public Vertex(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal void Write(BinaryWriter writer)
        {
            writer.Write(X);
            writer.Write(Y);
            writer.Write(Z);
        }
    }

    public class Normal : Vertex
    {
        public Normal(float x, float y, float z) : base(x, y, z)
        {
        }
    }

    public class Facet
    {
        internal Normal Normal;
        internal List<Vertex> Vertices;
        internal UInt16 AttributeByteCount;

        public Facet(Normal normal, List<Vertex> vertices, UInt16 attributeByteCount)
        {
            Normal = normal;
            Vertices = vertices;
            AttributeByteCount = attributeByteCount;
        }
    }

    public class STLDocument
    {
        private string Name;
        private List<Facet> Facets;

        public STLDocument(string name, List<Facet> facets)
        {
            Name = name;
            Facets = facets;
        }

        public void SaveAsBinary(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                WriteBinary(stream);
            }
        }

        public void WriteBinary(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream, Encoding.ASCII);
            byte[] header = new byte[80];
            byte[] name = Encoding.ASCII.GetBytes(Name ?? "");
            Array.Copy(name, header, Math.Min(name.Length, header.Length));
            writer.Write(header);
            writer.Write((UInt32)Facets.Count);
            foreach (Facet facet in Facets)
            {
                facet.Normal.Write(writer);
                foreach (Vertex vertex in facet.Vertices)
                {
                    vertex.Write(writer);
                }
                writer.Write(facet.AttributeByteCount);
            }
            writer.Flush();
        }
    }
}
