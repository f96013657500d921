/*
 * Builds a test Revit document: an application, a document whose active view is a 3D view at
 * origin (10, 20, 30) facing (1, 2, 3), and options bound to that view. It also offers helpers for
 * box geometry, adding elements and making parameters.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace OfflineInterOp.Tests
{
    /// <summary>A document in the Revit stand-in with a 3D view, and geometry to put in it.</summary>
    class Model
    {
        public readonly Application App = new Application();
        public readonly Document Doc;
        public readonly View View;
        public readonly Options Options;

        public Model(string title = "Model")
        {
            Doc = new Document(App, title);
            View = Doc.Add(new View { Name = "3D", Origin = new XYZ(10, 20, 30), ViewDirection = new XYZ(1, 2, 3) });
            Doc.ActiveView = View;
            Options = new Options { View = View };
        }

        /// <summary>A box from the origin to (x, y, z) feet, each side two triangles.</summary>
        public static Solid Box(double x, double y, double z, ElementId material = null, int divisions = 1)
        {
            // P scales a unit-cube corner (i, j, k) to the box's size. Side splits a quad a-b-c-d
            // into triangles a-b-c and a-c-d, and uses InvalidElementId when no material is given.
            XYZ P(int i, int j, int k) => new XYZ(i * x, j * y, k * z);
            Face Side(XYZ a, XYZ b, XYZ c, XYZ d) =>
                new PlanarFace(a, b, c, a, c, d) { MaterialElementId = material ?? ElementId.InvalidElementId, Divisions = divisions };
            return new Solid(
                Side(P(0, 0, 0), P(0, 1, 0), P(1, 1, 0), P(1, 0, 0)), Side(P(0, 0, 1), P(1, 0, 1), P(1, 1, 1), P(0, 1, 1)),
                Side(P(0, 0, 0), P(1, 0, 0), P(1, 0, 1), P(0, 0, 1)), Side(P(0, 1, 0), P(0, 1, 1), P(1, 1, 1), P(1, 1, 0)),
                Side(P(0, 0, 0), P(0, 0, 1), P(0, 1, 1), P(0, 1, 0)), Side(P(1, 0, 0), P(1, 1, 0), P(1, 1, 1), P(1, 0, 1)));
        }

        public T Add<T>(T element, Solid solid = null) where T : Element
        {
            // Without a solid, the element keeps whatever geometry it already had.
            if (solid != null)
                element.Geometry = new GeometryElement(solid);
            return Doc.Add(element);
        }

        public static Parameter Param(string name, ForgeTypeId dataType, object value) => new Parameter(new Definition(name, dataType), value);
    }
}
