/*
 * Checks the records that DatabaseExtractor writes into a native RendArc database. Each test
 * builds a Model, passes one extract call to Run, and asserts on the records copied out before the
 * database is destroyed. The tests cover parameter conversion to metric, which spatial elements
 * are kept, and how a family instance's sub-components are listed.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Xunit;

namespace OfflineInterOp.Tests
{
    public unsafe class DatabaseExtractorTests
    {
        /// <summary>
        /// Bare subclasses for spatial elements that are neither rooms nor room tags, so the room
        /// filters have something to reject.
        /// </summary>
        class Area : SpatialElement { }

        class AreaTag : SpatialElementTag { }

        static RendArc.Database.Record[] Run(Model model, System.Action<DatabaseExtractor> extract)
        {
            RendArc.Database* database = RendArc.Database.Create();
            try
            {
                // The extractor is disposed before the records are read, so the array holds
                // everything it wrote up to disposal.
                using (var extractor = new DatabaseExtractor(model.Doc, model.Options, database))
                    extract(extractor);
                // ToArray copies the records while the database is still alive, and the finally
                // block destroys the database even when the extract call throws.
                return database->Records.ToArray();
            }
            finally
            {
                RendArc.Database.Destroy(database);
            }
        }

        [Fact]
        public void TheViewsElementsAreWrittenWithMetricParameters()
        {
            var model = new Model();
            var wall = model.Add(new Element { Name = "Wall", Category = new Category { Name = "Walls" } }, Model.Box(10, 1, 3));
            wall.Parameters.Add(Model.Param("Length", SpecTypeId.Length, 10.0));
            wall.Parameters.Add(Model.Param("Area", SpecTypeId.Area, 100.0));
            wall.Parameters.Add(Model.Param("Comments", SpecTypeId.String.Text, "load bearing"));
            wall.Parameters.Add(Model.Param("Unlisted", new ForgeTypeId("spec:unlisted"), 2.5));
            wall.Parameters.Add(Model.Param("Specific heat", SpecTypeId.SpecificHeat, 100.0));
            wall.Parameters.Add(Model.Param("Weight per length", SpecTypeId.WeightPerUnitLength, 100.0));

            // Parameters come back in the order they were added. The 10 ft length becomes 10 ×
            // 0.3048 = 3.048 m and the 100 sq ft area becomes 100 × 0.09290304 = 9.290304 m². The
            // text value and the unlisted spec pass through as they are, with the unlisted one
            // typed NONE.
            var record = Assert.Single(Run(model, x => x.ExtractAll()));

            Assert.Equal(wall.Id.IntegerValue, record.m_Id);
            Assert.Equal("Wall", record.m_Name);
            Assert.Equal("Walls", record.m_Category);
            Assert.Equal(3.048, (double)record.m_Parameters[0].m_Value, 9);
            Assert.Equal(RendArc.Parameter.eParameterType.eLength, record.m_Parameters[0].m_Type);
            Assert.Equal(9.290304, (double)record.m_Parameters[1].m_Value, 9);
            Assert.Equal("load bearing", record.m_Parameters[2].m_Value);
            Assert.Equal(RendArc.Parameter.eParameterType.eString_Text, record.m_Parameters[2].m_Type);
            Assert.Equal(2.5, record.m_Parameters[3].m_Value);
            Assert.Equal(RendArc.Parameter.eParameterType.NONE, record.m_Parameters[3].m_Type);
            // Specific heat is asserted at the same 9.290304 as the area, while weight per length
            // is asserted unchanged at 100.
            Assert.Equal(9.290304, (double)record.m_Parameters[4].m_Value, 9);
            Assert.Equal(100.0, (double)record.m_Parameters[5].m_Value, 9);
        }

        [Fact]
        public void RoomsAndRoomTagsAreWrittenAndOtherSpatialElementsSkipped()
        {
            var model = new Model();
            var room = model.Add(new Room());
            model.Add(new Area());
            var tag = model.Add(new RoomTag { Room = room });
            model.Add(new AreaTag());

            // Only the Room and the RoomTag come back; the Area and AreaTag are filtered out.
            Assert.Equal(new[] { room.Id.IntegerValue }, Run(model, x => x.ExtractRooms()).Select(r => r.m_Id));
            Assert.Equal(new[] { tag.Id.IntegerValue }, Run(model, x => x.ExtractRoomTags()).Select(r => r.m_Id));
        }

        [Fact]
        public void AFamilyInstancesSubComponentsAreWrittenAndAMissingOneSkipped()
        {
            var model = new Model();
            var part = new Element { Name = "Part", Geometry = new GeometryElement() };
            var instance = new FamilyInstance { Name = "Door", Geometry = new GeometryElement() };
            // Id 99 names no element in the document and must be skipped without failing; part's
            // id is added only after part is in the document.
            instance.SubComponentIds.Add(new ElementId(99));
            model.Doc.Add(instance);
            model.Doc.Add(part);
            instance.SubComponentIds.Add(part.Id);

            // Part appears twice: once as the door's sub-component, right after the door, and once
            // as an element in its own right.
            Assert.Equal(new[] { "Door", "Part", "Part" }, Run(model, x => x.ExtractAll()).Select(r => r.m_Name));
        }
    }
}
