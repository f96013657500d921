using System;

public unsafe partial class JsonBuilder : IDisposable
{
  private json_t *m_Json = Module1.json_object();

  public JsonBuilder()
  {
    // KeepAlive holds this builder reachable until the constructor ends, after the native object
    // has been created.
    GC.KeepAlive(this);
  }

  public string Stringify()
  {
    sbyte* dumped;
    json_t* json = this.m_Json;

    // Returns "{}" when there is no native object or dumping fails, so callers never receive null.
    if (json != null)
    {
      // Serialize JSON structure to char* returned by json_dumps
      dumped = Module1.json_dumps(json, (ulong) 258);
      if (dumped != null)
      {
        GC.KeepAlive(this);
        return new string(dumped);
      }
    }

    GC.KeepAlive(this);
    return "{}";
  }

  public json_t *GetJson() => this.m_Json;

  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.ReleaseJson();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
public unsafe partial class JsonArrayBuilder : IDisposable
{
  private json_t *m_arrayJson = Module1.json_array();

  public JsonArrayBuilder()
  {
    GC.KeepAlive(this);
  }

  public json_t *GetArray() => this.m_arrayJson;

  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.ReleaseArray();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
