/*
 * Builds a Predicate<int> that is true only for values equal to a stored integer.
 */
namespace OfflineInterOp
{
    using System;

    public class IntMatchPredicate : IDisposable
    {
        int m_Matcher;
        public IntMatchPredicate(IntMatchPredicate rhs)
        {
            m_Matcher = rhs.m_Matcher;
        }
        public IntMatchPredicate()
        {
        }
        private void CleanupUnmanagedResources()
        {
        }
        /// <summary>
        /// The predicate is bound to this instance. After GetPredicate(3) and then GetPredicate(5),
        /// the first predicate also matches 5, not 3.
        /// </summary>
        public Predicate<int> GetPredicate(int matcher)
        {
            m_Matcher = matcher;
            return IsMatch;
        }

        bool IsMatch(int value)
        {
            return m_Matcher == value;
        }

        protected virtual void Dispose(bool bDisposing)
        {
        }

		// This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
