/*
 * Tests for PropDBExtractor, which copies elements from a Revit-like Model into an unmanaged
 * BIMDatabase read through raw pointers. Each test builds a small model, runs it through the
 * Extract helper with a selection, a room-tag flag and an ExtentsMap, and checks what was written:
 * phases, rooms and tags, linked documents, types, extents, and unit conversion. Exported looks a
 * source element up in the database by its integer id. The last test checks RevitToSIUnitConverter
 * on its own.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ElviLix.Web;
using OfflineInterOp.Web;
using Xunit;
using Element = Autodesk.Revit.DB.Element;

namespace OfflineInterOp.Tests
{
    public unsafe class PropDBExtractorTests
    {
        /// <summary>
        /// Creates a fresh database and fills it by running one extractor, which the using block
        /// disposes before the pointer is returned. The database itself is never freed here.
        /// </summary>
        static BIMDatabase* Extract(Model model, ElementSet selection, bool exportRoomTags, ExtentsMap extents)
        {
            BIMDatabase* database = BIMDatabase.Create();
            using (var extractor = new PropDBExtractor(model.Doc, selection, 1, model.Options, exportRoomTags, extents))
                extractor.Extract(database);
            return database;
        }

        /// <summary>
        /// Looks up the exported entry by the element's integer id. The tests treat a null result
        /// as "not exported".
        /// </summary>
        static ElviLix.Web.Element* Exported(BIMDatabase* database, Element element) => database->FindElement(element.Id.IntegerValue);

        [Fact]
        public void PhasesRoomsSelectionAndTypesAreWrittenOnce()
        {
            var model = new Model();
            var before = model.Doc.Add(new Phase { Name = "Existing" });
            model.Doc.Add(new Phase { Name = "New Construction" });
            var room = model.Add(new Room { Location = new LocationPoint(XYZ.Zero) });
            var tags = new[] { model.Add(new RoomTag { Room = room }), model.Add(new RoomTag { Room = room }) };
            var type = model.Doc.Add(new ElementType { Name = "Generic" });
            type.Parameters.Add(new Parameter(new Definition("Type Name", SpecTypeId.String.Text) { BuiltInParameter = BuiltInParameter.ALL_MODEL_TYPE_NAME }, "Basic Wall 200"));
            var selection = new ElementSet();
            for (int i = 0; i < 2; i++)
            {
                var wall = model.Add(new Element { Name = "Wall", TypeId = type.Id, CreatedPhaseId = before.Id });
                wall.Parameters.Add(Model.Param("Length", SpecTypeId.Length, 10.0));
                selection.Insert(wall);
            }
            var first = (Element)selection.Cast<Element>().First();

            using (var extents = new ExtentsMap())
            {
                extents.SelectElement((uint)first.Id.IntegerValue);
                extents.AddPoint(1, 2, 3);
                BIMDatabase* database = Extract(model, selection, true, extents);

                Assert.Equal(new[] { "Existing", "New Construction" }, database->Phases);
                Assert.NotEqual(IntPtr.Zero, (IntPtr)Exported(database, room));
                // Both tags point at the same room, and the test expects exactly one of them to be
                // exported.
                Assert.Single(tags, t => Exported(database, t) != null);
                ElviLix.Web.Element* wall = Exported(database, first);
                // Phase 0 is the index of "Existing" in the Phases list checked above.
                Assert.Equal(0, wall->m_Phase);
                // Property slot 1 holds the first parameter. Its length of 10 feet is stored as 10
                // × 0.3048 = 3.048 meters.
                Property length = wall->PropStore->Vals[wall->FindProperty(1)].m_Property;
                Assert.Equal("Length", length.Name);
                Assert.Equal(SIUnit.meters, length.m_Unit);
                Assert.Equal(3.048, length.m_Number, 9);
                Assert.Equal(1, wall->m_HasExtent);
                Assert.Equal(2, wall->m_Y);
                Assert.Equal(0, Exported(database, selection.Cast<Element>().Last())->m_HasExtent);
                // Property slot 0 holds the id of the element's type.
                Assert.Equal(type.Id.IntegerValue, wall->PropStore->Vals[wall->FindProperty(0)].m_Property.m_Integer);
                // Both walls share the same type, but the type is written only once.
                Assert.Equal(1, database->Elements.Count(e => ((ElviLix.Web.Element*)e)->m_Id == type.Id.IntegerValue));
                // The exported type name comes from its Type Name parameter, not from the
                // ElementType's Name of "Generic".
                Assert.Equal("Basic Wall 200", Exported(database, type)->Name);
            }
        }

        [Fact]
        public void WithoutRoomTagsNeitherRoomsNorTagsAreWritten()
        {
            var model = new Model();
            var room = model.Add(new Room { Location = new LocationPoint(XYZ.Zero) });
            model.Add(new RoomTag { Room = room });

            using (var extents = new ExtentsMap())
                Assert.Empty(Extract(model, new ElementSet(), false, extents)->Elements);
        }

        [Fact]
        public void ALinkInstanceWritesTheElementsOfItsDocument()
        {
            var model = new Model();
            var linked = new Document(model.App, "Linked");
            var beam = linked.Add(new Element { Name = "Beam", Geometry = new GeometryElement(Model.Box(1, 1, 1)) });
            linked.Add(new Element { Name = "Annotation" });
            var linkType = model.Doc.Add(new ElementType { Name = "Linked.rvt" });
            var selection = new ElementSet();
            selection.Insert(model.Doc.Add(new RevitLinkInstance { TypeId = linkType.Id }));

            using (var extents = new ExtentsMap())
            {
                BIMDatabase* database = Extract(model, selection, false, extents);
                // Single requires exactly one exported element: the linked Beam with geometry is
                // written, while the Annotation without geometry is not, and neither is the link
                // instance itself.
                ElviLix.Web.Element* exported = (ElviLix.Web.Element*)database->Elements.Single();
                Assert.Equal("Beam", exported->Name);
            }
        }

        [Fact]
        public void TheConverterScalesBySpecAndLeavesAnUnknownSpecAsItIs()
        {
            var converter = new RevitToSIUnitConverter();

            SIUnit length = converter.GetSIUnitFromRevitForgeTypeId(SpecTypeId.Length);
            SIUnit unknown = converter.GetSIUnitFromRevitForgeTypeId(new ForgeTypeId("spec:unknown"));

            Assert.Equal(SIUnit.meters, length);
            Assert.Equal(3.048, converter.GetSIValueFromParam(length, 10), 9);
            Assert.Equal(SIUnit.unitless, unknown);
            Assert.Equal(10, converter.GetSIValueFromParam(unknown, 10));
            // Specific heat scales by 0.09290304 per unit, so 10 becomes 0.9290304.
            Assert.Equal(0.9290304, converter.GetSIValueFromParam(converter.GetSIUnitFromRevitForgeTypeId(SpecTypeId.SpecificHeat), 10), 9);
            // Weight per unit length is expected to pass through unchanged.
            Assert.Equal(10, converter.GetSIValueFromParam(converter.GetSIUnitFromRevitForgeTypeId(SpecTypeId.WeightPerUnitLength), 10), 9);
            Assert.Equal(SIUnit.joules, converter.GetSIUnitFromRevitForgeTypeId(SpecTypeId.ElectricalPower));
        }
    }
}
