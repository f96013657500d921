using System;
using System.Runtime.InteropServices;

public partial class JsonBuilder : IDisposable
{
    /// <summary>
    /// The native handle is created when the object is constructed and is owned here; the string
    /// from Stringify and any JSON added later depend on it staying live.
    /// </summary>
    private IntPtr m_Json = json_object();

    public JsonBuilder()
    {
        GC.KeepAlive(this);
    }

    public string Stringify()
    {
        if (m_Json != IntPtr.Zero)
        {
            // The flag bits are passed straight to the native dump call. A null result falls
            // through to the empty object text "{}" rather than returning null.
            IntPtr stringPtr = json_dumps(m_Json, 258UL);
            if (stringPtr != IntPtr.Zero)
            {
                var retValue = Marshal.PtrToStringAnsi(stringPtr);
                GC.KeepAlive(this);
                return retValue;
            }
        }
        GC.KeepAlive(this);
        // Returns an empty object when there is no handle or the dump fails, so callers always get
        // valid JSON text.
        return "{}";
    }

    public IntPtr GetJson()
    {
        return m_Json;
    }

    protected virtual void Dispose(bool bDisposing)
    {
        if (bDisposing)
        {
            CleanupUnmanagedResources();
        }
    }

    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_object();
    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_dumps(System.IntPtr json, System.UInt64 flags);

 	// This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
