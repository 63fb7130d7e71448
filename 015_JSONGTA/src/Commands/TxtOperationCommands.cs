/*
 * Provides context-menu commands for a TextBox. Each RelayCommand finds its target by casting the
 * parameter to a MenuItem, taking its parent ContextMenu and then that menu's PlacementTarget as a
 * TextBox. It then edits the box's Text, its selection or the clipboard. Every handler swallows
 * all exceptions, so a parameter of another shape or a failing clipboard call leaves the box
 * unchanged and makes a CanExecute report false. Most commands share Empty_CanExecute, so they are
 * enabled only while the box holds non-whitespace text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Commands
{
    public static class TxtOperationCommands
    {
        /// <summary>
        /// SelAll, Empty, the case commands and RemoveInvalidChar share Empty_CanExecute; Copy
        /// reuses Shear_CanExecute, and Paste checks only the clipboard.
        /// </summary>
        public static readonly RelayCommand SelAll = new RelayCommand(SelAll_Executed, Empty_CanExecute);
        public static readonly RelayCommand Empty = new RelayCommand(empty_Executed, Empty_CanExecute);
        public static readonly RelayCommand Shear = new RelayCommand(Shear_Executed, Shear_CanExecute);
        public static readonly RelayCommand Copy = new RelayCommand(Copy_Executed, Shear_CanExecute);
        public static readonly RelayCommand Paste = new RelayCommand(Paste_Executed, Paste_CanExecute);
        public static readonly RelayCommand ToUpper = new RelayCommand(ToUpper_Executed, Empty_CanExecute);
        public static readonly RelayCommand ToLower = new RelayCommand(ToLower_Executed, Empty_CanExecute);
        public static readonly RelayCommand FirstLetterToUpper = new RelayCommand(FirstLetterToUpper_Executed, Empty_CanExecute);
        public static readonly RelayCommand FirstToUpper = new RelayCommand(FirstToUpper_Executed, Empty_CanExecute);
        public static readonly RelayCommand RemoveInvalidChar = new RelayCommand(RemoveInvalidChar_Executed, Empty_CanExecute);

        /// <summary>
        /// Selects all text in the box; a null from any cast throws into the empty catch, so
        /// nothing happens.
        /// </summary>
        public static void SelAll_Executed(object o)
        {
            try
            {
                (((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox).SelectAll();
            }
            catch
            { }
        }

        public static void empty_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    txt.Text = string.Empty;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns true only when the parameter resolves to a TextBox whose Text has a
        /// non-whitespace character, so a box holding only spaces counts as empty.
        /// </summary>
        private static bool Empty_CanExecute(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    return !string.IsNullOrWhiteSpace(txt.Text);
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Cuts the selection. Example: Text "abcdef" with "cd" selected (start 2, length 2)
        /// becomes "abef", and the start saved in sl is reapplied as the caret after Text is
        /// replaced.
        /// </summary>
        public static void Shear_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    string str = txt.SelectedText;
                    int sl = txt.SelectionStart;
                    // The clipboard is set before the removal, so if SetText throws, the text
                    // stays intact.
                    Clipboard.SetText(str);
                    txt.Text = txt.Text.Remove(txt.SelectionStart, txt.SelectionLength);
                    txt.SelectionStart = sl;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// True when the box has non-whitespace text and a non-empty selection; a selection of only
        /// spaces inside otherwise non-blank text still qualifies.
        /// </summary>
        private static bool Shear_CanExecute(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    int n = txt.SelectedText.Length;
                    return !string.IsNullOrWhiteSpace(txt.Text) && n > 0;
                }
            }
            catch
            { }
            return false;
        }

        public static void Copy_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    // This copies only the selected part of the Text.
                    Clipboard.SetText(txt.SelectedText);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Replaces the selection with the clipboard text and places the caret after the inserted
        /// part.
        /// </summary>
        public static void Paste_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    int sl = txt.SelectionStart;
                    // Example: Text "abef" with the caret at 2 and no selection, and clipboard
                    // "cd", gives "abcdef" with the caret at 4.
                    txt.Text = txt.Text.Remove(sl, txt.SelectionLength).Insert(sl, Clipboard.GetText());
                    txt.SelectionStart = sl + Clipboard.GetText().Length;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Enabled whenever the clipboard holds non-whitespace text, whatever the parameter or the
        /// target box.
        /// </summary>
        private static bool Paste_CanExecute(object o)
        {
            try
            {
                return !string.IsNullOrWhiteSpace(Clipboard.GetText());
            }
            catch
            { }
            return false;
        }

        public static void ToUpper_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    // String.ToUpper without arguments uses the current culture's casing rules;
                    // ToLower below does the same.
                    txt.Text = txt.Text.ToUpper();
                }
            }
            catch
            { }
        }

        public static void ToLower_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    txt.Text = txt.Text.ToLower();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Capitalizes the first character of the text and the first one after each run of plain
        /// spaces, and copies every other character unchanged. Only ' ' resets the flag, so "ab
        /// cd\nef" becomes "Ab  Cd\nef" and the letter after the newline stays lowercase.
        /// </summary>
        public static void FirstLetterToUpper_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    string _s = txt.Text;
                    string _rs = string.Empty;
                    string str;
                    bool isCanUp = true;
                    for (int i = 0; i < _s.Length; i++)
                    {
                        if (_s[i] == ' ')
                        {
                            isCanUp = true;
                        }
                        else
                        {
                            // The flag is cleared on the first non-space character even if it is a
                            // digit or symbol, so "1st place" becomes "1st Place".
                            if (isCanUp)
                            {
                                isCanUp = false;
                                str = _s[i].ToString();
                                _rs += str.ToUpper();
                                continue;
                            }
                        }
                        _rs += _s[i].ToString();
                    }
                    txt.Text = _rs;
                }
            }
            catch
            { }
        }

        public static void FirstToUpper_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    string str = txt.Text;
                    // Uppercases the first character after any leading whitespace and drops that
                    // whitespace, so "  hello" becomes "Hello". For empty text, Substring throws
                    // and the catch leaves the box as it was.
                    txt.Text = str.TrimStart().Substring(0, 1).ToUpper() + str.TrimStart().Remove(0, 1);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 除去富文本中无效的字符、标签
        /// </summary>
        public static void RemoveInvalidChar_Executed(object o)
        {
            try
            {
                TextBox txt = ((o as MenuItem).Parent as ContextMenu).PlacementTarget as TextBox;
                if (txt != null)
                {
                    string txtHtml = txt.Text;
                    // Group 2 captures the src value of each img tag, and group 1 requires the
                    // same quote mark to close it; Singleline lets a tag span several lines.
                    System.Text.RegularExpressions.Regex reImg = new System.Text.RegularExpressions.Regex("<img.*?src=(['\"])(.*?)\\1.*?>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
                    //去除简体中文（UNICODE简体中文范围：\u4e00-\u9fa5）
                    System.Text.RegularExpressions.Regex reC = new System.Text.RegularExpressions.Regex("[一-龥]+", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);

                    System.Text.RegularExpressions.MatchCollection imglist = reImg.Matches(txtHtml);
                    //转换后返回的含有转换后的图片路径的html代码
                    int j = 0;
                    System.Collections.Generic.List<string> strList = new System.Collections.Generic.List<string>();
                    foreach (System.Text.RegularExpressions.Match math in imglist)
                    {
                        // Each distinct non-blank src is swapped for "[@#$%]" plus its index
                        // before the cleanup, so paths containing CJK or other non-Latin-1
                        // characters survive. string.Replace changes every occurrence of that text
                        // in the document, not only inside the tag, and strList keeps the paths in
                        // placeholder order.
                        if (!string.IsNullOrWhiteSpace(math.Groups[2].Value) && !strList.Contains(math.Groups[2].Value))
                        {
                            txtHtml = txtHtml.Replace(math.Groups[2].Value, "[@#$%]" + j);
                            strList.Add(math.Groups[2].Value);
                            j++;
                        }
                    }
                    txtHtml = reC.Replace(txtHtml, "");
                    if (!string.IsNullOrWhiteSpace(txtHtml))
                    {
                        // These full-width marks are mapped to ASCII before the Latin-1 filter
                        // below, which would otherwise delete them.
                        txtHtml = txtHtml.Replace("…", "...");
                        txtHtml = txtHtml.Replace("，", ",");
                        txtHtml = txtHtml.Replace("。", ".");
                        txtHtml = txtHtml.Replace("、", ".");
                        txtHtml = txtHtml.Replace("’", "'");
                        txtHtml = txtHtml.Replace("–", "-");
                        txtHtml = txtHtml.Replace("：", ":");
                        txtHtml = txtHtml.Replace("\u3000", " ");
                        // Deletes every character above U+00FF that the mappings did not convert.
                        System.Text.RegularExpressions.Regex reItalic = new System.Text.RegularExpressions.Regex(@"[^\u0000-\u00FF]");
                        txtHtml = reItalic.Replace(txtHtml, "");
                        int k = 0;
                        foreach (string sttr in strList)
                        {
                            // The \b stops index 1 from matching inside "[@#$%]10". With eleven
                            // paths, that placeholder is left alone on pass one and restored with
                            // the eleventh path when k is 10.
                            System.Text.RegularExpressions.Regex ti = new System.Text.RegularExpressions.Regex(@"\[@#\$%\]" + k + @"\b");
                            txtHtml = ti.Replace(txtHtml, sttr);
                            k++;
                        }
                    }
                    // The result replaces Text even when it has become blank.
                    txt.Text = txtHtml;
                }
            }
            catch
            { }
        }
    }
}
