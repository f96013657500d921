/*
 * Exports a Revit document to a folder and packs that folder into a .tar.gz beside it. The
 * constructor only stores settings and creates the extents map and metadata generator. Extract
 * then runs its steps in order: geometry through ModelExtractor, the camera of options.View, a PNG
 * for each sheet, metadata.json, and the archive. Sheet entries are added only as their images
 * appear, so the metadata is written after every sheet has been exported. Dispose releases the
 * metadata generator and the extents map, including the map handed out by GetExtentsMap.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace OfflineInterOp
{
    public class ElementIDProxy
    {
        public Guid elementGuid;

        public Guid exportLinkHash;

        public ElementIDProxy()
        {
        }
    }

    public partial class Extractor : IDisposable
    {
        private unsafe LOG.LogFSYSPC* m_Log;
        private unsafe RendArc.Registry* m_Registry;
        private Document m_Document;
        private Options m_Options;
        private ValueType m_EpisodeId;
        private string m_FilePath;
        private string m_RawModelName;
        private unsafe NativeHandle* m_FileName;
        private unsafe FontTable* m_Fonts;
        private MetadataGenerator m_MetaGenerator;
        private ExtentsMap m_ExtentsMap;
        private bool m_IsLayoutModel;
        private bool m_CentreXZ;
        private eAttachPoint m_AttachPoint;
        private float m_GridSizeX;
        private float m_GridSizeY;
        private float m_GridSizeZ;
        private double m_SizeTolerance;
        private int m_PerFaceVertexLimit;
        private double m_HighPolyFaceDisposeThreshold;
        private bool m_EmbedOutlines;
        private bool m_OutputAsWeb;
        private unsafe ElementTable* m_ElementTable;

        /// <summary>
        /// Exports options.View into the folder filePath: its geometry, its camera and every
        /// sheet's image listed in the metadata, the metadata file, and the folder packed into
        /// filePath.tar.gz beside it.
        /// </summary>
        /// <param name="sizeTolerance">Faces whose extent is under this, in feet, are dropped.</param>
        /// <param name="perFaceVertexLimit">A face is coarsened until its mesh has no more vertices.</param>
        /// <param name="highPolyFaceDisposeThreshold">A face still over the limit at the coarsest
        /// level is dropped when its extent is under this, in feet.</param>
        public Extractor(Document document, Options options, string filePath, string modelName, ValueType episodeId,
            double sizeTolerance, int perFaceVertexLimit, double highPolyFaceDisposeThreshold)
        {
            this.m_Document = document;
            this.m_Options = options;
            this.m_FilePath = filePath;
            this.m_RawModelName = modelName;
            this.m_EpisodeId = episodeId;
            this.m_SizeTolerance = sizeTolerance;
            this.m_PerFaceVertexLimit = perFaceVertexLimit;
            this.m_HighPolyFaceDisposeThreshold = highPolyFaceDisposeThreshold;
            this.m_ExtentsMap = new ExtentsMap();
            // The metadata version is this assembly's version, while the model name and episode id
            // are passed as given.
            this.m_MetaGenerator = new MetadataGenerator(typeof(Extractor).Assembly.GetName().Version.ToString(), modelName, episodeId);
        }

        /// <summary>Runs the export; gives back the path of the .tar.gz.</summary>
        public string Extract()
        {
            // CreateDirectory does nothing if the folder already exists, so files from an earlier
            // run stay unless they are overwritten.
            Directory.CreateDirectory(this.m_FilePath);
            // The extents map is shared with ModelExtractor but owned here. The using block
            // disposes only the ModelExtractor, and it does so before any metadata is added.
            using (ModelExtractor model = new ModelExtractor(this.m_Document, this.m_Options, this.m_ExtentsMap,
                this.m_SizeTolerance, this.m_PerFaceVertexLimit, this.m_HighPolyFaceDisposeThreshold))
            {
                model.ExtractAll(true);
            }

            View view = this.m_Options.View;
            this.m_MetaGenerator.AddViewToMeta(view.Name, view.Origin, view.ViewDirection);
            // OfClass keeps only ViewSheet elements, so the cast to View here and the cast back to
            // ViewSheet in ExtractImages cannot fail.
            foreach (Element sheet in new FilteredElementCollector(this.m_Document).OfClass(typeof(ViewSheet)))
            {
                this.ExtractImages((View)sheet);
            }

            File.WriteAllText(Path.Combine(this.m_FilePath, "metadata.json"), this.m_MetaGenerator.GetMetadata());
            // Trimming a trailing separator puts the archive beside the folder: "out/model/" gives
            // "out/model.tar.gz", not "out/model/.tar.gz" inside the folder.
            string archive = this.m_FilePath.TrimEnd(Path.DirectorySeparatorChar) + ".tar.gz";
            new SheetProcessor().CreateTarGZ(this.m_FilePath, archive);
            return archive;
        }

        /// <summary>
        /// Exports the view's image to folder/name+extension; true only when the file was written.
        /// </summary>
        private bool ExportImage(View view, string folder, string name, string extension, ImageResolution resolution, ImageFileType fileType)
        {
            string path = Path.Combine(folder, name + extension);
            // Deleting first stops a file from an earlier run from counting as success.
            // File.Delete does not throw when the file is absent.
            File.Delete(path);
            ImageExportOptions options = new ImageExportOptions
            {
                FilePath = path,
                ImageResolution = resolution,
                HLRandWFViewsFileType = fileType,
                ExportRange = ExportRange.SetOfViews
            };
            options.SetViewsAndSheets(new List<ElementId> { view.Id });
            this.m_Document.ExportImage(options);
            // Success is judged only by whether a file exists at path after the export.
            return File.Exists(path);
        }

        private void ReleaseResources()
        {
            this.m_MetaGenerator.Dispose();
            this.m_ExtentsMap.Dispose();
        }

        /// <summary>
        /// The map is owned by this Extractor and is disposed along with it.
        /// </summary>
        public ExtentsMap GetExtentsMap()
        {
            return this.m_ExtentsMap;
        }

        private void ExtractImages(View view)
        {
            ViewSheet viewSheet = (ViewSheet)view;
            string name = "Sheet_" + viewSheet.SheetNumber;
            // A sheet whose image was not written is left out of the metadata.
            if(ExportImage(view, this.m_FilePath, name + "_150", ".png", ImageResolution.DPI_150, ImageFileType.PNG))
            {
                // For sheet number A101 with the name Level 1, the file is Sheet_A101_150.png, the
                // entry is named "A101 - Level 1", and the sheet's element id becomes its id.
                this.m_MetaGenerator.AddStaticSheetToMeta(viewSheet.SheetNumber + " - " + view.Name, view.Id.IntegerValue.ToString(), name + "_150" + ".png");
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.ReleaseResources();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
