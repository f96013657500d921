// Stand-in for the host CAD program's geometry: solids, faces and meshes made from given
// triangles; Face.Triangulate(level) splits each triangle into a finer or coarser mesh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static XYZ operator *(double s, XYZ a) => new XYZ(s * a.X, s * a.Y, s * a.Z);

        public XYZ CrossProduct(XYZ b) => new XYZ(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);

        public double DotProduct(XYZ b) => X * b.X + Y * b.Y + Z * b.Z;
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public class Transform
    {
        public static Transform Identity => new Transform();

        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = new XYZ(1, 0, 0);
        public XYZ BasisY { get; set; } = new XYZ(0, 1, 0);
        public XYZ BasisZ { get; set; } = new XYZ(0, 0, 1);
        public bool HasReflection => BasisX.CrossProduct(BasisY).DotProduct(BasisZ) < 0;
    }

    public abstract class GeometryObject { }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        readonly List<GeometryObject> m_Objects;

        public GeometryElement(params GeometryObject[] objects) { m_Objects = objects.ToList(); }

        public IEnumerator<GeometryObject> GetEnumerator() => m_Objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GeometryInstance : GeometryObject
    {
        readonly GeometryElement m_Symbol;

        public GeometryInstance(GeometryElement symbol, Transform transform)
        {
            m_Symbol = symbol;
            Transform = transform;
        }

        public Transform Transform { get; }

        public GeometryElement GetSymbolGeometry() => m_Symbol;
    }

    public class FaceArray : IEnumerable
    {
        readonly List<Face> m_Faces;

        public FaceArray(IEnumerable<Face> faces) { m_Faces = faces.ToList(); }

        public int Size => m_Faces.Count;

        public IEnumerator GetEnumerator() => m_Faces.GetEnumerator();
    }

    public class Solid : GeometryObject
    {
        public Solid(params Face[] faces) { Faces = new FaceArray(faces); }

        public FaceArray Faces { get; }
    }

    public class MeshTriangle
    {
        readonly XYZ[] m_Vertices;

        internal MeshTriangle(XYZ a, XYZ b, XYZ c) { m_Vertices = new[] { a, b, c }; }

        public XYZ get_Vertex(int index) => m_Vertices[index];
    }

    public class Mesh : GeometryObject, IDisposable
    {
        readonly List<int> m_Indices;

        /// <summary>A mesh of the given vertices; every three indices make a triangle.</summary>
        public Mesh(IList<XYZ> vertices, IList<int> indices)
        {
            Vertices = vertices;
            m_Indices = indices.ToList();
        }

        public IList<XYZ> Vertices { get; }
        public int NumTriangles => m_Indices.Count / 3;

        public MeshTriangle get_Triangle(int index) =>
            new MeshTriangle(Vertices[m_Indices[3 * index]], Vertices[m_Indices[3 * index + 1]], Vertices[m_Indices[3 * index + 2]]);

        public void Dispose() { }
    }

    public class Face
    {
        readonly XYZ[] m_Corners;

        /// <summary>
        /// A face of the given triangles (three corners each). At full detail Triangulate splits
        /// every triangle edge into Divisions parts; a lower level of detail, fewer.
        /// </summary>
        public Face(params XYZ[] corners) { m_Corners = corners; }

        public ElementId MaterialElementId { get; set; } = ElementId.InvalidElementId;
        public int Divisions { get; set; } = 1;

        public Mesh Triangulate() => Triangulate(1.0);

        public Mesh Triangulate(double levelOfDetail)
        {
            // The host program tessellates the face's own surface, while here each stored corner
            // triangle becomes an n-by-n grid with n = ceil(Divisions × min(1, level)), at least
            // 1; Divisions 4 at level 0.3 gives n = 2, so four small triangles each, and any level
            // above 1 counts as 1.
            int n = Math.Max(1, (int)Math.Ceiling(Divisions * Math.Min(1.0, levelOfDetail)));
            var vertices = new List<XYZ>();
            var indices = new List<int>();
            for (int t = 0; t + 2 < m_Corners.Length; t += 3)
            {
                XYZ a = m_Corners[t], b = m_Corners[t + 1], c = m_Corners[t + 2];
                int start = vertices.Count;
                // Grid point (i, j) of the triangle, row i from a towards b, column j towards c.
                for (int i = 0; i <= n; i++)
                    for (int j = 0; j <= n - i; j++)
                        vertices.Add((1.0 - (double)(i + j) / n) * a + ((double)i / n) * b + ((double)j / n) * c);
                Func<int, int, int> at = (i, j) => start + i * (n + 1) - i * (i - 1) / 2 + j;
                for (int i = 0; i < n; i++)
                    for (int j = 0; j < n - i; j++)
                    {
                        indices.AddRange(new[] { at(i, j), at(i + 1, j), at(i, j + 1) });
                        if (j < n - i - 1)
                            indices.AddRange(new[] { at(i + 1, j), at(i + 1, j + 1), at(i, j + 1) });
                    }
            }
            return new Mesh(vertices, indices);
        }
    }

    public class PlanarFace : Face { public PlanarFace(params XYZ[] corners) : base(corners) { } }

    public class CylindricalFace : Face { public CylindricalFace(params XYZ[] corners) : base(corners) { } }

    public class RuledFace : Face { public RuledFace(params XYZ[] corners) : base(corners) { } }

    public class ConicalFace : Face { public ConicalFace(params XYZ[] corners) : base(corners) { } }

    public class RevolvedFace : Face { public RevolvedFace(params XYZ[] corners) : base(corners) { } }

    public class HermiteFace : Face { public HermiteFace(params XYZ[] corners) : base(corners) { } }
}
