// Shell class missing from the first commit (called by PropertyConvert.GetSimilarScore): Damerau-Levenshtein similarity of two strings.
using System;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 字符串相似度：编辑距离（插入、删除、替换、相邻字符交换各算一步）
    /// </summary>
    static class StringSimilar
    {
        /// <summary>
        /// 取得两个字符串的 Damerau-Levenshtein 编辑距离
        /// </summary>
        /// <param name="sa">字符串1</param>
        /// <param name="sb">字符串2</param>
        /// <param name="similar">相似度：1 - 距离 / 较长字符串的长度；两个都为空时为 1，只有一个为空时为 0</param>
        /// <param name="isCaseSensitive">是否区分大小写</param>
        /// <returns>编辑距离</returns>
        public static int DamerauLevenshteinDistance(string sa, string sb, out double similar, bool isCaseSensitive)
        {
            sa = sa ?? string.Empty;
            sb = sb ?? string.Empty;
            if (!isCaseSensitive)
            {
                sa = sa.ToLower();
                sb = sb.ToLower();
            }
            if (sa.Length == 0 && sb.Length == 0)
            {
                similar = 1;
                return 0;
            }
            if (sa.Length == 0 || sb.Length == 0)
            {
                similar = 0;
                return Math.Max(sa.Length, sb.Length);
            }

            int[,] d = new int[sa.Length + 1, sb.Length + 1];
            for (int i = 0; i <= sa.Length; i++)
            {
                d[i, 0] = i;
            }
            for (int j = 0; j <= sb.Length; j++)
            {
                d[0, j] = j;
            }
            for (int i = 1; i <= sa.Length; i++)
            {
                for (int j = 1; j <= sb.Length; j++)
                {
                    int cost = sa[i - 1] == sb[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && sa[i - 1] == sb[j - 2] && sa[i - 2] == sb[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + cost);
                    }
                }
            }
            int distance = d[sa.Length, sb.Length];
            similar = 1.0 - (double)distance / Math.Max(sa.Length, sb.Length);
            return distance;
        }
    }
}
