/*
 * Maps a category from one system onto a category of another system, returning one winner when
 * scoring finds one. Candidates come from the data access object and from a lazily created
 * SortConvert. They then pass a shared filter that drops entries whose name or path holds "二手",
 * certain terms for target systems 1 and 2, empty names and repeated ids. The two SearchSort
 * overloads narrow the rest through an identity check, name scoring via GST similarity, path
 * scoring, a rule about "书", an upload-count tie-break and a final fragment rank. Results are kept
 * per instance in two dictionaries, so later calls for the same source and target can skip the
 * scoring.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.IDao.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Each instance keeps its own caches, and nothing in this class removes entries from them, so
    /// one instance remembers every source/target pair it has handled.
    /// </summary>
    internal class SortConvertNew
    {
        /// <summary>
        /// Shared with the SortConvert built by GetSortConvert; Convert also reads categories, shop
        /// categories and upload counts through it.
        /// </summary>
        private IProductDataDao _productDataDao = null;
        /// <summary>
        /// 已匹配过的类目缓存
        /// </summary>
        private Dictionary<string, Sys_sysSort> _existMatchSortCache = null;
        /// <summary>
        /// 记录按商品名称转换的类目的上一个类目
        /// </summary>
        private Dictionary<Sys_sysSort, string> _dicLastSysSortOfConvertByItemName = null;
        /// <summary>
        /// Stays null until the first GetSortConvert call, which creates it.
        /// </summary>
        private SortConvert _sortConvert = null;

        /// <summary>
        /// Stores the DAO and starts both caches empty; the SortConvert is not built here.
        /// </summary>
        public SortConvertNew(IProductDataDao productDataDao)
        {
            _productDataDao = productDataDao;
            // Key is the source id and target system id joined by an underscore; a null value
            // records that the pair had no match.
            _existMatchSortCache = new Dictionary<string, Sys_sysSort>();
            // Maps a target category chosen by ConvertSortToOtherSysBySortName to the source
            // category name it was chosen for; GetLastSysSortOfConvertByItemName scans the keys by
            // Name and Sysid.
            _dicLastSysSortOfConvertByItemName = new Dictionary<Sys_sysSort, string>();
        }

        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsNumber(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Matches only strings made entirely of ASCII digits, e.g. "128" is true and "128G"
            // false; null or empty has already returned false.
            string pattern = "^[0-9]+$";
            Regex regex = new Regex(pattern);
            bool count = regex.IsMatch(str);
            if (count)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取类目转换的引用
        /// </summary>
        /// <returns></returns>
        private SortConvert GetSortConvert()
        {
            // The first call builds one SortConvert over the same DAO, and later calls return that
            // instance.
            if (_sortConvert != null)
            {
                return _sortConvert;
            }
            _sortConvert = new SortConvert(_productDataDao);
            return _sortConvert;
        }

        /// <summary>
        // 根据商品名称，转换分类目,目前系统类目之间转换
        /// </summary>
        /// <param name="curSortName">当前分类名称</param>
        /// <param name="curSortPath">当前分类路径</param>
        /// <param name="curItemName">商品名称</param>
        /// <param name="otherSysId">其他系统之间</param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            // Looks for a target category picked earlier whose own Name equals curSortName and
            // whose Sysid is the target system; if one is found, SortConvert may not need to run
            // again.
            Sys_sysSort existNewSort = GetLastSysSortOfConvertByItemName(curSortName, otherSysId);
            // Separators that cut category names into segments for the item-name checks below.
            char[] ch = new char[3]
            {
                '>',
                '/',
                '\\'
            };
            if (existNewSort != null)
            {
                // With no item name there is nothing to check the remembered category against, so
                // it is returned as the only result.
                if (string.IsNullOrEmpty(curItemName))
                {
                    IList<Sys_sysSort> dd = new List<Sys_sysSort>();
                    dd.Add(existNewSort);
                    return dd;
                }
                // The remembered category is reused if any non-numeric segment of its name occurs
                // in the item name; numeric segments are skipped, so a segment "128" does not
                // match a number in the title.
                string[] sortArr = existNewSort.Name.Split(ch, StringSplitOptions.RemoveEmptyEntries);
                if (sortArr != null && sortArr.Length > 0)
                {
                    for (int i = 0; i < sortArr.Length; i++)
                    {
                        string sortStr = sortArr[i];
                        if (curItemName.IndexOf(sortStr) >= 0)
                        {
                            if (!IsNumber(sortStr))
                            {
                                IList<Sys_sysSort> dd = new List<Sys_sysSort>();
                                dd.Add(existNewSort);
                                return dd;
                            }
                        }
                    }
                }
                // Second chance: the same test, using the segments of the source category name
                // instead.
                sortArr = curSortName.Split(ch, StringSplitOptions.RemoveEmptyEntries);
                if (sortArr != null && sortArr.Length > 0)
                {
                    for (int i = 0; i < sortArr.Length; i++)
                    {
                        string sortStr = sortArr[i];
                        if (curItemName.IndexOf(sortStr) >= 0)
                        {
                            if (!IsNumber(sortStr))
                            {
                                IList<Sys_sysSort> dd = new List<Sys_sysSort>();
                                dd.Add(existNewSort);
                                return dd;
                            }
                        }
                    }
                }
            }
            // Nothing remembered, or no segment matched: fetch name-based candidates from
            // SortConvert.
            SortConvert sortConvert = GetSortConvert();
            IList<Sys_sysSort> sortList = sortConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
            // An empty result is returned at once and nothing is cached.
            if (sortList.Count <= 0)
            {
                return sortList;
            }
            Sys_sysSort tmpSort = null;
            // Records ids already kept, so a later entry with the same Id is removed and the first
            // one wins.
            Dictionary<int, int> existSortIdList = new Dictionary<int, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                tmpSort = sortList[i];
                // A candidate is removed in any of these cases: its Path or Name contains "二手";
                // the target system is 1 and its Path or Name contains "自用闲置转让" or "O2O" in any
                // letter case; the target system is 2 and its Path or Name contains "唯品会"; its
                // Name is empty. A null or empty Path never triggers removal.
                if (!((string.IsNullOrEmpty(tmpSort.Path) || tmpSort.Path.IndexOf("二手") < 0) && (string.IsNullOrEmpty(tmpSort.Name) || tmpSort.Name.IndexOf("二手") < 0) && (otherSysId != 1 || string.IsNullOrEmpty(tmpSort.Path) || (tmpSort.Path.IndexOf("自用闲置转让") < 0 && tmpSort.Path.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) < 0)) && (otherSysId != 1 || string.IsNullOrEmpty(tmpSort.Name) || (tmpSort.Name.IndexOf("自用闲置转让") < 0 && tmpSort.Name.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) < 0)) && (otherSysId != 2 || string.IsNullOrEmpty(tmpSort.Path) || tmpSort.Path.IndexOf("唯品会") < 0) && (otherSysId != 2 || string.IsNullOrEmpty(tmpSort.Name) || tmpSort.Name.IndexOf("唯品会") < 0)) || string.IsNullOrEmpty(tmpSort.Name))
                {
                    sortList.Remove(tmpSort);
                    // Step back one index after Remove, so the element that slid into slot i is
                    // not skipped.
                    i--;
                }
                else
                {
                    if (existSortIdList.ContainsKey(tmpSort.Id))
                    {
                        sortList.Remove(tmpSort);
                        i--;
                    }
                    else
                    {
                        existSortIdList[tmpSort.Id] = tmpSort.Id;
                    }
                }
            }
            // Every candidate may have been filtered out.
            if (sortList.Count <= 0)
            {
                return sortList;
            }
            // A source system and source category id of 0 make SearchSort skip the upload-count
            // tie-break, which needs a positive source id. The empty preferred set means no +0.2
            // or +0.5 bonuses. SearchSort also removes identity mismatches from sortList itself.
            tmpSort = SearchSort(0, 0, curSortName, curSortPath, curItemName, otherSysId, true, sortList, new Dictionary<int, Sys_sysSort>());
            if (tmpSort != null)
            {
                // Only the winner is returned, and it is stored as a key with curSortName as its
                // value for the fast path at the top.
                sortList.Clear();
                sortList.Add(tmpSort);
                if (!string.IsNullOrEmpty(curSortName))
                {
                    this._dicLastSysSortOfConvertByItemName[sortList[0]] = curSortName;
                }
                return sortList;
            }
            // With no single winner, the filtered candidates are returned, minus any that failed
            // the identity check; there may be several.
            return sortList;
        }
        /// <summary>
        /// 获取最近按商品名称转换的类目的上一个名称匹配的商品
        /// </summary>
        /// <param name="curSortName"></param>
        /// <returns></returns>
        private Sys_sysSort GetLastSysSortOfConvertByItemName(string curSortName, int sysId)
        {
            // A null or empty name, or an empty dictionary, yields null.
            if (string.IsNullOrEmpty(curSortName) || _dicLastSysSortOfConvertByItemName.Count <= 0)
            {
                return null;
            }
            Sys_sysSort dd = null;
            // Linear scan over the keys that compares only each key's Name and Sysid, not the
            // stored value; the first match in enumeration order is returned.
            foreach (KeyValuePair<Sys_sysSort, string> d in _dicLastSysSortOfConvertByItemName)
            {
                dd = d.Key;
                if (dd != null && dd.Name == curSortName && dd.Sysid == sysId)
                {
                    return dd;
                }
            }
            return null;
        }

        /// <summary>
        /// 该方法只针对系统之间类目的转换
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysSort> Convert(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            // Non-positive ids give an empty list without touching the DAO.
            if (curSortId <= 0 || otherSysId <= 0)
            {
                return new List<Sys_sysSort>();
            }

            // 查询系统之间的类目匹配关系
            IList<Sys_sysSort> sortList = new List<Sys_sysSort>();
            Sys_sysSort curSysSort = _productDataDao.GetSortById(curSortId);
            // An unknown source id gives an empty list; a source already in the target system is
            // returned as the only result.
            if (curSysSort == null)
            {
                return sortList;
            }
            else if (curSysSort.Sysid == otherSysId)
            {
                sortList.Add(curSysSort);
                return sortList;
            }

            Sys_sysSort tmpSysSort = null;
            // Cache key, e.g. source 15 into system 3 gives "15_3".
            string curKey = curSortId + "_" + otherSysId;
            if (_existMatchSortCache.ContainsKey(curKey))
            {
                tmpSysSort = _existMatchSortCache[curKey];
                // A cached null means an earlier call found no match for this pair, so an empty
                // list is returned without querying.
                if (tmpSysSort == null)
                {
                    return sortList;
                }

                if (string.IsNullOrEmpty(curItemName))
                {
                    sortList.Add(tmpSysSort);
                    return sortList;
                }

                // The cached match is reused when any segment of its name, split on '/' and space,
                // occurs in the item name. Otherwise the code falls through and recomputes, and
                // the cached entry stays unless a new result below overwrites it.
                string[] sortArr = tmpSysSort.Name.Split(new char[] { '/', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sortArr.Length; i++)
                {
                    if (curItemName.IndexOf(sortArr[i]) >= 0)
                    {
                        sortList.Add(tmpSysSort);
                        return sortList;
                    }
                }
            }

            // Every category mapped directly by the DAO is recorded by Id. This set goes to
            // SearchSort as the preferred set and gives those candidates +0.2 in name scoring and
            // +0.5 in path scoring.
            Dictionary<int, Sys_sysSort> dicSortToCache = new Dictionary<int, Sys_sysSort>();
            sortList = _productDataDao.ConvertSortToOtherSys(curSortId, otherSysId);
            for (int i = 0; i < sortList.Count; i++)
            {
                dicSortToCache[sortList[i].Id] = sortList[i];
            }
            if (!string.IsNullOrEmpty(curItemName))
            {
                // Name-based candidates are added only when an item name is given and the source
                // and target systems are not both among 1 and 2; for those pairs only the DAO
                // mapping counts.
                if (!((curSysSort.Sysid == 1 || curSysSort.Sysid == 2) && (otherSysId == 1 || otherSysId == 2)))
                {
                    SortConvert sortConvert = GetSortConvert();
                    IList<Sys_sysSort> newList = sortConvert.ConvertSortToOtherSysBySortName(curSysSort.Name, curSysSort.Path, curItemName, otherSysId);
                    for (int i = 0; i < newList.Count; i++)
                    {
                        sortList.Add(newList[i]);
                    }
                }
            }

            // Same removal rules and first-wins de-duplication by Id as in
            // ConvertSortToOtherSysBySortName.
            Dictionary<int, int> existSortIdList = new Dictionary<int, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                tmpSysSort = sortList[i];
                if (!((string.IsNullOrEmpty(tmpSysSort.Path) || tmpSysSort.Path.IndexOf("二手") < 0) && (string.IsNullOrEmpty(tmpSysSort.Name) || tmpSysSort.Name.IndexOf("二手") < 0) && (otherSysId != 1 || string.IsNullOrEmpty(tmpSysSort.Path) || (tmpSysSort.Path.IndexOf("自用闲置转让") < 0 && tmpSysSort.Path.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) < 0)) && (otherSysId != 1 || string.IsNullOrEmpty(tmpSysSort.Name) || (tmpSysSort.Name.IndexOf("自用闲置转让") < 0 && tmpSysSort.Name.IndexOf("O2O", StringComparison.OrdinalIgnoreCase) < 0)) && (otherSysId != 2 || string.IsNullOrEmpty(tmpSysSort.Path) || tmpSysSort.Path.IndexOf("唯品会") < 0) && (otherSysId != 2 || string.IsNullOrEmpty(tmpSysSort.Name) || tmpSysSort.Name.IndexOf("唯品会") < 0)) || string.IsNullOrEmpty(tmpSysSort.Name))
                {
                    sortList.Remove(tmpSysSort);
                    i--;
                }
                else
                {
                    if (existSortIdList.ContainsKey(tmpSysSort.Id))
                    {
                        sortList.Remove(tmpSysSort);
                        i--;
                    }
                    else
                    {
                        existSortIdList[tmpSysSort.Id] = tmpSysSort.Id;
                    }
                }
            }

            // 如果有shopId，那么不是这个店铺的分类都不要
            if (shopId > 0 && otherSysId == 9)
            {
                // For target system 9 with a shop, a candidate survives if its Id is a key of the
                // shop dictionary or its Keys value is one of the dictionary's values.
                Dictionary<int, string> dicSearchSort = _productDataDao.GetUserSortOfShop(shopId);
                for (int i = 0; i < sortList.Count; i++)
                {
                    if (!dicSearchSort.ContainsKey(sortList[i].Id) && !dicSearchSort.ContainsValue(sortList[i].Keys))
                    {
                        sortList.Remove(sortList[i]);
                        i--;
                    }
                }
            }

            if (sortList.Count <= 0)
            {
                // Remember that this pair has no match, so the next call returns empty straight
                // from the cache.
                _existMatchSortCache[curKey] = null;
                return sortList;
            }
            else if (sortList.Count == 1)
            {
                // For pairs within systems 1 and 2, a single candidate is accepted without
                // scoring; in every other case even a single candidate must pass SearchSort.
                if ((curSysSort.Sysid == 1 || curSysSort.Sysid == 2) && (otherSysId == 1 || otherSysId == 2))
                {
                    tmpSysSort = sortList[0];
                    _existMatchSortCache[curKey] = tmpSysSort;
                    return sortList;
                }
            }

            // The overload decides needAddOrDeduceScore from the two system ids, and SearchSort
            // may remove identity mismatches from sortList.
            tmpSysSort = SearchSort(curSysSort, curItemName, otherSysId, sortList, dicSortToCache);
            if (tmpSysSort != null)
            {
                _existMatchSortCache[curKey] = tmpSysSort;
                sortList.Clear();
                sortList.Add(tmpSysSort);
                return sortList;
            }
            // No winner: null is recorded only if nothing is cached yet, so an earlier non-null
            // match for this key is kept even though this call returns empty.
            if (!_existMatchSortCache.ContainsKey(curKey))
            {
                _existMatchSortCache[curKey] = null;
            }
            sortList.Clear();
            return sortList;
        }
        /// <summary>
        /// 从所给的类目列表中查询与源类目相似的类目，同时支持增减分（该类计算方式主要通过名称匹配）
        /// </summary>
        private Dictionary<Sys_sysSort, double> SearchSortByName(string curSortPath, string curSortName,
            string curItemName, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst,
            int minLength, Dictionary<string, int> curWordDic, bool needAddOrDeduceScore)
        {
            // Holds only candidates whose final score is at least 0.7, each mapped to that score.
            Dictionary<Sys_sysSort, double> desSortDicToScore = new Dictionary<Sys_sysSort, double>();

            // No candidates, no source name or no item name gives an empty result, which makes
            // SearchSort return null.
            if (desSortList == null || desSortList.Count <= 0 || string.IsNullOrEmpty(curSortName))
            {
                return desSortDicToScore;
            }
            if (string.IsNullOrEmpty(curItemName))
            {
                return desSortDicToScore;
            }
            // Counts the fragments GST.CalSimilarity returns for the item name against the source
            // name; GetSortSoreByName uses them as a fallback that can lift a weak candidate to
            // 0.7.
            Dictionary<string, int> dicCurItemNameWord = new Dictionary<string, int>();
            if (!string.IsNullOrEmpty(curItemName))
            {
                if (!string.IsNullOrEmpty(curItemName))
                {
                    GST gstToCurItemName = new GST();
                    string[] computedSimilarStrRet = null;
                    gstToCurItemName.CalSimilarity(curItemName, curSortName, false, minLength, out computedSimilarStrRet);
                    if (computedSimilarStrRet != null && computedSimilarStrRet.Length > 0)
                    {
                        for (int i = 0; i < computedSimilarStrRet.Length; i++)
                        {
                            if (computedSimilarStrRet[i].Length > 0)
                            {
                                if (!dicCurItemNameWord.ContainsKey(computedSimilarStrRet[i]))
                                {
                                    dicCurItemNameWord[computedSimilarStrRet[i]] = 1;
                                }
                                else
                                {
                                    dicCurItemNameWord[computedSimilarStrRet[i]] = dicCurItemNameWord[computedSimilarStrRet[i]] + 1;
                                }
                            }
                        }
                    }
                }
            }
            Sys_sysSort tmpSort = null;
            double curSort = 0;
            for (int i = 0; i < desSortList.Count; i++)
            {
                tmpSort = desSortList[i];
                // Base score from GetSortSoreByName is between 0 and 1; a candidate in the
                // preferred set gets +0.2, so its score can reach 1.2.
                curSort = GetSortSoreByName(curSortPath, curSortName, curItemName, tmpSort, minLength, dicCurItemNameWord);
                if (dicSortFirst.ContainsKey(tmpSort.Id))
                {
                    curSort += 0.2;
                }
                if (needAddOrDeduceScore)
                {
                    // Adjustment based on the candidate's last character, or the one before a
                    // trailing "子", looked up in the word frequencies of item name, source name
                    // and path. Example: base 0.8 with the character counted 3 times gives 0.8 +
                    // 0.3 = 1.1, capped to 0.9. A count of 1 leaves 0.8, and a character that was
                    // not counted caps the score at 0.7.
                    if (!string.IsNullOrEmpty(tmpSort.Name) && tmpSort.Name.IndexOf("配件") < 0)
                    {
                        string lastWord = tmpSort.Name.Substring(tmpSort.Name.Length - 1);
                        if (lastWord == "子" && tmpSort.Name.Length >= 2)
                        {
                            lastWord = tmpSort.Name.Substring(tmpSort.Name.Length - 2, 1);
                        }
                        if (!string.IsNullOrEmpty(lastWord))
                        {
                            if (curWordDic.ContainsKey(lastWord))
                            {
                                int desCon = curWordDic[lastWord];
                                if (desCon >= 2)
                                {
                                    curSort += 0.1 * desCon;
                                    // This cap also lowers a preferred candidate whose score had
                                    // gone above 0.9.
                                    if (curSort > 0.9)
                                    {
                                        curSort = 0.9;
                                    }
                                }
                            }
                            else
                            {
                                if (curSort > 0.7)
                                {
                                    curSort = 0.7;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Names containing "配件", and empty names, are capped at 0.7 unless "配件" is
                        // itself a key of the word frequencies.
                        if (!curWordDic.ContainsKey("配件") && curSort > 0.7)
                        {
                            curSort = 0.7;
                        }
                    }
                }
                // A score capped at 0.7 still passes this threshold; it only loses to candidates
                // with higher scores.
                if (curSort >= 0.7)
                {
                    desSortDicToScore[tmpSort] = curSort;
                }
            }

            return desSortDicToScore;
        }

        /// <summary>
        /// Scores how well desStr is covered by fragments shared with ordiStr: the longest fragment
        /// length divided by the length of the best '/'- or '、'-separated part of desStr that
        /// contains a fragment, capped at 1. Example: a longest fragment of 2 characters with a
        /// fragment found in a 4-character part gives 0.5, and in a 2-character part gives 1. With
        /// no fragments the result is 0.
        /// </summary>
        private double GetSimilarSoreToDesStr(string ordiStr, string desStr, int minLength)
        {
            if (string.IsNullOrEmpty(ordiStr) || string.IsNullOrEmpty(desStr))
            {
                return 0;
            }

            Dictionary<string, int> dicSimilarStr = new Dictionary<string, int>();
            string[] computedSimilarStrRet = null;
            GST gst = new GST();
            gst.CalSimilarity(ordiStr, desStr, false, minLength, out computedSimilarStrRet);
            if (computedSimilarStrRet != null && computedSimilarStrRet.Length > 0)
            {
                string curWord = string.Empty;
                // Fragments are trimmed, blank ones dropped and duplicates counted; only the keys
                // are used below.
                foreach (string existWord in computedSimilarStrRet)
                {
                    curWord = existWord.Trim();
                    if (curWord.Length > 0)
                    {
                        if (!dicSimilarStr.ContainsKey(curWord))
                        {
                            dicSimilarStr[existWord.Trim()] = 1;
                        }
                        else
                        {
                            dicSimilarStr[existWord.Trim()] = dicSimilarStr[existWord.Trim()] + 1;
                        }
                    }
                }
            }

            // maxLength is the longest fragment overall, even for a part that contains only a
            // shorter fragment.
            int maxLength = 0;
            foreach (KeyValuePair<string, int> d in dicSimilarStr)
            {
                if (maxLength == 0 || d.Key.Length > maxLength)
                {
                    maxLength = d.Key.Length;
                }
            }

            string[] desStrArr = desStr.Split(new char[] { '/', '、' });
            double maxScore = 0, tmpScore = 0;
            bool hasSimilar = false;
            for (int i = 0; i < desStrArr.Length; i++)
            {
                // In a multi-part name, parts of one character or fewer are skipped, including
                // empty parts from doubled separators; a single-part name is scored even when it
                // has one character.
                if (desStrArr.Length > 1 && desStrArr[i].Length <= 1)
                {
                    continue;
                }
                hasSimilar = false;
                foreach (KeyValuePair<string, int> d in dicSimilarStr)
                {
                    if (desStrArr[i].IndexOf(d.Key) >= 0)
                    {
                        hasSimilar = true;
                        break;
                    }
                }
                // A part that contains no fragment does not score.
                if (!hasSimilar)
                {
                    continue;
                }
                tmpScore = maxLength * 1.0 / desStrArr[i].Length;
                if (tmpScore > maxScore)
                {
                    maxScore = tmpScore;
                }
            }
            // The cap keeps the result between 0 and 1, since a fragment can be longer than the
            // part being measured.
            if (maxScore > 1)
            {
                maxScore = 1;
            }

            return maxScore;
        }

        /// <summary>
        /// Returns the best of three similarities of the candidate name: against the item name, the
        /// source name and the source path. Each is also tried against the name with "男士", "女士",
        /// "儿童", "情侣", "男", "女" and "童" removed and a trailing "子" trimmed, and the higher value is
        /// kept. Returns 0 when both source name and item name are empty or the candidate is null.
        /// </summary>
        private double GetSortSoreByName(string curSortPath, string curSortName, string curItemName, Sys_sysSort tmpSort, int minLength, Dictionary<string, int> similarStrDic)
        {
            double curSort = 0;
            if (string.IsNullOrEmpty(curSortName) && string.IsNullOrEmpty(curItemName))
            {
                return curSort;
            }
            if (tmpSort == null)
            {
                return curSort;
            }

            double curSortNameScore = 0, curItemNameScore = 0, curPathScore = 0, curSortNameScoreDele = 0;
            string tmpSortName = tmpSort.Name;
            string tmpSortNameDele = tmpSortName.Replace("男士", "").Replace("女士", "").Replace("儿童", "").Replace("情侣", "").Replace("男", "").Replace("女", "").Replace("童", "").TrimEnd('子');
            // When stripping changed nothing, the second comparison would repeat the first, so it
            // is skipped; it is also skipped once a score is already 1.
            bool sameTmpName = tmpSortName == tmpSortNameDele;
            if (!string.IsNullOrEmpty(curItemName))
            {
                curItemNameScore = GetSimilarSoreToDesStr(curItemName, tmpSortName, minLength);
                if (!sameTmpName && curItemNameScore < 1)
                {
                    curSortNameScoreDele = GetSimilarSoreToDesStr(curItemName, tmpSortNameDele, minLength);
                    if (curSortNameScoreDele > curItemNameScore)
                    {
                        curItemNameScore = curSortNameScoreDele;
                    }
                }
            }
            // "其他" and "其它" are removed from the source name before comparing; a name made only of
            // them contributes nothing.
            curSortName = curSortName.Replace("其他", "").Replace("其它", "");
            if (curSortName.Length > 0)
            {
                curSortNameScore = GetSimilarSoreToDesStr(curSortName, tmpSortName, minLength);
                if (!sameTmpName && curSortNameScore < 1)
                {
                    curSortNameScoreDele = GetSimilarSoreToDesStr(curSortName, tmpSortNameDele, minLength);
                    if (curSortNameScoreDele > curSortNameScore)
                    {
                        curSortNameScore = curSortNameScoreDele;
                    }
                }
            }
            if (!string.IsNullOrEmpty(curSortPath))
            {
                curPathScore = GetSimilarSoreToDesStr(curSortPath, tmpSortName, minLength);
                if (!sameTmpName && curPathScore < 1)
                {
                    curSortNameScoreDele = GetSimilarSoreToDesStr(curSortPath, tmpSortNameDele, minLength);
                    if (curSortNameScoreDele > curPathScore)
                    {
                        curPathScore = curSortNameScoreDele;
                    }
                }
            }
            // A full match on the item name alone is discounted by candidate name length: 1
            // character gives 0.7, 2 gives 0.8, longer names 0.9. It therefore stays below a full
            // match on the source name or path.
            if (curSortNameScore < 0.01 && curPathScore < 0.01 && curItemNameScore > 0.99)
            {
                if (tmpSortName.Length <= 1)
                {
                    curItemNameScore = 0.7;
                }
                else if (tmpSortName.Length == 2)
                {
                    curItemNameScore = 0.8;
                }
                else
                {
                    curItemNameScore = 0.9;
                }
            }
            curSort = curItemNameScore;
            if (curSortNameScore > curSort)
            {
                curSort = curSortNameScore;
            }
            if (curPathScore > curSort)
            {
                curSort = curPathScore;
            }
            // Fallback: if the candidate name, stripped or not, ends with any fragment shared by
            // the item name and source name, the score becomes exactly 0.7, the lowest value
            // SearchSortByName keeps.
            if (curSort < 0.7 && tmpSortNameDele.Length > 0 && similarStrDic != null && similarStrDic.Count > 0)
            {
                foreach (KeyValuePair<string, int> d in similarStrDic)
                {
                    if (tmpSortNameDele.EndsWith(d.Key) || tmpSortName.EndsWith(d.Key))
                    {
                        curSort = 0.7;
                        break;
                    }
                }
            }

            return curSort;
        }

        /// <summary>
        /// 从目标类目keys中查询与源类目最优的类目(把类目路径与名称匹配的分数集中在一起)
        /// </summary>
        /// <param name="curSortPath"></param>
        /// <param name="desSortDicToScore"></param>
        /// <returns></returns>
        private Dictionary<Sys_sysSort, double> SearchSortByPath(Dictionary<Sys_sysSort, double> desSortDicToScore, string curSortPath, Dictionary<int, Sys_sysSort> dicSortFirst, int minLength)
        {
            // Without a source path, the input dictionary itself is returned, so every name-scored
            // candidate goes on unchanged.
            if (string.IsNullOrEmpty(curSortPath))
            {
                return desSortDicToScore;
            }

            string tmpPath = null;
            string[] tmpArr = null;

            double maxSimilarScore = 0, tmpScore = 0;

            Dictionary<Sys_sysSort, double> dicExistSort = new Dictionary<Sys_sysSort, double>();
            foreach (KeyValuePair<Sys_sysSort, double> kvp in desSortDicToScore)
            {
                tmpPath = kvp.Key.Path;
                maxSimilarScore = 0;
                // A candidate with no path gets full path similarity 1.
                if (string.IsNullOrEmpty(tmpPath))
                {
                    maxSimilarScore = 1;
                }
                else
                {
                    // The path is split on '>' and '/', and the best similarity of the source path
                    // against any segment is kept.
                    tmpArr = tmpPath.Split(new char[] { '>', '/' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < tmpArr.Length; i++)
                    {
                        tmpScore = GetSimilarSoreToDesStr(curSortPath, tmpArr[i], minLength);
                        if (tmpScore > maxSimilarScore)
                        {
                            maxSimilarScore = tmpScore;
                        }
                    }
                }
                if (dicSortFirst.ContainsKey(kvp.Key.Id))
                {
                    // Preferred candidates get +0.5, which alone meets the 0.5 cut below.
                    maxSimilarScore += 0.5;
                }
                if (maxSimilarScore >= 0.5)
                {
                    // A kept candidate adds a third of its path similarity to its name score, e.g.
                    // 0.8 + 0.6 / 3 = 1.0; candidates below 0.5 are dropped.
                    dicExistSort[kvp.Key] = kvp.Value + maxSimilarScore * 1.0 / 3;
                }
            }

            return dicExistSort;
        }

        /// <summary>
        /// Picks one target category from desSortList for a source described by name, path and item
        /// name, or returns null. Stages run in order: identity filter, name scoring, path scoring,
        /// best score with the book rule, upload-count tie-break, then fragment rank. The identity
        /// filter removes entries from the caller's list.
        /// </summary>
        private Sys_sysSort SearchSort(int curSysId, int curSortId, string curSortName, string curSortPath,
            string curItemName, int otherSysId, bool needAddOrDeduceScore, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            if (dicSortFirst == null)
            {
                dicSortFirst = new Dictionary<int, Sys_sysSort>();
            }
            if (curItemName == null)
            {
                curItemName = string.Empty;
            }
            if (curSortName == null)
            {
                curSortName = string.Empty;
            }

            /*** 过滤类目 ***/
            for (int i = 0; i < desSortList.Count; i++)
            {
                if (!IsIdentityRight(curSortName, curSortPath, curItemName, desSortList[i].Name,
                    desSortList[i].Path))
                {
                    desSortList.Remove(desSortList[i]);
                    i--;
                }
            }

            // Combined source text; its word frequencies drive the last-character adjustment in
            // name scoring and weight the final rank.
            string str = curItemName + curSortName + curSortPath;
            SortConvert sortConvert = GetSortConvert();
            Dictionary<string, int> dicStrFre = sortConvert.ParseWordsInStr(str, 1, 5);

            /* 基于商品名称与类目名称匹配 */
            Dictionary<Sys_sysSort, double> desSortDicToScore = SearchSortByName(curSortPath, curSortName,
                curItemName, desSortList, dicSortFirst, 1, dicStrFre, needAddOrDeduceScore);
            if (desSortDicToScore.Count <= 0)
            {
                return null;
            }

            /* 基于类目path匹配，先匹配最小长度为2的字符串，若匹配不了，则匹配最小长度为1的字符串 */
            Dictionary<Sys_sysSort, double> desSortDicToScore1 = SearchSortByPath(desSortDicToScore, curSortPath, dicSortFirst, 2);
            // Path scoring first uses a minimum fragment length of 2 and retries with 1 only when
            // no candidate survives.
            if (desSortDicToScore1.Count <= 0)
            {
                desSortDicToScore1 = SearchSortByPath(desSortDicToScore, curSortPath, dicSortFirst, 1);
                if (desSortDicToScore1.Count <= 0)
                {
                    return null;
                }
            }
            desSortDicToScore = desSortDicToScore1;

            IList<Sys_sysSort> existSortList = new List<Sys_sysSort>();
            double maxScore = 0;
            // The highest score wins and scores within 0.0001 of it are collected as ties; a
            // candidate rejected by NeedRemoveBecauseIsBook is ignored and does not raise
            // maxScore.
            foreach (KeyValuePair<Sys_sysSort, double> d in desSortDicToScore)
            {
                if (d.Value > maxScore)
                {
                    if (!NeedRemoveBecauseIsBook(d.Key.Name, d.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        maxScore = d.Value;
                        existSortList.Clear();
                        existSortList.Add(d.Key);
                    }
                }
                else if (Math.Abs(maxScore - d.Value) < 0.0001)
                {
                    if (!NeedRemoveBecauseIsBook(d.Key.Name, d.Key.Path, curSortName, curItemName, curSortPath))
                    {
                        maxScore = d.Value;
                        existSortList.Add(d.Key);
                    }
                }
            }
            if (existSortList.Count <= 0)
            {
                return null;
            }
            if (existSortList.Count == 1)
            {
                return existSortList[0];
            }
            // With several tied candidates and a positive source id, unless both systems are 1 or
            // 2, only those with the highest count from GetMaxUploadNumFromUserSortRel are kept;
            // equal counts stay tied.
            if (curSortId > 0 && !((curSysId == 1 && otherSysId == 2)
                || (curSysId == 2 && otherSysId == 1)
                || (curSysId == 1 && otherSysId == 1)
                || (curSysId == 2 && otherSysId == 2)))
            {
                int maxNum = 0, curNum = 0;
                IList<Sys_sysSort> existSortList1 = new List<Sys_sysSort>();
                for (int i = 0; i < existSortList.Count; i++)
                {
                    curNum = _productDataDao.GetMaxUploadNumFromUserSortRel(curSortId, existSortList[i].Id);
                    if (curNum > maxNum)
                    {
                        maxNum = curNum;
                        existSortList1.Clear();
                        existSortList1.Add(existSortList[i]);
                    }
                    else if (curNum == maxNum)
                    {
                        existSortList1.Add(existSortList[i]);
                    }
                }
                existSortList = existSortList1;
            }
            if (existSortList.Count <= 0)
            {
                return null;
            }
            if (existSortList.Count == 1)
            {
                return existSortList[0];
            }

            /* 进一步检查 */
            string[] computedSimilarStrRet = null;
            // Final rank: for each candidate, the fragments shared by the source text and the
            // candidate's Name + Path are summed as length times weight. oneWordRank starts at 1
            // for each candidate and takes the frequency of every fragment found in dicStrFre.
            // Example: a 2-character fragment with frequency 3 adds 6.
            int rank = 0;
            int curRank = 0;
            int oneWordRank = 0;
            GST gst = new GST();
            IList<Sys_sysSort> resultSort = new List<Sys_sysSort>();
            for (int i = 0; i < existSortList.Count; i++)
            {
                gst.CalSimilarity(str, existSortList[i].Name + existSortList[i].Path, false, 1, out computedSimilarStrRet);
                if (computedSimilarStrRet == null || computedSimilarStrRet.Length <= 0)
                {
                    continue;
                }
                curRank = 0;
                oneWordRank = 1;
                for (int j = 0; j < computedSimilarStrRet.Length; j++)
                {
                    if (!string.IsNullOrEmpty(computedSimilarStrRet[j]))
                    {
                        if (dicStrFre.ContainsKey(computedSimilarStrRet[j]))
                        {
                            oneWordRank = dicStrFre[computedSimilarStrRet[j]];
                        }
                        if (oneWordRank <= 0)
                        {
                            oneWordRank = 1;
                        }
                        curRank += computedSimilarStrRet[j].Length * oneWordRank;
                    }
                }
                // A strictly higher rank replaces the list and an equal rank appends, so among
                // equal ranks the earliest candidate is returned.
                if (curRank > rank)
                {
                    rank = curRank;
                    resultSort.Clear();
                    resultSort.Add(existSortList[i]);
                }
                else if (curRank == rank)
                {
                    resultSort.Add(existSortList[i]);
                }
            }
            // Only when no candidate produced fragments does the first score-tied candidate win.
            if (resultSort.Count <= 0)
            {
                return existSortList[0];
            }
            return resultSort[0];
        }

        /// <summary>
        /// 判断身份类目是否匹配
        /// 情侣身份的商品只能放到情侣身份类目下
        /// </summary>
        /// <param name="curSortName"></param>
        /// <param name="curSortPath"></param>
        /// <param name="curItemName"></param>
        /// <param name="desSortName"></param>
        /// <param name="desSortPath"></param>
        /// <returns></returns>
        private bool IsIdentityRight(string curSortName, string curSortPath, string curItemName, string desSortName,
            string desSortPath)
        {
            // Each string is reduced to one identity tag, or empty, by GetIdentityInfo.
            string curSortNameIdentity = GetIdentityInfo(curSortName);
            string curSortPathIdentity = GetIdentityInfo(curSortPath);
            string curItemNameIdentity = GetIdentityInfo(curItemName);
            string desSortNameIdentity = GetIdentityInfo(desSortName);
            string desSortPathIdentity = GetIdentityInfo(desSortPath);

            string curIdentity = string.Empty;
            string desIdentity = string.Empty;
            // curSortPathIdentity的优先级最高，其次curSortNameIdentity，然后curItemNameIdentity
            if (!string.IsNullOrEmpty(curSortPathIdentity))
            {
                curIdentity = curSortPathIdentity;
            }
            else if (!string.IsNullOrEmpty(curSortNameIdentity))
            {
                curIdentity = curSortNameIdentity;
            }
            else if (!string.IsNullOrEmpty(curItemNameIdentity))
            {
                curIdentity = curItemNameIdentity;
            }
            // desSortPathIdentity的优先级最高，其次desSortNameIdentity
            if (!string.IsNullOrEmpty(desSortPathIdentity))
            {
                desIdentity = desSortPathIdentity;
            }
            else if (!string.IsNullOrEmpty(desSortNameIdentity))
            {
                desIdentity = desSortNameIdentity;
            }

            // Passes when either side has no tag or both tags are equal. Example: source path tag
            // "女" against target path tag "男" fails, while a source with no tag passes any target.
            if (string.IsNullOrEmpty(curIdentity) || string.IsNullOrEmpty(desIdentity) || curIdentity == desIdentity)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取身份信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetIdentityInfo(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // The checks run in this order and the first hit wins, so "男童" gives "童" and a string
            // holding both "男" and "女" gives "女"; "情侣" is returned only when none of "童", "女", "男"
            // or "孕妇" occurs.
            if (str.IndexOf("童") >= 0)
            {
                return "童";
            }
            if (str.IndexOf("女") >= 0)
            {
                return "女";
            }
            if (str.IndexOf("男") >= 0)
            {
                return "男";
            }
            if (str.IndexOf("孕妇") >= 0)
            {
                return "孕妇";
            }
            if (str.IndexOf("情侣") >= 0)
            {
                return "情侣";
            }
            return string.Empty;
        }

        /// <summary>
        /// 判断预设的类目与现有类目之间是否匹配
        /// </summary>
        /// <returns></returns>
        private Sys_sysSort SearchSort(Sys_sysSort curSort, string curItemName, int otherSysId, IList<Sys_sysSort> desSortList, Dictionary<int, Sys_sysSort> dicSortFirst)
        {
            // 以商品名称为主要匹配依据，并且不同类目间智能增减分
            if (curSort == null || desSortList == null || desSortList.Count <= 0)
            {
                // A null source or an empty candidate list means there is nothing to match.
                return null;
            }

            // Score adjustments are off only when the source system and the target system are both
            // 1 or 2; every other pair turns them on.
            bool needAddOrDeduceScore = false;
            if (!(curSort.Sysid == 1 || curSort.Sysid == 2) || (otherSysId != 1 && otherSysId != 2))
            {
                needAddOrDeduceScore = true;
            }
            string curSortName = curSort.Name;
            string curSortPath = curSort.Path;
            return SearchSort(curSort.Sysid, curSort.Id, curSortName, curSortPath, curItemName, otherSysId, needAddOrDeduceScore, desSortList, dicSortFirst);
        }

        /// <summary>
        /// 需要去掉电子书配置类目
        /// </summary>
        /// <param name="desSortName"></param>
        /// <param name="desSortPath"></param>
        /// <param name="curSortName"></param>
        /// <param name="curItemName"></param>
        /// <param name="curSortPath"></param>
        /// <returns></returns>
        private bool NeedRemoveBecauseIsBook(string desSortName, string desSortPath, string curSortName, string curItemName,
             string curSortPath)
        {
            // Applies only when the candidate name or path contains "书". Such a candidate is
            // rejected unless the source name, item name or source path also contains "书"; an
            // empty source path counts as not containing it.
            if ((!string.IsNullOrEmpty(desSortName) && desSortName.IndexOf("书") >= 0) || (!string.IsNullOrEmpty(desSortPath) && desSortPath.IndexOf("书") >= 0))
            {
                if (!string.IsNullOrEmpty(curSortName) && curSortName.IndexOf("书") >= 0)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(curItemName) && curItemName.IndexOf("书") >= 0)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(curSortPath))
                {
                    return true;
                }
                if (curSortPath.IndexOf("书") >= 0)
                {
                    return false;
                }
                return true;
            }

            return false;
        }
    }
}
