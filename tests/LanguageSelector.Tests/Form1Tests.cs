/*
 * Tests the language selector. Form1 lists the .lng files in the Localization folder beside the
 * program by their language names and preselects the one named in language.cfg. On OK it writes
 * the chosen file name there and closes; on Cancel it closes without writing. Both the constructor
 * and Dispose delete the folder and the file, so each case starts from nothing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LanguageSelector.Tests
{
	// The form reads and writes beside the program (Application.StartupPath): the cases run
	// one after another in this class and clean up after themselves.
	public class Form1Tests : IDisposable
	{
		private readonly string localization = Path.Combine(Application.StartupPath, "Localization");
		private readonly string cfg = Path.Combine(Application.StartupPath, "language.cfg");

		public Form1Tests()
		{
			// Removes anything left by an earlier run before the case writes its own files.
			Dispose();
		}

		public void Dispose()
		{
			if (Directory.Exists(localization))
			{
				Directory.Delete(localization, true);
			}
			File.Delete(cfg);
		}

		private static T Field<T>(Form1 form, string name)
		{
			// The form's controls are non-public fields, read through reflection. A renamed field
			// makes GetField return null, and the case fails.
			return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private void WriteLanguages()
		{
			Directory.CreateDirectory(localization);
			File.WriteAllText(Path.Combine(localization, "english.lng"), "<l><language>English</language></l>");
			File.WriteAllText(Path.Combine(localization, "russian.lng"), "<l><language>Russian</language></l>");
		}

		[Fact]
		public void ListsLanguagesPreselectsTheSavedOneAndOkSavesTheChoice()
		{
			WriteLanguages();
			File.WriteAllText(cfg, "russian.lng");
			var form = new Form1();
			form.Show();
			var combo = Field<ComboBox>(form, "comboBox_languages");
			Assert.Equal(2, combo.Items.Count);
			// Items are the language names read from each file's language element, not the file
			// names.
			Assert.Equal("Russian", combo.SelectedItem);

			combo.SelectedItem = "English";
			Field<Button>(form, "button_Ok").PerformClick();
			Assert.Equal("english.lng", File.ReadAllText(cfg));
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void CancelClosesAndSavesNothing()
		{
			WriteLanguages();
			var form = new Form1();
			form.Show();
			Field<ComboBox>(form, "comboBox_languages").SelectedIndex = 0;
			Field<Button>(form, "button_Cancel").PerformClick();
			Assert.True(form.IsDisposed);
			Assert.False(File.Exists(cfg));
		}

		[Fact]
		public void WithoutLocalizationFolderTheListIsEmptyAndOkSavesNothing()
		{
			var form = new Form1();
			form.Show();
			Assert.Empty(Field<ComboBox>(form, "comboBox_languages").Items);
			Field<Button>(form, "button_Ok").PerformClick();
			// With no languages listed, OK writes no configuration.
			Assert.False(File.Exists(cfg));
		}
	}
}
