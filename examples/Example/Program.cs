// Plays Revit and the add-in: builds a small model in the Revit stand-in, then calls the
// library's exports as an add-in would and prints what each produced.
using System;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Visual;
using ElviLix.Web;
using Element = Autodesk.Revit.DB.Element;
using OfflineInterOp;
using OfflineInterOp.Web;

/// <summary>
/// Unsafe because Main dereferences raw pointers to both databases and to their elements.
/// </summary>
unsafe class Program
{
    /// <summary>
    /// Builds the axis-aligned box from (x0, y0, 0) to (x1, y1, height) as six planar faces that
    /// all carry the one material id; Box(0, 0, 20, 1, 10, id) is 20 long in x, 1 deep in y and 10
    /// high.
    /// </summary>
    static Solid Box(double x0, double y0, double x1, double y1, double height, ElementId material)
    {
        XYZ P(double x, double y, double z) => new XYZ(x, y, z);
        // The triples (a, b, c) and (a, c, d) split the quad along its diagonal from a to c.
        Face Side(XYZ a, XYZ b, XYZ c, XYZ d) => new PlanarFace(a, b, c, a, c, d) { MaterialElementId = material };
        // Each quad's corners run counterclockwise seen from outside, so right-hand normals point
        // out: the bottom goes (x0, y0) to (x0, y1) to (x1, y1), which gives -Z.
        return new Solid(
            Side(P(x0, y0, 0), P(x0, y1, 0), P(x1, y1, 0), P(x1, y0, 0)), Side(P(x0, y0, height), P(x1, y0, height), P(x1, y1, height), P(x0, y1, height)),
            Side(P(x0, y0, 0), P(x1, y0, 0), P(x1, y0, height), P(x0, y0, height)), Side(P(x0, y1, 0), P(x0, y1, height), P(x1, y1, height), P(x1, y1, 0)),
            Side(P(x0, y0, 0), P(x0, y0, height), P(x0, y1, height), P(x0, y1, 0)), Side(P(x1, y0, 0), P(x1, y1, 0), P(x1, y1, height), P(x1, y0, height)));
    }

    static int Main(string[] args)
    {
        // The first argument, else "export" under the current directory, made absolute.
        string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "export");

        // Revit's part: a project with two walls, a door, a room with its tag, a 3D view, a sheet and a link.
        var app = new Application();
        app.Assets.Add(new Asset("Brick Red", new AssetPropertyString("category", "Masonry"), new AssetPropertyEnum("masonry_finish", 1)));
        var doc = new Document(app, "House");
        var phase = doc.Add(new Phase { Name = "New Construction" });
        var view = doc.Add(new View { Name = "{3D}", Origin = new XYZ(30, -30, 20), ViewDirection = new XYZ(1, -1, 1) });
        doc.ActiveView = view;
        doc.Add(new ViewSheet { SheetNumber = "A101", Name = "Ground Floor" });
        var appearance = doc.Add(new AppearanceAssetElement(new Asset("Brick Red")));
        var brick = doc.Add(new Material { Name = "Brick", Color = new Color(160, 60, 40), AppearanceAssetId = appearance.Id });
        var wallType = doc.Add(new ElementType { Name = "Basic Wall" });
        var walls = new Category { Name = "Walls" };
        var selection = new ElementSet();
        // The two walls overlap in the corner block from (0, 0) to (1, 1).
        foreach (var (name, solid) in new[] { ("South Wall", Box(0, 0, 20, 1, 10, brick.Id)), ("West Wall", Box(0, 0, 1, 15, 10, brick.Id)) })
        {
            var wall = doc.Add(new Element { Name = name, Category = walls, TypeId = wallType.Id, CreatedPhaseId = phase.Id, Geometry = new GeometryElement(solid) });
            wall.Parameters.Add(new Parameter(new Definition("Length", SpecTypeId.Length), 20.0));
            wall.Parameters.Add(new Parameter(new Definition("Area", SpecTypeId.Area), 200.0));
            wall.Parameters.Add(new Parameter(new Definition("Comments", SpecTypeId.String.Text), "load bearing"));
            // The selection that PropDBExtractor receives ends with four elements: both walls, the
            // door and the link instance.
            selection.Insert(wall);
        }
        var handle = doc.Add(new Element { Name = "Handle", Geometry = new GeometryElement(Box(5, -0.2, 5.2, 0, 3.5, ElementId.InvalidElementId)) });
        var door = doc.Add(new FamilyInstance { Name = "Door", Symbol = doc.Add(new FamilySymbol { Name = "Single Flush" }), Category = new Category { Name = "Doors" } });
        // The door's box is placed through a GeometryInstance whose transform sets only the origin
        // (4, 0, 0).
        door.Geometry = new GeometryElement(new GeometryInstance(new GeometryElement(Box(0, 0, 3, 0.2, 7, ElementId.InvalidElementId)), new Transform { Origin = new XYZ(4, 0, 0) }));
        door.SubComponentIds.Add(handle.Id);
        selection.Insert(door);
        // The room starts at x 1 and y 1, which are the inner faces of the West and South walls.
        var room = doc.Add(new Room { Name = "Living", Location = new LocationPoint(new XYZ(10, 7, 0)), Geometry = new GeometryElement(Box(1, 1, 20, 15, 9, ElementId.InvalidElementId)) });
        doc.Add(new RoomTag { Name = "Living Tag", Room = room });
        // Nothing in this code adds the Site document's terrain to doc.
        var linked = new Document(app, "Site");
        linked.Add(new Element { Name = "Terrain", Geometry = new GeometryElement(Box(-50, -50, 50, 50, 0.1, ElementId.InvalidElementId)) });
        selection.Insert(doc.Add(new RevitLinkInstance { Name = "Site link", TypeId = doc.Add(new ElementType { Name = "Site.rvt" }).Id }));
        var options = new Options { View = view };

        // The add-in's part.
        using (var extractor = new Extractor(doc, options, folder, "House", 1, 0.01, 2000, 0.1))
        {
            string archive = extractor.Extract();
            Console.WriteLine("Files written to " + folder + ":");
            // Every top-level file in the folder is listed, including any left there by an earlier
            // run.
            foreach (string file in Directory.GetFiles(folder))
                Console.WriteLine("  " + Path.GetFileName(file) + " (" + new FileInfo(file).Length + " bytes)");
            Console.WriteLine("Archive: " + archive);
            // File.ReadAllText throws if metadata.json is missing.
            Console.WriteLine(File.ReadAllText(Path.Combine(folder, "metadata.json")));

            // Destroy below frees this block and its record list, so all reading of Records must
            // come before that call.
            RendArc.Database* elementDB = RendArc.Database.Create();
            using (var database = new DatabaseExtractor(doc, options, elementDB))
            {
                database.ExtractAll();
                database.ExtractRooms();
                database.ExtractRoomTags();
            }
            Console.WriteLine("Element database:");
            foreach (RendArc.Database.Record record in elementDB->Records)
            {
                // Concatenation prints a null name or category as an empty string.
                Console.WriteLine("  " + record.m_Id + " " + record.m_Name + " [" + record.m_Category + "]");
                foreach (RendArc.Parameter parameter in record.m_Parameters)
                    Console.WriteLine("      " + parameter.m_Name + " = " + parameter.m_Value + " (" + parameter.m_Type + ")");
            }
            RendArc.Database.Destroy(elementDB);

            BIMDatabase* web = BIMDatabase.Create();
            using (var propDB = new PropDBExtractor(doc, selection, 1, options, true, extractor.GetExtentsMap()))
                propDB.Extract(web);
            Console.WriteLine("Web property database, phases: " + string.Join(", ", web->Phases));
            foreach (IntPtr pointer in web->Elements)
            {
                // The type is spelled out because the alias at the top makes plain Element mean
                // the Revit type.
                var element = (ElviLix.Web.Element*)pointer;
                Console.Write("  " + element->m_Id + " " + element->Name + " [" + element->Category + "]");
                // At most three decimals are shown: 1.23456 prints as 1.235.
                if (element->m_HasExtent != 0)
                    Console.Write(string.Format(" centre ({0:0.###}, {1:0.###}, {2:0.###}) m", element->m_X, element->m_Y, element->m_Z));
                Console.WriteLine();
                for (int i = 0; i < element->PropStore->Count; i++)
                {
                    Property property = element->PropStore->Vals[i].m_Property;
                    // Shows Text if it is not null, else m_Number if it is non-zero, else
                    // m_Integer; a property with no text, m_Number 0 and m_Integer 3 prints 3.
                    Console.WriteLine("      " + property.Name + " = " + (property.Text ?? (property.m_Number != 0 ? property.m_Number.ToString() : property.m_Integer.ToString())) + " " + property.m_Unit);
                }
            }
        }
        return 0;
    }
}
