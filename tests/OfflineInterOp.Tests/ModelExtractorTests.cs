/*
 * Checks what ModelExtractor writes into its engine mesh and into the ExtentsMap. Triangles reads
 * the private mesh pointer through a small IL method and returns the vertex lists keyed by
 * material pointer, three vertices per triangle. The tests count those vertices and read extents,
 * whose X, Y and Z are the centre of an element's box in metres. A box has 6 sides of two
 * triangles each, so 12 triangles and 36 vertices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Xunit;

namespace OfflineInterOp.Tests
{
    public unsafe class ModelExtractorTests
    {
        /// <summary>The engine mesh that the extractor fills, by material.</summary>
        internal static Dictionary<IntPtr, List<IDF.Vec3>> Triangles(ModelExtractor extractor)
        {
            // Mono's reflection cannot read a pointer field, so the field is loaded by IL.
            var field = typeof(ModelExtractor).GetField("m_CurrentMesh", BindingFlags.NonPublic | BindingFlags.Instance);
            // The owner type and skipVisibility set to true let the emitted method read the
            // private field; it only loads the field from its argument and returns it.
            var getter = new DynamicMethod("CurrentMesh", typeof(IntPtr), new[] { typeof(ModelExtractor) }, typeof(ModelExtractor), true);
            ILGenerator il = getter.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            il.Emit(OpCodes.Ret);
            var mesh = ((Func<ModelExtractor, IntPtr>)getter.CreateDelegate(typeof(Func<ModelExtractor, IntPtr>)))(extractor);
            // Groups are keyed by the engine material pointer, which callers cast back to
            // IMF.Material*.
            return IGF.VLMesh_Groups((IGF.VLMesh*)mesh);
        }

        /// <summary>
        /// The vertex total over all groups, divided by three, gives the triangle count.
        /// </summary>
        static int TriangleCount(ModelExtractor extractor) => Triangles(extractor).Values.Sum(v => v.Count) / 3;

        /// <summary>
        /// Only the vertex limit varies between tests; the other settings are fixed here.
        /// </summary>
        static ModelExtractor Extractor(Model model, ExtentsMap extents, int vertexLimit = 1000) =>
            new ModelExtractor(model.Doc, model.Options, extents, 0.01, vertexLimit, 0.5);

        [Fact]
        public void VisibleElementsAreExtractedInMetresByMaterialWithTheirExtents()
        {
            var model = new Model();
            var brick = model.Doc.Add(new Material { Name = "Brick", Color = new Color(255, 0, 0) });
            var wall = model.Add(new Element { Name = "Wall" }, Model.Box(10, 1, 3, brick.Id));
            var hidden = model.Add(new Element { Name = "Hidden" }, Model.Box(1, 1, 1));
            model.View.HideElements(new[] { hidden.Id });

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents))
            {
                extractor.ExtractAll(true);

                // The wall's centre (5, 0.5, 1.5) ft gives 1.524, 0.1524 and 0.4572 m. The hidden
                // box gets no extent and adds no group.
                Extent extent = extents.GetCSharpExtent(wall.Id.IntegerValue);
                Assert.Equal(1.524, extent.X(), 6);
                Assert.Equal(0.1524, extent.Y(), 6);
                Assert.Equal(0.4572, extent.Z(), 6);
                Assert.Null(extents.GetCSharpExtent(hidden.Id.IntegerValue));
                var group = Assert.Single(Triangles(extractor));
                IMF.Material* material = (IMF.Material*)group.Key;
                // The single group's material carries the brick's element id and red 255 as 1. It
                // holds 36 vertices, with a largest x of 10 ft = 3.048 m.
                Assert.Equal((uint)brick.Id.IntegerValue, material->m_ElementID);
                Assert.Equal(1f, material->m_Red);
                Assert.Equal(12 * 3, group.Value.Count);
                Assert.Equal(3.048, group.Value.Max(v => v.m_X), 6);
            }
        }

        [Fact]
        public void AFaceOverTheVertexLimitIsCoarsenedAndASmallFaceIsDropped()
        {
            var model = new Model();
            // A single triangular face is cut into 8 divisions an edge, so the vertex limit of 10
            // forces coarsening.
            var dense = model.Add(new Element(), new Solid(new PlanarFace(XYZ.Zero, new XYZ(1, 0, 0), new XYZ(0, 1, 0)) { Divisions = 8 }));
            var tiny = model.Add(new Element(), Model.Box(0.001, 0.001, 0.001));

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents, vertexLimit: 10))
            {
                extractor.ExtractElement(dense);
                // 45 vertices at full detail, 15 at half, 6 at a quarter: two divisions an edge.
                Assert.Equal(4, TriangleCount(extractor));
                // The 0.001 ft box adds no triangles and no extent.
                extractor.ExtractElement(tiny);
                Assert.Equal(4, TriangleCount(extractor));
                Assert.Null(extents.GetCSharpExtent(tiny.Id.IntegerValue));
            }
        }

        [Fact]
        public void LinkInstancesAreSkippedUnlessLinkedFilesAreAllowed()
        {
            var model = new Model();
            var link = model.Add(new RevitLinkInstance(), Model.Box(1, 1, 1));

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents))
            {
                // The same extractor runs twice, first skipping the link instance and then
                // including it.
                extractor.ExtractAll(false);
                Assert.Null(extents.GetCSharpExtent(link.Id.IntegerValue));
                extractor.ExtractAll(true);
                Assert.NotNull(extents.GetCSharpExtent(link.Id.IntegerValue));
            }
        }

        [Fact]
        public void RoomsShareOneTransparentTwoSidedMaterialAndTheSettingIsRestored()
        {
            var model = new Model();
            model.Add(new Room(), Model.Box(1, 1, 1));
            model.Add(new Room(), Model.Box(2, 2, 2));
            var wall = model.Add(new Element(), Model.Box(1, 1, 1));

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents))
            {
                // Both rooms land in one transparent group: 2 rooms × 12 triangles × 2 sides × 3
                // vertices = 144.
                extractor.ExtractRooms();
                var room = Assert.Single(Triangles(extractor));
                Assert.True(((IMF.Material*)room.Key)->m_Transparency > 0);
                Assert.Equal(2 * 12 * 2 * 3, room.Value.Count);

                // The wall extracted afterwards gets its own group of 36 vertices, so the
                // two-sided setting used for rooms no longer applies.
                extractor.ExtractElement(wall);
                Assert.Equal(12 * 3, Triangles(extractor).Single(g => g.Key != room.Key).Value.Count);
            }
        }

        [Fact]
        public void InstanceGeometryTakesItsTransformAndTheFrameIsRestoredAfter()
        {
            var model = new Model();
            var moved = new Transform { Origin = new XYZ(10, 0, 0) };
            var instance = model.Add(new FamilyInstance { Symbol = model.Doc.Add(new FamilySymbol()) });
            // The instance geometry is a 1 ft box moved 10 ft along x, so its centre x is 10.5 ft.
            instance.Geometry = new GeometryElement(new GeometryInstance(new GeometryElement(Model.Box(1, 1, 1)), moved));
            var after = model.Add(new Element(), Model.Box(1, 1, 1));
            var part = model.Add(new Element(), Model.Box(1, 1, 1));
            instance.SubComponentIds.Add(part.Id);

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents))
            {
                // part is a sub-component of the instance yet keeps centre x 0.5 ft. after,
                // extracted next, also sits at 0.5 ft, so the move is not left in place.
                extractor.ExtractElement(instance);
                extractor.ExtractElement(after);
                Assert.Equal(10.5 * 0.3048, extents.GetCSharpExtent(instance.Id.IntegerValue).X(), 6);
                Assert.Equal(0.5 * 0.3048, extents.GetCSharpExtent(part.Id.IntegerValue).X(), 6);
                Assert.Equal(0.5 * 0.3048, extents.GetCSharpExtent(after.Id.IntegerValue).X(), 6);
            }
        }

        [Fact]
        public void ADwgImportGetsATwoSidedBackingPlaneAtItsBase()
        {
            var model = new Model();
            // The import has no geometry, only a category name ending in .dwg and a box from (0,
            // 0, 1) to (10, 5, 2) ft.
            var import = model.Add(new ImportInstance { Category = new Category { Name = "site.dwg" } });
            import.BoundingBox = new BoundingBoxXYZ { Min = new XYZ(0, 0, 1), Max = new XYZ(10, 5, 2) };

            using (var extents = new ExtentsMap())
            using (var extractor = Extractor(model, extents))
            {
                extractor.ExtractElement(import);
                // The result is one two-sided group of 4 triangles. All its vertices sit at the
                // box's base z of 1 ft = 0.3048 m, and the centre x is 5 ft = 1.524 m.
                var backing = Assert.Single(Triangles(extractor));
                Assert.Equal(1, ((IMF.Material*)backing.Key)->m_TwoSided);
                Assert.Equal(4 * 3, backing.Value.Count);
                Assert.All(backing.Value, v => Assert.Equal(0.3048, v.m_Z, 6));
                Assert.Equal(1.524, extents.GetCSharpExtent(import.Id.IntegerValue).X(), 6);
            }
        }
    }
}
