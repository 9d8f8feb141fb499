/*
 * Loads a localization XML file into in-memory tables of per-container control texts and message
 * strings, then applies them to live Windows Forms controls. InitEngine must run first: it parses
 * the file with Chilkat Xml and has FillLocalizationInfo build ContainerInfo entries, each holding
 * ControlInfo records keyed by control name, plus a message table. It sets EngineInitiated, which
 * every Localize overload checks before doing anything. The Localize overloads resolve a container
 * from the control's type name and write texts into forms, menus, tool strips and grid or TreeList
 * columns, while str looks up messages. GetLanguages separately scans a folder for language files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Chilkat;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;

namespace LocalizationEngine
{
    /// <summary>
    /// Keeps all loaded localization data in static fields, so one language is active per process
    /// and a successful InitEngine call replaces it for every later Localize and str call.
    /// </summary>
    public static class LE
    {

        #region Пол€

        /// <summary>
        /// Path given to the latest InitEngine call; it is stored before the file is checked, so it
        /// changes even when loading fails.
        /// </summary>
        private static string languageFile = "";
        /// <summary>
        /// Parsed language document that FillLocalizationInfo walks; replaced on every InitEngine
        /// call that gets past the file existence check.
        /// </summary>
        private static Xml root = null;
        /// <summary>
        /// Gate checked at the start of every Localize overload; InitEngine sets it true only after
        /// the file loaded and FillLocalizationInfo finished without throwing.
        /// </summary>
        public static bool EngineInitiated = false;
        /// <summary>
        /// Maps each language file path to the text of its language element; GetLanguages fills it
        /// and returns this same instance to the caller.
        /// </summary>
        private static Dictionary<string, string> _languages = new Dictionary<string, string>();
        /// <summary>
        /// Containers in file order; GetContainer takes the first one whose FullName matches, so a
        /// later duplicate is never found.
        /// </summary>
        private static List<ContainerInfo> containers = new List<ContainerInfo>();
        /// <summary>
        /// Message id to text for str; when an id repeats in the file, the first text is kept.
        /// </summary>
        private static Dictionary<string, string> messages = new Dictionary<string, string>();
        /// <summary>
        /// Set on failure paths; InitEngine does not clear it on success, so it may still hold an
        /// earlier error, while GetLanguages resets it to an empty string first.
        /// </summary>
        private static string lastError;
        public static string LastError
        {
            get { return LE.lastError; }
            set { LE.lastError = value; }
        }

        public static Dictionary<string, string> Languages
        {
            get { return LE._languages; }
            set { LE._languages = value; }
        }

        #endregion

        #region ћетоды

        /// <summary>
        /// »нициализаци€ движка локализации
        /// </summary>
        /// <param name="LanguageFile"></param>
        /// <returns></returns>
        public static bool InitEngine(string LanguageFile)
        {
            // ok stays false on a missing file or an exception; the early return for an unloadable
            // file sets EngineInitiated itself because it skips the assignment at the end.
            bool ok = false;
            languageFile = LanguageFile;
            if (!File.Exists(LanguageFile))
            {
                lastError = "Localization language file " + LanguageFile + " not exists";
                ok = false;
            }
            else
            {
                try
                {
                    //провер€ем файл на корректность
                    // LanguageEngine.Languages - список доступных €зыков
                    //LanguageEngine.EngineInitiated - признак корректности XML. true - все успешно загрузилось
                    root = new Xml();
                    // A failed load returns before the tables are cleared, so the previous tables
                    // stay in memory, but EngineInitiated becomes false and keeps Localize from
                    // using them.
                    if (!root.LoadXmlFile(LanguageFile))
                    {
                        lastError = "Error loading language file " + LanguageFile;
                        EngineInitiated = false;
                        return false;
                    }
                    // Any exception thrown while filling the tables lands in the catch below,
                    // leaving EngineInitiated false even though the tables may be partly filled.
                    FillLocalizationInfo();

                    ok = true;
                }
                catch (Exception ex)
                {
                    ok = false;
                    lastError = ex.Message;
                }
            }

            // EngineInitiated mirrors the result, so a failed call switches off an engine that was
            // working before.
            EngineInitiated = ok;
            return ok;
        }

        /// <summary>
        /// «аполн€ет внутренние структуры информацией об текущем €зыке из xml файла
        /// </summary>
        private static void FillLocalizationInfo()
        {
            // Both tables are cleared first so loading a second language does not mix its entries
            // with those of the first.
            containers.Clear();
            messages.Clear();

            // The walk starts at the element FindChild returns and moves through its following
            // siblings, dispatching on each tag; elements with any other tag are skipped.
            Xml xml_child = root.FindChild("container");
            while (xml_child != null)
            {
                if (xml_child.Tag == "container")
                {
                    ContainerInfo ci = new ContainerInfo();
                    // FullName is namespace and name joined by a dot, for example namespace MyApp
                    // and name MainForm give MyApp.MainForm, which has to equal the type name that
                    // Localize derives from the control.
                    ci.FullName = xml_child.GetAttrValue("namespace") + "." + xml_child.GetAttrValue("name");
                    
                    Xml item_child = xml_child.FirstChild();
                    while (item_child != null)
                    {
                        if (item_child.Tag == "container_text")
                        {
                            ci.Text = item_child.Content;
                        }
                        else if (item_child.Tag == "item")
                        {
                            ControlInfo control = null;
                            string item_name = item_child.GetAttrValue("name");
                            string item_property = item_child.GetAttrValue("property");
                            // Several item elements may share one name, one per property; the
                            // first creates the ControlInfo and later ones fill further fields of
                            // the same object.
                            if (ci.Controls.ContainsKey(item_name))
                            {
                                control = ci.Controls[item_name];
                            }
                            else
                            {
                                control = new ControlInfo();
                                control.name = item_name;
                                // PropertyName records only the property of the first item seen
                                // for this name.
                                control.PropertyName = item_property;
                                ci.Controls.Add(control.name, control);
                            }

                            // Property names are matched case-sensitively in lower case; any other
                            // value still creates or reuses the entry but sets no field. A
                            // repeated name and property pair overwrites the earlier text.
                            switch (item_property)
                            {
                                case "text":
                                    control.Text = item_child.Content;
                                    break;
                                case "caption":
                                    control.Caption = item_child.Content;
                                    break;
                                case "headertext":
                                    control.HeaderText = item_child.Content;
                                    break;
                                case "tooltiptext":
                                    control.ToolTipText = item_child.Content;
                                    break;
                            }
                        }
                        item_child = item_child.NextSibling();
                    }
                    containers.Add(ci);
                }

                else if (xml_child.Tag == "messages")
                {
                    // Each child of a messages element is read by its id attribute whatever its
                    // tag; several messages elements all add into the same table.
                    Xml message_child = xml_child.FirstChild();
                    while (message_child != null)
                    {
                        string message_id = message_child.GetAttrValue("id");
                        if (!messages.ContainsKey(message_id))
                        {
                            messages.Add(message_id, message_child.Content);
                        }
                        message_child = message_child.NextSibling();
                    }
                }

                xml_child = xml_child.NextSibling();
            }
        }

        /// <summary>
        /// ¬озвращает список доступных €зыков
        /// </summary>
        /// <param name="folder">директори€ файлов локализации</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetLanguages(string folder)
        {
            // Clears the shared Languages dictionary, so a reference returned by an earlier call
            // sees the new contents as well, unless Languages was replaced in between.
            Languages.Clear();
            lastError = "";
            if (!Directory.Exists(folder))
            {
                lastError = "Folder " + folder + " not exists";
            }
            else
            {
                // Only files with the .lng extension directly in the folder are scanned;
                // subfolders are not searched.
                string[] files = Directory.GetFiles(folder, "*.lng");
                foreach (string lngfile in files)
                {
                    try
                    {
                        Xml lngXml = new Xml();
                        // A file is listed only when a language child is found after loading; any
                        // exception skips that file without touching lastError.
                        lngXml.LoadXmlFile(lngfile);
                        Xml xm = lngXml.FindChild("language");
                        if (xm != null)
                        {
                            Languages.Add(lngfile, xm.Content);
                        }
                    }
                    catch
                    { }
                }
            }

            // An empty dictionary comes back when the folder is missing, with lastError describing
            // it.
            return Languages;
        }

        /// <summary>
        /// »зменение контейнера и всех его контрлов на контейнере
        /// </summary>
        /// <param name="parent">контейнер</param>
        public static void Localize(Control ctrl)
        {
            // Does nothing until InitEngine has succeeded.
            if (!EngineInitiated) { return; }

            // The container is found by the control's ToString text. For a component without a
            // site this is the type's full name; types that append their text after a comma, as
            // Form does with its title, are cut at the first comma, so a form MyApp.MainForm
            // titled Main gives MyApp.MainForm.
            string control_name = ctrl.ToString();
            if (control_name.Contains(","))
            {
                control_name = control_name.Split(",".ToCharArray())[0];
            }
            // A control whose type has no container entry is left unchanged.
            ContainerInfo cont = GetContainer(control_name);
            if (cont != null)
            {
                // The container's own title goes into the control's Text before its children are
                // visited.
                SetPropertyValue(ctrl, "Text", cont.Text);

                // Children are matched against this container's entries; a child that is itself a
                // container is localized from its own entry instead.
                LocalizeRecursive(ctrl, cont);
            }
        }

        /// <summary>
        /// »зменени€ контекстного меню
        /// </summary>
        /// <param name="ctrl">контрол родительский</param>
        /// <param name="menu">контекстное меню</param>
        public static void Localize(Control ctrl, ContextMenuStrip menu)
        {
            if (!EngineInitiated) { return; }

            string control_name = ctrl.ToString();
            if (control_name.Contains(","))
            {
                control_name = control_name.Split(",".ToCharArray())[0];
            }
            ContainerInfo cont = GetContainer(control_name);
            if (cont != null)
            {
                // Only top-level items are visited, and only their Text is set, even to an empty
                // string when the entry has no text property.
                foreach (ToolStripItem item in menu.Items)
                {
                    if (cont.Controls.ContainsKey(item.Name))
                    {
                        ControlInfo control = cont.Controls[item.Name];
                        item.Text = control.Text;
                    }
                }
            }
        }

        /// <summary>
        /// »зменени€ меню
        /// </summary>
        /// <param name="ctrl">контрол, содержащий это меню</param>
        /// <param name="menu">меню</param>
        public static void Localize(Control ctrl, MenuStrip menu)
        {
            if (!EngineInitiated) { return; }

            string control_name = ctrl.ToString();
            if (control_name.Contains(","))
            {
                control_name = control_name.Split(",".ToCharArray())[0];
            }
            ContainerInfo cont = GetContainer(control_name);
            if (cont != null)
            {
                // Top-level items that are not ToolStripMenuItem are skipped. Drop-down items are
                // only visited when their parent item has an entry in the container.
                foreach (ToolStripItem topItem in menu.Items)
                {
                    ToolStripMenuItem item = topItem as ToolStripMenuItem;
                    if (item != null && cont.Controls.ContainsKey(item.Name))
                    {
                        ControlInfo control = cont.Controls[item.Name];
                        item.Text = control.Text;

                        // Each drop-down child is passed to the ToolStripItem overload, which
                        // resolves the same container again and walks that child's own drop-down
                        // items.
                        foreach (ToolStripItem tsi in item.DropDownItems)
                        {
                            if (tsi is ToolStripMenuItem)
                            {
                                Localize(ctrl, tsi);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// »зменени€ элемента меню
        /// </summary>
        /// <param name="ctrl">контрол, содержащий это меню</param>
        /// <param name="menu">пункт меню</param>
        public static void Localize(Control ctrl, ToolStripItem menuItem)
        {
            if (!EngineInitiated) { return; }

            string control_name = ctrl.ToString();
            if (control_name.Contains(","))
            {
                control_name = control_name.Split(",".ToCharArray())[0];
            }
            ContainerInfo cont = GetContainer(control_name);
            if (cont != null)
            {
                // Items that are not ToolStripMenuItem, such as separators, are ignored.
                if (menuItem is ToolStripMenuItem)
                {
                    // The item's own Text is set only when it has an entry, but its drop-down
                    // items are visited either way.
                    if (cont.Controls.ContainsKey(menuItem.Name))
                    {
                        ControlInfo control = cont.Controls[menuItem.Name];
                        menuItem.Text = control.Text;
                    }
                    // Each child with an entry gets its Text, and its own children go back through
                    // this overload; a child without an entry is skipped together with everything
                    // below it. For a menu File, Export, PDF, Export needs an entry for PDF to be
                    // reached from File.
                    foreach (ToolStripItem dropItem in ((ToolStripMenuItem)menuItem).DropDownItems)
                    {
                        ToolStripMenuItem tsmi = dropItem as ToolStripMenuItem;
                        if (tsmi != null && cont.Controls.ContainsKey(tsmi.Name))
                        {
                            ControlInfo control2 = cont.Controls[tsmi.Name];
                            tsmi.Text = control2.Text;

                            foreach (ToolStripItem tsi in tsmi.DropDownItems)
                            {
                                if (tsi is ToolStripMenuItem)
                                {
                                    Localize(ctrl, tsi);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// »зменени€ гида
        /// </summary>
        /// <param name="ctrl">контрол, содержащий этот гид</param>
        /// <param name="treelist">гид</param>
        public static void Localize(Control ctrl, TreeList treelist)
        {
            if (!EngineInitiated) { return; }

            string control_name = ctrl.ToString();
            if (control_name.Contains(","))
            {
                control_name = control_name.Split(",".ToCharArray())[0];
            }
            ContainerInfo cont = GetContainer(control_name);
            if (cont != null)
            {
                // Each column's Caption is set from the entry named like the column, even when
                // that entry's caption is empty.
                foreach (TreeListColumn col in treelist.Columns)
                {
                    if (cont.Controls.ContainsKey(col.Name))
                    {
                        ControlInfo control = cont.Controls[col.Name];
                        col.Caption = control.Caption;
                    }
                }
            }
        }

        /// <summary>
        /// –екурсивное изменение свойств контролов
        /// </summary>
        /// <param name="parent">контейнер</param>
        /// <param name="parent_ci">информаци€ об контейнере</param>
        private static void LocalizeRecursive(Control parent, ContainerInfo parent_ci)
        {
            // Every child of parent is handled, and the walk recurses depth-first into children
            // that are not containers.
            foreach (Control ctrl in parent.Controls)
            {
                //провер€ем, €вл€етс€ ли элемент дочерним контейнером
                if (GetContainer(ctrl.ToString()) != null)
                {
                    // A child whose ToString equals a container's FullName exactly is handed to
                    // Localize, which applies that container's entries and does its own recursion;
                    // here the ToString text is compared without the comma trimming that Localize
                    // does.
                    Localize(ctrl);
                }
                else
                {
                    #region ToolStrip
                    // Tool strip items take both Text and ToolTipText from their entry and are
                    // overwritten with an empty string when the entry lacks one, unlike the
                    // control-level block below, which skips empty values.
                    if (ctrl is ToolStrip)
                    {
                        ToolStrip ts = ctrl as ToolStrip;
                        if (ts != null)
                        {
                            foreach (ToolStripItem tsi in ts.Items)
                            {
                                if (parent_ci.Controls.ContainsKey(tsi.Name))
                                {
                                    ControlInfo ctrl_temp = parent_ci.Controls[tsi.Name];
                                    tsi.Text = ctrl_temp.Text;
                                    tsi.ToolTipText = ctrl_temp.ToolTipText;
                                }
                            }
                        }
                    }
                    #endregion
                    #region ContextMenuStrip
                    else if (ctrl is ContextMenuStrip)
                    {
                        ContextMenuStrip cms = ctrl as ContextMenuStrip;
                        if (cms != null)
                        {
                            foreach (ToolStripMenuItem tsmi in cms.Items)
                            {
                                if (parent_ci.Controls.ContainsKey(tsmi.Name))
                                {
                                    ControlInfo ctrl_temp = parent_ci.Controls[tsmi.Name];
                                    tsmi.Text = ctrl_temp.Text;
                                }
                            }
                        }
                    }
                    #endregion
                    #region DataGrid
                    else if (ctrl is DataGridView)
                    {
                        DataGridView gv = ctrl as DataGridView;
                        if (gv != null)
                        {
                            // Grid columns are matched by column Name and receive HeaderText.
                            foreach (DataGridViewColumn col in gv.Columns)
                            {
                                if (parent_ci.Controls.ContainsKey(col.Name))
                                {
                                    ControlInfo ctrl_temp = parent_ci.Controls[col.Name];
                                    col.HeaderText = ctrl_temp.HeaderText;
                                }
                            }
                        }
                    }
                    #endregion
                    #region TreeList
                    else if (ctrl is TreeList)
                    {
                        TreeList storeview = ctrl as TreeList;
                        if (storeview != null)
                        {
                            // TreeList columns are matched by column Name and receive Caption.
                            foreach (TreeListColumn col in storeview.Columns)
                            {
                                if (parent_ci.Controls.ContainsKey(col.Name))
                                {
                                    ControlInfo ctrl_temp = parent_ci.Controls[col.Name];
                                    col.Caption = ctrl_temp.Caption;
                                }
                            }
                        }
                    }
                    #endregion

                    // After the type-specific handling, the control itself is looked up by Name in
                    // the same container; a property is written only when the entry holds a
                    // non-empty value for it, so values missing from the file leave the designer
                    // text in place.
                    if (parent_ci.Controls.ContainsKey(ctrl.Name))
                    {
                        ControlInfo ctrl_temp = parent_ci.Controls[ctrl.Name];
                        if (ctrl_temp.Text != "")
                        {
                            SetPropertyValue(ctrl, "Text", ctrl_temp.Text);
                        }
                        if (ctrl_temp.HeaderText != "")
                        {
                            SetPropertyValue(ctrl, "HeaderText", ctrl_temp.HeaderText);
                        }
                        if (ctrl_temp.Caption != "")
                        {
                            SetPropertyValue(ctrl, "Caption", ctrl_temp.Caption);
                        }
                        if (ctrl_temp.ToolTipText != "")
                        {
                            SetPropertyValue(ctrl, "ToolTipText", ctrl_temp.ToolTipText);
                        }
                        if (ctrl_temp.Title != "")
                        {
                            SetPropertyValue(ctrl, "Title", ctrl_temp.Title);
                        }
                    }
                    // Nested children are searched with the same parent_ci, so controls inside
                    // panels or group boxes are looked up in the enclosing container's entries,
                    // and two controls with the same Name at different depths get the same entry.
                    LocalizeRecursive(ctrl, parent_ci);
                }
            }
        }

        /// <summary>
        /// ”становка значени€ свойства объекта
        /// </summary>
        /// <param name="control">объект</param>
        /// <param name="property">им€ свойства</param>
        /// <param name="value">значение свойства</param>
        private static void SetPropertyValue(Control control, string property, string value)
        {
            // Properties are taken from the descriptors of the Control type itself, not of the
            // runtime type of control, and are compared by exact name.
            Type t = typeof(Control);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(t);
            foreach (PropertyDescriptor p in properties)
            {
                if (p.Name == property)
                {
                    try
                    {
                        // The value is written after each backslash-quote pair is turned into a
                        // quote; any exception from the setter is swallowed and ends the search.
                        p.SetValue(control, ReplaceString(value, "\\\"", "\""));
                        break;
                    }
                    catch { break; }
                }
            }
        }

        /// <summary>
        /// ¬озвращает соответствующий из базы контейнер
        /// </summary>
        /// <param name="control_name">им€ контрола конкретно в этом классе (control is ' + name + ')</param>
        /// <returns></returns>
        private static ContainerInfo GetContainer(string control_name)
        {
            // Linear search by exact, case-sensitive FullName; returns null when nothing matches.
            ContainerInfo result = null;
            foreach (ContainerInfo cont in containers)
            {
                if (cont.FullName == control_name)
                {
                    result = cont;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// »нформаци€ об текущем языке
        /// </summary>
        /// <param name="messageId">»дентификатор сообщени€</param>
        /// <returns></returns>
        public static string str(string messageId)
        {
            // An unknown id yields an empty string rather than null.
            string result = messages.ContainsKey(messageId) ? messages[messageId] : "";
            // Backslash-n pairs become the platform newline before backslash-quote pairs become
            // quotes; for example, a stored text Line1\nLine2 is returned on two lines.
            result = ReplaceString(result, "\\n", Environment.NewLine);
            result = ReplaceString(result, "\\\"", "\"");
            return result;
        }

        /// <summary>
        /// ѕрименитбельно дл€ передачи строг в функцию str, когда не известен ее тип на момент компил€ции.
        /// ѕередать id сообщени€ как либо невозможно, т.к. тип может быть важен
        /// </summary>
        /// <param name="mess"></param>
        /// <param name="old_string"></param>
        /// <param name="new_string"></param>
        /// <returns></returns>
        private static string ReplaceString(string mess, string old_string, string new_string)
        {
            // Returns mess unchanged when the pattern is absent; mess must not be null because
            // Contains is called on it.
            if (mess.Contains(old_string))
            {
                string result = "";
                List<string> lst = new List<string>();
                // lst collects the pieces between matches, which are then joined with new_string.
                int idx = mess.IndexOf(old_string);
                int pos = 0;
                while (idx >= 0)
                {
                    lst.Add(mess.Substring(pos, idx - pos));
                    // pos skips two characters past each match, which equals the length of both
                    // patterns used in this file, backslash-n and backslash-quote.
                    pos = idx + 2;
                    // Trace for a\"b\"c with the backslash-quote pattern: matches at 1 and 4 give
                    // the pieces a, b and c, which the loop below joins into a"b"c.
                    idx = mess.IndexOf(old_string, idx + 1);
                    if (idx == -1)
                    {
                        // After the last match the remaining tail is added, which is empty when
                        // the text ends with the pattern.
                        lst.Add(mess.Substring(pos));
                    }
                }
                // new_string goes only between consecutive pieces, so n pieces receive n minus one
                // replacements.
                for (int i = 0; i < lst.Count; i++)
                {
                    result += lst[i] + (i == lst.Count - 1 ? "" : new_string);
                }

                mess = result;
            }
            return mess;
        }

        #endregion
    }

    /// <summary>
    /// Ёлемент локализуемого контейнера
    /// </summary>
    public class ControlInfo
    {
        /// <summary>
        /// _name is the key under which FillLocalizationInfo stores this entry in
        /// ContainerInfo.Controls.
        /// </summary>
        string _name;
        private string propertyName;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        /// <summary>
        /// Property texts start empty rather than null; LocalizeRecursive treats an empty value as
        /// not given, while the menu and column paths copy it as it is.
        /// </summary>
        private string text = "";
        private string toolTipText = "";
        private string caption = "";
        private string headerText = "";
        private string title = "";
        #region ѕол€

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        #endregion
    }

    /// <summary>
    /// »нформаци€ от контейнере
    /// </summary>
    public class ContainerInfo
    {
        /// <summary>
        /// fullName starts empty while text starts null; text is set only when the file has a
        /// container_text element for this container.
        /// </summary>
        private string fullName = "";
        /// <summary>
        /// Entries keyed by control Name, matched case-sensitively by the default string comparer.
        /// </summary>
        private Dictionary<string, ControlInfo> controls = new Dictionary<string, ControlInfo>();
        private string text;


        #region ѕол€
        /// <summary>
        /// ѕолное им€ контрола (example: frmMarketScan)
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        /// <summary>
        /// «аголовок контрола
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// —писок дочерних контролов
        /// </summary>
        public Dictionary<string, ControlInfo> Controls
        {
            get { return controls; }
            set { controls = value; }
        }

        #endregion

        #region ћетоды
        /// <summary>
        /// ¬озвращает данные о контроле из контейнера
        /// </summary>
        /// <param name="controlName">им€ контрола</param>
        /// <returns></returns>
        public ControlInfo GetControlInfo(string controlName)
        {
            // Returns null for an unknown name instead of throwing as the indexer would.
            if (!Controls.ContainsKey(controlName)) return null;
            return Controls[controlName];
        }
        #endregion
    }
}
