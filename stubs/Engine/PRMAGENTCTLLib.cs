// Stands for the translation engine's type library PRMAGENTCTLLib: the animated speaking
// agent. There is no sound or animation here: the agent is shown or hidden, and speaking keeps
// the language and the text, which stay readable; it speaks until stopped or hidden.
namespace PRMAGENTCTLLib
{
	public interface IPrmAgent
	{
		// Non-zero while the agent speaks.
		int IsSpeaking { get; }
		void Stop(object Request);
		void LoadSpeechParams(int Lang);
		void Show(int Fast, int Reserved);
		void Speak(int Lang, string Text, int Flags, object Reserved);
		void Hide(int Fast, int Reserved);
	}

	public class PrmAgentClass : IPrmAgent
	{
		private bool speaking;
		private bool visible;
		private int speechLanguage;
		private int language;
		private string text = "";

		public int IsSpeaking
		{
			get { return speaking ? 1 : 0; }
		}

		public void Stop(object Request)
		{
			speaking = false;
		}

		public void LoadSpeechParams(int Lang)
		{
			speechLanguage = Lang;
		}

		public void Show(int Fast, int Reserved)
		{
			visible = true;
		}

		public void Speak(int Lang, string Text, int Flags, object Reserved)
		{
			language = Lang;
			text = Text ?? "";
			speaking = true;
		}

		public void Hide(int Fast, int Reserved)
		{
			visible = false;
			speaking = false;
		}

		public bool Visible
		{
			get { return visible; }
		}

		// The language of the loaded speech parameters.
		public int SpeechLanguage
		{
			get { return speechLanguage; }
		}

		// The language and text of the last Speak.
		public int SpokenLanguage
		{
			get { return language; }
		}

		public string SpokenText
		{
			get { return text; }
		}
	}
}
