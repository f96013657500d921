/*
 * Builds the export's metadata as JSON. The constructor stores the version, name and episode id,
 * and the Add methods append view and sheet entries to array builders that live as long as this
 * object. GetMetadata writes everything appended so far into one document. Each Add call builds
 * its entry in short-lived JsonBuilders and appends it before they are disposed. Dispose disposes
 * the four array builders, so GetMetadata and the Add methods belong before it.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;

public class MetadataGenerator : IDisposable
{
    /// <summary>
    /// The four arrays are owned by this object and are disposed only in Dispose.
    /// </summary>
    private readonly JsonArrayBuilder m_ViewDefinitions;
    private readonly JsonArrayBuilder m_PlanDefinitions;
    private readonly JsonArrayBuilder m_PlanClipDefinitions;
    private readonly JsonArrayBuilder m_SheetDefinitions;
    private string m_Version;
    private string m_Name;
    private ValueType m_EpisodeId;

    public MetadataGenerator(string version, string name, ValueType episodeId)
    {
        m_ViewDefinitions = new JsonArrayBuilder();
        m_PlanDefinitions = new JsonArrayBuilder();
        m_PlanClipDefinitions = new JsonArrayBuilder();
        m_SheetDefinitions = new JsonArrayBuilder();
        m_Version = version;
        m_Name = name;
        m_EpisodeId = episodeId;
    }

    /// <summary>
    /// The whole metadata document as JSON text: version, name, episode id and the views,
    /// plans, plan clips and sheets added so far.
    /// </summary>
    public string GetMetadata()
    {
        using (JsonBuilder meta = new JsonBuilder())
        {
            meta.AddToJson("version", m_Version);
            meta.AddToJson("name", m_Name);
            // A null episode id passes null instead of throwing; otherwise its ToString text is
            // written.
            meta.AddToJson("episodeId", m_EpisodeId?.ToString());
            meta.AddToJson("views", m_ViewDefinitions);
            meta.AddToJson("plans", m_PlanDefinitions);
            meta.AddToJson("planClips", m_PlanClipDefinitions);
            meta.AddToJson("sheets", m_SheetDefinitions);
            return meta.Stringify();
        }
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Add view to meta
    /// </summary>
    /// <param name="viewName">The name of the view</param>
    /// <param name="viewPos">The position of the view</param>
    /// <param name="viewDir">The view direction</param>
    public void AddViewToMeta(string viewName, XYZ viewPos, XYZ viewDir)
    {
        using (JsonBuilder view = new JsonBuilder())
        {
            using (JsonBuilder pos = new JsonBuilder())
            {
                // Revit coordinates are in feet, so each value is multiplied by 0.3048 to give
                // metres, and Revit's Z becomes y while its Y becomes z. For viewPos (10, 0, 5)
                // the position is x 3.048, y 1.524, z 0.
                pos.AddToJson("x", viewPos.X * 0.3048f);
                pos.AddToJson("y", viewPos.Z * 0.3048f);
                pos.AddToJson("z", viewPos.Y * 0.3048f);
                view.AddToJson("position", pos);
                using (JsonBuilder target = new JsonBuilder())
                {
                    // The value stored as "direction" is a point, not a vector: it is the position
                    // stepped one unit against viewDir, converted the same way. With viewDir (0,
                    // 1, 0) and the position above, it is x 3.048, y 1.524, z -0.3048.
                    target.AddToJson("x", (viewPos.X - viewDir.X) * 0.3048f);
                    target.AddToJson("y", (viewPos.Z - viewDir.Z) * 0.3048f);
                    target.AddToJson("z", (viewPos.Y - viewDir.Y) * 0.3048f);
                    view.AddToJson("direction", target);
                    using(JsonBuilder viewDefinition = new JsonBuilder())
                    {
                        // A null name leaves out the key, and the camera is added either way.
                        if (viewName != null)
                        {
                            viewDefinition.AddToJson("name", viewName);
                        }
                        viewDefinition.AddToJson("camera", view);
                        // The entry is appended while view, pos and target are still inside their
                        // using blocks, before any of them is disposed.
                        m_ViewDefinitions.AppendToArray(viewDefinition);
                    }
                }
            }
        }     
    }

    public void AddStaticSheetToMeta(string sheetName, string sheetID, string fileName)
    {
        using (JsonBuilder sheet = new JsonBuilder())
        {
            sheet.AddToJson("name", sheetName);
            sheet.AddToJson("id", sheetID);
            sheet.AddToJson("fileName", fileName);
            sheet.AddToJson("format", "staticImage");
            m_SheetDefinitions.AppendToArray(sheet);
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The nested finally blocks make each array builder's Dispose run even when
        // ReleaseResources or an earlier Dispose throws. The order is sheets, plan clips, plans,
        // then views.
        if (disposing)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                try
                {
                    m_SheetDefinitions.Dispose();
                }
                finally
                {
                    try
                    {
                        m_PlanClipDefinitions.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            m_PlanDefinitions.Dispose();
                        }
                        finally
                        {
                            m_ViewDefinitions.Dispose();
                        }
                    }
                }
            }
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
