/*
 * Checks that the window the Ui base starts is CommonPlugin.galvevel, is localized into Russian,
 * and opens a made project as sentence nodes.
 */
using System.Windows.Forms;
using LocalizationEngine;
using Xunit;

namespace GALVEVEL.Tests
{
	public class StartTests : Ui
	{
		[Fact]
		public void StartsLocalizedAndOpensAProjectWithItsSentences()
		{
			Assert.Same(main, CommonPlugin.galvevel);
			Assert.True(LE.EngineInitiated, LE.LastError + " / " + Application.StartupPath);
			Assert.Equal("Ошибка", LE.str("err"));

			main.OpenMT(MakeProject("proj", "The first sentence. The second one.", "Another paragraph."));

			Assert.NotNull(CommonPlugin.myMTForm);
			// Two sentences in the first paragraph and one in the second make three nodes.
			Assert.Equal(3, CommonPlugin.myMTForm.sectionsList.Nodes.Count);
			Assert.Equal("The first sentence.", ((string)CommonPlugin.myMTForm.sectionsList.Nodes[0].GetValue(0)).TrimEnd());
		}
	}
}
