using System;
using System.Runtime.InteropServices;

public partial class JsonArrayBuilder : IDisposable
{
    /// <summary>
    /// The native array handle is created at construction and handed out unchanged by GetArray, so
    /// callers share it rather than getting a copy.
    /// </summary>
    private IntPtr m_arrayJson = json_array();

    public JsonArrayBuilder()
    {
        GC.KeepAlive(this);
    }

    public IntPtr GetArray()
    {
        return m_arrayJson;
    }

    /// <summary>
    /// The array keeps a reference of its own to the element, so the element's builder may be
    /// disposed once it is appended.
    /// </summary>
    public void AppendToArray(JsonBuilder element)
    {
        json_array_append_new(m_arrayJson, JsonBuilder.IncRef(element.GetJson()));
        GC.KeepAlive(this);
    }

    private void CleanupUnmanagedResources()
    {
        if (m_arrayJson != IntPtr.Zero)
        {
            JsonBuilder.DecRef(m_arrayJson);
            m_arrayJson = IntPtr.Zero;
        }
    }

    protected virtual void Dispose(bool bDisposing)
    {
        if (bDisposing)
        {
            CleanupUnmanagedResources();
        }
    }

    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_array();
    [DllImport("Jsoncpp.dll")]
    private static extern int json_array_append_new(IntPtr json, IntPtr value);

 	// This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
