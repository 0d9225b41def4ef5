/*
 * Checks whole strings against fixed patterns; every check goes through IsMatch, so a null input
 * returns false before Regex is called.
 */
using System.Text.RegularExpressions;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 常用格式的正则判断
    /// </summary>
    public class RegexBase
    {
        /// <summary>
        /// IPv4 地址：四段 0-255 的数字
        /// </summary>
        public static bool IsIPv4(string input)
        {
            return IsMatch(input, @"^((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])$");
        }

        /// <summary>
        /// 十六进制字符串
        /// </summary>
        public static bool IsHex(string input)
        {
            return IsMatch(input, @"^[0-9A-Fa-f]+$");
        }

        /// <summary>
        /// 18 位身份证号：17 位数字加一位数字或 X
        /// </summary>
        public static bool IsIdCard(string input)
        {
            return IsMatch(input, @"^[0-9]{17}[0-9Xx]$");
        }

        /// <summary>
        /// 数字串
        /// </summary>
        public static bool IsNumber(string input)
        {
            return IsMatch(input, @"^[0-9]+$");
        }

        /// <summary>
        /// 十进制卡号
        /// </summary>
        public static bool IsDec(string input)
        {
            // Same test as IsNumber: one or more digits and nothing else.
            return IsNumber(input);
        }

        /// <summary>
        /// 车牌号：省份汉字、大写字母，再加 5 位大写字母或数字
        /// </summary>
        public static bool IsCarNo(string input)
        {
            // The Unicode range covers common Chinese characters, so 粤B12345 matches: one
            // character, B, then five letters or digits.
            return IsMatch(input, @"^[\u4e00-\u9fa5][A-Z][A-Z0-9]{5}$");
        }

        private static bool IsMatch(string input, string pattern)
        {
            return input != null && Regex.IsMatch(input, pattern);
        }
    }
}
