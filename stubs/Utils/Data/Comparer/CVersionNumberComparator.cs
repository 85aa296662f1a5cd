// Working replacement for the maker's utility library (Utils.Data.Comparer): ordering of item
// numbers, written from this program's callers. Not the maker's code.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Utils.Data.Comparer
{
    /// <summary>
    /// Orders item numbers like version numbers: digit runs compare by value and the rest
    /// ordinally, ignoring case, so "2.9" &lt; "2.10" and "A2" &lt; "a10". Null and empty come first.
    /// </summary>
    public class CVersionNumberComparator : IComparer<string>
    {
        private static readonly Regex s_Parts = new Regex(@"\d+|\D+");

        public int Compare(string x, string y)
        {
            if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
            {
                return string.IsNullOrEmpty(x) ? (string.IsNullOrEmpty(y) ? 0 : -1) : 1;
            }

            MatchCollection xParts = s_Parts.Matches(x);
            MatchCollection yParts = s_Parts.Matches(y);
            for (int i = 0; i < xParts.Count && i < yParts.Count; i++)
            {
                string strX = xParts[i].Value;
                string strY = yParts[i].Value;
                int iRet;
                if (char.IsDigit(strX[0]) && char.IsDigit(strY[0]))
                {
                    // Longer digit runs (without leading zeros) are larger numbers.
                    string strTrimX = strX.TrimStart('0');
                    string strTrimY = strY.TrimStart('0');
                    iRet = strTrimX.Length != strTrimY.Length ? strTrimX.Length.CompareTo(strTrimY.Length) : string.CompareOrdinal(strTrimX, strTrimY);
                }
                else
                {
                    iRet = string.Compare(strX, strY, StringComparison.OrdinalIgnoreCase);
                }
                if (iRet != 0)
                {
                    return iRet;
                }
            }
            return xParts.Count.CompareTo(yParts.Count);
        }
    }
}
