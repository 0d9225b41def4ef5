/*
 * Reads and writes key=value lines grouped under [section] headers in a UTF-8 text file. Each call
 * rereads the whole file, so nothing is cached between calls. FindKey finds a key's line for both
 * reads and writes. When the key is missing, WriteValue uses FindSectionEnd to insert it at the
 * end of its section, or appends a new section. The typed getters parse what GetString returns and
 * fall back to the default value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// INI 配置文件读写（UTF-8 文本；节和键不区分大小写）
    /// </summary>
    public class IniFile
    {
        private readonly string mPath;

        public IniFile(string path)
        {
            mPath = path;
        }

        /// <summary>
        /// 读取字符串，文件、节或键不存在时返回默认值
        /// </summary>
        public string GetString(string section, string key, string defaultValue)
        {
            if (!File.Exists(mPath)) return defaultValue;
            string[] lines = File.ReadAllLines(mPath, Encoding.UTF8);
            int index = FindKey(lines, section, key);
            if (index < 0) return defaultValue;
            // The value is everything after the first '=', so the line a=b=c yields b=c.
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 读取整数：取值开头的整数部分（如 "0  //注释" 读为 0），没有数字时返回默认值
        /// </summary>
        public int GetInt32(string section, string key, int defaultValue)
        {
            string value = GetString(section, key, "");
            // Keeps an optional sign and the digits after it, so -12abc gives -12. For abc or a
            // bare sign, TryParse rejects the text and the default is returned; digits beyond the
            // int range also give the default.
            int length = (value.StartsWith("-") || value.StartsWith("+")) ? 1 : 0;
            while (length < value.Length && Char.IsDigit(value[length])) length++;
            int result;
            return int.TryParse(value.Substring(0, length), out result) ? result : defaultValue;
        }

        /// <summary>
        /// 读取布尔值（True/False）
        /// </summary>
        public bool GetBoolean(string section, string key, bool defaultValue)
        {
            bool result;
            // bool.TryParse ignores case, so true and FALSE both parse; an empty or missing value
            // gives the default.
            return bool.TryParse(GetString(section, key, ""), out result) ? result : defaultValue;
        }

        public void WriteValue(string section, string key, int value)
        {
            WriteValue(section, key, value.ToString());
        }

        public void WriteValue(string section, string key, bool value)
        {
            WriteValue(section, key, value.ToString());
        }

        /// <summary>
        /// 写入键值：替换节中已有的键，或添加键（以及节和文件）
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(mPath)) lines.AddRange(File.ReadAllLines(mPath, Encoding.UTF8));
            string line = key + "=" + value;
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else
            {
                // For the lines [A], x=1, a blank line, [B], writing y=2 into A inserts it at
                // index 2, before the blank line, so the gap before [B] is kept.
                int end = FindSectionEnd(lines, section);
                if (end < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(line);
                }
                else
                {
                    lines.Insert(end, line);
                }
            }
            // Written back as UTF-8 without a byte order mark; reads through Encoding.UTF8 still
            // skip a mark if a file has one.
            File.WriteAllLines(mPath, lines.ToArray(), new UTF8Encoding(false));
        }

        private static bool IsSection(string line, string section)
        {
            string text = line.Trim();
            return text.StartsWith("[") && text.EndsWith("]") &&
                (section == null || string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 键所在的行号，找不到时返回 -1
        /// </summary>
        private static int FindKey(IList<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                // Lines before the first header belong to no section, and a key line needs a
                // non-empty name before '='. When a key repeats, the first matching line wins.
                if (IsSection(lines[i], null)) { inSection = IsSection(lines[i], section); continue; }
                int equal = lines[i].IndexOf('=');
                if (inSection && equal > 0 && string.Equals(lines[i].Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 节最后一个非空行之后的行号，节不存在时返回 -1
        /// </summary>
        private static int FindSectionEnd(IList<string> lines, string section)
        {
            int end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                // The header sets end to the line after it, so a key written to an empty section
                // lands right below its header. If the section repeats, end follows its last
                // occurrence.
                if (IsSection(lines[i], null)) { inSection = IsSection(lines[i], section); if (inSection) end = i + 1; continue; }
                if (inSection && lines[i].Trim().Length > 0) end = i + 1;
            }
            return end;
        }
    }
}
