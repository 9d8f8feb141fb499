/*
 * Drives the Worker of the host window through the engine. It covers translating files, package
 * parts, HTML, text, RTF and lists of strings. It also covers detecting the topic, speaking,
 * describing translated ranges, smart folders, and saving topic changes on close. Translations
 * come back with Mark before each sentence or fragment, so results are checked against that
 * prefix. Direction casts the active direction so the counters it keeps, such as TemplateChanges
 * and UnkWords, can be read. HostTests.Dispose closes the worker and resets the options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Forms;
using FenteTia;
using JalmeRa.BaseAddin;
using PRMRANGELib;
using Xunit;

namespace JalmeRa.BaseAddin.Tests
{
	public class WorkerTests : HostTests
	{
		/// <summary>
		/// The prefix the engine puts before each translated piece, naming the default direction
		/// and template.
		/// </summary>
		private const string Mark = "[English-Russian: General] ";

		private IPromtCtlDirection7 Direction { get { return (IPromtCtlDirection7)Worker.ActiveDirection; } }

		[Fact]
		public void TranslatesAFileWithAndWithoutTheProgressForm()
		{
			File.WriteAllText(file, "Hello.\nGood day.\n");
			Worker.Translate(0, file, file + ".1");
			// Each line is translated on its own, so each gets a Mark while the newlines stay.
			Assert.Equal(Mark + "Hello.\n" + Mark + "Good day.\n", File.ReadAllText(file + ".1"));
			Assert.True(Worker.TranslateWithProgress(0, file, file + ".2"));
			Assert.Equal(File.ReadAllText(file + ".1"), File.ReadAllText(file + ".2"));
			// The progress form is gone by the time TranslateWithProgress returns.
			Assert.Null(Application.OpenForms.OfType<ProgressForm>().FirstOrDefault());
		}

		[Fact]
		public void TranslatesAPackagePartInPlace()
		{
			Uri uri = new Uri("/word/document.xml", UriKind.Relative);
			using (Package p = Package.Open(file, FileMode.Create))
			using (StreamWriter w = new StreamWriter(p.CreatePart(uri, "text/xml").GetStream()))
				w.Write("<w:t>Hello</w:t>");
			// The part is translated in place and written back into the package file.
			Assert.True(Worker.TranslatePackagePartWithProgress(file, uri));
			using (Package p = Package.Open(file))
			{
				Assert.Equal("<w:t>" + Mark + "Hello</w:t>", new StreamReader(p.GetPart(uri).GetStream()).ReadToEnd());
				Assert.True(Worker.TranslatePackagePart(p.GetPart(uri)));
				// Translating the already translated part again adds a second Mark.
				Assert.Equal("<w:t>" + Mark + Mark + "Hello</w:t>", new StreamReader(p.GetPart(uri).GetStream()).ReadToEnd());
			}
		}

		[Fact]
		public void TranslatesHtmlAndTextKeepingTheLineBreaks()
		{
			Assert.Equal("<p>" + Mark + "Hello</p>", Worker.TranslateHtml("<p>Hello</p>"));
			// The blank line between paragraphs survives, and only the non-empty text gets a Mark.
			Assert.Equal(Mark + "Hello\r\n\r\n" + Mark + "world", Worker.TranslateText("Hello\r\n\r\nworld"));
			Assert.Equal("", Worker.TranslateText(""));
		}

		[Fact]
		public void TranslatesSeveralRtfsAndTexts()
		{
			var rtfs = new List<string> { @"{\rtf1 Hello\par}", @"{\rtf1 World\par}" };
			Assert.True(Worker.TranslateRtfs(rtfs));
			Assert.Equal(@"{\rtf1 " + Mark + @"World\par}", rtfs[1]);
			var txts = new List<string> { "Hello", "World" };
			Assert.True(Worker.TranslateTxts(txts));
			Assert.Equal(new[] { Mark + "Hello", Mark + "World" }, txts);
			// An empty list still reports success.
			Assert.True(Worker.TranslateTxts(new List<string>()));
		}

		[Fact]
		public void DetectTopicOffersTheAnalyzersTemplates()
		{
			window.Document = "The network software runs on every computer.";
			// The only dialog is the topic-detection one. Answered with its default button, it
			// applies the detected template, Computers, and invalidates the templates drop-down.
			var texts = Answering(() => ribbon.onAction(C(IDs.SZ_DETECTTOPIC)));
			Assert.Equal(new[] { "Автоматическое определение шаблона тематики" }, texts);
			Assert.Equal("Computers", Worker.ActiveTplId);
			Assert.Contains(IDs.SZ_TPLS, ui.Invalidated);
		}

		[Fact]
		public void DetectTopicWithoutTextSaysSo()
		{
			// With window.Document empty there is nothing to analyse, so the user gets only the
			// MsgNoTextAot message.
			var texts = Answering(() => ribbon.onAction(C(IDs.SZ_DETECTTOPIC)));
			Assert.Equal(new[] { R("MsgNoTextAot") }, texts);
		}

		[Fact]
		public void AutomaticDetectionOnlyWhenChosen()
		{
			// LoadAot returns false until AutoTpl is turned on.
			Assert.False(Worker.LoadAot("computer network"));
			addin.AutoTpl = true;
			Assert.True(Worker.LoadAot("computer network"));
			Assert.Equal("Computers", Worker.ActiveTplId);
		}

		[Fact]
		public void TopicCommandsReachTheEngine()
		{
			window.Selection = "Hello";
			addin.UserSkill = 1;
			// Among these commands, two invalidate the templates drop-down and the add-word
			// command counts one template change. UserSkill 1 reaches the direction as
			// USERSKILL_EXPERT.
			foreach (string id in new[] { IDs.SZ_DOCTOPIC, IDs.SZ_TPLSMNGR, IDs.SZ_ADDWWT, IDs.SZ_UNKWORDS, IDs.SZ_ENTRY })
				ribbon.onAction(C(id));
			Assert.Equal(new[] { IDs.SZ_TPLS, IDs.SZ_TPLS }, ui.Invalidated);
			Assert.Equal(1, Direction.TemplateChanges);
			Assert.Equal(tagUSERSKILL.USERSKILL_EXPERT, Direction.UserSkill);
			// xyzzy is unknown to the engine, so translating it records one unknown word, which
			// ClearUnkWords then drops.
			Worker.TranslateText("Hello xyzzy");
			Assert.Equal(1, Direction.UnkWords.Count);
			Worker.ClearUnkWords();
			Assert.Equal(0, Direction.UnkWords.Count);
		}

		[Fact]
		public void AHostWithoutARibbonTranslates()
		{
			var other = new Addin(null);
			other.StartAddin(null);
			// A second add-in without a ribbon is pumped until refused. A Worker whose context is
			// this test object still translates.
			Refused(other);
			var worker = new Worker(this);
			Assert.Equal(Mark + "Hello", worker.TranslateText("Hello"));
		}

		[Fact]
		public void SpeaksTheSelectionWithTheAgentOrTheSpeechEngine()
		{
			window.Selection = "Hello world";
			addin.UseAgent = true;
			ribbon.onAction2(C(IDs.SZ_SPEAK), true);
			var agent = (PRMAGENTCTLLib.PrmAgentClass)addin.Agents;
			Assert.Equal("Hello world", agent.SpokenText);
			Assert.Equal(0x0409, agent.SpokenLanguage);
			// EnableWindow returns nonzero only if the window was disabled before the call. A
			// false result shows that speaking left the host window enabled.
			Assert.False(WinAPI.EnableWindow(window.Handle, true));
			addin.UseAgent = false;
			ribbon.onAction2(C(IDs.SZ_SPEAK), true);
			// The speech engine is a private field of Worker, read through reflection.
			var tts = (PROMTTTS.TextToSpeech)typeof(Worker).GetField("theTts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Worker);
			Assert.Equal("Hello world", tts.SpokenText);
		}

		[Fact]
		public void SpeakingNeedsText()
		{
			// The speak control is enabled even without a selection; OnSpeak then tells the user
			// there is no text.
			Assert.True(Worker.GetEnabled(C(IDs.SZ_SPEAK)));
			Assert.Equal(new[] { R("MsgNoTextSpeak") }, Answering(() => Worker.OnSpeak()));
		}

		private ListView RangeProps(string text, int index)
		{
			var src = new PromtRangesClass { Text = text };
			var trd = new PromtRangesClass();
			((IPromtCtlDirection2)Worker.ActiveDirection).Translate2(src, trd, Addin.Missing);
			var lv = new ListView();
			lv.Columns.Add("");
			lv.Columns.Add("");
			Worker.ShowRangeProps(lv, src.Text, trd.Text, trd.get_Range((short)index));
			return lv;
		}

		private static string[] Items(ListView lv)
		{
			// Each row becomes name=value, built from its first two subitems.
			return lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text).ToArray();
		}

		[Fact]
		public void ShowsWhereAFragmentCameFromIncludingTheMemoryTitle()
		{
			var lv = RangeProps("hello thanks", 1);
			// thanks comes from the translation memory, so the rows add the memory's title and the
			// match percentage, shown in a group of their own.
			Assert.Equal(new[] { "Исходный=thanks", "Целевой=thanks", "Тип=Из памяти переводов", "О ТМ=English-Russian memory", "Процент=100" }, Items(lv));
			Assert.Equal("Память переводов", lv.Groups[1].Header);
		}

		[Fact]
		public void FragmentsFromDictionariesNumbersAndUnknownWords()
		{
			Assert.Equal(new[] { "Исходный=world", "Целевой=world", "Имя=General", "Тип=Общий", "Тип=Из словаря" }, Items(RangeProps("world", 0)));
			// For computer, the type row is followed by its translations paired with their
			// template.
			Assert.Equal(new[] { "Исходный=computer", "Целевой=computer", "Тип=Из словаря", "компьютер=Computers", "ЭВМ=Computers" }, Items(RangeProps("computer", 0)));
			Assert.Equal("Тип=Номер", Items(RangeProps("42", 0))[2]);
			Assert.Equal("Тип=Непереведенные слова", Items(RangeProps("xyzzy", 0))[2]);
		}

		[Fact]
		public void SmartFoldersGiveDirectionAndTemplateWhenUsed()
		{
			((SMARTFLDLib.IPromtSmartFolders)addin.SmartFolders).Add("/docs/cars", EnDe, "Automotive");
			// Smart folders are ignored while UseSF is off, and only a path under a registered
			// folder matches.
			Assert.False(Worker.LoadSF("/docs/cars/a.doc"));
			addin.UseSF = true;
			Assert.False(Worker.LoadSF("/docs/other/a.doc"));
			Assert.True(Worker.LoadSF("/docs/cars/a.doc"));
			Assert.Equal(EnDe, Worker.ActiveDirId);
			Assert.Equal("Automotive", Worker.ActiveTplId);
		}

		/// <summary>
		/// SaveDocTopic 0 leaves the one change in place without asking. With 1, the user is asked
		/// once, and answering with the default button clears the change. With 2, the change is
		/// cleared without asking.
		/// </summary>
		[Theory]
		[InlineData(0, 1, 0)]
		[InlineData(1, 0, 1)]
		[InlineData(2, 0, 0)]
		public void ClosingSavesTheChangedTopicAsChosen(int saveDocTopic, int changesLeft, int questions)
		{
			addin.SaveDocTopic = saveDocTopic;
			window.Selection = "Hello";
			// Kept before Close so its counter can still be read once the worker is closed.
			var direction = Direction;
			Worker.OnAddWwt();
			var texts = Answering(() => Worker.Close());
			Assert.Equal(changesLeft, direction.TemplateChanges);
			Assert.Equal(questions, texts.Count);
		}
	}
}
