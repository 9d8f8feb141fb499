/*
 * Checks the ribbon callbacks of the add-in that HostTests has started and its usage counter has
 * refused. Labels and tips come from the Russian resources, and the drop-downs list the engine's
 * directions and templates. Choosing an item changes the worker of the control's window and
 * invalidates the affected controls. A control whose Context is null gets the templates and label
 * of the first direction instead of a window's worker, and an unknown id serves as its own label.
 */
using System;
using JalmeRa.BaseAddin;
using Xunit;

namespace JalmeRa.BaseAddin.Tests
{
	public class RibbonTests : HostTests
	{
		[Fact]
		public void LabelsTipsAndStateOfAControl()
		{
			var doc = C(IDs.SZ_DOC);
			Assert.Equal("Документ", ribbon.getLabel(doc));
			Assert.Equal("Переводит документ, который открыт в Word", ribbon.getTooltip(doc));
			Assert.Equal("Перевод документа, открытого в MS Word", ribbon.getSupertip(doc));
			// Off because the refused add-in disables its controls, as
			// TheUsageCounterRefusesTheAddinAndItsControlsAreOff also checks.
			Assert.False(ribbon.getEnabled(doc));
			Assert.True(ribbon.getVisible(doc));
			Assert.False(ribbon.getPressed(doc));
		}

		[Fact]
		public void DropDownsAreFilledFromTheEngine()
		{
			var dirs = C(IDs.SZ_DIRS);
			Assert.Equal(3, ribbon.getItemCount(dirs));
			Assert.Equal("Promt.Dirs." + RuEn, ribbon.getItemId(dirs, 1));
			Assert.Equal("Russian-English", ribbon.getItemLabel(dirs, 1));
			Assert.Equal("Promt.Dirs." + EnRu, ribbon.getSelectedItemId(dirs));
			var tpls = C(IDs.SZ_TPLS);
			Assert.Equal(3, ribbon.getItemCount(tpls));
			Assert.Equal("Promt.Tpls.Computers", ribbon.getItemId(tpls, 1));
			Assert.Equal("Business", ribbon.getItemLabel(tpls, 2));
			Assert.Equal("Promt.Tpls.General", ribbon.getSelectedItemId(tpls));
		}

		[Fact]
		public void ChoosingADirectionAndATemplateChangesTheWorkers()
		{
			// Choosing a direction also invalidates the templates drop-down, whose items depend on
			// it. The HostTests constructor cleared ui.Invalidated, so only these two ids are
			// listed.
			ribbon.onAction3(C(IDs.SZ_DIRS), "Promt.Dirs." + EnDe, 2);
			Assert.Equal(EnDe, Worker.ActiveDirId);
			Assert.Equal(new[] { IDs.SZ_DIRS, IDs.SZ_TPLS }, ui.Invalidated);
			ribbon.onAction3(C(IDs.SZ_TPLS), "Promt.Tpls.Automotive", 1);
			Assert.Equal("Automotive", Worker.ActiveTplId);
			Assert.Equal("English-German", ribbon.getLabel(C(IDs.SZ_DIRS)));
			Assert.Equal("Automotive", ribbon.getLabel(C(IDs.SZ_TPLS)));
		}

		[Fact]
		public void TemplatesAreThoseOfTheActiveDirectionAndOfTheFirstWithoutAContext()
		{
			Worker.ActiveDirId = EnDe;
			Assert.Equal(2, ribbon.getItemCount(C(IDs.SZ_TPLS)));
			Assert.Equal(3, ribbon.getItemCount(new Ctl(IDs.SZ_TPLS, null)));
			Assert.Equal("English-German", ribbon.getLabel(C(IDs.SZ_DIRS)));
			Assert.Equal("English-Russian", ribbon.getLabel(new Ctl(IDs.SZ_DIRS, null)));
			// Without a window there is no selection, reported as "-1".
			Assert.Equal("-1", ribbon.getSelectedItemId(new Ctl(IDs.SZ_DIRS, null)));
			Assert.Equal(2, Worker.Templates.Rows.Count);
			// The worker's table keeps only the 2 templates of the active direction, while the
			// engine's data set keeps all 8 rows.
			Assert.Equal(8, Worker.PromtDataSet.Templates.Rows.Count);
		}

		[Fact]
		public void TheUsageCounterRefusesTheAddinAndItsControlsAreOff()
		{
			Assert.True(addin.IsDisabled);
			// refusal holds the texts of the dialogs shown while the HostTests constructor pumped
			// messages until IsDisabled was set.
			Assert.Equal(new[] { "No licence is installed." }, refusal);
			Assert.False(ribbon.getEnabled(C(IDs.SZ_DOC)));
			Assert.False(ribbon.getEnabled(C(IDs.SZ_DIRS)));
			Assert.True(ribbon.getVisible(C(IDs.SZ_DOC)));
		}

		[Fact]
		public void UnknownIdsFallBackToTheId()
		{
			Assert.Equal("Promt.X.Nothing", ribbon.getLabel(C("Promt.X.Nothing")));
			Assert.Equal("Promt.X.Nothing", ribbon.getTooltip(C("Promt.X.Nothing")));
		}
	}
}
