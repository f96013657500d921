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

    public void AddToJson(string key, double value)
    {
        json_object_set_new(m_Json, key, json_real(value));
        GC.KeepAlive(this);
    }

    public void AddToJson(string key, string value)
    {
        json_object_set_new(m_Json, key, json_string(value));
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The object keeps a reference of its own to the value, so the value's builder may be
    /// disposed once it is added.
    /// </summary>
    public void AddToJson(string key, JsonBuilder value)
    {
        json_object_set_new(m_Json, key, IncRef(value.GetJson()));
        GC.KeepAlive(this);
    }

    public void AddToJson(string key, JsonArrayBuilder value)
    {
        json_object_set_new(m_Json, key, IncRef(value.GetArray()));
        GC.KeepAlive(this);
    }

    /// <summary>
    /// What Jansson's inline json_incref does: json_t holds its type, then its reference count.
    /// </summary>
    internal static IntPtr IncRef(IntPtr json)
    {
        Marshal.WriteIntPtr(json, IntPtr.Size, Marshal.ReadIntPtr(json, IntPtr.Size) + 1);
        return json;
    }

    /// <summary>What Jansson's inline json_decref does: json_delete once no reference is left.</summary>
    internal static void DecRef(IntPtr json)
    {
        IntPtr count = Marshal.ReadIntPtr(json, IntPtr.Size) - 1;
        Marshal.WriteIntPtr(json, IntPtr.Size, count);
        if (count == IntPtr.Zero)
        {
            json_delete(json);
        }
    }

    private void CleanupUnmanagedResources()
    {
        if (m_Json != IntPtr.Zero)
        {
            DecRef(m_Json);
            m_Json = IntPtr.Zero;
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
    private static extern IntPtr json_object();
    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_dumps(System.IntPtr json, System.UInt64 flags);
    [DllImport("Jsoncpp.dll")]
    private static extern int json_object_set_new(IntPtr json, string key, IntPtr value);
    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_real(double value);
    [DllImport("Jsoncpp.dll")]
    private static extern IntPtr json_string(string value);
    [DllImport("Jsoncpp.dll")]
    private static extern void json_delete(IntPtr json);

 	// This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
