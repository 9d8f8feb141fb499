using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;

using FenteTia;
using JalmeRa.BaseAddin.Properties;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// The add-in: one per host process. It starts the engine objects (directions, template
	/// analyzer, smart folders, speech, the usage counter), keeps the options, and gives every
	/// host window (the ribbon control's Context) its own Worker.
	/// </summary>
	public class Addin
	{
		/// <summary>
		/// Creates the add-in for the host application (null when there is no Office host) and
		/// makes it the current one.
		/// </summary>
		public Addin(object application)
		{
			TheAddin = this;
		}

		/// <summary>
		/// The add-in of this process.
		/// </summary>
		public static Addin TheAddin { get; private set; }

		/// <summary>
		/// Stands for an omitted optional argument of the engine's calls.
		/// </summary>
		public static readonly object Missing = System.Reflection.Missing.Value;

		/// <summary>
		/// Raised to create the worker of a new host window; without a handler the base Worker is
		/// created.
		/// </summary>
		public event CreateWorkerEventHandler CreateWorkerEvent;

		public static void MessageBox(string text)
		{
			System.Windows.Forms.MessageBox.Show(new MainWnd(), text, Resources.Title);
		}

		/// <summary>
		/// Starts the engine and the usage counter; the ribbon is the one whose controls the
		/// workers invalidate. A host without a ribbon passes null and gets one that Office never
		/// loads, whose invalidations do nothing.
		/// </summary>
		public void StartAddin(Ribbon ribbon)
		{
			theRibbon = ribbon ?? new Ribbon();
			directions = CreateCtlDocument().Directions;
			try
			{
				smartFolders = new SMARTFLDLib.PromtSmartFoldersClass();
			}
			catch { }
			try
			{
				agents = new PRMAGENTCTLLib.PrmAgentClass();
			}
			catch { }
			// The template analyzer is there when one can be made for the first direction.
			if (GetAnalyzer(directions.get_DirID(0)) != null)
				aotId = 1;
			service = new ServiceWnd();
			service.Create(Resources.ToolbarName);
			isStarted = true;
		}

		public bool IsStarted
		{
			get { return isStarted; }
		}

		/// <summary>
		/// Set once the usage counter refused the add-in (OnDisable); the ribbon then disables
		/// its controls.
		/// </summary>
		public bool IsDisabled
		{
			get { return isDisabled; }
		}

		public Ribbon TheRibbon
		{
			get { return theRibbon; }
		}

		/// <summary>
		/// All directions of the engine.
		/// </summary>
		public IPromtCtlDirections Directions
		{
			get { return directions; }
		}

		public IPromtCtlDocument CreateCtlDocument()
		{
			return new PromtCtlDocumentClass();
		}

		/// <summary>
		/// The worker of the control's host window, created on first use.
		/// </summary>
		public Worker GetOrCreateWorker(IRibbonControl control)
		{
			Worker worker;
			if (!workers.TryGetValue(control.Context, out worker))
			{
				if (CreateWorkerEvent != null)
					worker = CreateWorkerEvent(control);
				else
					worker = new Worker(control.Context);
				workers.Add(control.Context, worker);
			}
			return worker;
		}

		#region Options (kept in the user's settings)

		/// <summary>
		/// What closing a document does with a changed topic: 0 = nothing, 1 = ask, 2 = save.
		/// </summary>
		public int SaveDocTopic
		{
			get { return Settings.Default.SaveDocTopic; }
			set { Settings.Default.SaveDocTopic = value; Settings.Default.Save(); }
		}

		/// <summary>
		/// Detect the template of a text automatically (Worker.LoadAot).
		/// </summary>
		public bool AutoTpl
		{
			get { return Settings.Default.AutoTpl; }
			set { Settings.Default.AutoTpl = value; Settings.Default.Save(); }
		}

		/// <summary>
		/// Take direction and template from the smart folder of a file (Worker.LoadSF).
		/// </summary>
		public bool UseSF
		{
			get { return Settings.Default.UseSF; }
			set { Settings.Default.UseSF = value; Settings.Default.Save(); }
		}

		/// <summary>
		/// The user's skill (tagUSERSKILL) for the dictionary entry editor.
		/// </summary>
		public int UserSkill
		{
			get { return Settings.Default.UserSkill; }
			set { Settings.Default.UserSkill = value; Settings.Default.Save(); }
		}

		/// <summary>
		/// Speak with the agent instead of the speech engine.
		/// </summary>
		public bool UseAgent
		{
			get { return Settings.Default.UseAgent; }
			set { Settings.Default.UseAgent = value; Settings.Default.Save(); }
		}

		#endregion

		#region Engine objects

		/// <summary>
		/// Non-zero when the engine has the template analyzer.
		/// </summary>
		public int AotId
		{
			get { return aotId; }
		}

		public bool IsSemiAotAvailable
		{
			get { return aotId != 0; }
		}

		/// <summary>
		/// A template analyzer for the direction, or null when there is none.
		/// </summary>
		public PROMTAOTLib.IPromt5TemplateAnalyzer GetAotAnalyzer(int dirId)
		{
			if (aotId == 0) return null;
			return GetAnalyzer(dirId);
		}

		private static PROMTAOTLib.IPromt5TemplateAnalyzer GetAnalyzer(int dirId)
		{
			try
			{
				return new PROMTAOTLib.PromtTemplateAnalyzerClass(dirId);
			}
			catch
			{
				return null;
			}
		}

		public object SmartFolders
		{
			get { return smartFolders; }
		}

		public bool IsSFAvailable
		{
			get { return smartFolders != null; }
		}

		public void DlgEditSmartFolders()
		{
			smartFolders.DlgEdit();
		}

		/// <summary>
		/// The engine's agent control, null when the engine has none.
		/// </summary>
		public object Agents
		{
			get { return agents; }
		}

		public PRMAGENTCTLLib.IPrmAgent Agent
		{
			get { return agents; }
		}

		/// <summary>
		/// A new speech engine object, or null when the engine has none.
		/// </summary>
		public PROMTTTS.TextToSpeech NewPromtTTS
		{
			get
			{
				try
				{
					return new PROMTTTS.TextToSpeech();
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Whether the chosen way of speaking (agent or speech engine) is there.
		/// </summary>
		public bool IsSpeechExists
		{
			get { return UseAgent ? Agent != null : NewPromtTTS != null; }
		}

		#endregion

		/// <summary>
		/// Opens the help file that lies beside the add-in.
		/// </summary>
		public void OnHelp()
		{
			string dir = Path.GetDirectoryName(typeof(Addin).Assembly.Location);
			Help.ShowHelp(null, Path.Combine(dir, Resources.ToolbarName + ".chm"));
		}

		/// <summary>
		/// The usage counter refused the add-in: its controls are disabled and the user is told why.
		/// </summary>
		public void OnDisable(string error)
		{
			isDisabled = true;
			if (theRibbon != null)
				theRibbon.Invalidate();
			MessageBox(error);
		}

		private Ribbon theRibbon;
		private bool isStarted;
		private bool isDisabled;
		private IPromtCtlDirections directions;
		private SMARTFLDLib.IPromtSmartFolders smartFolders;
		private PRMAGENTCTLLib.PrmAgentClass agents;
		private int aotId;
		private ServiceWnd service;
		private Dictionary<object, Worker> workers = new Dictionary<object, Worker>();
	}
}
