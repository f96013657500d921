/*
 * Turns Revit elements into an engine scene made of one triangle mesh, a material list and a
 * hierarchy of transform frames. The constructor creates all three, adds a default and a two-sided
 * backing material, and sets a root identity frame as the current frame. ExtractAll, ExtractRooms
 * and ExtractElement pass elements to ExtractElementInternal, which walks their geometry. Solids
 * go face by face through GetMaterial and ExtractFace into ExtractMesh, and each geometry instance
 * pushes its transform as the current frame until its own geometry is done. ExtractMesh moves
 * every vertex through the current frame, converts it to metres, records it in the extents map and
 * appends the triangle. Revit materials are turned into engine materials once and cached by id.
 * Dispose releases the native handles.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using Autodesk.Revit;

using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using System.Runtime.InteropServices;

namespace OfflineInterOp
{
    // A mechanism to collect outlines with meshes.
    public unsafe partial class ModelExtractor : IDisposable
    {
        #region Protected
        /// <summary>
        /// Destroyed and then freed as an 8-byte block in ReleaseResources, but only when non-null.
        /// </summary>
        RendArc.Registry* m_Registry;                           // Registrar of the I/O modules.

        // This flag is set to true when the extraction resulted in all outlines
        // being embedded with the meshes.
        bool m_EmbedOutlines;

        /// <summary>
        /// Told each element's id before that element's geometry is walked, then given every output
        /// vertex in metres, so points build up against the selected element.
        /// </summary>
        ExtentsMap m_ExtentsMap;
        /// <summary>
        /// Fixed for the lifetime of the extractor; ExtractAll always collects from this document
        /// and its view.
        /// </summary>
        Document m_MainDocument;
        /// <summary>
        /// Starts as the main document and is replaced by ExtractElement with the document of the
        /// element being extracted; it is not restored afterwards. Level, material and
        /// sub-component lookups all resolve through it.
        /// </summary>
        Document m_Document;
        /// <summary>
        /// Passed to get_Geometry for every element; its View also scopes and filters ExtractAll.
        /// </summary>
        Options m_Options;
        /// <summary>
        /// When true, ExtractMesh adds each triangle a second time with the opposite winding.
        /// ExtractRooms forces it on for each room and then puts back the earlier value.
        /// </summary>
        bool m_FacesAreTwoSided;

        // The grid size in recipient space.
        float m_GridSizeX;
        float m_GridSizeY;
        float m_GridSizeZ;
        /// <summary>
        /// Upper bound that ExtractFace coarsens each face's tessellation towards.
        /// </summary>
        int m_PerFaceVertexLimit;
        /// <summary>
        /// Compared with the raw diagonal of a Revit face mesh, so it is in Revit's internal units
        /// (feet).
        /// </summary>
        double m_HighPolyFaceDisposeThreshold;
        /// <summary>
        /// Same units as the dispose threshold. A face whose mesh diagonal is under this is never
        /// output, whatever its vertex count.
        /// </summary>
        double m_SizeTolerance;

        // The material library.
        RendArc.MaterialDB* m_MaterialDB;

        // Append the counting number to the label to make it a unique name.
        // This is also used as the element ID number to make them map onto the
        // reference count.
        uint m_UniqueID;

        bool m_IsLayoutModel;

        // Revit's current element being extracted.
        Element m_CurrentElement;

        /// <summary>
        /// FindInstance searches these entries in order by geometry instance id. Each non-null
        /// entry is disposed on release.
        /// </summary>
        List<Entry> m_InstanceTable;
        /// <summary>
        /// Keyed by the Revit material id cast to int; LogMaterialByMaterial fills it and
        /// FindMaterialByElementID reads it with the same cast.
        /// </summary>
        Dictionary<int, MaterialEntry> m_MaterialTable;
        /// <summary>
        /// Keyed by a packed RGBA value; LogTransparentMaterial is the only code here that adds to
        /// it.
        /// </summary>
        Dictionary<UInt32, MaterialEntry> m_ColourMaterialTable;

        // The active mesh list.
        NativeVisualListHandle* m_VisualListRef;
        /// <summary>
        /// Created and bound to m_VisualListRef by the constructor.
        /// </summary>
        IGF.VisualList* m_VisualList;
        /// <summary>
        /// The single mesh that receives every triangle. ExtractFaces, ExtractMesh and the DWG
        /// backing all do nothing while it is null.
        /// </summary>
        IGF.VLMesh* m_CurrentMesh;

        // The active outline list.
        NativeVisualListHandle* m_VisualListRefOutline;
        /// <summary>
        /// The constructor does not create these; ReleaseResources unbinds and frees them alongside
        /// the mesh list.
        /// </summary>
        IGF.VisualList* m_VisualListOutline;
        IGF.VLMesh* m_CurrentMeshOutline;

        /// <summary>
        /// Holds every frame ever added. Frames are not removed when an instance finishes; only
        /// m_CurrentFrame moves back.
        /// </summary>
        NativeHierarchyHandle* m_HierarchyRef;
        IHF.Hierarchy* m_Hierarchy;

        /// <summary>
        /// Current frame, its reflection state and its scale. ExtractGeometry saves these before a
        /// geometry instance and restores them with PopFrame.
        /// </summary>
        IHF.Frame* m_CurrentFrame;
        bool m_CurrentFrameIsMirrored;
        double m_CurrentFrameScaleFactor;

        /// <summary>
        /// Owns every engine material created here, including those that the material tables point
        /// to.
        /// </summary>
        NativeMaterialListHandle* m_MaterialListRef;
        IMF.MaterialList* m_MaterialList;
        /// <summary>
        /// Used by ExtractMesh whenever no material was found. GetMaterial also treats it as "not
        /// found yet" and keeps trying its fallbacks.
        /// </summary>
        IMF.Material* m_DefaultMaterial;
        /// <summary>
        /// Two-sided; only the DWG backing planes use it.
        /// </summary>
        IMF.Material* m_BackingMaterial;
        IMF.Material* m_OutlineMaterial;

        /// <summary>
        /// Disposed in Dispose's finally block, so it is released even if ReleaseResources throws.
        /// </summary>
        readonly MaterialMapper m_MaterialMapper;

        // The Log file container for external file paths.
        LinkedDocumentRegistry* m_TexturesUsed;
        /// <summary>
        /// Like m_TexturesUsed: a 16-byte native block whose first 8 bytes hold a buffer, which is
        /// freed first when non-zero.
        /// </summary>
        LinkedDocumentRegistry* m_LinkedDocumentsExtracted;
        NativeTextEntrySet* m_TextEntries;

        // A handle to the log file.
        LOG.Log* m_Log;
        UInt32 m_LogIndent;

        List<Document> m_FamilyDocs;

        bool m_FlatShaded;
        bool m_ExportLinkedFiles;
        double m_GroundPlaneLevel;
        UTIL.UniqueID* m_ExportLinkHash;

        // This flag controls if we clutter the IGES output with IDs.
        bool m_OutputElementIndices;

        // This is a vector of batches of visuals.
        ElementTable* m_ElementTable;

        // If true, the extractor will include spatial element information.
        bool m_ExtractSpatialElements;

        // The common black colour.
        Color m_BlackColour;

        // For extracting TextNote Characters.
        NativeTextCharacterSet* m_TextNoteCharacters;

        IGF.FontOperator* m_FontMaker;
        #endregion

        /// <summary>
        /// Makes the tables, the material mapper and, through the engine, the mesh the extraction
        /// fills, its default and backing materials and a root frame at scale 1.
        /// </summary>
        /// <param name="sizeTolerance">Faces whose extent is under this, in feet, are dropped.</param>
        /// <param name="perFaceVertexLimit">A face is coarsened until its mesh has no more vertices.</param>
        /// <param name="highPolyFaceDisposeThreshold">A face still over the limit at the coarsest
        /// level is dropped when its extent is under this, in feet.</param>
        public ModelExtractor(Document mainDocument, Options options, ExtentsMap extentsMap,
            double sizeTolerance, int perFaceVertexLimit, double highPolyFaceDisposeThreshold)
        {
            // Both documents start the same, so ExtractRooms called before any ExtractElement
            // collects from the main document.
            m_MainDocument = mainDocument;
            m_Document = mainDocument;
            m_Options = options;
            m_ExtentsMap = extentsMap;
            m_SizeTolerance = sizeTolerance;
            m_PerFaceVertexLimit = perFaceVertexLimit;
            m_HighPolyFaceDisposeThreshold = highPolyFaceDisposeThreshold;

            m_InstanceTable = new List<Entry>();
            m_MaterialTable = new Dictionary<int, MaterialEntry>();
            m_ColourMaterialTable = new Dictionary<UInt32, MaterialEntry>();
            m_FamilyDocs = new List<Document>();
            m_MaterialMapper = new MaterialMapper(mainDocument);
            // Disposed in ReleaseResources.
            m_BlackColour = new Color(0, 0, 0);

            // An 8-byte native handle with its list pointer cleared before VisualList_Set binds it
            // to the new list. The material and hierarchy handles below follow the same steps.
            m_VisualListRef = (NativeVisualListHandle*)Module1.@new(8);
            m_VisualListRef->m_List = null;
            m_VisualList = IGF.VisualList_Create();
            IGF.VisualList_Set(m_VisualListRef, m_VisualList);
            m_CurrentMesh = IGF.VisualList_AddMesh(m_VisualList);

            m_MaterialListRef = (NativeMaterialListHandle*)Module1.@new(8);
            m_MaterialListRef->m_List = null;
            m_MaterialList = IMF.MaterialList_Create();
            IMF.MaterialList_Set(m_MaterialListRef, m_MaterialList);
            // Added first, with no colour or transparency set here; it stands in for any face or
            // mesh without a resolved material.
            m_DefaultMaterial = IMF.MaterialList_Add(m_MaterialList);
            m_BackingMaterial = IMF.MaterialList_Add(m_MaterialList);
            m_BackingMaterial->m_TwoSided = 1;

            m_HierarchyRef = (NativeHierarchyHandle*)Module1.@new(8);
            m_HierarchyRef->m_Hierarchy = null;
            m_Hierarchy = IHF.Hierarchy_Create();
            IHF.Hierarchy_Set(m_HierarchyRef, m_Hierarchy);
            // Three basis rows (X, Y, Z) followed by the origin. This is the same layout
            // ExtractGeometry builds from an instance Transform, here with unit axes and a zero
            // origin.
            double* identity = stackalloc double[12] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 };
            // The root frame has a null parent. A scale factor of 1 means ToMetres applies only
            // the feet-to-metres factor.
            m_CurrentFrame = IHF.Hierarchy_AddFrame(m_Hierarchy, null, identity);
            m_CurrentFrameIsMirrored = false;
            m_CurrentFrameScaleFactor = 1.0;
        }

        /// <summary>
        /// Frees native containers, disposes table entries and then destroys the handles. Each
        /// handle is unbound from its object before it is destroyed and its 8-byte block deleted.
        /// </summary>
        private void ReleaseResources()
        {
            // We need to delete the Registry pointer in
            // order to unload all the modules, release the
            // library file, and save app. administration as needed.
            RendArc.Registry* registry = m_Registry;
            if (registry != null)
            {
                // Destroying the registry comes before deleting its memory block, since the
                // destroy call still uses that block.
                Module1.DestroyRegistry(registry);
                // But we still need to delete the memory block.
                Module1.delete(registry, 8);
            }

            // Delete containers etc.
            LinkedDocumentRegistry* texturesUsed = m_TexturesUsed;
            if (texturesUsed != null)
            {
                // The first 8 bytes of the container hold its buffer pointer. It is freed only
                // when non-zero, then the 16-byte container block is deleted.
                ulong buffer = *(ulong*)texturesUsed;
                if (buffer != 0)
                {
                    Module1.FreeBuffer(buffer);
                }
                Module1.delete(texturesUsed, 16);
            }

            RendArc.MaterialDB* mtdb = m_MaterialDB;
            if (mtdb != null)
            {
                Module1.DestroyMaterialDB(mtdb);
                Module1.delete(mtdb, 16);
            }

            // Entry.Dispose deletes each entry's 36-byte instance id block; null entries are
            // skipped.
            foreach (var item in m_InstanceTable)
            {
                if (item != null)
                    item.Dispose();
            }

            // MaterialEntry.Dispose only drops its pointer. The engine materials themselves go
            // away with the material list handle below.
            foreach (var item in m_MaterialTable)
            {
                var materialEntry = item.Value;
                if (materialEntry != null)
                    materialEntry.Dispose();
            }


            // The field is cleared and the handle unbound before the handle is destroyed, so
            // nothing keeps pointing at the list being torn down.
            m_VisualList = null;
            IGF.VisualList_Set(m_VisualListRef, null);
            var visualListRef = m_VisualListRef;
            if (visualListRef != null)
            {
                Module1.DestroyVisualListHandle(visualListRef);
                Module1.delete(visualListRef, 8);
            }

            m_VisualListOutline = null;
            IGF.VisualList_Set(m_VisualListRefOutline, null);
            var outlineListRef = m_VisualListRefOutline;
            if (outlineListRef != null)
            {
                Module1.DestroyVisualListHandle(outlineListRef);
                Module1.delete(outlineListRef, 8);
            }

            m_Hierarchy = null;
            IHF.Hierarchy_Set(m_HierarchyRef, null);
            var hierarchyRef = m_HierarchyRef;
            if (hierarchyRef != null)
            {
                Module1.DestroyHierarchyHandle(hierarchyRef);
                Module1.delete(hierarchyRef, 8);
            }

            m_MaterialList = null;
            IMF.MaterialList_Set(m_MaterialListRef, null);
            var materialListRef = m_MaterialListRef;
            if (materialListRef != null)
            {
                Module1.DestroyMaterialListHandle(materialListRef);
                Module1.delete(materialListRef, 8);
            }

            var instanceTable = m_InstanceTable as IDisposable;
            if (instanceTable != null)
            {
                instanceTable.Dispose();
            }

            var materialTable = m_MaterialTable as IDisposable;
            if (materialTable != null)
            {
                materialTable.Dispose();
            }

            var colourMaterialTable = m_ColourMaterialTable as IDisposable;
            if (colourMaterialTable != null)
            {
                colourMaterialTable.Dispose();
            }

            // The entries are cleared before the container's buffer and 16-byte block are freed.
            Module1.ClearTextEntries(m_TextEntries);
            NativeTextEntrySet* textEntries = m_TextEntries;
            if (textEntries != null)
            {
                ulong buffer = *(ulong*)textEntries;
                if (buffer != 0)
                {
                    Module1.FreeBuffer(buffer);
                }
                Module1.delete(textEntries, 16);
            }

            LinkedDocumentRegistry* linkedDocuments = m_LinkedDocumentsExtracted;
            if (linkedDocuments != null)
            {
                ulong buffer = *(ulong*)linkedDocuments;
                if (buffer != 0)
                {
                    Module1.FreeBuffer(buffer);
                }
                Module1.delete(linkedDocuments, 16);
            }

            var familyDocs = m_FamilyDocs as IDisposable;
            if (familyDocs != null)
            {
                familyDocs.Dispose();
            }

            Module1.delete(m_ExportLinkHash, 16);

            if (m_BlackColour != null)
            {
                m_BlackColour.Dispose();
            }

            NativeTextCharacterSet* textNoteCharacters = m_TextNoteCharacters;
            if (textNoteCharacters != null)
            {
                ulong buffer = *(ulong*)textNoteCharacters;
                if (buffer != 0)
                {
                    Module1.FreeBuffer(buffer);
                }
                Module1.delete(textNoteCharacters, 16);
            }

            // Keeps this object reachable until every native release call above has returned.
            GC.KeepAlive(this);
        }

        /// <summary>Extract a single element</summary>
        /// <param name="elem"> Element to extract</param>
        public void ExtractElement(Element elem)
        {
            // Switching the document first makes GetElement lookups for this element, such as
            // levels, materials and sub-components, resolve in the document that owns it.
            m_Document = elem.Document;
            ExtractElementInternal(elem);
        }

        /// <summary>Extract all elements that are visible in the view</summary>
        /// <param name="allowLinkedFiles"> Allow linked files during extraction</param>
        public void ExtractAll([param: MarshalAs(UnmanagedType.U1)] bool allowLinkedFiles)
        {
            // Collects only elements in the options' view, and skips element types through
            // WhereElementIsNotElementType.
            using (var ec = new FilteredElementCollector(m_MainDocument, m_Options.View.Id))
            {
                foreach (var element in ec.WhereElementIsNotElementType().ToElements())
                {
                    if (element.IsHidden(m_Options.View))
                    {
                        continue;
                    }

                    // With linked files disallowed, only elements whose exact type is
                    // RevitLinkInstance are skipped; all other visible elements are still
                    // extracted.
                    if (!allowLinkedFiles)
                    {
                        if (element.GetType() != typeof(RevitLinkInstance))
                        {
                            ExtractElement(element);
                        }
                    }
                    else
                    {
                        ExtractElement(element);
                    }
                }
            }
        }

        public void ExtractRooms()
        {
            // Uses m_Document, so the rooms come from whichever document the last ExtractElement
            // switched to.
            using (var collector = new FilteredElementCollector(m_Document))
            {
                var fec = collector.OfClass(typeof(SpatialElement));

                // We are only interested in rooms.
                m_ExtractSpatialElements = true;

                foreach (SpatialElement room in fec)
                {
                    // Exact-type check: other SpatialElement kinds such as areas or spaces are
                    // collected but not extracted.
                    if (room.GetType() == typeof(Room))
                    {
                        // Saved and restored around each room, so the room's triangles are added
                        // in both windings without changing the setting for later elements.
                        var faces = m_FacesAreTwoSided;
                        m_FacesAreTwoSided = true;

                        ExtractElement(room);

                        m_FacesAreTwoSided = faces;
                    }
                }
                m_ExtractSpatialElements = false;
            }
        }

        void ExtractDWGBacking(Element elem)
        {
            // A flat backing plane is drawn only when a mesh is active and the import's category
            // name ends in ".dwg", in any case.
            if (elem.GetType() == typeof(ImportInstance) &&
                m_CurrentMesh != null &&
                elem.Category != null &&
                elem.Category.Name.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
            {
                // Get the bounding box.
                var bb = elem.get_BoundingBox(null);

                // A model bounding box in feet times 0.3048, e.g. Min.X = 10 ft gives 3.048 m. The
                // box is not passed through the current frame; only the frame's scale factor is
                // applied.
                var x1 = bb.Min.X * 0.3048f;     // Convert to Metres
                var x2 = bb.Max.X * 0.3048f;     // Convert to Metres
                var y1 = bb.Min.Y * 0.3048f;     // Convert to Metres
                var y2 = bb.Max.Y * 0.3048f;     // Convert to Metres

                var x11 = m_CurrentFrameScaleFactor * x1;
                var x22 = m_CurrentFrameScaleFactor * x2;
                var y11 = m_CurrentFrameScaleFactor * y1;
                var y22 = m_CurrentFrameScaleFactor * y2;

                // The plane sits at the bottom of the box unless the import has a level.
                var z1 = bb.Min.Z * 0.3048f;     // Convert to Metres
                var z11 = m_CurrentFrameScaleFactor * z1;

                // for Floor Plan Views of DWGs
                if (elem.LevelId != ElementId.InvalidElementId)
                {
                    // When the import has a level, the plane's height becomes that level's
                    // elevation, converted and scaled the same way.
                    var doclevel = (Level)m_Document.GetElement(elem.LevelId);
                    if (doclevel != null)
                    {
                        var level = (doclevel.Elevation * 0.3048f);
                        z11 = m_CurrentFrameScaleFactor * level;
                    }
                }

                // Draw it
                AddDoubleSidedPlane(x11, x22, y11, y22, z11);
            }
        }

        void ExtractSubComponents(FamilyInstance elem)
        {
            // Each sub-component goes through ExtractElementInternal under the current frame.
            // m_Document is left unchanged, and nested family instances recurse.
            var SubComponentIds = elem.GetSubComponentIds();
            foreach (var id in SubComponentIds)
            {
                ExtractElementInternal(m_Document.GetElement(id));
            }
        }

        void ExtractFace(
                IMF.Material* aMaterial,
                Face aFace)
        {
            // Revit returns mesh vertices in feet. The first triangulation uses the default level
            // of detail.
            var mesh = aFace.Triangulate();
            var footprint = 1.0;
            var reachedLimit = false;

            // Coarsen the tessellation until the vertex count is within the per-face limit.
            while (mesh != null && mesh.Vertices.Count > m_PerFaceVertexLimit)
            {
                // The level of detail halves on each retry: 0.5, 0.25, 0.125, 0.0625, 0.03125. If
                // the mesh is still over the limit at 0.03125, the next check is under 0.05 and
                // the loop stops with reachedLimit set.
                if (footprint < 0.05)
                {
                    reachedLimit = true;
                    break;
                }

                footprint *= 0.5;
                mesh.Dispose();
                mesh = aFace.Triangulate(footprint);
            }

            // Don't bother outputting small faces
            if ((reachedLimit && MeshTooSmall(mesh, m_HighPolyFaceDisposeThreshold))
                || (mesh != null && MeshTooSmall(mesh, m_SizeTolerance)))
            {
                if (mesh != null)
                    mesh.Dispose();
                return;
            }

            // ExtractMesh ignores a null mesh, so a face that failed to triangulate adds nothing.
            ExtractMesh(mesh, aMaterial, aFace);
            if (mesh != null)
                mesh.Dispose();
        }

        IMF.Material* GetMaterialFromParams(Element elem)
        {
            Material material = null;

            // The first parameter, in the element's parameter order, that yields a material wins.
            // Null is returned when none does.
            foreach (Parameter param in elem.Parameters)
            {
                material = GetMaterialFromParam(param);
                if (material != null)
                    break;
            }

            if (material != null)
            {
                return LogMaterialByMaterial(material);
            }

            return null;
        }

        Material GetMaterialFromParam(Parameter param)
        {
            var def = param.Definition;

            // Only element-id parameters in the Materials group with material type count. An
            // invalid id gives null.
            if (param.StorageType == StorageType.ElementId &&
                def.ParameterGroup == BuiltInParameterGroup.PG_MATERIALS &&
                def.ParameterType == Autodesk.Revit.DB.ParameterType.Material)
            {
                Autodesk.Revit.DB.ElementId id = param.AsElementId();
                if (id != ElementId.InvalidElementId)
                {
                    return (Autodesk.Revit.DB.Material)m_Document.GetElement(id);
                }
            }

            return null;
        }

        IMF.Material* GetMaterialFromSystemType(Element elem)
        {
            Material material = null;

            foreach (Parameter param in elem.Parameters)
            {
                var def = param.Definition;

                // The parameter is matched by its display name "System Type" in the Constraints
                // group. The system type element it points to is then scanned with the same
                // material test as GetMaterialFromParam.
                if (param.StorageType == StorageType.ElementId &&
                    def.ParameterGroup == BuiltInParameterGroup.PG_CONSTRAINTS &&
                    def.Name == "System Type")
                {
                    Autodesk.Revit.DB.ElementId id = param.AsElementId();
                    if (id != ElementId.InvalidElementId)
                    {
                        Element sys = m_Document.GetElement(id);

                        foreach (Parameter p in sys.Parameters)
                        {
                            material = GetMaterialFromParam(p);
                            if (material != null)
                                break;
                        }
                    }
                }
                // Stops at the first system type that yields a material; otherwise later
                // parameters of the element keep being tried.
                if (material != null)
                    break;
            }

            if (material != null)
            {
                return LogMaterialByMaterial(material);
            }

            return null;
        }

        /// <summary>
        /// Fallback chain: the face's own material, or else the element's material parameters; then
        /// the family symbol's parameters; then the category material; then the system type. Each
        /// later step runs only while the result is null or the default material.
        /// </summary>
        IMF.Material* GetMaterial(Element elem, Face face)
        {
            IMF.Material* material;

            // Try the material reference.
            Element faceMaterial = m_Document.GetElement(face.MaterialElementId);
            if (faceMaterial != null)
            {
                // Exact-type check: a face material element of any other type falls back to the
                // element's parameters.
                if (faceMaterial.GetType() == typeof(Material))
                {
                    material = LogMaterialByMaterial(faceMaterial as Material);
                }
                else
                {
                    material = GetMaterialFromParams(elem);
                }
            }
            else
            {
                material = GetMaterialFromParams(elem);
            }

            if (material == null || material == m_DefaultMaterial)
            {
                if (elem.GetType() == typeof(FamilyInstance))
                {
                    FamilySymbol symbol = (elem as FamilyInstance).Symbol;
                    material = GetMaterialFromParams(symbol);
                }
            }

            if (material == null || material == m_DefaultMaterial)
            {
                if (elem.Category != null && elem.Category.Material != null)
                {
                    material = LogMaterialByMaterial(elem.Category.Material);
                }
            }

            if (material == null || material == m_DefaultMaterial)
            {
                material = GetMaterialFromSystemType(elem);
            }

            return material;
        }

        // Extract the faces which are identically coloured and
        // textured.
        void ExtractFaces(Element elem, Solid geomSolid)
        {
            // Nothing is extracted while there is no current mesh, or when the solid has no faces.
            if (null != m_CurrentMesh)
            {
                if (geomSolid.Faces.Size != 0)
                {
                    foreach (Face face in geomSolid.Faces)
                    {
                        // Current material being extracted.
                        IMF.Material* currentMaterial = null;

                        // Every room face shares the transparent material, whatever its own
                        // material is.
                        if (elem.GetType() == typeof(Room))
                        {
                            currentMaterial = LogTransparentMaterial();
                        }
                        else
                        {
                            currentMaterial = GetMaterial(elem, face);
                        }

                        // Every branch, including the final else, makes the same ExtractFace call,
                        // so all face types are treated alike.
                        if (face.GetType() == typeof(PlanarFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else if (face.GetType() == typeof(CylindricalFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else if (face.GetType() == typeof(RuledFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else if (face.GetType() == typeof(ConicalFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else if (face.GetType() == typeof(RevolvedFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else if (face.GetType() == typeof(HermiteFace))
                        {
                            ExtractFace(currentMaterial, face);
                        }
                        else
                        {
                            ExtractFace(currentMaterial, face);
                        }
                    } // End of face
                }
            }
        }

        IMF.Material* FindMaterialByElementID(UInt32 elementID)
        {
            // The uint id is cast to int to match the key type that LogMaterialByMaterial uses
            // when it adds to the table.
            if (!m_MaterialTable.ContainsKey((int)elementID))
            {
                return null;
            }

            return m_MaterialTable[(int)elementID].m_Material;
        }

        IMF.Material* FindMaterialByColourRGBA(UInt32 rgba)
        {
            if (!m_ColourMaterialTable.ContainsKey(rgba))
            {
                return null;
            }

            return m_ColourMaterialTable[rgba].m_Material;
        }

        /// <summary>
        /// The range is inclusive, e.g. Clamp(300, 0, 255) = 255, Clamp(-5, 0, 255) = 0, Clamp(128,
        /// 0, 255) = 128.
        /// </summary>
        int Clamp(int aValue, int aMin, int aMax)
        {
            if (aValue < aMin)
            {
                return aMin;
            }

            else if (aValue <= aMax)
            {
                return aValue;
            }

            return aMax;
        }

        void PopFrame(
                IHF.Frame* oldFrame,

                [param: MarshalAs(UnmanagedType.U1)]
                bool oldIsReflected,
                double oldScaleFactor)
        {
            // Restores only when the frame has changed. The abandoned frame stays in the
            // hierarchy; only the current pointer moves back.
            if (m_CurrentFrame != oldFrame)
            {
                m_CurrentFrame = oldFrame;
                m_CurrentFrameIsMirrored = oldIsReflected;
                m_CurrentFrameScaleFactor = oldScaleFactor;
            }
        }

        int FindInstance(RendArc.ElementID* elementID)
        {
            // Linear search; returns the position in m_InstanceTable, or -1 when no entry has an
            // equal id.
            int i = 0;

            foreach (var instance in m_InstanceTable)
            {
                if (Module1.ElementIDEquals(instance.m_GeomInstanceID, elementID))
                {
                    return i;
                }
                i++;
            }

            GC.KeepAlive(this);
            return -1;
        }

        /// <summary>
        /// Extracts the element's geometry under the current frame: solids face by face, geometry
        /// instances under their transform, meshes as they are; then the sub-components of a
        /// family instance and the backing of a DWG import.
        /// </summary>
        void ExtractElementInternal(Element elem)
        {
            // The element is recorded and the extents map switched to its integer id before any
            // vertex is added, so all its points count towards it.
            m_CurrentElement = elem;
            m_ExtentsMap.SelectElement((uint)elem.Id.IntegerValue);

            // Recursive local function: nested geometry instances stack frames, each a child of
            // the one before.
            void ExtractGeometry(GeometryElement geometry)
            {
                foreach (GeometryObject geomObject in geometry)
                {
                    if (geomObject is Solid solid)
                    {
                        ExtractFaces(elem, solid);
                    }
                    else if (geomObject is GeometryInstance instance)
                    {
                        // The instance's transform becomes the current frame until its geometry
                        // is done.
                        IHF.Frame* oldFrame = m_CurrentFrame;
                        bool oldIsMirrored = m_CurrentFrameIsMirrored;
                        Transform transform = instance.Transform;
                        // Same row layout as the constructor's identity: BasisX, BasisY, BasisZ,
                        // then Origin, all in Revit feet.
                        double* matrix = stackalloc double[12] {
                            transform.BasisX.X, transform.BasisX.Y, transform.BasisX.Z,
                            transform.BasisY.X, transform.BasisY.Y, transform.BasisY.Z,
                            transform.BasisZ.X, transform.BasisZ.Y, transform.BasisZ.Z,
                            transform.Origin.X, transform.Origin.Y, transform.Origin.Z };
                        m_CurrentFrame = IHF.Hierarchy_AddFrame(m_Hierarchy, oldFrame, matrix);
                        // Reflections cancel in pairs. For example, a mirrored outer frame (true)
                        // and a reflecting instance (true) give false, so the winding is not
                        // flipped.
                        m_CurrentFrameIsMirrored = oldIsMirrored != transform.HasReflection;
                        ExtractGeometry(instance.GetSymbolGeometry());
                        // The current scale factor is passed back unchanged, so only the frame and
                        // the mirror flag are restored.
                        PopFrame(oldFrame, oldIsMirrored, m_CurrentFrameScaleFactor);
                    }
                    else if (geomObject is Mesh mesh)
                    {
                        // Loose meshes have no Face, so they get the room material or the
                        // element's parameter material. When that is null, ExtractMesh falls back
                        // to the default material.
                        ExtractMesh(mesh, elem.GetType() == typeof(Room) ? LogTransparentMaterial() : GetMaterialFromParams(elem), null);
                    }
                }
            }

            // With no geometry, the sub-components and the DWG backing are still processed.
            GeometryElement geometryElement = elem.get_Geometry(m_Options);
            if (geometryElement != null)
            {
                ExtractGeometry(geometryElement);
            }

            // Exact-type check: only plain FamilyInstance elements have their sub-components
            // walked.
            if (elem.GetType() == typeof(FamilyInstance))
            {
                ExtractSubComponents(elem as FamilyInstance);
            }

            ExtractDWGBacking(elem);
        }

        /// <summary>
        /// Adds the mesh's triangles to the current mesh under the material (the default one when
        /// null): each vertex through the current frame, converted to metres and added to the
        /// element's extent. A mirrored frame flips the winding, and two-sided faces are added
        /// reversed as well.
        /// </summary>
        void ExtractMesh(Mesh mesh, IMF.Material* aMaterial, Face aFace)
        {
            if (mesh == null || m_CurrentMesh == null)
            {
                return;
            }

            // A null material means the default material, so every triangle gets some material.
            IMF.Material* material = aMaterial != null ? aMaterial : m_DefaultMaterial;

            IDF.Vec3 ToMetres(XYZ point)
            {
                // The frame transform is applied to the raw feet coordinates first. Scaling by the
                // feet-to-metres factor times the frame scale follows, so the extents map receives
                // metres.
                var feet = IHF.Frame_Transform(m_CurrentFrame, new IDF.Vec3 { m_X = point.X, m_Y = point.Y, m_Z = point.Z });
                double scale = RevitToSIUnitConverter.k_FeetToMeters * m_CurrentFrameScaleFactor;
                var metres = new IDF.Vec3 { m_X = feet.m_X * scale, m_Y = feet.m_Y * scale, m_Z = feet.m_Z * scale };
                m_ExtentsMap.AddPoint(metres.m_X, metres.m_Y, metres.m_Z);
                return metres;
            }

            for (int i = 0; i < mesh.NumTriangles; i++)
            {
                MeshTriangle triangle = mesh.get_Triangle(i);
                IDF.Vec3 a = ToMetres(triangle.get_Vertex(0));
                IDF.Vec3 b = ToMetres(triangle.get_Vertex(1));
                IDF.Vec3 c = ToMetres(triangle.get_Vertex(2));
                // A reflected frame reverses the triangle's handedness, so swapping b and c keeps
                // its winding consistent with unmirrored geometry.
                if (m_CurrentFrameIsMirrored)
                {
                    IDF.Vec3 swap = b;
                    b = c;
                    c = swap;
                }

                IGF.VLMesh_AddTriangle(m_CurrentMesh, material, a, b, c);
                // The second copy uses the same material with the opposite winding (a, c, b).
                if (m_FacesAreTwoSided)
                {
                    IGF.VLMesh_AddTriangle(m_CurrentMesh, material, a, c, b);
                }
            }
        }

        /// <summary>Whether the diagonal of the mesh's bounding box is under the tolerance.</summary>
        bool MeshTooSmall(Mesh mesh, double tolerance)
        {
            // An empty mesh counts as too small, so it is always dropped.
            if (mesh.Vertices.Count == 0)
            {
                return true;
            }

            double minX = Double.MaxValue, minY = Double.MaxValue, minZ = Double.MaxValue;
            double maxX = -Double.MaxValue, maxY = -Double.MaxValue, maxZ = -Double.MaxValue;
            foreach (XYZ vertex in mesh.Vertices)
            {
                minX = Math.Min(minX, vertex.X);
                minY = Math.Min(minY, vertex.Y);
                minZ = Math.Min(minZ, vertex.Z);
                maxX = Math.Max(maxX, vertex.X);
                maxY = Math.Max(maxY, vertex.Y);
                maxZ = Math.Max(maxZ, vertex.Z);
            }

            double dx = maxX - minX, dy = maxY - minY, dz = maxZ - minZ;
            // The comparison is strict. For vertices (0,0,0) and (3,4,0) the diagonal is 5, so a
            // tolerance of 5 keeps the mesh and 5.1 drops it.
            return Math.Sqrt(dx * dx + dy * dy + dz * dz) < tolerance;
        }

        /// <summary>
        /// One engine material per Revit material: made the first time from the material's colour
        /// and transparency and finished by the material mapper, then found again by its id.
        /// </summary>
        IMF.Material* LogMaterialByMaterial(Material material)
        {
            // Repeated calls with the same Revit material return the engine material made the
            // first time.
            uint elementID = (uint)material.Id.IntegerValue;
            IMF.Material* logged = FindMaterialByElementID(elementID);
            if (logged != null)
            {
                return logged;
            }

            logged = IMF.MaterialList_Add(m_MaterialList);
            logged->m_ElementID = elementID;
            // Colour channels are clamped to 0..255 and scaled to 0..1, e.g. Red 128 gives about
            // 0.502. Transparency 0..100 becomes 0..1, e.g. 50 gives 0.5.
            logged->m_Red = Clamp(material.Color.Red, 0, 255) / 255.0f;
            logged->m_Green = Clamp(material.Color.Green, 0, 255) / 255.0f;
            logged->m_Blue = Clamp(material.Color.Blue, 0, 255) / 255.0f;
            logged->m_Transparency = Clamp(material.Transparency, 0, 100) / 100.0f;
            // The mapper receives the engine material after its colour and transparency are
            // already set.
            m_MaterialMapper.MapMaterial(material, logged);
            // Adding to the table is what lets FindMaterialByElementID return this same pointer
            // next time.
            m_MaterialTable.Add((int)elementID, new MaterialEntry(elementID, logged));
            return logged;
        }

        /// <summary>The half-transparent, two-sided white material that all rooms share, made once.</summary>
        IMF.Material* LogTransparentMaterial()
        {
            // Only the low byte of this value is used below. Transparency is 1 - 128/255, about
            // 0.498.
            const UInt32 rgba = 0xFFFFFF80;
            IMF.Material* transparent = FindMaterialByColourRGBA(rgba);
            if (transparent == null)
            {
                transparent = IMF.MaterialList_Add(m_MaterialList);
                transparent->m_Transparency = 1.0f - (rgba & 0xFF) / 255.0f;
                transparent->m_TwoSided = 1;
                // Stored under UInt32.MaxValue as its element id and keyed by its RGBA value, so
                // later rooms reuse this same material.
                m_ColourMaterialTable.Add(rgba, new MaterialEntry(UInt32.MaxValue, transparent));
            }

            return transparent;
        }

        /// <summary>
        /// Adds the rectangle from (x1, y1) to (x2, y2) at height z, in metres, to the current mesh
        /// under the backing material, facing up and down.
        /// </summary>
        void AddDoubleSidedPlane(double x1, double x2, double y1, double y2, double z)
        {
            // With x1 < x2 and y1 < y2, the corners a, b, c, d run counter-clockwise when seen
            // from +Z.
            var a = new IDF.Vec3 { m_X = x1, m_Y = y1, m_Z = z };
            var b = new IDF.Vec3 { m_X = x2, m_Y = y1, m_Z = z };
            var c = new IDF.Vec3 { m_X = x2, m_Y = y2, m_Z = z };
            var d = new IDF.Vec3 { m_X = x1, m_Y = y2, m_Z = z };
            // Two opposite corners at height z are enough to cover the rectangle in the extents
            // map.
            m_ExtentsMap.AddPoint(x1, y1, z);
            m_ExtentsMap.AddPoint(x2, y2, z);
            // The first two triangles make the rectangle with one winding and the last two repeat
            // it reversed.
            IGF.VLMesh_AddTriangle(m_CurrentMesh, m_BackingMaterial, a, b, c);
            IGF.VLMesh_AddTriangle(m_CurrentMesh, m_BackingMaterial, a, c, d);
            IGF.VLMesh_AddTriangle(m_CurrentMesh, m_BackingMaterial, a, c, b);
            IGF.VLMesh_AddTriangle(m_CurrentMesh, m_BackingMaterial, a, d, c);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([param: MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally block disposes the material mapper even when releasing the
                    // native resources throws.
                    ReleaseResources();
                }
                finally
                {
                    m_MaterialMapper.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls the disposing overload and then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// One row of m_InstanceTable: a geometry instance id that FindInstance compares, plus
        /// pointers to its mesh and outline.
        /// </summary>
        public class Entry : IDisposable
        {
            public RendArc.ElementID* m_GeomInstanceID;
            public IGF.VLMesh* m_Mesh;
            public IGF.VLMesh* m_Outline;

            private void ReleaseResources()
            {
                // Deletes the 36-byte id block. The mesh and outline pointers are only cleared,
                // not freed.
                Module1.delete(m_GeomInstanceID, 36); //36 bytes.
                m_Mesh = null;
                m_Outline = null;
                GC.KeepAlive(this);
            }

            protected virtual void Dispose([param: MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    ReleaseResources();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Maps an id to an engine material for the material tables. It never frees the material,
        /// which belongs to the material list.
        /// </summary>
        public class MaterialEntry : IDisposable
        {
            public uint m_GeomElementID;
            public IMF.Material* m_Material;
            public MaterialEntry(uint elementID, IMF.Material* aMaterial)
            {
                m_GeomElementID = elementID;
                m_Material = aMaterial;
            }

            /// <summary>
            /// Leaves the id at zero and the material pointer null.
            /// </summary>
            public MaterialEntry()
            {
            }

            #region ~Managed & Unmanaged memory
            private void ReleaseResources()
            {
                m_Material = null;
            }

            /// <summary>
            /// Disposing only drops the pointer; the material itself stays in the material list.
            /// </summary>
            protected virtual void Dispose([param: MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    m_Material = null;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }
    }
}
