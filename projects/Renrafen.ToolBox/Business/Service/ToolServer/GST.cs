/*
 * Scores how alike two strings of up to 100 characters are by greedy string tiling. CalSimilarity
 * sets the case handling and the minimum tile length. CalculateGST then repeatedly finds the
 * longest common runs that avoid characters already tiled and records them in _titles, and
 * GetTitles reads those tiles back out of the first string. The score is twice the total tiled
 * length over the combined length, from 0 to 1. The steps share the instance fields _MIN_LENGTH,
 * _titles and _matchs, so CalculateGST must run before GetTitles on the same instance.
 */
using System;
using System.Collections;
using System.Text;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    class GST
    {
        /// <summary>
        /// Shortest run accepted as a tile; CalSimilarity overwrites it on every call.
        /// </summary>
        private int _MIN_LENGTH = 2;
        private void CalculateGST(string textX, string textY)
        {
            int maxLength;
            int length = 0;
            int LenX = textX.Length;
            int LenY = textY.Length;

            //1.是否参与标志
            //等于1，是
            //等于0，否
            _titles.Clear();
            _matchs.Clear();

            // markedX and markedY flag with 1 each character already covered by a tile, so later
            // passes cannot reuse it.
            int[] markedX = new int[LenX];
            int[] markedY = new int[LenY];
            for (int i = 0; i < LenX; i++)
            {
                markedX[i] = 0;
            }
            for (int i = 0; i < LenY; i++)
            {
                markedY[i] = 0;
            }

            // Each pass collects every unmarked common run of the longest length seen, starting
            // from the minimum, so runs shorter than _MIN_LENGTH are never kept.
            do
            {
                //每次循环查找一个最大GST
                _matchs.Clear();
                // The loop goes on while a pass finds a run longer than the minimum. A pass that
                // finds nothing longer still tiles its minimum-length runs, and then the loop
                // ends.
                maxLength = _MIN_LENGTH;

                for (int j = 0; j < LenX; j++)//对第一个字符串++
                {
                    if (markedX[j] == 1)
                    {
                        //已经有对应值片段，不参与此次扫描
                        continue;
                    }
                    for (int k = 0; k < LenY; k++)//对第二个字符串++
                    {
                        if (markedY[k] == 1)
                        {
                            continue;
                        }

                        length = 0;
                        // A run stops at the end of either string, at a mismatch, or at a
                        // character tiled in an earlier pass.
                        while ((j + length < LenX) && (k + length < LenY) &&
                            (textX[j + length] == textY[k + length]) &&
                            (markedX[j + length] != 1) && (markedY[k + length] != 1))
                        {
                            length += 1;
                        }

                        if (length == maxLength)
                        {
                            //查到长度相同的记录
                            _matchs.Add(new Stats(j, k, length));
                        }
                        else if (length > maxLength)
                        {
                            //查到更长的记录
                            _matchs.Clear();
                            _matchs.Add(new Stats(j, k, length));
                            maxLength = length;
                        }
                    }
                }

                //将此次扫描的结果写入标志
                foreach (Stats element in _matchs)
                {
                    int posX = element.GetPosFirst();
                    int posY = element.GetPosSecond();
                    int len = element.GetLength();
                    // Equal-length runs from the same pass may overlap. The run scanned first
                    // (lower j, then lower k) is kept, and any later run touching a marked
                    // character is skipped.
                    bool occluded = false;
                    for (int i = 0; i < len; i++)
                    {
                        if (markedX[posX + i] == 1 || markedY[posY + i] == 1)
                        {
                            occluded = true;
                            break;
                        }
                    }
                    if (occluded)
                    {
                        continue;
                    }
                    for (int i = 0; i < len; i++)
                    {
                        markedX[posX + i] = 1;
                        markedY[posY + i] = 1;
                    }
                    _titles.Add(element);
                }
            } while (maxLength != _MIN_LENGTH);

        }

        /// <summary>
        /// 取得相同字符串
        /// </summary>
        private string GetTitles(string textX)
        {
            StringBuilder strResult = new StringBuilder();

            foreach (Stats element in _titles)
            {
                int posFirst = element.GetPosFirst();
                int len = element.GetLength();
                for (int i = 0; i < len; i++)
                {
                    // Characters are taken from the compared text, so when case is ignored the
                    // fragments come out lowercase.
                    strResult.Append(textX[posFirst + i]);
                }
                // A tab follows each tile, so splitting leaves an empty last element that adds
                // nothing to the length total.
                strResult.Append("\t");
            }

            return strResult.ToString();
        }

        //一次查询的统计值
        class Stats
        {
            /// <summary>
            /// Start of the run in the first string, its start in the second string, and its
            /// length.
            /// </summary>
            private int _posFirst;
            private int _posSecond;
            private int _length;

            public Stats(int posM, int posN, int length)
            {
                _posFirst = posM;
                _posSecond = posN;
                _length = length;
            }

            public int GetPosFirst()
            {
                return _posFirst;
            }

            public int GetPosSecond()
            {
                return _posSecond;
            }

            public int GetLength()
            {
                return _length;
            }
        }

        ArrayList _titles = new ArrayList();
        ArrayList _matchs = new ArrayList();

        /// <summary>
        /// textX与textY的相似度
        /// </summary>
        /// <param name="textX"></param>
        /// <param name="textY"></param>
        /// <param name="isCaseSensitive">是否区分大小写</param>
        /// <param name="minLength">找到的片段最小长度</param>
        /// <param name="similarStrs">找到的相似字符片段，是原文中存在字符，可能大小写与查询参数不一样</param>
        /// <returns>从0到1之间的小数</returns>
        public double CalSimilarity(string textX, string textY, bool isCaseSensitive, int minLength, out string[] similarStrs)
        {
            // similarStrs is an empty array on every early return.
            similarStrs = new string[0];
            if (string.IsNullOrEmpty(textX) && string.IsNullOrEmpty(textY))
            {
                //相同，都为空
                return 1;
            }
            else if (string.IsNullOrEmpty(textX) || string.IsNullOrEmpty(textY))
            {
                //相反，一个为空
                return 0;
            }
            else if (textX.Length > 100 || textY.Length > 100)
            {
                // Inputs longer than 100 characters are not compared at all and score 0.
                return 0;
            }

            if (minLength <= 0)
            {
                // A minimum of zero or less falls back to 2.
                minLength = 2;
            }
            _MIN_LENGTH = minLength;
            string comparedX, comparedY;

            if (isCaseSensitive)
            {
                //区分大小写
                comparedX = textX;
                comparedY = textY;
            }
            else
            {
                //不区分大小写,全部转成小写
                comparedX = textX.ToLower();
                comparedY = textY.ToLower();
            }

            CalculateGST(comparedX, comparedY);
            int max = 0;

            similarStrs = GetTitles(comparedX).Split('\t');

            foreach (string s in similarStrs)
            {
                max += s.Length;
            }

            // For "abcd" and "abxd" with minimum 2, the only tile is "ab", so max is 2 and the
            // score is 2.0 * 2 / 8 = 0.5.
            return 2.0 * max / (comparedX.Length + comparedY.Length);
        }
    }
}
