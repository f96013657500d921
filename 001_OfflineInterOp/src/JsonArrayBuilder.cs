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

    protected virtual void Dispose(bool bDisposing)
    {
        if (bDisposing)
        {
            CleanupUnmanagedResources();
        }
    }

    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_array();

 	// This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
