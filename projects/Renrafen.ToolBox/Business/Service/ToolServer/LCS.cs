/*
 * Finds a longest common subsequence of two strings of up to 100 characters with the usual
 * dynamic-programming table, then rebuilds it by walking back from the last cell. Initial copies
 * each string into a char array behind a placeholder at index 0, so row and column 0 of the table
 * stand for an empty prefix. The similarity returned through the out parameter is twice the
 * subsequence length over the combined length.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    class LCS
    {
        private char[] _charArrayX = null;
        private char[] _charArrayY = null;

        public LCS()
        {

        }

        /// <summary>
        /// 生成适用的字符数组
        /// </summary>
        private void Initial(string sa, string sb)
        {
            if (sa == null)
            {
                sa = string.Empty;
            }

            if (sb == null)
            {
                sb = string.Empty;
            }

            _charArrayX = new char[sa.Length + 1];
            // Index 0 holds a placeholder space that the comparison loops never read, since they
            // start at 1.
            _charArrayX[0] = ' ';
            for (int i = 0; i < sa.Length; i++)
            {
                _charArrayX[i + 1] = sa[i];
            }

            _charArrayY = new char[sb.Length + 1];
            _charArrayY[0] = ' ';
            for (int i = 0; i < sb.Length; i++)
            {
                _charArrayY[i + 1] = sb[i];
            }
        }

        /// <summary>
        /// 取得最长子串
        /// </summary>
        /// <param name="sa"></param>
        /// <param name="sb"></param>
        /// <param name="similar">相似度</param>
        /// <param name="isCaseSensitive">是否区分大小写</param>
        public string GetLCS(string sa, string sb, out double similar, bool isCaseSensitive)
        {
            similar = 0;
            if (string.IsNullOrEmpty(sa) && string.IsNullOrEmpty(sb))
            {
                similar = 1;
                return string.Empty;
            }
            else if (string.IsNullOrEmpty(sa) || string.IsNullOrEmpty(sb))
            {
                similar = 0;
                return string.Empty;
            }
            else if (sa.Length > 100 || sb.Length > 100)
            {
                similar = 0;
                return string.Empty;
            }

            string strPass1, strPass2;

            if (isCaseSensitive)
            {
                strPass1 = sa;
                strPass2 = sb;
            }
            else
            {
                // When case is ignored the returned subsequence comes from the lowercased text.
                strPass1 = sa.ToLower();
                strPass2 = sb.ToLower();
            }

            Initial(strPass1, strPass2);
            // maxLen[i, j] is the subsequence length for the first i characters of X and the first
            // j of Y; row and column 0 stay 0.
            int[,] maxLen = new int[_charArrayX.Length + 1, _charArrayY.Length + 1];

            for (int i = 1; i < _charArrayX.Length; i++)
            {
                for (int j = 1; j < _charArrayY.Length; j++)
                {
                    if (_charArrayX[i] == _charArrayY[j])
                    {
                        maxLen[i, j] = maxLen[i - 1, j - 1] + 1;
                    }
                    else
                    {
                        maxLen[i, j] = Max(maxLen[i - 1, j], maxLen[i, j - 1]);
                    }
                }
            }

            string lcs = "";
            int x = _charArrayX.Length - 1;
            int y = _charArrayY.Length - 1;
            // On a match the character is prepended and both indices step back. Otherwise the walk
            // moves toward the larger neighbour, stepping back in Y on a tie.
            while (x >= 1 && y >= 1)
            {
                if (_charArrayX[x] == _charArrayY[y])
                {
                    lcs = _charArrayX[x] + lcs;
                    x = x - 1;
                    y = y - 1;
                }
                else
                {
                    if (maxLen[x - 1, y] > maxLen[x, y - 1])
                        x = x - 1;
                    else
                        y = y - 1;
                }
            }
            // For "abc" and "acb" the walk yields "ac", so similar is 2.0 * 2 / 6, about 0.667.
            similar = 2.0 * lcs.Length / (strPass1.Length + strPass2.Length);
            return lcs;
        }

        /// <summary>
        /// 取得数字中的较大值
        /// </summary>
        private int Max(int m, int n)
        {
            return (m > n ? m : n);
        }
    }
}
