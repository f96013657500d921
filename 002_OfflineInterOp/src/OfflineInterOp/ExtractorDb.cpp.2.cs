using System;

namespace OfflineInterOp
{
  public class IntMatchPredicate : IDisposable
  {
    private int m_Matcher;

    public IntMatchPredicate(IntMatchPredicate rhs) => this.m_Matcher = rhs.m_Matcher;

    public IntMatchPredicate()
    {
    }

    /// <summary>
    /// The predicate reads m_Matcher when it is called. A later GetPredicate call on this instance
    /// therefore also changes what earlier predicates match.
    /// </summary>
    public Predicate<int> GetPredicate(int matcher)
    {
      this.m_Matcher = matcher;
      return new Predicate<int>(this.IsMatch);
    }

    private bool IsMatch(int value) => this.m_Matcher == value;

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
