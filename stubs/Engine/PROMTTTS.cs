// Stands for the translation engine's type library PROMTTTS: the speech engine. There is no
// sound here: speaking keeps the language and the text, which stay readable, until Stop.
namespace PROMTTTS
{
	public interface IPromt5TextToSpeech
	{
		void Speak(short Lang, string Text, object Voice, object Flags);
		void Stop();
		// The engine's setup dialog; it returns at once.
		void DlgSetup();
	}

	public class TextToSpeech : IPromt5TextToSpeech
	{
		private bool speaking;
		private short language;
		private string text = "";

		public void Speak(short Lang, string Text, object Voice, object Flags)
		{
			language = Lang;
			text = Text ?? "";
			speaking = true;
		}

		public void Stop()
		{
			speaking = false;
		}

		public void DlgSetup()
		{
		}

		public bool IsSpeaking
		{
			get { return speaking; }
		}

		// The language and text of the last Speak.
		public short SpokenLanguage
		{
			get { return language; }
		}

		public string SpokenText
		{
			get { return text; }
		}
	}
}
