using System;
using System.IO;
using System.Windows.Forms;
using LocalizationEngine;
using Xunit;

// The program keeps its state in CommonPlugin: one main window per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALVEVEL.Tests
{
	public class StartTests : IDisposable
	{
		private readonly string dir = Path.Combine(Application.StartupPath, "projects-" + Guid.NewGuid().ToString("N"));
		private GALVEVEL main;

		public StartTests()
		{
			// An installed program has its model and WordNet folders beside it.
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Models"));
			Directory.CreateDirectory(Path.Combine(Application.StartupPath, "WordNet"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(Application.StartupPath, "language.cfg"), "russian.lng");
			main = new GALVEVEL();
			main.Show();
		}

		public void Dispose()
		{
			main.Dispose();
			File.Delete(Path.Combine(Application.StartupPath, "language.cfg"));
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Makes a project the way the new-project dialog does for a simple XML document,
		/// and returns its document path.
		/// </summary>
		private string MakeProject(params string[] paragraphs)
		{
			string source = Path.Combine(dir, "doc.xml");
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><doc>";
			foreach (string p in paragraphs)
			{
				xml += "<p>" + p + "</p>";
			}
			File.WriteAllText(source, xml + "</doc>");
			string projPath = Path.Combine(dir, "proj");
			var filter = new Filter_SimpleXML(source, projPath, new Label(), new ProgressBar());
			filter.originalLanguage = "English";
			filter.translationLanguage = "Russian";
			var paras = filter.ImportFile();
			string document = projPath + "\\doc.xml";
			new FiltersPostEvents().AnalizeAndSave(paras, filter.documentDataBookmarks, filter.paragraphsXML, document, new ProgressBar(), new Label());
			CommonPlugin.fileFormat = "simplexml";
			return document;
		}

		[Fact]
		public void StartsLocalizedAndOpensAProjectWithItsSentences()
		{
			Assert.Same(main, CommonPlugin.galvevel);
			Assert.True(LE.EngineInitiated, LE.LastError + " / " + Application.StartupPath);
			Assert.Equal("Ошибка", LE.str("err"));

			main.OpenMT(MakeProject("The first sentence. The second one.", "Another paragraph."));

			Assert.NotNull(CommonPlugin.myMTForm);
			Assert.Equal(3, CommonPlugin.myMTForm.sectionsList.Nodes.Count);
			Assert.Equal("The first sentence.", ((string)CommonPlugin.myMTForm.sectionsList.Nodes[0].GetValue(0)).TrimEnd());
		}
	}
}
