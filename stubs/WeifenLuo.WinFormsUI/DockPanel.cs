// Stand-in for DockPanel Suite 1.x (WeifenLuo.WinFormsUI.DockPanel, DockState, DeserializeDockContent).
// The panel shows its DockContents as tabbed documents; SaveAsXml writes which contents are open
// (by persist string, the content's type name, and whether they are hidden) in the 1.x layout
// format, and LoadFromXml shows them again through the DeserializeDockContent callback.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI
{
	public enum DockState
	{
		Document
	}

	public delegate IDockContent DeserializeDockContent(string persistString);

	public class DockPanel : Panel
	{
		private readonly TabControl tabs = new TabControl();
		// Every content of this panel, hidden ones too, in the order of their tabs.
		private readonly List<DockContent> contents = new List<DockContent>();

		public DockPanel()
		{
			tabs.Dock = DockStyle.Fill;
			tabs.Visible = false;
			Controls.Add(tabs);
		}

		internal void ShowContent(DockContent content)
		{
			if (content.Panel != this)
			{
				if (content.Panel != null)
				{
					content.Panel.RemoveContent(content);
				}
				content.Panel = this;
				content.TopLevel = false;
				content.FormBorderStyle = FormBorderStyle.None;
				content.Dock = DockStyle.Fill;
				content.Page = new TabPage(content.TabText);
				content.Page.Controls.Add(content);
				content.Disposed += ContentDisposed;
			}
			if (!tabs.TabPages.Contains(content.Page))
			{
				contents.Remove(content);
				contents.Add(content);
				tabs.TabPages.Add(content.Page);
				tabs.Visible = true;
			}
			content.Visible = true;
			tabs.SelectedTab = content.Page;
		}

		internal void HideContent(DockContent content)
		{
			tabs.TabPages.Remove(content.Page);
			tabs.Visible = tabs.TabPages.Count > 0;
			// As in the library, a hidden content is not visible until shown again.
			content.Visible = false;
		}

		private void RemoveContent(DockContent content)
		{
			HideContent(content);
			contents.Remove(content);
			content.Disposed -= ContentDisposed;
			content.Page.Controls.Remove(content);
			content.Page.Dispose();
			content.Page = null;
			content.Panel = null;
		}

		private void ContentDisposed(object sender, EventArgs e)
		{
			RemoveContent((DockContent)sender);
		}

		public void SaveAsXml(string fileName)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				writer.WriteStartElement("DockPanel");
				writer.WriteAttributeString("FormatVersion", "1.0");
				writer.WriteStartElement("Contents");
				writer.WriteAttributeString("Count", contents.Count.ToString());
				for (int i = 0; i < contents.Count; i++)
				{
					writer.WriteStartElement("Content");
					writer.WriteAttributeString("ID", i.ToString());
					writer.WriteAttributeString("PersistString", contents[i].GetType().ToString());
					writer.WriteAttributeString("IsHidden", (!tabs.TabPages.Contains(contents[i].Page)).ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}

		/// <summary>Shows the contents named in the file, in its order; the callback may return null to skip one.</summary>
		public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			foreach (XmlElement node in doc.SelectNodes("/DockPanel/Contents/Content"))
			{
				DockContent content = deserializeContent(node.GetAttribute("PersistString")) as DockContent;
				if (content == null)
				{
					continue;
				}
				content.Show(this, DockState.Document);
				if (string.Equals(node.GetAttribute("IsHidden"), "True", StringComparison.OrdinalIgnoreCase))
				{
					content.Hide();
				}
			}
		}
	}
}
