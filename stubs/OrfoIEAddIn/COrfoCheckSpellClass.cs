// Stand-in for the COM interop of the ORFO spell checker (OrfoIEAddIn.COrfoCheckSpellClass).
// The ORFO engine is not installed here, so creating the class fails as COM does for a class
// that is not registered; callers take that as "ORFO absent" and use their other checker.
using System.Runtime.InteropServices;

namespace OrfoIEAddIn
{
	public class COrfoCheckSpellClass
	{
		// REGDB_E_CLASSNOTREG
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public COrfoCheckSpellClass()
		{
			throw Absent();
		}

		public string LastSuggestion
		{
			get { throw Absent(); }
		}

		public void Init(int flags)
		{
			throw Absent();
		}

		public int CheckWord(string word)
		{
			throw Absent();
		}

		public void DoSuggestDialog(string word)
		{
			throw Absent();
		}

		public void Finalize(int flags)
		{
			throw Absent();
		}

		private static COMException Absent()
		{
			return new COMException("The ORFO spell checker is not installed (class not registered).", ClassNotRegistered);
		}
	}
}
