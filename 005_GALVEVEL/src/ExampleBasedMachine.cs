/*
 * Aligns two example sentences and their two translations word by word, then turns the differences
 * into a phrase-to-translation dictionary. ProcessSentences runs ShowSimilarSentence once for the
 * pair of originals and once for the pair of translations. Each run colors the differing words red
 * in two hidden RichTextBox fields, and SplitOnBlocks then cuts each text into runs of one color,
 * appending each run's text and a type to shared block lists. When every sentence splits into as
 * many blocks as its translation, with the same type sequence, block i of an original is paired
 * with block i of its translation. Extra pairs come from dropping a leading or trailing exception
 * word, and a last pass chooses among keys that differ only in letter case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace GALVEVEL
{   
   /// <summary>
   /// State lives in fields between calls: each ProcessSentences call replaces the block lists and
   /// reuses the same two text boxes, so one instance serves one call at a time.
   /// </summary>
   public class ExampleBasedMachine
   {
	   /// <summary>
	   /// These hold the blocks of the first and second original sentence in text order. orig_type1
	   /// and orig_type2 hold one type per block at the same index, as SplitOnBlocks assigns them,
	   /// where 0 marks a block read as red.
	   /// </summary>
	   List<String> orig_1 = new List<string>();
	   List<String> orig_2 = new List<string>();
       List<int> orig_type1 = new List<int>();
       List<int> orig_type2 = new List<int>();
       /// <summary>
       /// These hold the translation blocks and types, filled the same way as the original lists
       /// above.
       /// </summary>
       List<String> trans_1 = new List<string>();
       List<String> trans_2 = new List<string>();
       List<int> trans_type1 = new List<int>();
       List<int> trans_type2 = new List<int>();
       /// <summary>
       /// These are words that may open or close a block. ProcessSentences adds a second entry for
       /// a block with such a word cut off.
       /// </summary>
       List<String> exception_words = new List<string>();


       /// <summary>
       /// These scratch editors are never added to a form by this class. Their text holds one
       /// sentence pair, and their per-character colors carry the red marks from
       /// ShowSimilarSentence to SplitOnBlocks.
       /// </summary>
       RichTextBox ed_original_1 = new RichTextBox();
       RichTextBox ed_original_2 = new RichTextBox();
       
       public ExampleBasedMachine(List<String> ExceptionWords)
       {            
            // Keeps a reference to the caller's list, not a copy, so later changes to that list
            // are seen by ProcessSentences.
            exception_words = ExceptionWords;
       }

       //метод обработки предложения
       private void ShowSimilarSentence(String _text, String _text1, 
           List<String> dict1, List<String> dict2, List<int> dict_type1, List<int> dict_type2)
       {
           // Compares _text1, placed in ed_original_1, with _text, placed in ed_original_2, word
           // by word and colors the words that differ red. It then appends the color blocks of
           // _text to dict2 and dict_type2, and those of _text1 to dict1 and dict_type1. Any
           // exception ends the work silently and leaves the lists as filled so far.
           try
           {
               ed_original_1.Text = _text1;
               // Only this text is trimmed and stripped of CRLF pairs; _text1 goes in as given.
               ed_original_2.Text = _text.Trim().Replace("\r\n","");


               // Resets any red left from an earlier call before the new differences are marked.
               ed_original_1.SelectionStart = 0;
               ed_original_1.SelectionLength = ed_original_1.Text.Length;
               ed_original_1.SelectionColor = System.Drawing.Color.Black;
               ed_original_1.ForeColor = System.Drawing.Color.Black;

               // Both sides are compared in lower case, so a difference in letter case alone never
               // counts as a change.
               String text1 = ed_original_1.Text.ToLower();
               String text2 = ed_original_2.Text.ToLower();

               // An empty second text adds no blocks to either list.
               if (text2 == "")
               {
                   return;
               }

               ed_original_2.SelectionStart = 0;
               ed_original_2.SelectionLength = ed_original_2.Text.Length;
               ed_original_2.SelectionColor = System.Drawing.Color.Black;
               ed_original_2.ForeColor = System.Drawing.Color.Black;

               // Words are the pieces between punctuation, spaces and newlines, and the separators
               // themselves never appear in s1 or s2.
               String[] s1 = text1.Split("~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
               String[] s2 = text2.Split("~`!@#$%^&*()_+=-;:'\"/?.>,<|/{}\n ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

               // start1 and start2 are the current word cursors in s1 and s2.
               int start1 = 0;
               int start2 = 0;

               // These are character offsets just past the last word consumed in text1 and text2.
               // IndexOf starts from them so that it finds the current occurrence of a word rather
               // than an earlier repeat of it.
               int search_index1 = 0, search_index2 = 0;

               // The loop is bounded by the longer word count. A single step can consume several
               // words at once, so the loop may also end through the breaks below.
               int lenght = s1.Length > s2.Length ? s1.Length : s2.Length;
               for (int i = 0; i < lenght; i++)
               {
                   // When s1 is used up while at least two words of s2 remain, everything from the
                   // current s2 word to the end of text2 is marked red as extra text and the walk
                   // stops.
                   if ((start1 > s1.Length - 1) && (start2 < s2.Length - 1))
                   {
                       ed_original_2.SelectionStart = text2.IndexOf(s2[start2], search_index2);
                       ed_original_2.SelectionLength = text2.Length - ed_original_2.SelectionStart;
                       ed_original_2.SelectionColor = System.Drawing.Color.Red;                       

                       break;
                   }

                   // This is the mirror case: s2 is used up, so the rest of text1 from the current
                   // s1 word is marked red.
                   if ((start2 > s2.Length - 1) && (start1 < s1.Length - 1))
                   {
                       ed_original_1.SelectionStart = text1.IndexOf(s1[start1], search_index1);
                       ed_original_1.SelectionLength = text1.Length - ed_original_1.SelectionStart;
                       ed_original_1.SelectionColor = System.Drawing.Color.Red;                       

                       break;
                   }

                   // When one side has run out without reaching the branches above, its cursor is
                   // held on its last word so that the indexing below stays in range.
                   if (start1 >= s1.Length)
                   {
                       start1 = s1.Length - 1;
                   }

                   if (start2 >= s2.Length)
                   {
                       start2 = s2.Length - 1;
                   }


                   // Matching words stay black, and both character offsets move past them.
                   if (s1[start1] == s2[start2])
                   {
                       //кусок совпадает
                       search_index1 = text1.IndexOf(s1[start1], search_index1) + s1[start1].Length;
                       search_index2 = text2.IndexOf(s2[start2], search_index2) + s2[start2].Length;

                       if (start1 < s1.Length)
                       {
                           start1++;
                       }

                       if (start2 < s2.Length)
                       {
                           start2++;
                       }

                   }
                   else if (s1[start1] != s2[start2])
                   {
                       //не совпадает
                       if ((start1 < s1.Length - 1) && (start2 < s2.Length - 1) &&
                           (s1[start1 + 1] == s2[start2 + 1]))
                       {                           

                           // This is the substitution case, where the current words differ but the
                           // next words match. For example, with s1 [i, like, red, apples] and s2
                           // [i, like, green, apples] at cursor 2, both red and green are marked
                           // and the walk realigns on apples.
                           ed_original_2.SelectionStart = text2.IndexOf(s2[start2], search_index2);
                           ed_original_2.SelectionLength = s2[start2].Length;
                           ed_original_2.SelectionColor = System.Drawing.Color.Red;

                           ed_original_1.SelectionStart = text1.IndexOf(s1[start1], search_index1);
                           ed_original_1.SelectionLength = s1[start1].Length;
                           ed_original_1.SelectionColor = System.Drawing.Color.Red;

                           search_index1 = text1.IndexOf(s1[start1], search_index1) + s1[start1].Length;
                           search_index2 = text2.IndexOf(s2[start2], search_index2) + s2[start2].Length;

                           if (start1 < s1.Length)
                           {
                               start1++;
                           }

                           if (start2 < s2.Length)
                           {
                               start2++;
                           }

                           // Skips the look-ahead search below for this step.
                           continue;
                       }

                       // Looks ahead in s2 for the current s1 word. length_wagon sums only the
                       // lengths of the skipped words, not their separators.
                       bool Founded = false;
                       int length_wagon = 0;
                       int search_index_old = search_index2;
                       int j_old = start2;
                       for (int j = start2; j < s2.Length; j++)
                       {
                           if (s1[start1] == s2[j])
                           {
                               Founded = true;
                               start2 = j;
                               break;
                           }
                           else
                           {
                               length_wagon += s2[j].Length;
                           }
                       }

                       // When the word is found, the span of text2 from the first skipped word up
                       // to the found word is marked red. For example, with text1 "a b", text2 "a
                       // x y b", the cursors at b and x and search_index2 = 1, b is found at j = 3
                       // with length_wagon 2. The span starts at IndexOf("x", 1) = 2 and ends at
                       // IndexOf("b", 3) = 6, so it covers "x y ", and then both cursors move past
                       // b.
                       if (Founded)
                       {
                           search_index2 += length_wagon;

                           ed_original_2.SelectionStart = text2.IndexOf(s2[j_old], search_index_old);
                           int length_znach = text2.IndexOf(s2[start2], search_index2) - ed_original_2.SelectionStart;
                           ed_original_2.SelectionLength = length_znach;

                           ed_original_2.SelectionColor = System.Drawing.Color.Red;  

                           search_index1 += s1[start1].Length;
                           search_index2 += s2[start2].Length;

                           if (start1 < s1.Length)
                           {
                               start1++;
                           }

                           if (start2 < s2.Length)
                           {
                               start2++;
                           }
                       }
                       else
                       {
                           // When the current s1 word has no match ahead in s2, it is marked red
                           // in text1. If IndexOf cannot place it, the mark becomes an empty
                           // selection at the end of text1, which colors no characters.
                           if (search_index1 <= text1.Length)
                           {
                               int index_rashog = text1.IndexOf(s1[start1], search_index1);
                               if (index_rashog > text1.Length || index_rashog == -1)
                               {
                                   index_rashog = text1.Length;
                               }
                               // search_index_old now holds the text1 offset, which is used as the
                               // span start below.
                               search_index_old = search_index1;

                               ed_original_1.SelectionStart = index_rashog;
                               if (index_rashog == text1.Length)
                               {
                                   ed_original_1.SelectionLength = 0;
                               }
                               else
                               {
                                   ed_original_1.SelectionLength = s1[start1].Length;
                               }
                               ed_original_1.SelectionColor = System.Drawing.Color.Red;  

                               // The roles then swap: the code looks ahead in s1 for the current
                               // s2 word. When it is found, the skipped s1 words are marked as one
                               // red span in text1, in the same way as the s2 span above.
                               Founded = false;
                               length_wagon = 0;
                               j_old = start1;
                               for (int j = start1; j < s1.Length; j++)
                               {
                                   if (s2[start2] == s1[j])
                                   {
                                       Founded = true;
                                       start1 = j;
                                       break;
                                   }
                                   else
                                   {
                                       length_wagon += s1[j].Length;
                                   }
                               }

                               if (Founded)
                               {
                                   search_index1 += length_wagon;

                                   ed_original_1.SelectionStart = text1.IndexOf(s1[j_old], search_index_old);
                                   int length_znach = text1.IndexOf(s1[start1], search_index1) - ed_original_1.SelectionStart;
                                   ed_original_1.SelectionLength = length_znach;

                                   ed_original_1.SelectionColor = System.Drawing.Color.Red;  
                                   search_index1 += s1[start1].Length;
                                   search_index2 += s2[start2].Length;

                                   if (start1 < s1.Length)
                                   {
                                       start1++;
                                   }

                                   if (start2 < s2.Length)
                                   {
                                       start2++;
                                   }

                               }
                               else
                               {                                  

                                   // When neither word occurs ahead on the other side, the current
                                   // s2 word is marked red too, or an empty selection is placed at
                                   // the end of text2. Both cursors then advance, so the pair is
                                   // treated as a replacement.
                                   if (search_index2 <= text2.Length)
                                   {
                                       int index_dobav = text2.IndexOf(s2[start2], search_index2);
                                       if (index_dobav > text2.Length || index_dobav == -1)
                                       {
                                           index_dobav = text2.Length;
                                       }

                                       ed_original_2.SelectionStart = index_dobav;
                                       if (index_dobav == text2.Length)
                                       {
                                           ed_original_2.SelectionLength = 0;
                                       }
                                       else
                                       {
                                           ed_original_2.SelectionLength = s2[start2].Length;
                                       }
                                       ed_original_2.SelectionColor = System.Drawing.Color.Red;  

                                       search_index1 += s1[start1].Length;
                                       search_index2 += s2[start2].Length;

                                       if (start1 < s1.Length)
                                       {
                                           start1++;
                                       }

                                       if (start2 < s2.Length)
                                       {
                                           start2++;
                                       }
                                   }

                               }
                           }
                       }
                   }
               }

               ed_original_2.SelectionStart = ed_original_2.Text.Length;
               int search_index = ed_original_2.SelectionStart;

               //сформировать отсвеченные блоки.           

               SplitOnBlocks(ref ed_original_2, ref dict2, ref dict_type2);
               // Blocks are read only after all marking is done, because SplitOnBlocks takes the
               // block boundaries from the colors.
               SplitOnBlocks(ref ed_original_1, ref dict1, ref dict_type1);

               try
               {
                   //под все остальные - нули.
                   if (dict_type2.Count < dict2.Count)
                   {
                       // Appends type 0 entries while the type list is shorter than the block
                       // list.
                       for (int i = 0; i < dict2.Count - dict_type2.Count; i++)
                       {
                           dict_type2.Add(0);
                       }
                   }

                   if (dict_type1.Count < dict1.Count)
                   {
                       for (int i = 0; i < dict1.Count - dict_type1.Count; i++)
                       {
                           dict_type1.Add(0);
                       }
                   }
               }
               catch
               {
               }
           }
           catch
           {
           }
       }

       private void SplitOnBlocks(ref RichTextBox ed, ref List<String> dict, ref List<int> dict_type)
       {
           // Cuts the text of ed into runs of one color and appends each run's trimmed text to
           // dict, dropping runs that are only whitespace. A run closed by a color change gets 0
           // in dict_type when it reads as red and 1 otherwise. The ref parameters are never
           // reassigned, so the caller's lists receive the additions.
           try
           {
               int start = 0;
               while (start < ed.Text.Length)
               {
                   // After the first run, start is one past the character where the color changed.
                   // That makes start - 1 the first character of the new run, and its color
                   // becomes the reference.
                   ed.SelectionStart = start > 0 ? start - 1 : start;
                   ed.SelectionLength = 1;
                   // The color of the run's first character decides where this run ends.
                   System.Drawing.Color color = ed.SelectionColor;

                   bool iter_start = false;
                   for (int i = start; i < ed.Text.Length; i++)
                   {
                       //найти символ, на котором цвет меняется.
                       ed.SelectionStart = i;
                       ed.SelectionLength = 1;
                       if (ed.SelectionColor != color)
                       {
                           // Selects the run from its first character up to, but not including, i.
                           // For example, in "ab CD" with only CD red, the first pass finds the
                           // change at i = 3 and takes "ab ", trimmed to "ab" with type 1. start
                           // becomes 4, and the next pass reads the color at index 3.
                           ed.SelectionStart = start > 0 ? start - 1 : start;
                           ed.SelectionLength = i - start + (start > 0 ? 1 : 0);

                           if (ed.SelectedText.Trim() != "")
                           {
                               dict.Add(ed.SelectedText.Trim());
                               if (ed.SelectionColor == System.Drawing.Color.Red)
                               {
                                   dict_type.Add(0);
                               }
                               else
                               {
                                   dict_type.Add(1);
                               }
                           }

                           start = i + 1;
                           iter_start = true;
                           break;
                       }
                   }

                   // When no further color change occurs, the rest of the text from the run's
                   // first character forms the last block; in the example above that is "CD".
                   if (!iter_start)
                   {
                       ed.SelectionStart = start > 0 ? start - 1 : start;
                       ed.SelectionLength = ed.Text.Length - start + (start > 0 ? 1 : 0);
                       if (ed.SelectedText.Trim() != "")
                       {
                           dict.Add(ed.SelectedText.Trim());
                           dict_type.Add(0);
                       }
                       break;
                   }
               }
           }
           catch
           {
           }
       }

       public Dictionary<String, String> ProcessSentences(
            String Original_1, String Translation_1, String Original_2, String Translation_2)
       {
           // These are trimmed copies in the caller's letter case. The lowercased parameters below
           // are used for searching, and these copies for cutting out the cased text.
           String original_1 = Original_1.Trim();
           String original_2 = Original_2.Trim();
           String translation_1 = Translation_1.Trim();
           String translation_2 = Translation_2.Trim();

           Dictionary<String, String> ret = new Dictionary<String, String>();

           // Fresh block lists are made for each call, so blocks from an earlier call never mix
           // in.
           orig_1 = new List<string>();
           orig_2 = new List<string>();
           orig_type1 = new List<int>();
           orig_type2 = new List<int>();
           trans_1 = new List<string>();
           trans_2 = new List<string>();
           trans_type1 = new List<int>();
           trans_type2 = new List<int>();


           try
           {
               //ПЕРВЫЙ этап
               Original_1 = Original_1.ToLower().Trim();
               Original_2 = Original_2.ToLower().Trim();

               Translation_1 = Translation_1.ToLower().Trim();
               Translation_2 = Translation_2.ToLower().Trim();

               try
               {
                   // The argument order puts Original_1 in ed_original_2, so its blocks go to
                   // orig_1 and those of Original_2 go to orig_2; the translations follow the same
                   // pattern.
                   ShowSimilarSentence(Original_1, Original_2, orig_2, orig_1, orig_type2, orig_type1);
               }
               catch
               {
               }

               try
               {
                   ShowSimilarSentence(Translation_1, Translation_2, trans_2, trans_1, trans_type2, trans_type1);
               }
               catch
               {
               }

               // Empties the scratch editors once the blocks have been read.
               ed_original_2.Text = "";
               ed_original_1.Text = "";
               //массивы - одинаковой длины.

               if (orig_1.Count == trans_1.Count && orig_2.Count == trans_2.Count)
               {
                   // Blocks can only be paired by position when each original has as many blocks
                   // as its translation and the types agree at every index. Any mismatch leaves
                   // ret empty.
                   bool break_m = false;
                   for (int i = 0; i < orig_type1.Count; i++)
                   {
                       if (orig_type1[i] != trans_type1[i])
                       {
                           break_m = true;
                           break;
                       }
                   }
                   if (!break_m)
                   {
                       for (int i = 0; i < orig_type2.Count; i++)
                       {
                           if (orig_type2[i] != trans_type2[i])
                           {
                               break_m = true;
                               break;
                           }
                       }
                   }

                   int pos = -1;
                   if (!break_m)
                   {
                       for (int i = 0; i < orig_1.Count; i++)
                       {
                           string key = orig_1[i];
                           string val = trans_1[i];

                           pos = Original_1.IndexOf(key);
                           if (pos >= 0)
                               key = original_1.Substring(pos, key.Length);

                           pos = Translation_1.IndexOf(val);
                           if (pos >= 0)
                               val = translation_1.Substring(pos, val.Length);                           

                           if (!ret.ContainsKey(key))
                           {
                               ret.Add(key, val);                             
                           }

                           // For each exception word, a block that ends with a space and that
                           // word, or starts with that word and a space, also maps its shortened
                           // form to the same translation. With the exception word "the", block
                           // "the house" also adds "house"; the translation is not shortened.
                           for (int j = 0; j < exception_words.Count; j++)
                           {
                               if (orig_1[i].EndsWith(" " + exception_words[j]))
                               {
                                   // Drops the trailing word and the space before it.
                                   key = orig_1[i].Substring(0, orig_1[i].Length - exception_words[j].Length - 1).Trim();
                                   val = trans_1[i];

                                   pos = Original_1.IndexOf(key);
                                   if (pos >= 0)
                                       key = original_1.Substring(pos, key.Length);

                                   pos = Translation_1.IndexOf(val);
                                   if (pos >= 0)
                                       val = translation_1.Substring(pos, val.Length);

                                   if (!ret.ContainsKey(key))
                                   {
                                       ret.Add(key, val);                                     
                                   }
                               }

                               if (orig_1[i].StartsWith(exception_words[j] + " "))
                               {
                                   // Drops the leading word; Trim then removes the space after it.
                                   key = orig_1[i].Substring(exception_words[j].Length).Trim();
                                   val = trans_1[i];

                                   pos = Original_1.IndexOf(key);
                                   if (pos >= 0)
                                       key = original_1.Substring(pos, key.Length);

                                   pos = Translation_1.IndexOf(val);
                                   if (pos >= 0)
                                       val = translation_1.Substring(pos, val.Length);

                                   if (!ret.ContainsKey(key))
                                   {
                                       ret.Add(key, val);                                     
                                   }
                               }
                           }
                       }

                       // Applies the same pairing to the second original and its translation, into
                       // the same dictionary, so a key already taken from the first sentence keeps
                       // its first translation.
                       for (int i = 0; i < orig_2.Count; i++)
                       {
                           string key = orig_2[i];
                           string val = trans_2[i];

                           pos = Original_2.IndexOf(key);
                           if (pos >= 0)
                               key = original_2.Substring(pos, key.Length);

                           pos = Translation_2.IndexOf(val);
                           if (pos >= 0)
                               val = translation_2.Substring(pos, val.Length);

                           if (!ret.ContainsKey(key))
                           {
                               ret.Add(key, val);                            
                           }

                           for (int j = 0; j < exception_words.Count; j++)
                           {
                               if (orig_2[i].EndsWith(" " + exception_words[j]))
                               {
                                   key = orig_2[i].Substring(0, orig_2[i].Length - exception_words[j].Length - 1).Trim();
                                   val = trans_2[i];

                                   pos = Original_2.IndexOf(key);
                                   if (pos >= 0)
                                       key = original_2.Substring(pos, key.Length);

                                   pos = Translation_2.IndexOf(val);
                                   if (pos >= 0)
                                       val = translation_2.Substring(pos, val.Length);

                                   if (!ret.ContainsKey(key))
                                   {
                                       ret.Add(key, val);                                     
                                   }
                               }

                               if (orig_2[i].StartsWith(exception_words[j] + " "))
                               {
                                   key = orig_2[i].Substring(exception_words[j].Length).Trim();
                                   val = trans_2[i];

                                   pos = Original_2.IndexOf(key);
                                   if (pos >= 0)
                                       key = original_2.Substring(pos, key.Length);

                                   pos = Translation_2.IndexOf(val);
                                   if (pos >= 0)
                                       val = translation_2.Substring(pos, val.Length);

                                   if (!ret.ContainsKey(key))
                                   {
                                       ret.Add(key, val);                                   
                                   }
                               }
                           }
                       }
                   }               

               }
           }
           catch
           {
           }

           // Builds the result from ret while choosing among keys that are equal once lowercased.
           Dictionary<String, String> ret1 = new Dictionary<String, String>();

           try
           {
               foreach (String key in ret.Keys)
               {
                   bool checking = false;
                   // For each key, this scan looks for a different key with the same lowercase
                   // form. On a match, it adds the one that contains an uppercase letter,
                   // preferring the current key, and stops if that added something. A key with no
                   // such partner, or whose add found the entry already present, is added as it is
                   // afterwards if it is not yet there.
                   foreach (String key1 in ret.Keys)
                   {
                       if (key != key1 && key.ToLower() == key1.ToLower())
                       {
                           bool i1 = HasUpperCase(key);
                           bool i2 = HasUpperCase(key1);
                           if (i1)
                           {
                               if (!ret1.ContainsKey(key))
                               {
                                   ret1.Add(key, ret[key]);
                                   checking = true;
                               }
                           }
                           else if (i2)
                           {
                               if (!ret1.ContainsKey(key1))
                               {
                                   ret1.Add(key1, ret[key1]);
                                   checking = true;
                               }
                           }
                           else
                           {
                               if (!ret1.ContainsKey(key))
                               {
                                   ret1.Add(key, ret[key]);
                                   checking = true;
                               }
                           }
                       }

                       if (checking)
                           break;
                   }

                   if (!checking && !ret1.ContainsKey(key))
                   {
                       ret1.Add(key, ret[key]);
                   }
               }
           }
           catch
           {
           }

           // Exceptions in either stage are swallowed, so the result may hold only the pairs
           // collected before one occurred.
           return ret1;
       }

       private bool HasUpperCase(String key)
       {           
           // Returns true at the first character that char.IsUpper accepts; an empty key gives
           // false.
           char[] chars = key.ToCharArray();
           bool founded = false;
           for (int i = 0; i < chars.Length; i++)
           {
               if (char.IsUpper(chars[i]))
               {
                   founded = true;
                   break;
               }
           }

           return founded;
       }
   }
}
