// Stand-in for the host CAD program's API (a plain in-memory model, not the program): a
// Document holds the elements that a caller adds, and a FilteredElementCollector filters them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public bool Equals(ElementId other) => !(other is null) && other.IntegerValue == IntegerValue;

        public override bool Equals(object obj) => Equals(obj as ElementId);

        public override int GetHashCode() => IntegerValue;

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Element
    {
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = "";
        public Category Category { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        /// <summary>The view that owns a view-specific element; invalid for a model element.</summary>
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ParameterSet Parameters { get; } = new ParameterSet();
        /// <summary>What get_Geometry hands back.</summary>
        public GeometryElement Geometry { get; set; }
        public BoundingBoxXYZ BoundingBox { get; set; }

        /// <summary>
        /// The options are ignored: this stub hands back whatever Geometry was set, while the host
        /// program builds the geometry for the view and detail level the options name.
        /// </summary>
        public GeometryElement get_Geometry(Options options) => Geometry;

        /// <summary>
        /// The view is ignored here, while the host program gives the box as seen in that view, or
        /// the model box when the view is null.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            Parameters.FirstOrDefault(p => p.Definition.BuiltInParameter == parameterId);

        public ElementId GetTypeId() => TypeId;

        public bool IsHidden(View view) => view.HiddenElementIds.Contains(Id);
    }

    public class ElementType : Element { }

    public class Phase : Element { }

    public class Level : Element
    {
        public double Elevation { get; set; }
    }

    public class Category
    {
        public string Name { get; set; }
        public Material Material { get; set; }
    }

    public class ImportInstance : Element { }

    public class RevitLinkInstance : Element { }

    public class FamilySymbol : ElementType { }

    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }
        public List<ElementId> SubComponentIds { get; } = new List<ElementId>();

        public ICollection<ElementId> GetSubComponentIds() => SubComponentIds;
    }

    public class Options
    {
        public View View { get; set; }
    }

    public class View : Element
    {
        public int Scale { get; set; } = 100;
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ ViewDirection { get; set; } = new XYZ(0, 0, 1);
        public HashSet<ElementId> HiddenElementIds { get; } = new HashSet<ElementId>();

        public void HideElements(ICollection<ElementId> ids) => HiddenElementIds.UnionWith(ids);
    }

    public class ViewSheet : View
    {
        public string SheetNumber { get; set; }
    }

    public class Document
    {
        readonly List<Element> m_Elements = new List<Element>();

        /// <summary>
        /// The host program has no public Document constructor; here a document adds itself to the
        /// application's set and takes the title plus .rvt as its path.
        /// </summary>
        public Document(Application application, string title)
        {
            Application = application;
            Title = title;
            PathName = title + ".rvt";
            application.Documents.Insert(this);
        }

        public Application Application { get; }
        public string Title { get; }
        public string PathName { get; set; }
        public View ActiveView { get; set; }
        public PhaseArray Phases { get; } = new PhaseArray();

        internal IEnumerable<Element> Elements => m_Elements;

        /// <summary>Adds the element to the document under the next id and gives it back.</summary>
        public T Add<T>(T element) where T : Element
        {
            // Each id is the element's position plus one, so the first is 1, while the host
            // program gives ids itself when an element is created.
            element.Id = new ElementId(m_Elements.Count + 1);
            element.Document = this;
            m_Elements.Add(element);
            if (element is Phase phase)
                Phases.Insert(phase);
            return element;
        }

        public Element GetElement(ElementId id) => m_Elements.FirstOrDefault(e => e.Id == id);

        /// <summary>Writes a blank PNG placeholder at the asked path for the views asked.</summary>
        public void ExportImage(ImageExportOptions options)
        {
            // Whatever file type, resolution or views are asked, one blank 1×1 PNG is written,
            // while the host program renders the views.
            string path = Path.HasExtension(options.FilePath) ? options.FilePath : options.FilePath + ".png";
            using (var image = new Bitmap(1, 1))
                image.Save(path, ImageFormat.Png);
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        IEnumerable<Element> m_Elements;

        public FilteredElementCollector(Document document) { m_Elements = document.Elements; }

        /// <summary>
        /// The elements seen in the view: those the view owns, and the model elements that have
        /// geometry.
        /// </summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            // Elements hidden with HideElements still pass here, unlike the host program's view
            // collector, which leaves them out.
            m_Elements = document.Elements.Where(e => e.OwnerViewId == viewId || (e.OwnerViewId == ElementId.InvalidElementId && e.Geometry != null));
        }

        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));

        public FilteredElementCollector WhereElementIsViewIndependent() => Where(e => e.OwnerViewId == ElementId.InvalidElementId);

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);

        public IList<Element> ToElements() => m_Elements.ToList();

        public IEnumerator<Element> GetEnumerator() => m_Elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() { }

        FilteredElementCollector Where(Func<Element, bool> filter)
        {
            m_Elements = m_Elements.Where(filter).ToList();
            return this;
        }
    }

    public class ElementSet : IEnumerable
    {
        readonly List<Element> m_Elements = new List<Element>();

        public void Insert(Element element) => m_Elements.Add(element);

        public IEnumerator GetEnumerator() => m_Elements.GetEnumerator();
    }

    public class PhaseArray : IEnumerable
    {
        readonly List<Phase> m_Phases = new List<Phase>();

        public int Size => m_Phases.Count;

        public void Insert(Phase phase) => m_Phases.Add(phase);

        public IEnumerator GetEnumerator() => m_Phases.GetEnumerator();
    }

    public class DocumentSet : IEnumerable
    {
        readonly List<Document> m_Documents = new List<Document>();

        public void Insert(Document document) => m_Documents.Add(document);

        public IEnumerator GetEnumerator() => m_Documents.GetEnumerator();
    }

    public enum ImageResolution { DPI_72, DPI_150, DPI_300, DPI_600 }

    public enum ImageFileType { BMP, JPEGLossless, PNG, TIFF }

    public enum ExportRange { VisibleRegionOfCurrentView, CurrentView, SetOfViews }

    public class ImageExportOptions
    {
        public string FilePath { get; set; }
        public ImageResolution ImageResolution { get; set; }
        public ImageFileType HLRandWFViewsFileType { get; set; }
        public ExportRange ExportRange { get; set; }
        public IList<ElementId> Views { get; private set; } = new List<ElementId>();

        public void SetViewsAndSheets(IList<ElementId> views) => Views = views;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Visual;

    public class Application
    {
        public DocumentSet Documents { get; } = new DocumentSet();
        /// <summary>The appearance assets of the library.</summary>
        public List<Asset> Assets { get; } = new List<Asset>();

        /// <summary>
        /// The asset type is ignored, so every asset in Assets comes back.
        /// </summary>
        public IList<Asset> get_Assets(AssetType assetType) => Assets;
    }
}
