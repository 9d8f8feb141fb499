// Stand-in for the Chilkat XML library (class Chilkat.Xml), written over System.Xml.
// A node keeps its tag as written (prefixes such as "w:p" stay part of the tag), its
// attributes, its text and its child elements in document order. Navigation returns
// null when nothing is left. Prefixes are not resolved, so a subtree that uses a prefix declared
// further up loads on its own too. Processing instructions before the root element (such as
// Word's mso-application) are kept and written back.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Chilkat
{
	public class Xml
	{
		private string tag = "";
		private string encoding = "";
		private Xml parent;
		// Processing instructions before the root element, as written.
		private readonly List<string> prolog = new List<string>();
		private readonly List<KeyValuePair<string, string>> attrs = new List<KeyValuePair<string, string>>();
		// Child elements and text pieces in document order; a text piece is a string.
		private readonly List<object> nodes = new List<object>();

		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public string Encoding
		{
			get { return encoding; }
			set { encoding = value ?? ""; }
		}

		public string Content
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (object n in nodes)
				{
					if (n is string)
					{
						sb.Append((string)n);
					}
				}
				return sb.ToString();
			}
			set
			{
				int at = nodes.FindIndex(n => n is string);
				nodes.RemoveAll(n => n is string);
				if (!string.IsNullOrEmpty(value))
				{
					nodes.Insert(at < 0 ? 0 : at, value);
				}
			}
		}

		public int NumChildren
		{
			get { return Children().Count; }
		}

		public bool LoadXml(string xmlData)
		{
			return Load(new XmlTextReader(new StringReader(xmlData)));
		}

		/// <summary>Loads a file, read in the encoding its declaration names.</summary>
		public bool LoadXmlFile(string path)
		{
			try
			{
				using (FileStream stream = File.OpenRead(path))
				{
					return Load(new XmlTextReader(stream));
				}
			}
			catch (IOException)
			{
				return false;
			}
		}

		private bool Load(XmlTextReader reader)
		{
			reader.Namespaces = false;
			reader.DtdProcessing = DtdProcessing.Ignore;
			reader.XmlResolver = null;
			Xml loaded = new Xml();
			try
			{
				using (reader)
				{
					Xml current = null;
					while (reader.Read())
					{
						switch (reader.NodeType)
						{
							case XmlNodeType.XmlDeclaration:
								loaded.encoding = reader.GetAttribute("encoding") ?? "";
								break;
							case XmlNodeType.ProcessingInstruction:
								if (loaded.tag == "")
								{
									loaded.prolog.Add("<?" + reader.Name + " " + reader.Value + "?>");
								}
								break;
							case XmlNodeType.Element:
								Xml node = current == null ? loaded : new Xml();
								node.tag = reader.Name;
								bool empty = reader.IsEmptyElement;
								while (reader.MoveToNextAttribute())
								{
									node.attrs.Add(new KeyValuePair<string, string>(reader.Name, reader.Value));
								}
								if (current != null)
								{
									current.Append(node);
								}
								if (!empty)
								{
									current = node;
								}
								break;
							case XmlNodeType.EndElement:
								current = current.parent;
								break;
							case XmlNodeType.Text:
							case XmlNodeType.CDATA:
							case XmlNodeType.SignificantWhitespace:
							case XmlNodeType.Whitespace:
								// Line breaks between elements are layout, not content.
								if (current != null && !(reader.Value.Trim().Length == 0 && reader.Value.Contains("\n")))
								{
									current.nodes.Add(reader.Value);
								}
								break;
						}
					}
				}
			}
			catch (XmlException)
			{
				return false;
			}
			tag = loaded.tag;
			encoding = loaded.encoding;
			prolog.Clear();
			prolog.AddRange(loaded.prolog);
			attrs.Clear();
			attrs.AddRange(loaded.attrs);
			nodes.Clear();
			foreach (object n in loaded.nodes)
			{
				Xml child = n as Xml;
				if (child != null)
				{
					child.parent = this;
				}
				nodes.Add(n);
			}
			return true;
		}

		private void Append(Xml child)
		{
			if (child.parent != null)
			{
				child.parent.nodes.Remove(child);
			}
			child.parent = this;
			nodes.Add(child);
		}

		private List<Xml> Children()
		{
			List<Xml> list = new List<Xml>();
			foreach (object n in nodes)
			{
				if (n is Xml)
				{
					list.Add((Xml)n);
				}
			}
			return list;
		}

		public Xml FirstChild()
		{
			return FirstIn(nodes, 0);
		}

		public Xml NextSibling()
		{
			return parent == null ? null : FirstIn(parent.nodes, parent.nodes.IndexOf(this) + 1);
		}

		private static Xml FirstIn(List<object> list, int from)
		{
			for (int i = from; i < list.Count; i++)
			{
				if (list[i] is Xml)
				{
					return (Xml)list[i];
				}
			}
			return null;
		}

		/// <summary>Finds a descendant by a tag path such as "a|b|c", each step a direct child.</summary>
		public Xml FindChild(string tagPath)
		{
			Xml node = this;
			foreach (string step in tagPath.Split('|'))
			{
				node = node.Children().Find(c => c.tag == step);
				if (node == null)
				{
					return null;
				}
			}
			return node;
		}

		public Xml GetChildWithTag(string tagPath)
		{
			return FindChild(tagPath);
		}

		public bool HasChildWithTag(string tagPath)
		{
			return FindChild(tagPath) != null;
		}

		public Xml GetNthChildWithTag(string tag, int n)
		{
			List<Xml> found = Children().FindAll(c => c.tag == tag);
			return n >= 0 && n < found.Count ? found[n] : null;
		}

		public int NumChildrenHavingTag(string tag)
		{
			return Children().FindAll(c => c.tag == tag).Count;
		}

		public string GetChildContent(string tagPath)
		{
			Xml child = FindChild(tagPath);
			return child == null ? null : child.Content;
		}

		/// <summary>The next descendant with the tag after <paramref name="after"/> in document order.</summary>
		public Xml SearchForTag(Xml after, string tag)
		{
			for (Xml node = Next(after ?? this); node != null; node = Next(node))
			{
				if (node.tag == tag)
				{
					return node;
				}
			}
			return null;
		}

		// The node after this one in document order, within the subtree of the searching node.
		private Xml Next(Xml node)
		{
			Xml next = node.FirstChild();
			while (next == null && node != this && node != null)
			{
				next = node.NextSibling();
				node = node.parent;
			}
			return next;
		}

		public bool HasAttribute(string name)
		{
			return attrs.FindIndex(a => a.Key == name) >= 0;
		}

		public string GetAttrValue(string name)
		{
			int i = attrs.FindIndex(a => a.Key == name);
			return i < 0 ? null : attrs[i].Value;
		}

		public bool AddAttribute(string name, string value)
		{
			int i = attrs.FindIndex(a => a.Key == name);
			KeyValuePair<string, string> attr = new KeyValuePair<string, string>(name, value ?? "");
			if (i < 0)
			{
				attrs.Add(attr);
			}
			else
			{
				attrs[i] = attr;
			}
			return true;
		}

		public string GetAttributeName(int index)
		{
			return index >= 0 && index < attrs.Count ? attrs[index].Key : null;
		}

		public string GetAttributeValue(int index)
		{
			return index >= 0 && index < attrs.Count ? attrs[index].Value : null;
		}

		/// <summary>Moves the tree under this node as its last child.</summary>
		public bool AddChildTree(Xml tree)
		{
			if (tree == null || tree == this)
			{
				return false;
			}
			Append(tree);
			return true;
		}

		public void RemoveAllChildren()
		{
			foreach (Xml child in Children())
			{
				child.parent = null;
			}
			nodes.RemoveAll(n => n is Xml);
		}

		public bool RemoveChild(string tagPath)
		{
			Xml child = FindChild(tagPath);
			if (child == null)
			{
				return false;
			}
			child.parent.nodes.Remove(child);
			child.parent = null;
			return true;
		}

		public string GetXml()
		{
			StringBuilder sb = new StringBuilder();
			if (parent == null)
			{
				WriteProlog(sb, encoding);
			}
			Write(sb);
			return sb.ToString();
		}

		public bool SaveXml(string path)
		{
			try
			{
				string enc = encoding == "" ? "utf-8" : encoding;
				StringBuilder sb = new StringBuilder();
				WriteProlog(sb, enc);
				Write(sb);
				File.WriteAllText(path, sb.ToString(), System.Text.Encoding.GetEncoding(enc));
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		private void WriteProlog(StringBuilder sb, string enc)
		{
			if (enc != "")
			{
				sb.Append("<?xml version=\"1.0\" encoding=\"" + enc + "\"?>\r\n");
			}
			foreach (string pi in prolog)
			{
				sb.Append(pi).Append("\r\n");
			}
		}

		private void Write(StringBuilder sb)
		{
			sb.Append('<').Append(tag);
			foreach (KeyValuePair<string, string> a in attrs)
			{
				sb.Append(' ').Append(a.Key).Append("=\"").Append(Escape(a.Value, true)).Append('"');
			}
			if (nodes.Count == 0)
			{
				sb.Append(" />");
				return;
			}
			sb.Append('>');
			foreach (object n in nodes)
			{
				if (n is string)
				{
					sb.Append(Escape((string)n, false));
				}
				else
				{
					((Xml)n).Write(sb);
				}
			}
			sb.Append("</").Append(tag).Append('>');
		}

		private static string Escape(string s, bool attribute)
		{
			s = s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
			return attribute ? s.Replace("\"", "&quot;") : s;
		}
	}
}
