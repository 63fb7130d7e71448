/*
 * Turns tab-separated text into a DataTable. The first line after an optional version/title
 * preamble gives the column names, and each later line becomes a row. ToDataTable2 reads a file as
 * UTF-16 and hands its text to ToDataTable. ToDataTable gets the column names from GetCsvHead and
 * then picks one of two row parsers. If any line begins with a double quote, only such lines
 * become rows, and GetColum rejoins quoted fields that contain tabs; otherwise every non-empty
 * line after the header is split on tabs. Extra unnamed columns are appended whenever a row has
 * more fields than the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// csv文件处理帮助类
    /// </summary>
    public class CSVHelper
    {
        /// <summary>
        /// 转化csv文件为表
        /// </summary>
        /// <param name="csvFilePath"></param>
        /// <returns></returns>
        public static DataTable ToDataTable2(string csvFilePath)
        {
            // Stays null when the file is missing or its text is empty, so callers must check for
            // null rather than for an empty table.
            DataTable dataTable = null;

            if (File.Exists(csvFilePath))
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (var fs = new FileStream(csvFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The encoding name selects UTF-16 little-endian; a byte order mark at the
                    // start still decides the encoding, because this StreamReader constructor
                    // detects marks by default.
                    var sr = new StreamReader(fs, Encoding.GetEncoding("unicode"));
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    string content = sr.ReadToEnd();
                    if (!string.IsNullOrEmpty(content))
                    {
                        dataTable = ToDataTable(content);
                    }
                }
            }

            return dataTable;
        }
        /// <summary>
        /// csvz转换表
        /// </summary>
        /// <param name="csv">csv字符内容</param>
        /// <returns>返回新的DataTable</returns>
        public static DataTable ToDataTable(string csv)
        {
            string[] csv_head = GetCsvHead(csv);
            DataTable dt = new DataTable();
            for (int i = 0; i < csv_head.Length; i++)
            {
                dt.Columns.Add(csv_head[i]);
            }

            // The lookbehind needs a newline before the opening quote, so a quoted line at the
            // very start of the text is never matched. The quote in the lookahead is optional, so
            // each match ends just before the next LF and keeps any trailing CR.
            Regex r = new Regex(@"(?<=\n)"".*?(?=\n""?)", RegexOptions.Multiline | RegexOptions.Singleline);
            var ms = r.Matches(csv);
            if (ms.Count != 0)
            {
                foreach (var m in ms)
                {
                    string[] values = m.ToString().Split(new char[] { '\t' });
                    // values still drives the column count below, but the merged list, which may
                    // be shorter, is what gets stored; cells it does not reach take the column
                    // default.
                    var list = GetColum(values);
                    if (dt.Columns.Count < values.Length)
                    {
                        int count = values.Length - dt.Columns.Count;
                        for (int i = 0; i < count; i++)
                        {
                            dt.Columns.Add();
                        }
                    }
                    dt.Rows.Add(list.ToArray());
                }
            }
            else
            {
                // The version/title preamble is removed again here because GetCsvHead only worked
                // on its own copy of the text.
                csv = Regex.Replace(csv, @"version.*?\ntitle.*?\n", "", RegexOptions.IgnoreCase);
                var rows = Regex.Split(csv, System.Environment.NewLine);
                // A single piece means the text does not use the platform newline (for example
                // LF-only text on Windows), so it is split on bare LF instead; any leftover CR is
                // trimmed below.
                if (rows.Length == 1)
                {
                    rows = Regex.Split(csv, "\n");
                }
                // Skip(1) drops the header line that GetCsvHead already turned into column names.
                foreach (string row in rows.Skip(1))
                {
                    if (string.IsNullOrEmpty(row.TrimEnd('\r')))
                    {
                        continue;
                    }
                    string[] values = row.Split(new char[] { '\t' });
                    if (dt.Columns.Count < values.Length)
                    {
                        int count = values.Length - dt.Columns.Count;
                        for (int i = 0; i < count; i++)
                        {
                            dt.Columns.Add();
                        }
                    }

                    // Both placeholder tokens are turned back into a pair of double quotes in
                    // every field before the row is stored.
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = values[i].Replace("@双引号@", "\"\"");
                        values[i] = values[i].Replace("@nnn@", "\"\"");
                    }
                    dt.Rows.Add(values);
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取csv标题
        /// </summary>
        /// <param name="content">内容</param>
        /// <returns></returns>
        private static string[] GetCsvHead(string content)
        {
            // Without Multiline, ^.*\n matches only the first line including its LF. Example:
            // "id\tname\r\n1\tx" gives ["id", "name"] once the CR is trimmed. Text with no LF at
            // all gives an empty match and so a single column with an empty name.
            content = Regex.Replace(content, @"version.*?\ntitle.*?\n", "", RegexOptions.IgnoreCase);
            Regex r = new Regex(@"^.*\n");
            string line0 = r.Match(content).Value.TrimEnd('\r', '\n');
            string[] csv_head = line0.Split(new char[] { '\t' });
            return csv_head;
        }
        /// <summary>
        /// 获取csv文件标题
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <returns></returns>
        public static string[] GetCsvHeadFromCsv(string filePath)
        {
            // Repeats the GetCsvHead steps on a file's text, but decodes it with the system
            // default encoding instead of UTF-16, and it throws if the file is missing.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var sr = new StreamReader(fs, Encoding.Default);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                string content = sr.ReadToEnd();
                content = Regex.Replace(content, @"version.*?\ntitle.*?\n", "", RegexOptions.IgnoreCase);
                Regex r = new Regex(@"^.*\n");
                string line0 = r.Match(content).Value.TrimEnd('\r', '\n');
                string[] csv_head = line0.Split(new char[] { '\t' });
                return csv_head;
            }
        }

        /// <summary>
        /// 反向读取文件
        /// </summary>
        /// <param name="str">文件内容</param>
        /// <returns>反向后的内容</returns>
        private static string Reverse(string str)
        {
            string result = string.Empty;
            string text = str;
            for (int i = 0; i < text.Length; i++)
            {
                result = text[i] + result;
            }
            return result;
        }

        /// <summary>
        /// 替换双引号
        /// </summary>
        /// <param name="csvValue">如果是两个则替换成一个双引号</param>
        /// <returns></returns>
        private static string ReplaceQuote(string csvValue)
        {
            string value = csvValue;
            if (!string.IsNullOrEmpty(csvValue))
            {
                Match match = Regex.Match(csvValue, "^\"(.*?)\"$");
                if (match.Success)
                {
                    value = match.Result("${1}").Replace("\"\"", "\"");
                }
                else
                {
                    value = value.Replace("\"\"", "\"");
                }
            }
            return value;
        }

        /// <summary>
        /// Rejoins fields that were split at tabs inside quotes. A piece that opens with a quote
        /// starts a merge. The merge closes on a piece that ends in a quote whose second-to-last
        /// character is not a quote. Pieces are concatenated without the tab and their quotes are
        /// kept: '"a', 'b"', 'c' give '"ab"', 'c'. A piece made only of two quotes is kept
        /// unchanged. An unclosed merge at the end of the row is not added.
        /// </summary>
        private static List<string> GetColum(string[] list)
        {
            var result = new List<string>();
            string str = "";
            bool isCombine = false;

            foreach (var i in list)
            {
                if ((!i.StartsWith("\"")) || (i.Replace(" ", "") == "\"\""))
                {
                    if (!isCombine)
                    {
                        result.Add(i);
                        continue;
                    }
                }

                isCombine = true;
                if (isCombine)
                {
                    str += i;
                }

                string temp;

                // For the piece '"ab""' (length 5), the character before the last is a quote, so
                // the trailing quote counts as escaped and the merge continues; pieces of length 3
                // or less skip this check.
                if (i.Length > 3)
                    temp = i.Substring(i.Length - 2, 1);
                else
                    temp = string.Empty;
                if (i.EndsWith("\"") && temp != "\"")
                {
                    isCombine = false;
                    result.Add(str);
                    str = "";
                }
            }

            return result;
        }
    }
}
