/*
 * Exercises the add-in's UI outside the ribbon. The options page reads the add-in's settings when
 * it is built and writes them back on SaveSettings. The Office command bar built by MsoCommandBar
 * has popups that mirror the worker's directions and templates, and buttons that run the worker's
 * commands. Options changed here go back to their defaults in HostTests.Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JalmeRa.BaseAddin;
using Microsoft.Office.Core;
using Xunit;

namespace JalmeRa.BaseAddin.Tests
{
	public class UiTests : HostTests
	{
		/// <summary>
		/// Looks a control up by name anywhere under parent. Single throws unless exactly one
		/// control matches, so a renamed or duplicated control fails the case.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void OptionsPageShowsTheSettingsAndSavesThemForTheNextStart()
		{
			addin.SaveDocTopic = 2;
			addin.UseAgent = addin.UseSF = true;
			addin.UserSkill = 1;
			var page = new OptionsControl();
			Assert.True(Find<RadioButton>(page, "rbSave").Checked);
			Assert.True(page.chUseAgent.Checked);
			Assert.True(Find<CheckBox>(page, "chUseSF").Checked);
			Assert.Equal(1, Find<ComboBox>(page, "cbUserSkill").SelectedIndex);
			Assert.True(Find<CheckBox>(page, "chAutoTpl").Enabled);

			Find<RadioButton>(page, "rbSaveNone").Checked = true;
			page.chUseAgent.Checked = false;
			Find<CheckBox>(page, "chAutoTpl").Checked = true;
			Find<ComboBox>(page, "cbUserSkill").SelectedIndex = 0;
			page.SaveSettings();
			Assert.Equal(0, addin.SaveDocTopic);
			Assert.False(addin.UseAgent);
			Assert.True(addin.AutoTpl);
			Assert.Equal(0, addin.UserSkill);

			// What the next start reads: a new settings object loads them from the user's file.
			var settings = (System.Configuration.ApplicationSettingsBase)Activator.CreateInstance(
				typeof(Addin).Assembly.GetType("JalmeRa.BaseAddin.Properties.Settings"), true);
			// The Settings type is made through reflection with non-public constructors allowed.
			// This fresh instance reading 0 and true shows that SaveSettings stored the values in
			// the user's settings, not only in the add-in's properties.
			Assert.Equal(0, settings["SaveDocTopic"]);
			Assert.Equal(true, settings["AutoTpl"]);
		}

		[Fact]
		public void DisabledSmartFoldersAreNotSaved()
		{
			var page = new OptionsControl();
			// Once smart folders are disabled on the page, SaveSettings ignores a checked chUseSF
			// and UseSF keeps its default false.
			page.DisableSF();
			Find<CheckBox>(page, "chUseSF").Checked = true;
			page.SaveSettings();
			Assert.False(addin.UseSF);
		}

		[Fact]
		public void CommandBarBuildsItsMenusAndAClickRunsItsCommand()
		{
			var bars = new CommandBars();
			var bar = MsoCommandBar.CreateBar(bars, Worker, new[] { new MsoCommandBar.ButtonInfo(IDs.SZ_DOC, "Doc16.bmp", true) });
			Assert.True(bars["JalmeRa"].Visible);
			var dirs = (CommandBarPopup)bar.FindControl(bar.SZ_DIRS);
			var tpls = (CommandBarPopup)bar.FindControl(bar.SZ_TPLS);
			// Each popup holds the engine's three items, as the ribbon's drop-downs do.
			Assert.Equal(3, dirs.Controls.Count);
			Assert.Equal("English-Russian", dirs.Caption);
			Assert.Equal(3, tpls.Controls.Count);

			((CommandBarButton)dirs.Controls[3]).Execute();
			// Office collections count from 1, so Controls[3] is the third direction,
			// English-German. Executing it switched the worker, the caption and the pressed state.
			Assert.Equal(EnDe, Worker.ActiveDirId);
			Assert.Equal("English-German", dirs.Caption);
			Assert.Equal(MsoButtonState.msoButtonDown, ((CommandBarButton)dirs.Controls[3]).State);
			// The template popup is rebuilt for the new direction, which has only two templates.
			Assert.Equal(new[] { "General", "Automotive" }, tpls.Controls.Cast<CommandBarControl>().Select(c => c.Caption));

			((CommandBarButton)tpls.Controls[2]).Execute();
			Assert.Equal("Automotive", Worker.ActiveTplId);
			Assert.Equal("Automotive", tpls.Caption);

			window.Selection = "Hello";
			((CommandBarButton)bar.FindControl(IDs.SZ_ADDWWT)).Execute();
			// The add-word button passed the window's selection to the direction, which counted
			// one template change.
			Assert.Equal(1, ((FenteTia.IPromtCtlDirection7)Worker.ActiveDirection).TemplateChanges);
			bar.Dispose();
			// Disposing the bar removes it from the CommandBars collection.
			Assert.Equal(0, bars.Count);
		}

		[Fact]
		public void CommandBarDisablesItsButtonsUpToOptions()
		{
			var bar = MsoCommandBar.CreateBar(new CommandBars(), Worker, new MsoCommandBar.ButtonInfo[0]);
			bar.EnableButtons(false);
			// EnableButtons(false) turns the command buttons off but leaves Options and Help
			// usable.
			Assert.False(bar.FindControl(IDs.SZ_SPEAK).Enabled);
			Assert.True(bar.FindControl(IDs.SZ_OPTIONS).Enabled);
			Assert.True(bar.FindControl(IDs.SZ_HELP).Enabled);
		}
	}
}
