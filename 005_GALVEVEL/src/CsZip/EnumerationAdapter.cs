/*
 * Adapts a delegate that yields a Java-style Enumeration into a .NET IEnumerable, so foreach can
 * walk it. Each GetEnumerator call returns a fresh wrapper. The wrapper calls the delegate lazily,
 * on the first MoveNext, and Reset calls it again for a new enumeration.
 */
using System;
using System.Collections;

using java.util;

namespace CsZip
{
  public class EnumerationAdapter : IEnumerable
  {
    private EnumerationMethod m_Method;

    public EnumerationAdapter(EnumerationMethod method)
    {
      if (method == null)
      {
        // A null delegate is rejected here so the wrappers never have to check it.
        throw new ArgumentException();
      }

      m_Method = method;
    }

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
      return new EnumerationWrapper(m_Method);
    }

    private class EnumerationWrapper : IEnumerator
    {
      private EnumerationMethod m_Method;
      private Enumeration m_Wrapped = null;
      private object m_Current = null;

      public EnumerationWrapper(EnumerationMethod method)
      {
        m_Method = method;
      }

      #region IEnumerator Members

      public object Current
      {
        // Null before the first successful MoveNext. After the end it keeps the last element.
        get { return (m_Current); }
      }

      public void Reset()
      {
        m_Wrapped = m_Method();
        if (m_Wrapped == null)
        {
          // A delegate that returns no enumeration fails here, both from Reset and from the first
          // MoveNext.
          throw new InvalidOperationException();
        }
      }

      public bool MoveNext()
      {
        if (m_Wrapped == null)
        {
          Reset();
        }

        bool result = m_Wrapped.hasMoreElements();

        if (result)
        {
          m_Current = m_Wrapped.nextElement();
        }

        return result;
      }

      #endregion
    }

    #endregion
  }
}
