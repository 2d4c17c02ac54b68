/*
 * Compares objects by a key that the given function extracts, usable wherever an IEqualityComparer
 * is accepted.
 */
using System;
using System.Collections.Generic;

namespace peldabex.Utilities
{
  public class GenericCompare<T> : IEqualityComparer<T> where T : class
  {
    private Func<T, object> _expr { get; set; }
    public GenericCompare(Func<T, object> expr)
    {
      this._expr = expr;
    }
    public bool Equals(T x, T y)
    {
      var first = _expr(x);
      var second = _expr(y);
      // A null key never equals anything, not even another null key, although both hash to 0.
      if (first != null && first.Equals(second))
        return true;

      return false;
    }

    public int GetHashCode(T obj)
    {
      var value = _expr(obj);
      return value?.GetHashCode() ?? 0;
    }
  }
}
