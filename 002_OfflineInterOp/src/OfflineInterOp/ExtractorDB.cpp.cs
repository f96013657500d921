using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OfflineInterOp
{
  public class Extent : IDisposable
  {
    /// <summary>
    /// Bounds start inverted at plus and minus double.MaxValue, so the first AddPoint sets both min
    /// and max. With no points, every centre comes out as 0.
    /// </summary>
    private double m_MinX = 1.7976931348623157E+308;
    private double m_MinY = 1.7976931348623157E+308;
    private double m_MinZ = 1.7976931348623157E+308;
    private double m_MaxX = -1.7976931348623157E+308;
    private double m_MaxY = -1.7976931348623157E+308;
    private double m_MaxZ = -1.7976931348623157E+308;

    public Extent()
    {
    }

    public void AddPoint(double x, double y, double z)
    {
      this.m_MinX = Module1.fmin(this.m_MinX, x);
      this.m_MinY = Module1.fmin(this.m_MinY, y);
      this.m_MinZ = Module1.fmin(this.m_MinZ, z);
      this.m_MaxX = Module1.fmax(this.m_MaxX, x);
      this.m_MaxY = Module1.fmax(this.m_MaxY, y);
      this.m_MaxZ = Module1.fmax(this.m_MaxZ, z);
    }

    public double CenterX() => (this.m_MaxX + this.m_MinX) * 0.5;

    public double CenterY() => (this.m_MaxY + this.m_MinY) * 0.5;

    public double CenterZ() => (this.m_MaxZ + this.m_MinZ) * 0.5;

    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  public class ExtentsMap : IDisposable
  {
    private uint m_CurrentElementId;
    private Dictionary<uint, Extent> m_ElementExtents;

    public ExtentsMap()
    {
      // uint.MaxValue marks that no element is selected. AddPoint drops points until SelectElement
      // runs.
      this.m_CurrentElementId = uint.MaxValue;
      this.m_ElementExtents = new Dictionary<uint, Extent>();
      // Trace listeners are process-wide. Each new map adds another console listener, which
      // remains after Dispose.
      Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
      Trace.AutoFlush = true;
    }

    public void SelectElement(uint aElementId)
    {
      // Selecting an id again keeps its earlier bounds, so points accumulate across selections.
      if (!this.m_ElementExtents.ContainsKey(aElementId))
        this.m_ElementExtents.Add(aElementId, new Extent());
      this.m_CurrentElementId = aElementId;
    }

    public void AddPoint(double x, double y, double z)
    {
      if (!this.m_ElementExtents.ContainsKey(this.m_CurrentElementId))
        return;
      this.m_ElementExtents[this.m_CurrentElementId].AddPoint(x, y, z);
    }

    /// <summary>
    /// Negative ids wrap in the uint cast, so -1 looks up 4294967295. Unknown ids return null.
    /// </summary>
    public Extent GetCSharpExtent(int elementId) => !this.m_ElementExtents.ContainsKey((uint) elementId) ? null : this.m_ElementExtents[(uint) elementId];

    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
