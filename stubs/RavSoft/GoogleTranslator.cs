// Stand-in for the web translator client RavSoft.GoogleTranslator (2008-era API). There is no
// network here and the web service is gone: translate returns the text it is given, so the
// translation pane's flow runs.
namespace RavSoft
{
	public class GoogleTranslator
	{
		public enum Mode
		{
			EnglishToFrench,
			EnglishToGerman,
			EnglishToItalian,
			EnglishToPortugese,
			EnglishToRussian,
			EnglishToSpanish,
			FrenchToEnglish,
			GermanToEnglish,
			ItalianToEnglish,
			PortugeseToEnglish,
			RussianToEnglish,
			SpanishToEnglish
		}

		/// <summary>A translator for one direction; the stand-in's answer is the same for every direction.</summary>
		public GoogleTranslator(Mode mode)
		{
		}

		/// <summary>The service's answer for the text; here the text itself.</summary>
		public string translate(string text)
		{
			return text;
		}
	}
}
