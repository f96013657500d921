using Autodesk.Revit.DB;
using System;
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

        public ExtentsMap GetExtentsMap()
        {
            return this.m_ExtentsMap;
        }

        /// <summary>
        /// The caller must pass a view that is a ViewSheet; any other view makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void ExtractImages(View view)
        {
            ViewSheet viewSheet = (ViewSheet)view;
            // Image and metadata names are built from the sheet number, so two sheets with the
            // same number would produce the same file name.
            string name = "Sheet_" + viewSheet.SheetNumber;
            new SheetProcessor();
            // The sheet is added to the metadata only when the export reports success, so the
            // metadata never lists an image that failed to export.
            if(ExportImage(view, this.m_FilePath, name + "_150", ".png", ImageResolution.DPI_150, ImageFileType.PNG))
            {
                var id = view.Id.IntegerValue;
                // The displayed name joins the sheet number and view name, for example "A101 -
                // Ground Floor"; the file name recorded here must match the export name above.
                this.m_MetaGenerator.AddStaticSheetToMeta((viewSheet.SheetNumber + " - " + view.Name), id.ToString(), name + "_150" + ".png");
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                this.ReleaseResources();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
