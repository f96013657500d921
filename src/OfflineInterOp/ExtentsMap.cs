/*
 * Keeps a bounding box for each element id. SelectElement sets the current element and creates an
 * empty Extent on first use. AddPoint then grows that element's box. The constructor adds a
 * console listener to the process-wide Trace listeners, and Dispose removes it.
 */
namespace OfflineInterOp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

	public class ExtentsMap : IDisposable
	{
		uint m_CurrentElementId;
		Dictionary<uint, Extent> m_ElementExtents;
		TraceListener m_TraceListener;
		public ExtentsMap()
		{
			// UInt32.MaxValue has no entry unless it is selected, so points added before any
			// SelectElement are dropped.
			m_CurrentElementId = System.UInt32.MaxValue;
			m_ElementExtents = new Dictionary<uint, Extent>();
			m_TraceListener = new TextWriterTraceListener(System.Console.Out);
			Trace.Listeners.Add(m_TraceListener);
			Trace.AutoFlush = true;
		}
		private void CleanupUnmanagedResources()
		{
		}
		public void SelectElement(uint aElementId)
		{
			if (!m_ElementExtents.ContainsKey(aElementId))
			{
				m_ElementExtents.Add(aElementId, new Extent());
			}
			m_CurrentElementId = aElementId;
		}
		public void AddPoint(double x, double y, double z)
		{
			if (m_ElementExtents.ContainsKey(m_CurrentElementId))
			{
				m_ElementExtents[m_CurrentElementId].AddPoint(x, y, z);
			}
		}
		/// <summary>
		/// The int id is cast to uint, so -1 looks up UInt32.MaxValue. Unknown ids and boxes with
		/// no point return null.
		/// </summary>
		public Extent GetCSharpExtent(int elementId)
		{
			if (m_ElementExtents.ContainsKey((uint)elementId) && m_ElementExtents[(uint)elementId].HasPoint())
			{
				return m_ElementExtents[(uint)elementId];
			}
			return null;
		}
		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				CleanupUnmanagedResources();
				Trace.Listeners.Remove(m_TraceListener);
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
