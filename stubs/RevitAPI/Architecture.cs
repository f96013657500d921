// Stand-in for the host CAD program's rooms and tags, and the namespaces that the project's
// files only name in a using (one type each).
namespace Autodesk.Revit.DB
{
    public class Location { }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; }
    }

    public class SpatialElement : Element
    {
        public Location Location { get; set; }
    }

    public class SpatialElementTag : Element { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement { }

    public class RoomTag : SpatialElementTag
    {
        public Room Room { get; set; }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Schema { }
}

namespace Autodesk.Revit.UI
{
    public class UIApplication { }
}

namespace Autodesk.Revit.Exceptions
{
    public class InvalidObjectException : System.Exception { }
}
