using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ElviLix.Web;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
using Element = Autodesk.Revit.DB.Element;

namespace OfflineInterOp.Web
{
    /// <summary>
    /// This class is responsible for extracting Forge database exports
    /// from a Revit Document.
    /// </summary>
    public partial class PropDBExtractor : IDisposable
    {
        /// <summary>
        /// Refers to the revit document beeing exported to forge.
        /// </summary>
        private Document m_Document;
        /// <summary>
        /// Settings for source data extraction from Revit workseession.
        /// </summary>
        private Options m_Options;
        /// <summary>
        /// Refers to the episodeId for the extraction.
        /// Usually this is a Revit Commit Id that stores the file state for a certain date.
        /// </summary>
        private ValueType m_EpisodeId;
        /// <summary>
        /// Contains the elements selected by the user in Revit.
        /// </summary>
        private ElementSet m_SelectedElements;
        /// <summary>
        /// A convenience class that can convert from Revit to SI units.
        /// </summary>
        private RevitToSIUnitConverter m_Converter;
        /// <summary>
        /// This flag is used to re-enable the export of roomtags.
        /// </summary>
        private bool m_ExportRoomTags;
        /// <summary>
        /// We want to keep track of the extents and store them in the 3DOM.
        /// </summary>
        private ExtentsMap m_ExtentsMap;
        /// <summary>
        /// List of linked documents that we have already extracted. A document can be linked twice.
        /// </summary>
        private List<int> m_LinkedDocumentExtracted;
        private Dictionary<int, int> m_PhaseIndex;
        /// <summary>
        /// The rooms whose tag has been exported, so a second tag of a room is rejected.
        /// </summary>
        private List<int> m_TaggedRooms = new List<int>();
        /// <summary>
        /// The database the extraction is written to.
        /// </summary>
        private unsafe BIMDatabase* m_Database;

        /// <summary>
        /// This is a shallow copy. The extracted-link list, phase index, extents map and converter
        /// are shared by reference, so a link marked as extracted by one instance is skipped by the
        /// other. m_Database is not copied and stays unset until Extract is called on the copy.
        /// </summary>
        unsafe public PropDBExtractor(PropDBExtractor rhs)
        {
            m_Converter = rhs.m_Converter;
            m_Document = rhs.m_Document;
            m_Options = rhs.m_Options;
            m_EpisodeId = rhs.m_EpisodeId;
            m_SelectedElements = rhs.m_SelectedElements;
            m_ExportRoomTags = rhs.m_ExportRoomTags;
            m_ExtentsMap = rhs.m_ExtentsMap;
            m_LinkedDocumentExtracted = rhs.m_LinkedDocumentExtracted;
            m_PhaseIndex = rhs.m_PhaseIndex;
        }

        /// <summary>
        /// A convenience struct that is used to initialize a BIM Database with elements from a Revit workseession.
        /// </summary>
        /// <param name="document">Document is a Revit fil.</param>
        /// <param name="episodeId">The episodeId shows the timestamp when the database was initialized. - Needed for nested db.</param>
        /// <param name="options">These are extraction settings from a Revit workseession</param>
        unsafe public PropDBExtractor(Document document, ElementSet elementSet, ValueType episodeId, Options options,
            [MarshalAs(UnmanagedType.U1)] bool exportRoomTags, ExtentsMap extentsMap)
        {
            m_Converter = new RevitToSIUnitConverter();

            m_Document = document;
            m_Options = options;
            m_EpisodeId = episodeId;
            m_SelectedElements = elementSet;
            m_ExportRoomTags = exportRoomTags;
            m_ExtentsMap = extentsMap;
            m_LinkedDocumentExtracted = new List<int>();
            m_PhaseIndex = new Dictionary<int, int>();
        }

        private void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// This methods performs a data extraction from the Revit workseesion.
        /// The extract for a document may contain other extraction calls that are
        /// needed for elements like Groups or references that are contained in other Documents.
        /// </summary>
        unsafe public void Extract(BIMDatabase* database)
        {
            // The pointer is kept for the whole extraction. Initialize runs before any phase, room
            // or element is written.
            m_Database = database;
            database->Initialize();

            // Phases of the main document and of every open document are read before any element
            // is exported.
            ExtractPhases(m_Document);

            foreach (Document doc in m_Document.Application.Documents)
            {
                ExtractPhases(doc);
            }

            // Rooms and room tags are only exported when exportRoomTags was true. Selected
            // elements and types are exported in every case.
            if (m_ExportRoomTags)
            {
                ExtractRooms();
                ExtractRoomTags();
            }
            ExtractSelectedElements();
            ExtractTypes();

            // We want to make sure, that no Revit types are going to be disposed.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the parent Property of a certain data-extracted element. Returns null if not found.
        /// </summary>
        /// <param name="element">The element whose parent is looked up.</param>
        unsafe private ElviLix.Web.Property* FindParent(ElviLix.Web.Element* element)
        {
            // Get the index of ParentType in the element PropStore.
            var propIdx = element->FindProperty(0);
            // FindProperty returns -1 when the element has no property with id 0, and then null is
            // returned. Worked example: index 2 gives 2 * 96 + 8 = 200 bytes past Vals, so each
            // stored value spans 96 bytes and the Property starts 8 bytes into it. The uint cast
            // is only reached with a non-negative index.
            if (propIdx != -1)
            {
                // Make sure the parent element has been exported before.
                return (ElviLix.Web.Property*)((byte*)element->PropStore->Vals + (long)((uint)propIdx * 96ul) + 8L);
            }
            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Writes each phase of the document once, keeping its index by phase id.
        /// </summary>
        unsafe private void ExtractPhases(Document document)
        {
            foreach (Phase phase in document.Phases)
            {
                if (!m_PhaseIndex.ContainsKey(phase.Id.IntegerValue))
                {
                    m_PhaseIndex.Add(phase.Id.IntegerValue, m_Database->AddPhase(phase.Name));
                }
            }
        }

        /// <summary>
        /// Writes the element with its category, name and parameters, numbers in SI units; its
        /// type's id is property 0, the ParentType that FindParent reads. A link instance hands on
        /// to ExtractLink.
        /// </summary>
        unsafe private void ExportElement(Element element)
        {
            if (element is RevitLinkInstance revitLink)
            {
                ExtractLink(revitLink);
                return;
            }

            ElviLix.Web.Element* exported = m_Database->AddElement(element.Id.IntegerValue, element.Category?.Name, element.Name);
            if (element.GetTypeId() != ElementId.InvalidElementId)
            {
                exported->AddProperty(0, "ParentType", SIUnit.unitless)->m_Integer = element.GetTypeId().IntegerValue;
            }

            int propertyId = 1;
            foreach (Parameter parameter in element.Parameters)
            {
                SIUnit unit = m_Converter.GetSIUnitFromRevitForgeTypeId(parameter.Definition.GetDataType());
                Property* property = exported->AddProperty(propertyId++, parameter.Definition.Name, unit);
                if (parameter.StorageType == StorageType.Double)
                    property->m_Number = m_Converter.GetSIValueFromParam(unit, parameter.AsDouble());
                else if (parameter.StorageType == StorageType.Integer)
                    property->m_Integer = parameter.AsInteger();
                else if (parameter.StorageType == StorageType.ElementId)
                    property->m_Integer = parameter.AsElementId().IntegerValue;
                else if (parameter.StorageType == StorageType.String)
                    property->SetText(parameter.AsString());
            }

            if (m_PhaseIndex.TryGetValue(element.CreatedPhaseId.IntegerValue, out int phase))
            {
                exported->m_Phase = phase;
            }

            Extent extent = m_ExtentsMap.GetCSharpExtent(element.Id.IntegerValue);
            if (extent != null)
            {
                exported->m_HasExtent = 1;
                exported->m_X = extent.X();
                exported->m_Y = extent.Y();
                exported->m_Z = extent.Z();
            }
        }

        /// <summary>
        /// Writes, once each, the types of the exported elements, found through their ParentType.
        /// </summary>
        unsafe private void ExtractTypes()
        {
            foreach (IntPtr exported in m_Database->Elements.ToArray())
            {
                ElviLix.Web.Property* parent = FindParent((ElviLix.Web.Element*)exported);
                if (parent == null || m_Database->FindElement(parent->m_Integer) != null)
                    continue;
                if (m_Document.GetElement(new ElementId(parent->m_Integer)) is ElementType revitType)
                {
                    m_Database->AddElement(revitType.Id.IntegerValue, revitType.Category?.Name, ExtractTypeName(revitType));
                }
            }
        }

        /// <summary>
        /// True for a room tag whose room already has an exported tag; otherwise the room is
        /// marked as tagged.
        /// </summary>
        private bool RejectDuplicateRoomTags(SpatialElementTag tag)
        {
            if (!(tag is RoomTag roomTag) || roomTag.Room == null)
                return false;
            IntMatchPredicate predicate = new IntMatchPredicate();
            if (m_TaggedRooms.Exists(predicate.GetPredicate(roomTag.Room.Id.IntegerValue)))
                return true;
            m_TaggedRooms.Add(roomTag.Room.Id.IntegerValue);
            return false;
        }

        /// <summary>
        /// Extracts roomtags of a certain project.
        /// </summary>
        private void ExtractRoomTags()
        {
            FilteredElementCollector collector = new FilteredElementCollector(m_Document);
            foreach (SpatialElementTag t in collector.OfClass(typeof(SpatialElementTag)))
            {
                // Only RoomTags whose room exists and has a location are considered; other
                // SpatialElementTag kinds fall through.
                if (t is RoomTag tag && tag.Room != null && tag.Room.Location != null)
                {
                    // The duplicate check runs before export, so a rejected tag is never written.
                    if (RejectDuplicateRoomTags(t))
                        continue;
                    ExportElement(t);
                }
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Extracts all rooms of a certain project.
        /// </summary>
        private void ExtractRooms()
        {
            FilteredElementCollector collector = new FilteredElementCollector(m_Document);
            foreach (var element in collector.OfClass(typeof(SpatialElement)))
            {
                // The collector also yields other spatial elements, but only Room instances with a
                // location are exported.
                if (element is Room room && room.Location != null)
                {
                    ExportElement(room);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Export all elements that were selected in Revit before the export process.
        /// We need to handle the case that an element was directly selected, but also its children and parent.
        /// </summary>
        private void ExtractSelectedElements()
        {
            foreach (Element element in m_SelectedElements)
            {
                ExportElement(element);
            }
        }

        /// <summary>
        /// Method that exports revit-linked documents with the same filter settings as the main document.
        /// </summary>
        private void ExtractLink(RevitLinkInstance revitLink)
        {
            // Links can be overlapping, so don't export them twice
            IntMatchPredicate predicate = new IntMatchPredicate();
            // The guard is keyed on the link instance id. A second instance of the same linked
            // file has a different id and is processed again.
            if (!m_LinkedDocumentExtracted.Exists(predicate.GetPredicate(revitLink.Id.IntegerValue)))
            {
                m_LinkedDocumentExtracted.Add(revitLink.Id.IntegerValue);

                foreach (Autodesk.Revit.DB.Document doc in m_Document.Application.Documents)
                {
                    // Open documents with no active view are treated as links, and the rest are
                    // skipped.
                    if (doc.ActiveView != null) continue; // this is not a link

                    string pathname = doc.PathName;
                    int pos = pathname.LastIndexOf("\\") + 1;
                    string filename = pathname.Substring(pos);
                    // This does not allow linking the same file twice with different locations or settings.
                    string linkCorrectedTitle = m_Document.GetElement(revitLink.GetTypeId()).Name; //The title of the linked document
                    //Test the name of the tital of the opened documents if they are linked with the main document
                    if (linkCorrectedTitle == doc.Title + ".rvt")
                    {
                        //Cache the main document
                        Document mainDocCached = m_Document;
                        // A document matches only when the link type name equals its title plus
                        // ".rvt". m_Document is switched so ExportElement works against the linked
                        // document, and it is restored once the linked elements are exported.
                        m_Document = doc;//Switch Document with the linked one

                        
                        foreach (Element element in new FilteredElementCollector(doc).WhereElementIsNotElementType().WhereElementIsViewIndependent().ToElements())
                        {
                            // Only elements that return geometry for m_Options are exported.
                            if (element.get_Geometry(m_Options) != null)
                            {
                                ExportElement(element);
                            }
                        }

                        m_Document = mainDocCached;//Refer to the main doc
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to find the name of a ElementType for Revit 2015 and 2016.
        /// </summary>
        private string ExtractTypeName(ElementType revitType)
        {
            // When the parameter exists and has a value, its string replaces revitType.Name;
            // otherwise Name is kept.
            Parameter parameter = revitType.get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_NAME);
            string typeName = revitType.Name;
            // Apparently family types can have ALL_MODEL_TYPE_NAME but the name is empty.
            if (parameter != null && parameter.HasValue)
            {
                typeName = parameter.AsString();
            }

            return typeName;
        }

        /// <summary>
        /// disposing is true only when called from Dispose(). With false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
    }
}
