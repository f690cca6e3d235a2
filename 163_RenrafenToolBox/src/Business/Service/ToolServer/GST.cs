using System;
using System.Collections;
using System.Text;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// Greedy string tiling. It repeatedly marks the longest common runs that share no characters
    /// with runs already marked, stopping at runs no longer than _MIN_LENGTH.
    /// </summary>
    class GST
    {
        private int _MIN_LENGTH = 2;
        /// <summary>
        /// Fills _titles with the chosen tiles. Each character in either string belongs to at most
        /// one tile.
        /// </summary>
        private void CalculateGST(string pwd1, string pwd2)
        {
            int maxLength;
            int length = 0;
            int LenX = pwd1.Length;
            int LenY = pwd2.Length;

            //1.是否参与标志
            //等于1，是
            //等于0，否
            _titles.Clear();
            _matchs.Clear();

            int[] flag1 = new int[LenX];
            int[] flag2 = new int[LenY];
            for (int i = 0; i < LenX; i++)
            {
                flag1[i] = 0;
            }
            for (int i = 0; i < LenY; i++)
            {
                flag2[i] = 0;
            }

            do
            {
                //每次循环查找一个最大GST
                _matchs.Clear();
                // Starting at the minimum means only runs of at least _MIN_LENGTH are recorded.
                // The loop ends once a pass finds nothing longer than the minimum.
                maxLength = _MIN_LENGTH;

                for (int j = 0; j < LenX; j++)//对第一个字符串++
                {
                    if (flag1[j] == 1)
                    {
                        //已经有对应值片段，不参与此次扫描
                        continue;
                    }
                    for (int k = 0; k < LenY; k++)//对第二个字符串++
                    {
                        if (flag2[k] == 1)
                        {
                            continue;
                        }

                        length = 0;
                        // Extension stops at an already-marked character on either side, so tiles
                        // never overlap.
                        while ((j + length < LenX) && (k + length < LenY) &&
                            (pwd1[j + length] == pwd2[k + length]) &&
                            (flag1[j + length] != 1) && (flag2[k + length] != 1))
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
                    bool occluded = false;
                    for (int i = 0; i < len; i++)
                    {
                        if (flag1[posX + i] == 1 || flag2[posY + i] == 1)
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
                        flag1[posX + i] = 1;
                        flag2[posY + i] = 1;
                    }
                    _titles.Add(element);
                }
            } while (maxLength != _MIN_LENGTH);

        }

        /// <summary>
        /// 取得相同字符串
        /// </summary>
        private string GetTitles(string pwd1)
        {
            StringBuilder strResult = new StringBuilder();

            foreach (Stats element in _titles)
            {
                int posFirst = element.GetPosFirst();
                int len = element.GetLength();
                for (int i = 0; i < len; i++)
                {
                    strResult.Append(pwd1[posFirst + i]);
                }
                strResult.Append("\t");
            }

            return strResult.ToString();
        }

        //一次查询的统计值
        class Stats
        {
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
        /// pwd1与pwd2的相似度
        /// </summary>
        /// <param name="pwd1"></param>
        /// <param name="pwd2"></param>
        /// <param name="isCaseSensitive">是否区分大小写</param>
        /// <param name="minLength">找到的片段最小长度</param>
        /// <param name="similarStrs">找到的相似字符片段，是原文中存在字符，可能大小写与查询参数不一样</param>
        /// <returns>从0到1之间的小数</returns>
        public double CalSimilarity(string pwd1, string pwd2, bool isCaseSensitive, int minLength, out string[] similarStrs)
        {
            similarStrs = new string[0];
            if (string.IsNullOrEmpty(pwd1) && string.IsNullOrEmpty(pwd2))
            {
                //相同，都为空
                return 1;
            }
            else if (string.IsNullOrEmpty(pwd1) || string.IsNullOrEmpty(pwd2))
            {
                //相反，一个为空
                return 0;
            }
            else if (pwd1.Length > 100 || pwd2.Length > 100)
            {
                return 0;
            }

            // A non-positive minLength falls back to 2. The value is stored on the instance, so
            // one GST object should not be shared across threads.
            if (minLength <= 0)
            {
                minLength = 2;
            }
            _MIN_LENGTH = minLength;
            string strPass1, strPass2;

            if (isCaseSensitive)
            {
                //区分大小写
                strPass1 = pwd1;
                strPass2 = pwd2;
            }
            else
            {
                //不区分大小写,全部转成小写
                strPass1 = pwd1.ToLower();
                strPass2 = pwd2.ToLower();
            }

            CalculateGST(strPass1, strPass2);
            int max = 0;

            // similarStrs holds the lower-cased text when the comparison ignores case, and always
            // ends with an empty entry.
            similarStrs = GetTitles(strPass1).Split('\t');

            foreach (string s in similarStrs)
            {
                max += s.Length;
            }

            return 2.0 * max / (strPass1.Length + strPass2.Length);
        }
    }
}
