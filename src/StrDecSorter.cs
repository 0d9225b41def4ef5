/*
 * Compares strings in natural order: each run of digits is compared by its numeric value and every
 * other character by its UTF-16 code, so "a2" sorts before "a11".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace SOLRINIX.Bases
{
    // 实现一个专供字符串的、按照数字大小排序的Sorter。
    public class StrDecSorter<T> : System.Collections.Generic.IComparer<T>
    {
        #region IComparer<T> Members

        int IComparer<T>.Compare(T x, T y)
        {
            // A null argument throws ArgumentException rather than sorting first.
            if (x == null || y == null) throw new System.ArgumentException("Parameters can't be null");
            string xs = x as string;
            string ys = y as string;
            char[] xx = xs.ToCharArray();
            char[] yy = ys.ToCharArray();

            int m = 0;
            int n = 0;
            while (m < xx.Length && n < yy.Length)
            {
                // 内嵌的数字，需要整体比较， 如11和2比较。
                if (System.Char.IsDigit(xx[m]) && Char.IsDigit(yy[n]))
                {
                    string xs1 = ""; string ys1 = "";
                    while (m < xx.Length && Char.IsDigit(xx[m]))
                    {
                        xs1 += xx[m].ToString();
                        m++;
                    }
                    while (n < yy.Length && Char.IsDigit(yy[n]))
                    {
                        ys1 += yy[n].ToString();
                        n++;
                    }
                    // 补零到相同长度后按字符比较，任意长度的数字都不会溢出。
                    int width = Math.Max(xs1.Length, ys1.Length);
                    xs1 = xs1.PadLeft(width, '0'); ys1 = ys1.PadLeft(width, '0');
                    // Runs that are equal after padding, such as "007" and "7", compare as equal
                    // here, and the scan continues past both runs.
                    if (string.CompareOrdinal(xs1, ys1) > 0)
                    {
                        return 1;
                    }
                    if (string.CompareOrdinal(xs1, ys1) < 0)
                    {
                        return -1;
                    }
                }
                else
                {
                    // Non-digit characters compare by code, so the comparison is case-sensitive
                    // and "B" sorts before "a".
                    if (xx[m] > yy[n])
                    {
                        return 1;
                    }
                    if (xx[m] < yy[n])
                    {
                        return -1;
                    }
                    m++;
                    n++;
                }
            }

            // After the loop, only the total character counts decide the result: "ab" against
            // "abc" gives -1, and "x7" against "x07" gives -1 because 2 is less than 3.
            if (xx.Length == yy.Length)
                return 0;
            else
                return xx.Length > yy.Length ? 1 : -1;
        }
        #endregion
    }
}
