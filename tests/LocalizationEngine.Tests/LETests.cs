/*
 * Tests the static localization engine LE against a .lng file written to a temporary folder. In
 * that file, containers name a form and map control names and properties to texts, and messages
 * map ids to strings. Because LE keeps its state between cases, each case starts from an engine
 * freshly initialized with that file. The cases cover listing languages, failed loads, message
 * escapes, and localizing forms, nested controls, tree-list columns and menus. They also check
 * that nothing changes while the engine is not initiated.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using LocalizationEngine;
using Xunit;

namespace LocalizationEngine.Tests
{
	public class TestForm : Form
	{
		/// <summary>
		/// Every designer text is "designer", so a case can tell a localized text from one left
		/// alone.
		/// </summary>
		public readonly Button Button1 = new Button { Name = "button1", Text = "designer" };
		public readonly Label Label1 = new Label { Name = "label1", Text = "designer" };
		public readonly Panel Panel1 = new Panel { Name = "panel1" };
		public readonly TreeList Tree = new TreeList { Name = "tree" };

		public TestForm()
		{
			// button1 sits inside a panel, so localization has to reach nested controls.
			Panel1.Controls.Add(Button1);
			Controls.Add(Panel1);
			Controls.Add(Label1);
			Controls.Add(Tree);
			Tree.Columns.Add(new TreeListColumn { Name = "colSource", Caption = "Source" });
		}
	}

	// LE is static: every case runs in this one class, one after another.
	public class LETests : IDisposable
	{
		/// <summary>
		/// The container matches TestForm by namespace and name. label1's empty text tests that the
		/// designer text is kept, and the menu items test the menu overloads.
		/// </summary>
		private const string Lng = @"<?xml version=""1.0"" encoding=""utf-8""?>
<localization>
  <language>Test</language>
  <container namespace=""LocalizationEngine.Tests"" name=""TestForm"">
    <container_text>Translated form</container_text>
    <item name=""button1"" property=""text"">Translated button</item>
    <item name=""label1"" property=""text""></item>
    <item name=""colSource"" property=""caption"">Original</item>
    <item name=""menuFile"" property=""text"">File!</item>
    <item name=""menuOpen"" property=""text"">Open!</item>
    <item name=""menuRecent"" property=""text"">Recent!</item>
    <item name=""menuLast"" property=""text"">Last!</item>
  </container>
  <messages>
    <message id=""m1"">Line one\nsaid \""hi\""</message>
  </messages>
</localization>";

		private readonly string dir = Path.Combine(Path.GetTempPath(), "le-" + Guid.NewGuid().ToString("N"));

		public LETests()
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "test.lng"), Lng);
			// notes.txt has the same contents but is not a .lng file, so GetLanguages has to skip
			// it.
			File.WriteAllText(Path.Combine(dir, "notes.txt"), Lng);
			// A case that fails a load leaves LE not initiated; the next case's constructor loads
			// the file again.
			Assert.True(LE.InitEngine(Path.Combine(dir, "test.lng")));
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		[Fact]
		public void GetLanguagesListsTheLngFilesOfAFolder()
		{
			var languages = LE.GetLanguages(dir);
			Assert.Single(languages);
			Assert.Equal("Test", languages[Path.Combine(dir, "test.lng")]);
			Assert.Empty(LE.GetLanguages(Path.Combine(dir, "none")));
			// A missing folder gives an empty result and sets LastError.
			Assert.Contains("not exists", LE.LastError);
		}

		[Fact]
		public void MissingOrBrokenFileGivesFalseAndLastError()
		{
			Assert.False(LE.InitEngine(Path.Combine(dir, "missing.lng")));
			Assert.Contains("not exists", LE.LastError);
			File.WriteAllText(Path.Combine(dir, "broken.lng"), "<localization><language>");
			Assert.False(LE.InitEngine(Path.Combine(dir, "broken.lng")));
			Assert.Contains("Error loading", LE.LastError);
			// A failed load leaves the engine not initiated, even after an earlier successful
			// load.
			Assert.False(LE.EngineInitiated);
		}

		[Fact]
		public void StrResolvesEscapes()
		{
			// The \n and \" escapes in the file become Environment.NewLine and a quote.
			Assert.Equal("Line one" + Environment.NewLine + "said \"hi\"", LE.str("m1"));
			// An unknown id gives an empty string.
			Assert.Equal("", LE.str("unknown"));
		}

		[Fact]
		public void LocalizeFormSetsTextsNestedControlsAndColumns()
		{
			var form = new TestForm { Text = "designer" };
			LE.Localize(form);
			Assert.Equal("Translated form", form.Text);
			// button1 sits in a panel: it is looked up in the form's container.
			Assert.Equal("Translated button", form.Button1.Text);
			// An empty translation keeps the designer's text.
			Assert.Equal("designer", form.Label1.Text);
			// colSource's caption entry reaches the TreeList column of that name.
			Assert.Equal("Original", form.Tree.Columns[0].Caption);
		}

		[Fact]
		public void LocalizeMenusAndTreeList()
		{
			var form = new TestForm();
			var menuOpen = new ToolStripMenuItem("open") { Name = "menuOpen" };
			var menuFile = new ToolStripMenuItem("file") { Name = "menuFile" };
			menuFile.DropDownItems.Add(menuOpen);
			var strip = new MenuStrip();
			strip.Items.Add(menuFile);
			// The form names the container; the strip's items and their drop-down items are looked
			// up there by name.
			LE.Localize(form, strip);
			Assert.Equal("File!", menuFile.Text);
			Assert.Equal("Open!", menuOpen.Text);

			var context = new ContextMenuStrip();
			var menuRecent = new ToolStripMenuItem("recent") { Name = "menuRecent" };
			context.Items.Add(menuRecent);
			LE.Localize(form, context);
			Assert.Equal("Recent!", menuRecent.Text);

			var menuLast = new ToolStripMenuItem("last") { Name = "menuLast" };
			// The cast picks the overload for a single item.
			LE.Localize(form, (ToolStripItem)menuLast);
			Assert.Equal("Last!", menuLast.Text);

			var tree = new TreeList();
			tree.Columns.Add(new TreeListColumn { Name = "colSource", Caption = "Source" });
			LE.Localize(form, tree);
			Assert.Equal("Original", tree.Columns[0].Caption);
		}

		[Fact]
		public void LocalizeDoesNothingWhenNotInitiated()
		{
			// Loading a missing file leaves the engine not initiated for the rest of this case.
			LE.InitEngine(Path.Combine(dir, "missing.lng"));
			var form = new TestForm { Text = "designer" };
			var item = new ToolStripMenuItem("file") { Name = "menuFile" };
			var strip = new MenuStrip();
			strip.Items.Add(item);
			var context = new ContextMenuStrip();
			var recent = new ToolStripMenuItem("recent") { Name = "menuRecent" };
			context.Items.Add(recent);
			var last = new ToolStripMenuItem("last") { Name = "menuLast" };

			LE.Localize(form);
			LE.Localize(form, strip);
			LE.Localize(form, context);
			LE.Localize(form, (ToolStripItem)last);
			LE.Localize(form, form.Tree);

			Assert.Equal("designer", form.Text);
			Assert.Equal("designer", form.Button1.Text);
			Assert.Equal("Source", form.Tree.Columns[0].Caption);
			Assert.Equal("file", item.Text);
			Assert.Equal("recent", recent.Text);
			Assert.Equal("last", last.Text);
		}
	}
}
