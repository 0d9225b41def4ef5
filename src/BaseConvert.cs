/*
 * Static helpers for WinForms input and display: key filtering against an allowed character set,
 * prefix completion in a ComboBox, and a money amount written in Chinese capital numerals. Others
 * give month and day boundaries built from date parts and a day/hour/minute span as text, and
 * write colored text to a RichTextBox or Label. The methods share no state; each works only on its
 * arguments.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SOLRINIX.Bases
{
    public class BaseConvert
    {
        #region 验证字符是否有效

        /// <summary>
        /// 验证字符是否有效
        /// </summary>
        /// <param name="KeyInString">输入字符</param>
        /// <param name="VaLidateString">字符有效参考值</param>
        /// <param name="Editable">是否允许编辑</param>
        /// <returns>bool</returns>
        public static bool ValiText(string KeyInString, string VaLidateString, bool Editable)
        {
            // The valid set and the input are both upper-cased, so case does not matter. With the
            // set "abc", "A" and "a" pass.
            string strValidChars = "";

            // When Editable, backspace (char 8) joins the valid set, so a KeyPress filter still
            // lets the user delete.
            if (Editable)
                strValidChars = VaLidateString.ToUpper() + Convert.ToChar(8);
            else
                strValidChars = VaLidateString.ToUpper();

            char[] chrInput = KeyInString.ToCharArray();

            // An empty input never enters the loop and is reported valid; the first character
            // outside the set ends the check with false.
            for (int i = 0; i < KeyInString.Length; i++)
            {
                int index = strValidChars.IndexOf(char.ToUpper(chrInput[i]));
                if (index < 0)
                {
                    return false;
                }
            }

            return true;
        }
        
        #endregion

        #region 验证字符是否有效

        /// <summary>
        /// 验证字符是否有效
        /// </summary>
        /// <param name="KeyIn">输入字符</param>
        /// <param name="VaLidateString">字符有效参考值</param>
        /// <param name="Editable">是否允许编辑</param>
        /// <returns>char</returns>
        public static char ValiText(char KeyIn, string VaLidateString, bool Editable)
        {
            string strValidChars = "";

            if (Editable)
                strValidChars = VaLidateString.ToUpper() + Convert.ToChar(8);
            else
                strValidChars = VaLidateString.ToUpper();


            // Returns the null character for a rejected key, and the key in its original case when
            // accepted.
            if (strValidChars.IndexOf(char.ToUpper(KeyIn)) < 0)
                return Convert.ToChar(0);
            else
                return KeyIn;
        }
        
        #endregion
        #region 自动填充ComboBox

        /// <summary>
        /// 自动填充ComboBox
        /// </summary>
        /// <param name="cb">ComboBox</param>
        /// <param name="e">KeyPressEventArgs</param>
        /// <param name="blnLimitToList">是否限制于列表</param>
        public static void AutoComplete(ComboBox cb, KeyPressEventArgs e, bool blnLimitToList)
        {

            string str = "";

            // str becomes the text the box would hold after this key press; backspace (char 8)
            // drops one character.
            if (e.KeyChar == 8)
            {
                // With the caret at position 0 or 1, backspace empties the box and returns without
                // setting Handled, so the key still reaches the control.
                if (cb.SelectionStart > 1)
                {

                    if (cb.SelectionLength == 0)
                        str = cb.Text.Substring(0, cb.Text.Length - 1);
                    else
                        str = cb.Text.Substring(0, cb.SelectionStart - 1);
                }
                else
                {
                    cb.Text = "";
                    return;
                }
            }
            else
            {
                // With text selected, everything from SelectionStart on is replaced by the typed
                // key; with no selection, the key is appended.
                if (cb.SelectionLength == 0)
                    str = cb.Text + e.KeyChar;
                else
                    str = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
            }

            int index = -1;
            // FindString gives the first item starting with str, or -1. With items "Apple" and
            // "Apricot", text "A" and key 'p', str is "Ap" and the index is 0. The box then shows
            // "Apple" with "ple" selected.
            index = cb.FindString(str);

            if (index != -1)
            {
                cb.SelectedText = "";
                cb.SelectedIndex = index;
                cb.SelectionStart = str.Length;
                cb.SelectionLength = cb.Text.Length;
                // Handled keeps the key from being inserted again, since the box text already
                // holds it.
                e.Handled = true;
            }
            else
                e.Handled = blnLimitToList;
        }
        
        #endregion

        #region 数字转人民币

        /// <summary>
        /// 数字转人民币
        /// </summary>
        /// <param name="num">数字</param>
        /// <returns>大写形式</returns>
        public static string RMBToCh(decimal num)
        {

            // c holds the capital digits 0 to 9 by index. u holds one unit per digit place, read
            // right to left as 分, 角, 元 and on up to the leading 万 above 亿, for at most 15 digits
            // of the amount in fen.
            string c = "零壹贰叁肆伍陆柒捌玖";
            string u = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            string n = "";
            string v = "";
            string Ch = "";
            int j;
            int len;
            string strcap = "";
            string strlower = "";
            int ls = 0;
            int digit;
            // The sign is dropped and the amount rounded to fen, then scaled to a whole number of
            // fen: 1005.50 gives "100550", len 6.
            num = Math.Round(Math.Abs(num), 2);
            strlower = ((long)(num * 100)).ToString();
            len = strlower.Length;
            // 15 digits of fen allow amounts below 10^13; larger amounts return "溢出".
            if (len > 15)
            {
                return "溢出";

            }
            else
            {
                // Keeping the last len units lines each digit up with its place; for len 6, u
                // becomes "仟佰拾元角分".
                u = u.Substring(15 - len);
                for (j = 0; j < len; j++)
                {
                    n = strlower.Substring(j, 1);
                    digit = Convert.ToInt32(n);

                    // Places len-3, len-7, len-11 and len-15 are the 元, 万, 亿 and leading 万 places,
                    // whose unit can be written even after zeros; other places follow the plainer
                    // rules below.
                    if ((j != (len - 3)) && (j != (len - 7)) && (j != (len - 11)) && (j != (len - 15)))
                    {
                        // A zero elsewhere writes nothing, and ls counts the run of zeros, so a
                        // single 零 goes before the next nonzero digit.
                        if (n == "0")
                        {
                            strcap = "";

                            v = "";
                            ls++;
                        }
                        else
                        {
                            if (n != "0" && ls != 0)
                            {
                                strcap = "零" + c.Substring(digit, 1);
                                v = u.Substring(j, 1);
                                ls = 0;
                            }
                            else
                            {
                                strcap = c.Substring(digit, 1);
                                v = u.Substring(j, 1);
                                ls = 0;
                            }
                        }
                    }
                    else
                    {
                        if (n != "0" && ls != 0)
                        {
                            strcap = "零" + c.Substring(digit, 1);
                            v = u.Substring(j, 1);
                            ls = 0;
                        }
                        else
                        {
                            if (n != "0" && ls == 0)
                            {
                                strcap = c.Substring(digit, 1);
                                v = u.Substring(j, 1);
                                ls = 0;
                            }
                            else
                            {
                                // At a group place, a zero after three or more zeros writes
                                // nothing; otherwise only the unit is written. So 100000.00 gives
                                // 壹拾万元整.
                                if (n == "0" && ls >= 3)
                                {
                                    strcap = "";
                                    v = "";
                                    ls++;
                                }
                                else
                                {
                                    if (len >= 11)
                                    {
                                        strcap = "";
                                        v = u.Substring(j, 1);
                                        ls++;
                                    }
                                    else
                                    {

                                        strcap = "";
                                        v = u.Substring(j, 1);
                                        ls++;
                                    }
                                }
                            }
                        }
                    }
                    // The 元 and 亿 units are written here even when the zero rules cleared v, which
                    // is how 100000 still gets its 元.
                    if ((j == (len - 11)) || (j == (len - 3)))
                    {
                        v = u.Substring(j, 1);
                    }


                    Ch = Ch + strcap + v;
                    // A zero in the fen place adds 整. 1005.50 traces to 壹仟 for the 1, zeros
                    // counted, 零伍元 for the 5, then 伍角 and 整, giving 壹仟零伍元伍角整.
                    if (j == len - 1 && n == "0")
                    {
                        Ch = Ch + '整';
                    }
                }
                // Zero gets its text set here, replacing whatever the loop built.
                if (num == 0)
                {
                    Ch = "零元整";
                }
                return Ch;
            }
        }

        /// <summary>
        /// 数字转人民币
        /// </summary>
        /// <param name="numstr">数字</param>
        /// <returns>大写形式</returns>
        public static string RMBToCh(string numstr)
        {
            // Any text Convert.ToDecimal cannot parse, or an out-of-range value, returns "非数字形式！"
            // instead of throwing.
            try
            {
                decimal num = Convert.ToDecimal(numstr);
                return RMBToCh(num);

            }
            catch
            {
                return "非数字形式！";
            }
        }

        #endregion

       
        #region 求月份的最大天数

        /// <summary>
        /// 求当前月份的最后一天
        /// </summary>
        /// <param name="DtStart">日期对象(某月)</param>
        /// <returns>该月的最后一天</returns>
        public static DateTime GetLastDateForMonth(DateTime DtStart)
        {
            // The date is rebuilt as year-month-lastday text and parsed back, so the time of day
            // is dropped; any moment in a leap-year February gives the 29th at 00:00.
            return Convert.ToDateTime(DtStart.Year.ToString() + "-" + DtStart.Month.ToString() + "-" + GetMonthCount(DtStart));
        }

        /// <summary>
        /// 求当前月份的第一天
        /// </summary>
        /// <param name="DtStart">日期对象(某月)</param>
        /// <returns>该月的第一天</returns>
        public static DateTime GetFirstDateForMonth(DateTime DtStart)
        {
            return Convert.ToDateTime(DtStart.Year.ToString() + "-" + DtStart.Month.ToString() + "-" + 1);
        }

        
        /// <summary>
        /// 求月份 DateTimePicker1.Value.Year;DateTimePicker1.Value.Month
        /// </summary>
        /// <param name="DtStart">日期对象(某月)</param>
        /// <returns>该月的天数</returns>
        public static int GetMonthCount(DateTime DtStart)
        {
            // DaysInMonth accounts for leap years, giving 28 or 29 for February.
            return DateTime.DaysInMonth(DtStart.Year, DtStart.Month);
        }

        #endregion

        #region 日期对象中 时分秒
        /// <summary>
        /// 日期对象开始,如: 2010-01-01 00:00:01
        /// </summary>
        /// <param name="DtStart">日期对象</param>
        /// <returns>带有时分秒的日期</returns>
        public static DateTime GetDayStart(DateTime DtStart)
        {
            // The result is one second past midnight of the same day; the original time is
            // discarded.
            return Convert.ToDateTime(DtStart.Year.ToString() + "-" + DtStart.Month.ToString() + "-" + DtStart.Day.ToString() + " 00:00:01");
        }

        /// <summary>
        /// 日期对象结束,如: 2010-01-01 23:59:59
        /// </summary>
        /// <param name="DtStart">日期对象</param>
        /// <returns>带有时分秒的日期</returns>
        public static DateTime GetDayStop(DateTime DtStart)
        {
            return Convert.ToDateTime(DtStart.Year.ToString() + "-" + DtStart.Month.ToString() + "-" + DtStart.Day.ToString() + " 23:59:59");
        }
        #endregion

        #region 计算时间差
        /// <summary>
        /// 计算时间差
        /// </summary>
        /// <param name="DtStart">开始时间</param>
        /// <param name="DtStop">结束时间</param>
        /// <returns>返回时间差</returns>
        public static string GetParkTime(DateTime DtStart, DateTime DtStop)
        {
            string strTime = "";
            TimeSpan ts;
            ts = DtStop - DtStart;
            // Days appear only when positive. Hours and minutes are what is left after whole days,
            // and seconds are dropped. 26 h 5 min 40 s gives "1天2时5分", and 45 minutes gives
            // "0时45分".
            if (ts.Days > 0)
            {
                strTime = ts.Days.ToString() + "天";
            }
            strTime += ts.Hours.ToString() + "时" + ts.Minutes.ToString() + "分";
            return strTime;
        }
        #endregion

        #region   追加富文本到富文本框
        public static void AppendTrace(string text, Color textcolor, ref RichTextBox richTextBox)
        {
            try
            {
                // Collapsing the selection to the end makes SelectionColor apply to the text
                // appended next, not to the existing text.
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                richTextBox.AppendText(text + Environment.NewLine);
                // The caret moves to the new end so that ScrollToCaret brings the last line into
                // view.
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
                // The text is echoed to the console too; any exception in the update is written
                // there instead of being thrown.
                Console.WriteLine(text.ToString());
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        public static void AppendTrace(string text, Color textcolor, Font textfont, ref RichTextBox richTextBox)
        {
            try
            {
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                richTextBox.SelectionFont = textfont;
                richTextBox.AppendText(text + Environment.NewLine);
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
                Console.WriteLine(text.ToString());
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 追加富文本到富文本框
        /// </summary>
        /// <param name="text">富文本</param>
        /// <param name="textcolor">富文本色彩</param>
        public static void AppendTraceNon(string text, Color textcolor, ref RichTextBox richTextBox)
        {
            try
            {
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                // Unlike AppendTrace, no newline is added and nothing is echoed to the console, so
                // successive calls continue the same line.
                richTextBox.AppendText(text);
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// 新增信息文本
        /// </summary>
        public static void AppendNew(string text, Color textcolor, ref RichTextBox richTextBox)
        {
            try
            {
                // Clearing first leaves the box showing only this message.
                richTextBox.Clear();
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                richTextBox.AppendText(text + Environment.NewLine);
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 新增信息文本
        /// </summary>
        public static void AppendNew(string text, Color textcolor, Font textfont, ref RichTextBox richTextBox)
        {
            try
            {
                richTextBox.Clear();
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                richTextBox.SelectionFont = textfont;
                richTextBox.AppendText(text + Environment.NewLine);
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        public static void AppendNewNon(string text, Color textcolor, ref RichTextBox richTextBox)
        {
            try
            {
                richTextBox.Clear();
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.SelectionColor = textcolor;
                richTextBox.AppendText(text);
                richTextBox.SelectionStart = richTextBox.Text.Length;
                richTextBox.SelectionLength = 0;
                richTextBox.ScrollToCaret();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// 新增信息文本
        /// </summary>
        public static void Append(string text, Color textcolor, ref Label label)
        {
            // Replaces the label's text and color outright; the ref parameter is only read.
            label.Text = text;
            label.ForeColor = textcolor;
        }

        public static void Append(string text, Color textcolor, Font textfont, ref Label label)
        {
            label.Text = text;
            label.ForeColor = textcolor;
            label.Font = textfont;
        }
        #endregion
    }
}
