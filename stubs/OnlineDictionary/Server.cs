// Stand-in for the online dictionary site that the sentence helper's web look-up opens
// (c/m.exe?l1=<from>&l2=<to>&...&s=<words joined by '+'>). There is no network here: it answers on this
// machine, from its own small word list (words.txt: English, a tab, Russian), in either direction
// (language 1 is English, 2 Russian), with an HTML page of the translations of the phrase.
// Start: OnlineDictionary.exe [prefix], by default http://127.0.0.1:8765/ ; the workbench's setting
// MultitranSite points the look-up at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace OnlineDictionary
{
	public class Server
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly List<string[]> words = new List<string[]>();

		public Server(string prefix)
		{
			listener.Prefixes.Add(prefix);
			foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "words.txt")))
			{
				string[] pair = line.Split('\t');
				if (pair.Length == 2) words.Add(pair);
			}
		}

		public void Start()
		{
			listener.Start();
			listener.BeginGetContext(Answer, null);
		}

		public void Stop()
		{
			listener.Close();
		}

		/// <summary>The page for a phrase: each translation found in the asked direction, or that none was found.</summary>
		public string Article(string from, string to, string phrase)
		{
			int source = from == "1" && to == "2" ? 0 : from == "2" && to == "1" ? 1 : -1;
			StringBuilder page = new StringBuilder("<html><body><h3>" + HttpUtility.HtmlEncode(phrase) + "</h3>");
			int found = 0;
			foreach (string[] pair in words)
			{
				if (source < 0 || !string.Equals(pair[source], phrase, StringComparison.OrdinalIgnoreCase)) continue;
				page.Append("<p>" + HttpUtility.HtmlEncode(pair[1 - source]) + "</p>");
				found++;
			}
			if (found == 0) page.Append("<p>Nothing found.</p>");
			return page.Append("</body></html>").ToString();
		}

		private void Answer(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				context = listener.EndGetContext(result);
				listener.BeginGetContext(Answer, null);
			}
			catch (Exception)
			{
				return;
			}
			var query = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
			byte[] page = Encoding.UTF8.GetBytes(Article(query["l1"], query["l2"], string.Join(" ", (query["s"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
			context.Response.ContentType = "text/html; charset=utf-8";
			context.Response.OutputStream.Write(page, 0, page.Length);
			context.Response.Close();
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args.Length > 0 ? args[0] : "http://127.0.0.1:8765/");
			server.Start();
			Console.WriteLine("Online dictionary stand-in; Enter stops it.");
			Console.ReadLine();
			server.Stop();
		}
	}
}
