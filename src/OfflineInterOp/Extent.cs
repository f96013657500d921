/*
 * Keeps an axis-aligned bounding box of 3D points and reports its center on each axis. Minimums
 * start at Double.MaxValue and maximums at -Double.MaxValue, so the first AddPoint sets both
 * bounds to that point.
 */
namespace OfflineInterOp
{
    using System;

    public class Extent : IDisposable
    {
        double m_MinY = Double.MaxValue;

        double m_MinX = Double.MaxValue;

        double m_MinZ = Double.MaxValue;

        double m_MaxX = -Double.MaxValue;

        double m_MaxY = -Double.MaxValue;

        double m_MaxZ = -Double.MaxValue;

        public Extent()
        {
        }

        private void CleanupUnmanagedResources()
        {
        }

        public void AddPoint(double x, double y, double z)
        {
            m_MinX = Math.Min(m_MinX, x);
            m_MinY = Math.Min(m_MinY, y);
            m_MinZ = Math.Min(m_MinZ, z);

            m_MaxX = Math.Max(m_MaxX, x);
            m_MaxY = Math.Max(m_MaxY, y);
            m_MaxZ = Math.Max(m_MaxZ, z);
        }

        /// <summary>
        /// The center is the midpoint of the bounds: x values 2 and 6 give 4. With no point added,
        /// MaxValue plus -MaxValue is 0, so this returns 0.
        /// </summary>
        public double X()
        {
            return (m_MaxX + m_MinX) * 0.5;
        }

        public double Y()
        {
            return (m_MaxY + m_MinY) * 0.5;
        }

        public double Z()
        {
            return (m_MaxZ + m_MinZ) * 0.5;
        }

        /// <summary>
        /// Before any point, min X (MaxValue) exceeds max X (-MaxValue), so this is false. After
        /// one point the two are equal, so it is true.
        /// </summary>
        public bool HasPoint() => m_MinX <= m_MaxX;

        public double CenterX() => X();

        public double CenterY() => Y();

        public double CenterZ() => Z();

        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                CleanupUnmanagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
