/*
 * Turns the XML stored in a tree-list node into a numbered marker string such as
 * "{0}text{/0}{1}text{/1}" and passes it to the sentence-tags view. With no filters, every run,
 * hyperlink, field and simple-field element directly under the XML root is numbered. With filters,
 * each filter is a slash path whose second part names the element and whose later parts name
 * nested children; isTagWithText_AllTags picks the elements and GetParagraphTextByTag then reads
 * their text. filter_tags and filter_tags_description are matched by index. Each call rewrites
 * lastTextWithTags and currentSectionTags.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using Chilkat;
using System.Data.SQLite;

namespace GALVEVEL {
	public partial class MTMain : WeifenLuo.WinFormsUI.DockContent {
		// отобразить подсказку для указанного узла
		private void ShowTip(DevExpress.XtraTreeList.Nodes.TreeListNode node) {
			if (bInitializing) return;
			if (currentDbVersion < 2) return;

			currentNode = node;
			// Column 7 holds the XML and column 5 identifies the paragraph; nodes with no XML
			// leave all state untouched.
			if (currentDbVersion >= 2 && node.GetValue(7) != null) {
				// When the same paragraph is already shown, only tipLock is cleared and the XML is
				// not parsed again.
				if(lastParagraph==node.GetValue(5).ToString()) {
					tipLock = false;
					return;
				}
				lastParagraph = node.GetValue(5).ToString();

				string project_xml;
				string resultView;
				project_xml = node.GetValue(7).ToString();
				resultView = "";
				Chilkat.Xml xml = new Chilkat.Xml();
				xml.LoadXml(project_xml);
				int j = 0;
				if (this.filter_tags.Count == 0) {
					// Only direct children of the root are visited, so runs nested deeper are not
					// numbered.
					xml = xml.FirstChild();
					this.currentSectionTags = "";
					this.lastTextWithTags = "";
					while (xml != null) {
						// Other elements are skipped without using up a number. For a run "Hello"
						// then a hyperlink "site", resultView becomes "{0} Hello{/0}{1}
						// <<гиперссылка>> site{/1}", lastTextWithTags "{0}Hello{/0}{1}site{/1}"
						// and currentSectionTags "{0}{/0} {1}{/1} ".
						if (xml.Tag == "w:r" || xml.Tag == "w:hyperlink" || xml.Tag == "w:hlink" || xml.Tag== "w:fldSimple") {
							Chilkat.Xml xmlTag;
							string isLink = "";
							if (xml.Tag == "w:hyperlink" || xml.Tag == "w:hlink") {
								// Only the first run inside a hyperlink or field is read for its
								// text.
								xmlTag = xml.HasChildWithTag("w:r") ? xml.GetChildWithTag("w:r").GetChildWithTag("w:t") : null;
								isLink = " <<гиперссылка>> ";
							} else if (xml.Tag == "w:fldSimple") {
								xmlTag = xml.HasChildWithTag("w:r") ? xml.GetChildWithTag("w:r").GetChildWithTag("w:t") : null;
								isLink = " <<поле>> ";
							} else {
								xmlTag = xml.GetChildWithTag("w:t");
								if (xml.HasChildWithTag("w:tab")) {
									isLink += " <<табуляция>> ";
								}
							}
							if(xmlTag!=null) {
								resultView += "{" + j.ToString() + "} " + isLink + xmlTag.Content + "{/" + j.ToString() + "}";
								this.lastTextWithTags += "{" + j.ToString() + "}" + xmlTag.Content + "{/" + j.ToString() + "}";
							}else {
								// An element with no text still gets an empty numbered pair, so
								// marker numbers stay in step with the elements.
								resultView += "{" + j.ToString() + "}" + isLink + "{/" + j.ToString() + "}";
								this.lastTextWithTags += "{" + j.ToString() + "}{/" + j.ToString() + "}";
							}
							this.currentSectionTags += "{" + j.ToString() + "}{/" + j.ToString() + "} ";
							j++;
						}
						xml = xml.NextSibling();
					}
                    // В локальные тэги выводятся тэги соответственно настройкам
                    if (CommonPlugin.sentenceTags != null) {
                        // Without filters the view gets only the text; the filtered branch also
                        // passes the descriptions.
                        CommonPlugin.sentenceTags.ShowTags(resultView);
                        return;
                    }
                } else {
                    this.currentSectionTags = "";
                    this.lastTextWithTags = "";
                    Hashtable FileTags = new Hashtable();
                    for (int i = 0; i < filter_tags.Count; i++) {
                        // Splitting "x/w:r/w:t" gives ["x", "w:r", "w:t"]. The first part is never
                        // matched against the XML; it only appears again in the rebuilt path.
                        string[] method_tags = filter_tags[i].Split("/".ToCharArray());
                        FileTags.Add(i, method_tags);
                    }

                    Chilkat.Xml currentTag = xml.FirstChild();
                    if (currentTag != null) {
                        while (currentTag != null) {
                            string paragraphCtrl = "";
                            if (isTagWithText_AllTags(currentTag, FileTags) == true) {
                                // Получить текст параграфа с которым работаем
                                string paragraphText = GetParagraphTextByTag(currentTag, FileTags, ref paragraphCtrl).Trim();

                                resultView += "{" + j.ToString() + "}" + ((paragraphCtrl != "") ? " " + paragraphCtrl + " " : "") + paragraphText + "{/" + j.ToString() + "}";
                                this.lastTextWithTags += "{" + j.ToString() + "}" + paragraphText + "{/" + j.ToString() + "}";
                                this.currentSectionTags += "{" + j.ToString() + "}{/" + j.ToString() + "}";
                                j++;
                            }
                            currentTag = currentTag.NextSibling();
                        }
                    } else {
                        // A root with no child elements is shown whole as the single entry {0}.
                        string content = xml.Content;
                        resultView += "{0}" + content + "{/0}";
                        this.lastTextWithTags += "{0}" + content + "{/0}";
                        this.currentSectionTags += "{0}{/0} ";
                        j++;
                    }

                    if (CommonPlugin.sentenceTags != null) {
                        CommonPlugin.sentenceTags.ShowTags(resultView, this.filter_tags_description);
                    }
                }
			}
		}

        private string GetParagraphTextByTag(Chilkat.Xml tag, Hashtable FileTags, ref string ctrl) {
            for (int i = 0; i < FileTags.Count; i++) {
                // A filter with no slash names no element, so it can supply no text here.
                if ((FileTags[i] as string[]).Length == 1) { continue; }
                if (tag.Tag == (FileTags[i] as string[])[1]) {
                    string url = "";
                    // Формируем адрес объекта для контролов выделения в списке тегов и для кнопки перевода
                    for (int j = 0; j < (FileTags[i] as string[]).Length; j++) {
                        if (j == 0) url = (FileTags[i] as string[])[j];
                        else url = url + "/" + (FileTags[i] as string[])[j];
                    }

                    // Проверить - выбрал ли пользователь этот тег из списка (?)
                    if ((FileTags[i] as string[]).Length <= 2) {
                        for (int j = 0; j < filter_tags.Count; j++) {
                            // If several filters are equal, the description of the last one wins.
                            if (url == (filter_tags[j] as string)) { ctrl = (filter_tags_description[j] as string); }
                        }
                        return tag.Content;
                    }
                    Chilkat.Xml headTag = tag;
                    for (int j = 2; j < (FileTags[i] as string[]).Length; j++) { // Проверяем каждую глубину вложенных ключевых тегов
                        // A missing child ends this filter only; the outer loop goes on to the
                        // next filter.
                        if (headTag.HasChildWithTag((FileTags[i] as string[])[j]) == false) { break; }
                        headTag = headTag.GetChildWithTag((FileTags[i] as string[])[j]);
                        // Text comes from the deepest child. For "x/w:r/w:t" it is the w:t inside
                        // the matched w:r.
                        if (j == (FileTags[i] as string[]).Length - 1) {
                            // Проверить - выбрал ли пользователь этот тег из списка (?)
                            for (int k = 0; k < filter_tags.Count; k++) {
                                if (url == (filter_tags[k] as string)) { ctrl = (filter_tags_description[k] as string); }
                            }
                            return headTag.Content; 
                        }
                    }
                }
            }
            // No filter matched to its end, so an empty string is returned.
            return "";
        }

        private bool isTagWithText_AllTags(Chilkat.Xml tag, Hashtable FileTags) {
            bool ctrl = false;
            for (int i = 0; i < FileTags.Count; i++) { // Обходим массив со всеми тегами, доступными пользователю
                // A filter with no slash makes every tag pass, but only if no earlier filter has
                // already returned.
                if ((FileTags[i] as string[]).Length <= 1) { return true; } // нет фильтра, то просто отображаем тэги низкого уровня
                if (tag.Tag == (FileTags[i] as string[])[1]) { // Если совпал первый элемент, проверяем на каждую глубину
                    // A filter with only a prefix and an element name matches on the element name
                    // alone.
                    if ((FileTags[i] as string[]).Length <= 2) { return true; }
                    Chilkat.Xml headTag = tag;
                    if (headTag != null) {
                        for (int j = 2; j < (FileTags[i] as string[]).Length; j++) { // Проверяем каждую глубину вложенных ключевых тегов
                            if (headTag.HasChildWithTag((FileTags[i] as string[])[j])) {
                                headTag = headTag.GetChildWithTag((FileTags[i] as string[])[j]);
                                // The first path that matches to its end decides the result.
                                ctrl = true;
                            } else { ctrl = false; break; }
                        }
                        if (ctrl) { return true; }
                    }
                }
            }
            // A match always returns inside the loop, so reaching this line means no filter path
            // matched and ctrl is false.
            return ctrl;
        }

		private void ShowTip1(DevExpress.XtraTreeList.Nodes.TreeListNode node) {
		}

        /// <summary>
        /// F8: the tags view is shown or hidden as bShowTags says.
        /// </summary>
        private void SwitchVisualTips() {
            // Without a sentence-tags view there is nothing to show or hide.
            if (CommonPlugin.sentenceTags == null) return;
            if (bShowTags) CommonPlugin.sentenceTags.Show();
            else CommonPlugin.sentenceTags.Hide();
        }

	}
}
