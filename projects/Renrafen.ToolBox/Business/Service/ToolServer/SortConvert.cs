/*
 * Maps a category from one platform to matching categories of another platform, which is
 * identified by an integer system id. ConvertSortToOtherSysBySortName first walks the source path
 * through the target's parent categories. If a matching parent has children whose trimmed names
 * overlap the source category name, it returns those children. Otherwise it merges, by Id, the
 * categories found by word matching on the category name, on the item name and on words produced
 * by GST. The full and parent category lists for each system id come from IProductDataDao in one
 * call and are cached in dictionaries for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using jalrero.Common.Extension;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    class SortConvert
    {
        /// <summary>
        /// 数据操作相关
        /// </summary>
        private IProductDataDao _productDataDao = null;

        /// <summary>
        /// 系统分类总缓存
        /// </summary>
        private Dictionary<int, Dictionary<string, IList<Sys_sysSort>>> _sysSortCache = null;

        /// <summary>
        /// 系统分类列表缓存
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _sysSortListCache = null;

        /// <summary>
        /// 父分类缓存
        /// </summary>
        private Dictionary<int, IList<Sys_sysSort>> _parentSysSortListCache = null;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="productDataDao"></param>
        public SortConvert(IProductDataDao productDataDao)
        {
            _productDataDao = productDataDao;

            // All three caches start empty and are filled lazily per system id. Nothing in this
            // class removes entries, so data loaded once stays for the life of the instance.
            _sysSortCache = new Dictionary<int, Dictionary<string, IList<Sys_sysSort>>>();
            _sysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
            _parentSysSortListCache = new Dictionary<int, IList<Sys_sysSort>>();
        }

        /// <summary>
        /// 缓存获取父分类列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetParentSysSortListBySysId(int sysId)
        {
            // The parent list and the full list are always stored together, so a hit here means
            // the full list is cached as well.
            if (_parentSysSortListCache.ContainsKey(sysId))
            {
                return _parentSysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSysSortList = null;
                // One DAO call yields both the full list (the return value) and the parent list
                // (the out parameter). Both caches are filled from it, so GetSysSortListBySysId
                // does not query again for this sysId.
                IList<Sys_sysSort> sysSortList = _productDataDao.GetSysSortListBySysId(sysId, out parentSysSortList);

                // Null results become empty lists, so a system with no categories is still cached
                // and callers can read Count without a null check.
                if (sysSortList == null)
                {
                    sysSortList = new List<Sys_sysSort>();
                }

                if (parentSysSortList == null)
                {
                    parentSysSortList = new List<Sys_sysSort>();
                }

                _sysSortListCache[sysId] = sysSortList;
                _parentSysSortListCache[sysId] = parentSysSortList;

                return parentSysSortList;
            }
        }

        /// <summary>
        /// 缓存获取父分类下的子分类
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListBySysId(int sysId)
        {
            // Mirror of GetParentSysSortListBySysId that returns the full list instead. Whichever
            // of the two runs first for a sysId fills both caches.
            if (_sysSortListCache.ContainsKey(sysId))
            {
                return _sysSortListCache[sysId];
            }
            else
            {
                IList<Sys_sysSort> parentSysSortList = null;
                IList<Sys_sysSort> sysSortList = _productDataDao.GetSysSortListBySysId(sysId, out parentSysSortList);

                if (sysSortList == null)
                {
                    sysSortList = new List<Sys_sysSort>();
                }

                if (parentSysSortList == null)
                {
                    parentSysSortList = new List<Sys_sysSort>();
                }

                _sysSortListCache[sysId] = sysSortList;
                _parentSysSortListCache[sysId] = parentSysSortList;

                return sysSortList;
            }
        }

        /// <summary>
        /// 判断是否是无效字符串（如纯数字，唯品会报名专供啥的）
        /// 123444
        /// 自用闲置转让
        /// 唯品会
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsInvalid(string str)
        {
            // Null or empty counts as valid, so empty names and paths never block a match in
            // GetParentSysSort.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            // Only ASCII digits match, and the whole string must be digits: "123444" is invalid,
            // while "A123" is not. The regex is built on every call.
            string pattern = "^[0-9]+$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);

            bool isValid = regex.IsMatch(str);

            if (isValid)
            {
                return true;
            }

            // These are substring checks, so any text containing either listed phrase is invalid,
            // even when other words surround it.
            if (str.IndexOf("自用闲置转让") >= 0 || str.IndexOf("唯品会") >= 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 预处理分类操作
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Sys_sysSort>> GetSysSortCacheBySysId(int sysId)
        {
            // Builds, per system id, an index from each name token to the categories whose names
            // contain that token.
            if (_sysSortCache.ContainsKey(sysId))
            {
                return _sysSortCache[sysId];
            }
            else
            {
                Dictionary<string, IList<Sys_sysSort>> curCache = new Dictionary<string, IList<Sys_sysSort>>();

                // The empty index is stored before it is filled, so a later cache hit returns this
                // same dictionary object.
                _sysSortCache[sysId] = curCache;

                IList<Sys_sysSort> sortSysSortList = this.GetSysSortListBySysId(sysId);
                string sortName = string.Empty;
                // Names are split on '>', '/' and '\\', with empty pieces dropped. For example,
                // "A>B/C" yields tokens A, B and C, and each token maps to that category.
                char[] seperator = new char[] { '>', '/', '\\' };
                for (int i = 0; i < sortSysSortList.Count; i++)
                {
                    sortName = sortSysSortList[i].Name;

                    string[] sortSplits = sortName.Split(seperator, StringSplitOptions.RemoveEmptyEntries);

                    // A name made only of separators splits into an empty array and is skipped.
                    if (sortSplits == null || sortSplits.Length <= 0)
                    {
                        continue;
                    }

                    foreach (string split in sortSplits)
                    {
                        // Tokens rejected by IsInvalid, such as pure digit runs, are not indexed.
                        if (this.IsInvalid(split))
                        {
                            continue;
                        }

                        IList<Sys_sysSort> oneSortList = null;

                        if (curCache.ContainsKey(split))
                        {
                            oneSortList = curCache[split];
                        }
                        else
                        {
                            oneSortList = new List<Sys_sysSort>();
                            curCache[split] = oneSortList;
                        }

                        // A category whose name repeats a token is added to that token's list once
                        // per occurrence.
                        oneSortList.Add(sortSysSortList[i]);
                    }

                }

                return curCache;
            }
        }
        /// <summary>
        /// 分类转换
        /// </summary>
        /// <param name="curSortName"></param>
        /// <param name="curSortPath"></param>
        /// <param name="curItemName"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath,
            string curItemName, int otherSysId)
        {

            ///可直接返回的优先级
            ///老路径对应的新路径的子分类下的名称就认为是同一个，返回当前分类
            ///1通过分类名称同名例如 连衣裙，男毛衣
            ///2通过宝贝名称中词汇的直接匹配然后判断分类中是否存在对应的词语

            char[] seperator = new char[] { '>' };
            // Stage one splits the source path on '>' with empty parts dropped, so both "A>B" and
            // "A>>B" give [A, B]. GetParentSysSort then maps these parts to the deepest matching
            // target parent.
            Sys_sysSort parentSysSort = null;
            if (!string.IsNullOrEmpty(curSortPath))
            {
                string[] splits = curSortPath.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                parentSysSort = GetParentSysSort(splits, otherSysId);
            }

            if (parentSysSort != null)
            {
                IList<Sys_sysSort> childSortList = GetChildSortList(parentSysSort, otherSysId);
                // The children are compared against curSortName. The list is returned only if at
                // least one child matches; otherwise the method falls through to word matching.
                if (childSortList.Count > 0)
                {
                    IList<Sys_sysSort> rList = new List<Sys_sysSort>();
                    string cName = string.Empty;
                    for (int i = 0; i < childSortList.Count; i++)
                    {
                        // Removes the listed words anywhere in the name, then every trailing 子.
                        // Longer words go before their single-character parts, so removing 男 first
                        // would not leave a stray 士 behind. Example: child "女士毛衣" becomes "毛衣",
                        // which curSortName "男毛衣" contains, so that child is kept.
                        cName = childSortList[i].Name.Replace("男士", "").Replace("女士", "").Replace("儿童", "").Replace("情侣", "").Replace("男", "").Replace("女", "").Replace("童", "").TrimEnd(new char[] { '子' });
                        // The first test ignores case but the reverse test does not. A child whose
                        // name is left empty after stripping is not matched.
                        if (!string.IsNullOrEmpty(cName) && (cName.IndexOf(curSortName, StringComparison.OrdinalIgnoreCase) >= 0 || curSortName.IndexOf(cName) >= 0))
                        {
                            rList.Add(childSortList[i]);
                        }
                    }

                    if (rList.Count > 0)
                    {
                        return rList;
                    }
                }
            }

            // Stage two collects candidates from three sources. Each source defaults to an empty
            // list, so the merge below needs no null checks.
            IList<Sys_sysSort> nameList = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curSortName))
            {
                // The category name is parsed like an item name: its words of 2 to 4 characters
                // are matched against target category names.
                nameList = GetSysSortByItemName(otherSysId, curSortName);
            }

            IList<Sys_sysSort> itemList = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curItemName))
            {
                itemList = GetSysSortByItemName(otherSysId, curItemName);
            }

            IList<Sys_sysSort> wordList = new List<Sys_sysSort>();
            if (!string.IsNullOrEmpty(curSortName) && !string.IsNullOrEmpty(curItemName))
            {
                GST gst = new GST();
                string[] analyzeWords = null;
                // The words GST.CalSimilarity writes to analyzeWords become keys of a word set.
                // Empty words are skipped and duplicates collapse.
                gst.CalSimilarity(curSortName, curItemName, false, 1, out analyzeWords);
                if (analyzeWords != null && analyzeWords.Length > 0)
                {
                    var dic = new Dictionary<string, int>();
                    for (int i = 0; i < analyzeWords.Length; i++)
                    {
                        if (analyzeWords[i].Length <= 0)
                        {
                            continue;
                        }
                        dic[analyzeWords[i]] = 1;
                    }

                    if (dic.Count > 0)
                    {
                        // Unlike the other two sources, these words may be one character long
                        // (range 1 to 4).
                        wordList = GetSysSortListByWords(otherSysId, dic, 1, 4);
                    }
                }

            }

            // Results are merged by Id, and an Id already taken from an earlier source is not
            // replaced. Name matches therefore come first, then item-name matches, then GST word
            // matches.
            Dictionary<int, Sys_sysSort> rDic = new Dictionary<int, Sys_sysSort>();
            for (int i = 0; i < nameList.Count; i++)
            {
                rDic[nameList[i].Id] = nameList[i];
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                if (!rDic.ContainsKey(itemList[i].Id))
                {
                    rDic[itemList[i].Id] = itemList[i];
                }
            }

            for (int i = 0; i < wordList.Count; i++)
            {
                if (!rDic.ContainsKey(wordList[i].Id))
                {
                    rDic[wordList[i].Id] = wordList[i];
                }
            }

            // If every source is empty, the result is an empty list, never null.
            IList<Sys_sysSort> resultList = new List<Sys_sysSort>();
            foreach (var kv in rDic)
            {
                resultList.Add(kv.Value);
            }
            return resultList;
        }

        /// <summary>
        /// 获取子分类
        /// </summary>
        /// <param name="parentSort"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetChildSortList(Sys_sysSort parentSort, int sysId)
        {
            // The child lookup path is the parent's Path plus ">>" plus its Name, or just the Name
            // when Path is empty. Example: Path "服装" with Name "女装" gives "服装>>女装".
            string path = parentSort.Path;
            if (!string.IsNullOrEmpty(path))
            {
                path = path + ">>" + parentSort.Name;
            }
            else
            {
                path = parentSort.Name;
            }

            IList<Sys_sysSort> childList = _productDataDao.GetChildSysSortListByParentPath(sysId, path);

            IList<Sys_sysSort> parentList = GetParentSysSortListBySysId(sysId);

            Dictionary<int, string> parentDic = new Dictionary<int, string>();
            for (int i = 0; i < parentList.Count; i++)
            {
                parentDic[parentList[i].Id] = parentList[i].Name;
            }

            // Children that also appear in the parent list are removed from the list the DAO
            // returned. The i-- keeps the index on the element that shifted into the removed slot.
            for (int i = 0; i < childList.Count; i++)
            {
                if (parentDic.ContainsKey(childList[i].Id))
                {
                    childList.RemoveAt(i);
                    i--;
                }
            }

            return childList;
        }
        /// <summary>
        /// 通过当前父分类获取下面的子分类
        /// </summary>
        /// <param name="paretSortList"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortByParentId(IList<Sys_sysSort> paretSortList, int parentId)
        {
            // Linear filter by Parentid. GetParentSysSort passes the parent list, so only children
            // that are themselves parent categories are found.
            IList<Sys_sysSort> rList = new List<Sys_sysSort>();
            for (int i = 0; i < paretSortList.Count; i++)
            {
                if (paretSortList[i].Parentid == parentId)
                {
                    rList.Add(paretSortList[i]);
                }
            }

            return rList;
        }

        /// <summary>
        /// 转换某个平台的分类到另一个平台分类名称和路径的关系：遍历名称转换
        /// </summary>
        /// <param name="sortPaths"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private Sys_sysSort GetParentSysSort(string[] sortPaths, int sysId)
        {
            // Walks the path segments left to right, descending one level each time a segment
            // matches. It returns the deepest category reached, or null if no segment matched.
            Sys_sysSort parentSort = null;

            if (sortPaths == null || sortPaths.Length <= 0)
            {
                return parentSort;
            }

            // These are fallback separators: a category named "A/B" or "A(B)" can match a segment
            // equal to A or to B.
            char[] seperator = new char[] { '/', '\\', '(', ')' };
            IList<Sys_sysSort> parentSortList = GetParentSysSortListBySysId(sysId);

            string curPath = string.Empty;
            for (int i = 0; i < sortPaths.Length; i++)
            {
                curPath = sortPaths[i];
                // Once a parent is found, later segments are searched only among its children in
                // the parent list.
                if (parentSort != null)
                {
                    IList<Sys_sysSort> subList = GetSysSortByParentId(parentSortList, parentSort.Id);
                    // A parent with no children in the parent list ends the walk early and is
                    // returned.
                    if (subList == null || subList.Count <= 0)
                    {
                        return parentSort;
                    }

                    for (int j = 0; j < subList.Count; j++)
                    {
                        bool isBreak = false;

                        // Exact name match comes first. A match whose name or path IsInvalid is
                        // skipped and the search goes on.
                        if (subList[j].Name == curPath)
                        {
                            if (IsInvalid(subList[j].Name) || IsInvalid(subList[j].Path))
                            {
                                continue;
                            }

                            parentSort = subList[j];

                            isBreak = true;
                            break;
                        }

                        if (isBreak)
                        {
                            break;
                        }
                    }

                    if (parentSort == null)
                    {
                        for (int j = 0; j < subList.Count; j++)
                        {
                            string[] arrSubNames = subList[j].Name.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                            bool isBreak = false;
                            for (int k = 0; k < arrSubNames.Length; k++)
                            {
                                if (arrSubNames[k] == curPath)
                                {
                                    if (IsInvalid(arrSubNames[k]) || IsInvalid(subList[j].Path))
                                    {
                                        continue;
                                    }

                                    parentSort = subList[j];
                                    isBreak = true;
                                    break;
                                }
                            }

                            if (isBreak)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With no match yet, the segment is searched across the whole parent list, so
                    // unmatched leading segments are passed over. Example: path [X, 女装] with no
                    // category named X still finds 女装 on the second segment.
                    for (int j = 0; j < parentSortList.Count; j++)
                    {
                        if (parentSortList[j].Name == curPath)
                        {
                            if (IsInvalid(curPath) || IsInvalid(parentSortList[j].Path))
                            {
                                continue;
                            }

                            parentSort = parentSortList[j];
                            break;
                        }
                    }

                    if (parentSort == null)
                    {
                        // As a fallback, the segment is compared with each piece of a category
                        // name split on the separators above.
                        for (int j = 0; j < parentSortList.Count; j++)
                        {
                            string[] arrParentNames = parentSortList[j].Name.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                            bool isBreak = false;
                            for (int k = 0; k < arrParentNames.Length; k++)
                            {
                                if (arrParentNames[k] == curPath)
                                {
                                    if (IsInvalid(arrParentNames[k]) || IsInvalid(parentSortList[j].Path))
                                    {
                                        continue;
                                    }

                                    parentSort = parentSortList[j];
                                    isBreak = true;
                                    break;
                                }
                            }

                            if (isBreak)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return parentSort;
        }

        /// <summary>
        /// 词性分析
        /// 按空格拆分的词语和名称中的中文连续子串，长度在minNum到maxNum之间的作为关键词
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="minNum"></param>
        /// <param name="maxNum"></param>
        /// <returns></returns>
        public Dictionary<string, int> ParseWordsInStr(string itemName, int minNum, int maxNum)
        {
            // Returns a map from word to weight. Names over 100 characters give an empty result,
            // which also bounds the recursion depth and the quadratic substring work below.
            Dictionary<string, int> dicWord = new Dictionary<string, int>();

            if (string.IsNullOrEmpty(itemName) || itemName.Length > 100)
            {
                return dicWord;
            }

            string[] arr = itemName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Space-separated tokens are used only when there are at least two. Each token of
            // allowed length gets weight 3, overwriting any earlier weight for that token.
            if (arr != null && arr.Length > 1)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    if (this.IsInvalid(arr[i]))
                    {
                        continue;
                    }
                    dic[arr[i]] = arr[i];

                    if (arr[i].Length >= minNum && arr[i].Length <= maxNum)
                    {
                        dicWord[arr[i]] = 3;
                    }
                }
            }

            // Every substring of the Chinese-only text within the length range is then counted on
            // top. Example with range 2 to 4 on "连衣裙 女": 连衣裙 gets 3 from the tokens. The text
            // "连衣裙女" then adds 连衣, 连衣裙, 连衣裙女, 衣裙, 衣裙女 and 裙女, so 连衣裙 ends at 4 and the others at
            // 1.
            itemName = GetChineseStr(itemName);

            this.ParseWordsInStr(itemName, dicWord, minNum, maxNum);

            return dicWord;
        }

        /// <summary>
        /// 解析单词
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="dicWord"></param>
        /// <param name="minNum"></param>
        /// <param name="maxNum"></param>
        private void ParseWordsInStr(string itemName, Dictionary<string, int> dicWord, int minNum, int maxNum)
        {
            if (string.IsNullOrEmpty(itemName) || dicWord == null)
            {
                return;
            }

            string word = string.Empty;
            int wordLength = 0;
            // Counts every prefix of itemName whose length is in range, then recurses on the
            // string without its first character. Each substring of allowed length is thus counted
            // once per occurrence. Example with range 2 to 3 on "abab": ab 2, aba 1, ba 1, bab 1.
            for (int i = 1; i <= itemName.Length; i++)
            {
                word = itemName.Substring(0, i);
                wordLength = word.Length;
                if (wordLength < minNum || wordLength > maxNum)
                {
                    continue;
                }

                int num = 1;
                if (dicWord.ContainsKey(word))
                {
                    num = dicWord[word];
                    num++;
                }

                dicWord[word] = num;
            }

            // Recursion depth equals the string length; a single remaining character ends it.
            if (itemName.Length > 1)
            {
                string nextWords = itemName.Substring(1);

                this.ParseWordsInStr(nextWords, dicWord, minNum, maxNum);
            }
        }
        /// <summary>
        /// 获取宝贝名称里面的中文字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // Keeps only runs of characters in U+4E00 to U+9FA5 and joins them with nothing
            // between. Words once separated by spaces or digits become adjacent: "A款 连衣裙" gives
            // "款连衣裙", so substrings such as "款连" then span the original gap.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[\u4E00-\u9FA5]+");

            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(str, 0);
            if (matches.Count <= 0)
            {
                return string.Empty;
            }

            string retstr = string.Empty;

            for (int i = 0; i < matches.Count; i++)
            {
                retstr = retstr + matches[i].Value;
            }

            return retstr;
        }

        /// <summary>
        /// 解析名称中的分类单词来寻找目的平台的分类
        /// </summary>
        /// <param name="otherSysId"></param>
        /// <param name="curItemName"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortByItemName(int otherSysId, string curItemName)
        {
            // Both parsing and matching use words of 2 to 4 characters.
            Dictionary<string, int> dicWords = ParseWordsInStr(curItemName, 2, 4);

            return GetSysSortListByWords(otherSysId, dicWords, 2, 4);
        }

        /// <summary>
        /// 根据长度为 minLength到maxLength之间的词来寻找目的平台的分类
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="dicWord"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListByWords(int sysId, Dictionary<string, int> dicWord, int minLength, int maxLength)
        {

            if (dicWord == null || dicWord.Count <= 0)
            {
                return new List<Sys_sysSort>();
            }

            // Reads the cached full list. When that list is empty, the cached list itself is
            // returned.
            IList<Sys_sysSort> allList = this.GetSysSortListBySysId(sysId);
            if (allList.Count <= 0)
            {
                return allList;
            }

            int wordLength = 0;
            string word = string.Empty;
            IList<Sys_sysSort> tmpList = new List<Sys_sysSort>();
            var dic = new Dictionary<int, Sys_sysSort>();
            // Words outside the length range are skipped. Every category matching any remaining
            // word is collected once by Id, whatever the word's weight.
            foreach (var kv in dicWord)
            {
                word = kv.Key;
                wordLength = word.Length;
                if (wordLength < minLength || wordLength > maxLength)
                {
                    continue;
                }

                tmpList = GetSysSortListByWord(allList, word);
                if (tmpList.Count <= 0)
                {
                    continue;
                }

                for (int j = 0; j < tmpList.Count; j++)
                {
                    dic[tmpList[j].Id] = tmpList[j];
                }
            }

            var rList = new List<Sys_sysSort>();
            foreach (var kv in dic)
            {
                rList.Add(kv.Value);
            }

            return rList;
        }

        /// <summary>
        /// 根据一个词语查询对应的分类
        /// </summary>
        /// <param name="sortList"></param>
        /// <param name="word"></param>
        /// <returns></returns>
        private IList<Sys_sysSort> GetSysSortListByWord(IList<Sys_sysSort> sortList, string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return new List<Sys_sysSort>();
            }

            // Each name is split into segments on '>', '/' and '\\'. A category matches when a
            // segment equals the word, contains it or is contained in it, ignoring case. Example:
            // word "毛衣" matches name "女装>毛衣", and word "羊毛衣服" also matches through the segment
            // "毛衣".
            char[] arrSeperator = new char[] { '>', '/', '\\' };

            // Keyed by the category object, so a category appears once in the result however many
            // of its segments match.
            var dic = new Dictionary<Sys_sysSort, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                string[] splits = sortList[i].Name.Split(arrSeperator, StringSplitOptions.RemoveEmptyEntries);

                for (int j = 0; j < splits.Length; j++)
                {
                    if (splits[j] == word || splits[j].IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0 || word.IndexOf(splits[j], StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        int num = 1;
                        if (dic.ContainsKey(sortList[i]))
                        {
                            num = dic[sortList[i]];
                            num++;
                        }

                        dic[sortList[i]] = num;
                    }
                }
            }

            IList<Sys_sysSort> rList = new List<Sys_sysSort>();
            foreach (var kv in dic)
            {
                rList.Add(kv.Key);
            }

            return rList;
        }
    }
}
