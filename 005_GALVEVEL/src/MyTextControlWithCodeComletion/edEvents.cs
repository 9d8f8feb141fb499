using System;

namespace MyTextControlWithCodeComletion
{
    /// <summary>
    /// A command of the editor control: Message names it ("save", "enter", "find", ...) and Text
    /// carries the text it concerns.
    /// </summary>
    public class edEvents : EventArgs
    {
        public string Message;
        public string Text;

        public edEvents(string message, string text)
        {
            Message = message;
            Text = text;
        }
    }
}
