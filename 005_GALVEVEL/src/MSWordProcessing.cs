using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Wnlib;							//WordNetEngine.dll
using OpenNLP.Tools.SentenceDetect;		//OpenNLP.dll

namespace GALVEVEL
{
	public class MSWordProcessing
	{

		object oRange;
		object Missing = System.Reflection.Missing.Value;
		public string WordFile = "";
		int currentParagraphCnt;
		private OpenNLP.Tools.SentenceDetect.MaximumEntropySentenceDetector mSentenceDetector; // ENglish Sentences Detector
		public string mModelPath; 
		public string mWordNetPath;
		Hashtable sectionsINparagraphs = new Hashtable();     //входимость в параграфы по порядку
		Hashtable sectionsNames = new Hashtable();            //имена секций
		Hashtable sectionsIDs = new Hashtable();              //ID'шники секций

		Hashtable sectionsNodes = new Hashtable();            //ноды документа

		string currentDocument = "";						//текущий документ
		


		SQLiteConnection conn;                              //коннекшен к дб
		SQLiteDataAdapter da;                               //датааптер
		DataSet ds = new DataSet();                         //дата сет

		string testingSplittedData = "";                    //тестинг строка хранилище для вывода сплитованных данных
				
		int sectionsCNT = 0;                                //кол-во секций в проекте
		public int TotalSectionsVariant1 = 0;    //1 - секция - абзац 2 - секция - предложения
		public int TotalSectionsVariant2 = 0;    //1 - секция - абзац 2 - секция - предложения

		int savingNodesCnt = 0;


		//Функция сетбука
		string GetFindAndBookmarkCode()
		{
			// Returns VBA source only. The macro trims the text and drops one trailing period
			// before searching. The search wraps around the document, and any error returns False.
			string fn = "Function SetMyBookMark(txt As String, bkmk as String)\n" +
						"on error goto er\n" +
						"txt = VBA.Trim$(txt)\n" +
						"If VBA.Right$(txt, 1) = \".\" Then\n" +
						"txt = VBA.Left$(txt, VBA.Len(txt) - 1)\n" +
						"End If\n" +
						"Selection.Find.ClearFormatting\n" +
						"With Selection.Find\n" +
						".Text = txt\n" +
						".Replacement.Text = \"\"\n" +
						".Forward = True\n" +
						".Wrap = wdFindContinue\n" +
						".Format = False\n" +
						".MatchCase = False\n" +
						".MatchWholeWord = False\n" +
						".MatchWildcards = False\n" +
						".MatchSoundsLike = False\n" +
						".MatchAllWordForms = False\n" +
						"End With\n" +
						"if Selection.Find.Execute then\n" +
						"Selection.Bookmarks.Add bkmk\n" +
						"SetMyBookMark = True\n" +
						"else\n" +
						"SetMyBookMark = False\n" +
						"End If\n" +
						"Exit function\n" +
						"er:\n" +
						"\n" +
						"SetMyBookMark = false\n" +
						"End Function";
			return fn;
		}


		public void OpenNewDocument(string _WordFile)
		{

			WordFile = _WordFile;
		}
		private void SetWordsModelPaths()
		{
			//каталог моделей
			mModelPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The assembly's folder goes through Uri.LocalPath before any folder check.
			// The folder next to the assembly is tried first, then the one a level up.
			string modelDir = new Uri(mModelPath).LocalPath + "\\Models\\";
			if (!Directory.Exists(modelDir))
			{
				modelDir = new Uri(mModelPath).LocalPath + "\\..\\Models\\";
				if (!Directory.Exists(modelDir))
				{
					MessageBox.Show("Отсутствует каталог Models. Функционал будет ограничен.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// The model path is built with a trailing backslash because SplitSentences
					// appends the model file name directly.
					mModelPath = "";
				}
				else
					mModelPath = modelDir;
			}
			else
				mModelPath = modelDir;

			//каталог WordNet
			mWordNetPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string wordNetDir = new Uri(mWordNetPath).LocalPath + "\\WordNet\\";
			if (!Directory.Exists(wordNetDir))
			{
				wordNetDir = new Uri(mWordNetPath).LocalPath + "\\..\\WordNet\\";
				if (!Directory.Exists(wordNetDir))
				{
					MessageBox.Show("Отсутствует каталог WordNet. Функционал будет ограничен.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					mWordNetPath = "";
				}
				else
					mWordNetPath = wordNetDir;
			}
			else
				mWordNetPath = wordNetDir;

			// This is assigned on every branch, including the empty path after the warning.
			WNCommon.path = mWordNetPath;
		}

		#region ANALIZE_DOC
		
		private void Analize()
		{
		}

		private string [] SplitSentences(string paragraph)
		{
			// The detector is created once and reused, so the model path must be set before the
			// first call. Later path changes are not picked up.
			if (mSentenceDetector == null)
				mSentenceDetector = new EnglishMaximumEntropySentenceDetector(mModelPath + @"EnglishSD.nbin");
			return mSentenceDetector.SentenceDetect(paragraph);
		}
		#endregion


		#region DATABASES

		/// <summary>
		/// Создает БД. Таблицы:  1)sections
		/// </summary>
		/// <param name="projectPath"></param>
		public void PrepareDB(string projectPath)
		{

			// The row ID counter restarts for each project and continues after the highest stored ID.
			// ProcessSavingSection increments it before use, so IDs in a new project start at 1.
			savingNodesCnt = 0;                    //обнуляем каунтер для сохранения
			// dbPath below is built by plain concatenation. For example, "C:\proj" and "a.doc"
			// give "C:\proj\a.doc.mt".
			if (!projectPath.EndsWith("\\"))
				projectPath += "\\";
			if (!Directory.Exists(projectPath))
			{
				Directory.CreateDirectory(projectPath);	
			}

			string filename = Path.GetFileName(WordFile);                     //извлекаем имя файла (без пути)
			string dbPath = projectPath + filename  + ".mt";				  //имя проекта формируется на основе имени файла базы данных

			// conn is still null on the first call, and the exception that causes is swallowed.
			// Later calls close the previous project's connection.
			try
			{
				conn.Close();
			}
			catch
			{
			}
		 
			// The table is created only for a new file. An existing file is opened as is.
			if (!File.Exists(dbPath))                                         //Создаем таблицы, если необходимо
			{

				SQLiteConnection.CreateFile(dbPath);                                              //Создаем базу
				conn = new SQLiteConnection("Data Source=" + dbPath);
				conn.Open();                                                                      //Открываем создаем таблицы и индексы

				//ходов sections
				using (SQLiteCommand _query = new SQLiteCommand("", conn))
				{
					string sql = "";
					sql = "create table sections(ID INTEGER PRIMARY KEY , "
							  + " ParentID integer, "                                       //структура входимости
							  + "section_original varchar, "                                //оригинальный текст секции
							  + "section_found varchar, "                                   //найденный в TM текст секции
							  + "section_translated varchar, "                              //переведенный текст секции
							  + "percentage varchar, "                                      //процентность совпадения
							  + "section_name varchar, "                                    //имя секции  (уникально для 1 параграфа, 2 - может повторяться)
							  + "section_paragraph varchar, "                               //название параграфа / пункта меню в котором находится /раздела в котором находится параграф
							  + "section_level int )";                                      //интедентация/уровень секции

					_query.CommandText = sql;

					_query.ExecuteNonQuery();
				}
			}
			else
			{
				conn = new SQLiteConnection("Data Source=" + dbPath);
				conn.Open();
			}
			// The old DataSet is replaced so rows from a previous project do not carry over.
			ds.Dispose();
			#region CREATEDATASET
			ds = new DataSet();

			using (SQLiteCommand selCmd = new SQLiteCommand(conn))             //открываем секции
			{
				selCmd.CommandText = "select * from sections order by id";
				da = new SQLiteDataAdapter();
				da.SelectCommand = selCmd;
				// The builder derives insert, update and delete commands from this select and the
				// ID primary key.
				SQLiteCommandBuilder sb = new SQLiteCommandBuilder(da);
				da.Fill(ds, "sections");
				if (ds.Tables["sections"].Rows.Count > 0)
					savingNodesCnt = Convert.ToInt32(ds.Tables["sections"].Rows[ds.Tables["sections"].Rows.Count - 1]["ID"]);
			}

			#endregion

		}

		public void SaveData()
		{
			// All pending rows are written inside one transaction. If Update throws, Commit is
			// never reached.
			using (SQLiteTransaction tr = conn.BeginTransaction())
			{
				using (SQLiteCommand selCmd = new SQLiteCommand())
				{

					selCmd.Connection = conn;
					selCmd.CommandText = "select * from sections order by id";
					da.SelectCommand = selCmd;
					SQLiteCommandBuilder sb = new SQLiteCommandBuilder(da);
					da.Update(ds.Tables["sections"]);
				}
				tr.Commit();
			} 
		}

		#region ProcessParagraphs
		/// <summary>
		/// Функция Сохранения данных
		/// </summary>
		private void ProcessSavingSection(string originalText,
						   string sectionName,
						   string paragraphName,
						   ref DataSet ds

		                      )
		{
			savingNodesCnt++;

			DataRow dr = ds.Tables["sections"].NewRow();
			#region STRIP_CONTROL_SYMBOLS
			string origTxt = "";
			// Only characters above code 31 are kept, so tabs, CR and LF are dropped. For example,
			// "Hi\rthere\t" becomes "Hithere".
			for (int i = 0; i < originalText.Length; i++)
			{
				if ((int)originalText[i] > 31)
					origTxt += originalText[i];
				
			}
			// Every stored original ends with exactly one CRLF.
			origTxt += "\r\n";
			#endregion

			dr["ID"] = savingNodesCnt;
			dr["ParentID"] = 0;                         //структура входимости (координата)
			dr["section_original"] = origTxt;         //оригинальный текст секции
			dr["section_found"] = "";                  //найденный в TM текст секции
			dr["section_translated"] = "";      //переведенный текст секции
			dr["percentage"] = "";          //процентность совпадения
			dr["section_name"] = sectionName;                           //имя секции  (уникально для 1 параграфа, 2 - может повторяться)
			dr["section_paragraph"] = paragraphName;                    //название параграфа в котором находится
			dr["section_level"] = 0;                   //интедентация/уровень секции
			ds.Tables["sections"].Rows.Add(dr);
		}
		#endregion

		#endregion

		#region Helper functions

		private void UpdateProgress(ProgressBar progressBar)
		{
			// The bar wraps to 0 rather than going past Maximum. With Maximum 100 and Value 100,
			// the next call gives 0.
			if (progressBar.Value + 1 > progressBar.Maximum)
			{
				progressBar.Value = 0;
			}
			else
				progressBar.Value += 1;
			// DoEvents repaints the form during long loops on the UI thread, and it also handles
			// user input meanwhile.
			Application.DoEvents();
		}
		private void ShowStatus(Label lblStatus, string msg)
		{
			lblStatus.Text = msg;
			Application.DoEvents();
		}
		#endregion

	}
}
