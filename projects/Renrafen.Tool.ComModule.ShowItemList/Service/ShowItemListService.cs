/*
 * Serves a product-list screen: it reads item lists through the DAO, builds a SQL filter from a
 * ProductListQuery, and runs batch edits on items. The batch edits shuffle an item's picture
 * order, rewrite item names from their spec and property terms, and strip tags from descriptions.
 * It also works out which required properties an item lacks and builds transfer-record rows for
 * the transfer-in view. Nearly all database work goes through the one DAO given to the
 * constructor. The description service is created lazily on first use. The two description and
 * picture batches run their real work through ExcuteUseProgessBar, which calls a private worker
 * with the item-id list as its first argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Export;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    /// <summary>
    /// 显示商品列表服务类
    /// </summary>
    public class ShowItemListService : CommonBaseService, IService.IShowItemListService
    {
        #region 全局变量

        /// <summary>
        /// Set once in the constructor and used by most public methods; the string helpers and the
        /// view-entity builder do not touch it.
        /// </summary>
        private IDao.IShowItemListDao _showItemListDao = null;

        /// <summary>
        /// Backing cache for the DescService property; it stays null until the property is first
        /// read or explicitly assigned.
        /// </summary>
        private Renrafen.Tool.ComModule.Item.IService.IDescService _descService = null;

        #endregion

        #region 构造方法

        /// <summary>
        /// The same DAO instance is kept in the field and passed to the base class's RegisterDao,
        /// so both this class and the base work with one object.
        /// </summary>
        public ShowItemListService(IDao.IShowItemListDao ShowItemListDao)
        {
            _showItemListDao = ShowItemListDao;
            RegisterDao(_showItemListDao);
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 显示商品列表
        /// </summary>
        /// <param name="spTask"></param>
        /// <param name="serarchName"></param>
        /// <returns></returns>
        public IList<ShowItemListViewEntity> GetShowItemList(Sp_task spTask, string serarchName)
        {
            IList<ShowItemListViewEntity> retList = null;
            try
            {
                retList = _showItemListDao.GetShowItemListItemViewEntityList(spTask, serarchName);
            }
            catch (Exception ex)
            {
                // Any DAO failure is logged and turned into null. A caller therefore sees null for
                // an error and a list (possibly empty) otherwise.
                Log.WriteLog(ex);
                return null;
            }
            return retList;
        }

        /// <summary>
        /// 显示商品列表
        /// </summary>
        /// <param name="itemIds">itemId列表</param>
        /// <param name="spTask">spTask</param>
        /// <returns></returns>
        public IList<ShowItemListViewEntity> GetShowItemListByIds(IList<int> itemIds, Sp_task spTask)
        {
            IList<ShowItemListViewEntity> retList = null;
            try
            {
                retList = _showItemListDao.GetShowItemListItemViewEntityList(itemIds, spTask);
            }
            catch (Exception ex)
            {
                // Same error contract as the search overload: a logged exception yields null, not
                // an empty list.
                Log.WriteLog(ex);
                return null;
            }
            return retList;
        }

        /// <summary>
        /// 根据检查通过状态失败情况查找商品列表
        /// </summary>
        /// <param name="integrity">网上商城检查通过结果，0 为通过 1为失败</param>
        /// <returns></returns>
        public IList<ShowItemListViewEntity> GetShowItemList(Sp_task spTask, string serarchName, int integrity)
        {
            IList<ShowItemListViewEntity> retList = null;
            try
            {
                retList = _showItemListDao.GetShowItemListItemViewEntityList(spTask, serarchName, integrity);
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as null, as in the other list readers.
                Log.WriteLog(ex);
                return null;
            }
            return retList;
        }

        /// <summary>
        /// 删除商品，
        /// </summary>
        /// <param name="itemIdList">商品编号列表</param>
        public void OnDeleteItem(IList<int> itemIdList)
        {
            // There is no try/catch here, so unlike the list readers a DAO exception reaches the
            // caller.
            _showItemListDao.OnDeleteItem(itemIdList);
        }
        /// <summary>
        /// 图片随机排序
        /// </summary>
        /// <param name="itemIdList">商品IDList</param>
        public bool AutoOrderPic(List<int> itemIdList)
        {
            // Returns false only for null or empty input; otherwise it returns true even when no
            // item had enough pictures to reorder.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return false;
            }
            List<int> orderList = null;
            Sp_pictures spPic=null;
            IList<Sp_pictures> picList;
            int count;
            Random rd;
            int orderNum;
            int newPicindex;
            Sp_item spItem;
            long maxPicSize;
            bool resultBool;

            foreach (int itemId in itemIdList)
            {
                picList = _showItemListDao.GetItemPictures(itemId);
                // Items with zero or one picture are skipped because a shuffle could not change
                // anything.
                if (picList == null || picList.Count <= 1)
                {
                    continue;
                }
                orderList = new List<int>();
                count = picList.Count;
                // Builds a random permutation of 0..Count-1 by rejection sampling: draws that hit
                // an index already taken are discarded, and the loop ends once Count distinct
                // indexes are collected. For 3 pictures it might produce [2,0,1].
                while (count > 0)
                {
                    // A fresh Random is seeded from a new Guid's hash on every draw, so the draws
                    // are not tied to the clock-based default seed of Randoms created close
                    // together.
                    rd = new Random(System.Guid.NewGuid().GetHashCode());
                    orderNum = rd.Next(0, picList.Count);
       
                    if (!orderList.Contains(orderNum))
                    {
                        orderList.Add(orderNum);
                        count--;
                    }
                }
                // Picture i gets orderList[i] as its new Picindex and is saved immediately. With
                // [2,0,1], picture 0 gets index 2, picture 1 gets 0, and picture 2 gets 1.
                for (int i = 0; i < picList.Count; i++)
                {
                    newPicindex = orderList[i];
                    spPic = picList[i];
                    spPic.Picindex = newPicindex;
                    _showItemListDao.UpdateSpPicture(spPic);
                    // Exactly one picture per item lands on index 0, and that picture becomes the
                    // item's main photo. In the example above it is picture 1.
                    if (newPicindex == 0)
                    {
                        spItem = _showItemListDao.GetItem(itemId);
                        // Default size limit passed to ChangeImage. Items with Sysid 1 or 2 get
                        // their own limits, and any other Sysid keeps this value.
                        maxPicSize = 2097152;
                        if (spItem != null)
                        {
                            switch (spItem.Sysid)
                            {
                                case 1:
                                    maxPicSize = 524288;
                                    break;
                                case 2:
                                    maxPicSize = 1782579;
                                    break;
                            }
                            // Compression runs only when the file exists under the application
                            // directory and overwrites it in place. Any exception from ChangeImage
                            // is swallowed.
                            if (File.Exists(AppConfig.CurrentDomainDirectory + spPic.Localpath))
                            {
                                try
                                {
                                    resultBool = Commom.ImageCompress.ChangeImage(
                            AppConfig.CurrentDomainDirectory + spPic.Localpath, maxPicSize,
                            AppConfig.CurrentDomainDirectory + spPic.Localpath);
                                }
                                catch (Exception)
                                { }
                            }
                            // The photo path and modify date are written whether or not
                            // compression ran or succeeded, and also when the local file is
                            // missing.
                            spItem.Photo = spPic.Localpath;
                            spItem.Modifydate = DateTime.Now;
                            _showItemListDao.UpdateSpItem(spItem);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 批量优化商品名称
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public string OptimizationName(List<int> itemIdList)
        {
            // Reports problems as message strings and success as string.Empty, so callers must
            // test for an empty result rather than catch exceptions.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return "itemIdList为空！";
            }
            IList<Sp_item> spsourceitemlist = null;
            Dictionary<int, Sp_item> dicItemIdAndSpItem = new Dictionary<int, Sp_item>();
            IList<Sp_sysSort> spsourcesyssortitem = null;
            Dictionary<int, Sp_sysSort> dicItemIdAndSpsort = new Dictionary<int, Sp_sysSort>();
            IList<Sp_property> spProperties = null;
            Dictionary<int, IList<Sp_property>> dicItemIdAndSpProperties = new Dictionary<int, IList<Sp_property>>();
            //1.获取每个商品的基础信息，规格，属性。把商品信息存到集合中，规格，属性已商品ID为key存到相应的字典中。
            //1.1获取商品
            spsourceitemlist = _showItemListDao.GetItemByItemIdList(itemIdList);
            if (spsourceitemlist != null && spsourceitemlist.Count > 0)
            {
                foreach (Sp_item spItem in spsourceitemlist)
                {
                    // Keyed by item id; ids not returned by the DAO simply have no entry and are
                    // never optimized.
                    dicItemIdAndSpItem[spItem.Id] = spItem;
                }
            }
            //1.2获取商品规格
            spsourcesyssortitem = _showItemListDao.GetItemSysSortByItemIdList(itemIdList);
            if (spsourcesyssortitem != null && spsourcesyssortitem.Count > 0)
            {
                foreach (Sp_sysSort spSort in spsourcesyssortitem)
                {
                    // Rows without a positive item id are dropped. When an item has several spec
                    // rows, the last one read wins.
                    if (spSort.Itemid <= 0)
                        continue;
                    dicItemIdAndSpsort[spSort.Itemid] = spSort;
                }
            }
            //1.3获取商品属性
            spProperties = _showItemListDao.GetItemBasePropertiesByItemIdList(itemIdList);
            // Properties are grouped per requested id with a nested scan. If the DAO returned
            // none, this dictionary stays empty and every item is optimized with a null property
            // list.
            if (spProperties != null && spProperties.Count > 0)
            {
                IList<Sp_property> tempSpProperty = null;
                foreach (int itemId in itemIdList)
                {
                    tempSpProperty = new List<Sp_property>();
                    foreach (Sp_property item in spProperties)
                    {
                        if (item.Itemid == itemId)
                        {
                            tempSpProperty.Add(item);
                        }
                    }
                    dicItemIdAndSpProperties[itemId] = tempSpProperty;
                }
            }
            //2、循环遍历字典，对于每个商品进行优化
            if (dicItemIdAndSpItem == null || dicItemIdAndSpItem.Count <= 0)
            {
                return "dicItemIdAndSpItem为空！";
            }
            Sp_item tempSpItem = null;
            Sp_sysSort tempSpSortItem = null;
            IList<Sp_property> tempSpPropertyList = null;
            foreach (var item in dicItemIdAndSpItem)
            {
                try
                {
                    tempSpItem = item.Value;
                    // An item with no spec row is skipped entirely and its name is left untouched
                    // in the database.
                    if (dicItemIdAndSpsort.ContainsKey(item.Key))
                    {
                        tempSpSortItem = dicItemIdAndSpsort[item.Key];
                    }
                    else
                    {
                        continue;
                    }
                    if (dicItemIdAndSpProperties.ContainsKey(item.Key))
                    {
                        tempSpPropertyList = dicItemIdAndSpProperties[item.Key];
                    }
                    else
                    {
                        tempSpPropertyList = null;
                    }
                    // Each item runs in its own try block. A failure in Optimization or in the
                    // update is logged and the loop moves on to the next item.
                    Sp_item tempSpItemAfter = Optimization(tempSpItem, tempSpSortItem, tempSpPropertyList);
                    //2.1更新数据库
                    _showItemListDao.UpdateSpItem(tempSpItemAfter);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Rebuilds an item's name. It marks where spec and property terms occur inside the name's
        /// words, reshuffles the resulting fragments, fills up with terms that were missing, and
        /// caps the result at 60 bytes under Encoding.Default. It mutates and returns the same
        /// Sp_item.
        /// </summary>
        private Sp_item Optimization(Sp_item spItem, Sp_sysSort spSysSort, IList<Sp_property> singelSpPropertyList)
        {
            List<string> propList = new List<string>();
            List<string> fenGeList = new List<string>(); 
            List<string> shuJuList = new List<string>();
            // A null item or empty name comes back unchanged; OptimizationName still writes the
            // returned item back.
            if (spItem == null || string.IsNullOrEmpty(spItem.Name))
            {
                return spItem;
            }
            string sourceName = spItem.Name;
            // Words are split on no-break space, ordinary space and full-width ideographic space,
            // so mixed-width spacing in names is handled alike.
            string[] sourceNamesplitArray = sourceName.Split(new char[] { '\xa0', ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
            //提取规格参数
            if (spSysSort != null && !string.IsNullOrEmpty(spSysSort.Syssortname))
            {
                string sortName = spSysSort.Syssortname;
                // A spec name can carry several terms separated by '/' or space, e.g. "A1/B2"
                // gives the terms "A1" and "B2".
                string[] sortNames = sortName.Split(new char[] { '/',' '}, StringSplitOptions.RemoveEmptyEntries);//规格名字可能包括多个参数
                // The whole spec is ignored when its first term is a single character.
                if (sortNames.Length > 0 && sortNames[0].Length > 1)
                {
                    for (int j = 0; j < sortNames.Length; j++)
                    {
                        bool isOccur = false;
                        string sortSingleName = sortNames[j];//当前规格参数
                        for (int k = 0; k < sourceNamesplitArray.Length; k++)
                        {
                            // Every word containing the term is rewritten by GetTempStr into
                            // comma-separated before/term/after fragments, not just the first such
                            // word.
                            if (sourceNamesplitArray[k].IndexOf(sortSingleName) >= 0)//只要有一个字符串段中出现该规则参数，则从该字符串段中提取参数，并把该参数赋值给对应的字符串段
                            {
                                String temp = GetTempStr(sourceNamesplitArray[k], sortSingleName);
                                sourceNamesplitArray[k] = temp;
                                isOccur = true;
                            }
                        }
                        //整个字符段中都没有出现该规格参数，则添加进去
                        if (!isOccur)
                        {
                            // A spec term found in no word is queued once in propList, to be
                            // appended later if the new name still has room.
                            if (!propList.Contains(sortSingleName))
                            {
                                propList.Add(sortSingleName);
                            }
                        }
                    }
                }
            }
            //提取属性要素
            if (singelSpPropertyList != null && singelSpPropertyList.Count > 0)
            {
                foreach (Sp_property propertyItem in singelSpPropertyList)
                {
                    if (string.IsNullOrEmpty(propertyItem.Name)) { continue; }
                    bool isOccur = false;
                    // The suffixes are checked in order and each strip mutates the Sp_property
                    // passed in. For example, "红色款" loses "款" to become "红色", then loses "色" to
                    // become "红".
                    string[] strings = { "型", "款", "色" }; //一些特定字符
                    string[] stringssplitArray = null;
                    foreach (var replaceStr in strings)
                    {
                        // IndexOf finds the first occurrence, so a suffix is removed only when its
                        // first occurrence is the last character and not at position 0. A name
                        // that is only "型" is kept, and so is one where the character also appears
                        // earlier.
                        if (propertyItem.Name.IndexOf(replaceStr) > 0 && propertyItem.Name.IndexOf(replaceStr) == (propertyItem.Name.Length - replaceStr.Length))
                        {
                            propertyItem.Name = propertyItem.Name.Substring(0, propertyItem.Name.Length - 1);
                        }
                    }
                    // Property names are split on '/', space and '|', and each part is matched
                    // against the name's words just like spec terms.
                    stringssplitArray = propertyItem.Name.Split(new char[] { '/', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < stringssplitArray.Length; i++)
                    {
                        for (int k = 0; k < sourceNamesplitArray.Length; k++)
                        {
                            if (sourceNamesplitArray[k].IndexOf(stringssplitArray[i]) >= 0)
                            {
                                String temp = GetTempStr(sourceNamesplitArray[k], stringssplitArray[i]);
                                sourceNamesplitArray[k] = temp;
                                isOccur = true;
                            }
                        }
                    }
                    // When no part matched, the whole stripped property name is queued for
                    // appending, with duplicates ignored.
                    if (!isOccur)
                    {
                        if (!propList.Contains(propertyItem.Name))
                        {
                            propList.Add(propertyItem.Name);
                        }
                    }
                }
            }
            //按照页油看同名的，去重即可。
            List<string> containDunHaoList = new List<string>();
            //将参数重新组合及排序--当前处理完成剩余的字符串段
            for (int j = 0; j < sourceNamesplitArray.Length; j++)
            {
                // Words holding commas were split up by GetTempStr, so they are broken back into
                // fragments. For example, "型号,2464,/S" yields "型号", "2464" and "/S". Words without
                // a comma are kept whole. Fragments and words share one list with duplicates
                // removed.
                if (sourceNamesplitArray[j].IndexOf(',') >= 0)
                {
                    string[] strsName = sourceNamesplitArray[j].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in strsName)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            if (!containDunHaoList.Contains(str))
                            {
                                containDunHaoList.Add(str);
                            }
                        }
                    }

                    shuJuList.Add(sourceNamesplitArray[j]);
                }
                else
                {
                    fenGeList.Add(sourceNamesplitArray[j]);
                    if (!containDunHaoList.Contains(sourceNamesplitArray[j]))
                    {
                        containDunHaoList.Add(sourceNamesplitArray[j]);
                    }
                }
            }
            //重排数组
            List<int> randomList = new List<int>();

            //名称：优先选择多于规格属性，随机组合，并到达21个字节，数据用空格隔开
            //不足时按顺序追加对应规格属性，60字节后停止

            int nNeedCount = containDunHaoList.Count;
            // Draws a random permutation of all fragment indexes, using the same
            // rejection-sampling method as AutoOrderPic. With no fragments the loop does not run
            // and the name starts empty.
            int rdCount=nNeedCount;
            while (rdCount > 0)
            {
                Random rd = new Random(System.Guid.NewGuid().GetHashCode());
               int orderNum= rd.Next(0, containDunHaoList.Count);
               if (!randomList.Contains(orderNum))
               {
                   randomList.Add(orderNum);
                   rdCount--;
               }
            }

            string nameAfter2 = string.Empty;
            int tLength = 0;
            foreach(int i in randomList)
            {
                // A fragment is skipped when it already appears as a substring of the name built
                // so far. Its byte count under Encoding.Default accumulates in tLength. Once the
                // running count passes 20, a space is appended and the count restarts, so the name
                // is broken into roughly 21-byte groups.
                if (nameAfter2.IndexOf(containDunHaoList[i]) == -1)
                {
                    nameAfter2 += containDunHaoList[i].Trim() ;
                    tLength += Encoding.Default.GetByteCount(containDunHaoList[i]);

                    if (tLength > 20)
                    {
                        tLength = 0;
                        nameAfter2 += " ";
                    }
                }

            }

            // Missing spec and property terms are appended in their queued order, each only if not
            // already present. Appending stops at the first term that brings the name to 60 bytes
            // or more.
            if (Encoding.Default.GetByteCount(nameAfter2) < 60)
            {
                for (int j = 0; j < propList.Count; j++)
                {
                    if (nameAfter2.IndexOf(propList[j]) == -1)
                    {
                        nameAfter2 += propList[j].Trim();
                        if (!(Encoding.Default.GetByteCount(nameAfter2) < 60))
                        {
                            break;
                        }
                    }
                }
            }

            // Names over 60 bytes are cut to their first 60 bytes and decoded again. A multi-byte
            // character cut in half may decode as '?', and the TrimEnd removes that.
            if (Encoding.Default.GetByteCount(nameAfter2) > 60)
            {
                var bytes = Encoding.Default.GetBytes(nameAfter2.ToCharArray());
                var s = Encoding.Default.GetString(bytes, 0, 60);
                
                nameAfter2=s.TrimEnd(new char[] { '?' });

            }
            // The caller saves this same object, so the new name replaces the original in the
            // database.
            spItem.Name = nameAfter2;
            return spItem;
        }
        /// <summary>
        /// 根据商品源字符串和拆分字符字符串得到组合之后的字符串 如由 型号2464/S gps 优化后 再查询 2464
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="splitStr"></param>
        /// <returns></returns>
        private string GetTempStr(string sourceStr, string splitStr)
        {

            // Requires splitStr to occur in sourceStr; IndexOf would return -1 otherwise and
            // Substring would throw, which is why both callers check IndexOf first. For example,
            // "型号2464/S" split on "2464" gives "型号,2464,/S". When the term ends the word, the
            // result keeps a trailing comma, e.g. "abc" split on "c" gives "ab,c,".
            string rtn = string.Empty;

            if (!string.IsNullOrEmpty(sourceStr.Substring(0, sourceStr.IndexOf(splitStr))))
            {
                rtn += sourceStr.Substring(0, sourceStr.IndexOf(splitStr)) + ",";
            }
            if (!string.IsNullOrEmpty(sourceStr.Substring(sourceStr.IndexOf(splitStr), splitStr.Length)))
            {
                rtn += sourceStr.Substring(sourceStr.IndexOf(splitStr), splitStr.Length) + ",";
            }
            if (!string.IsNullOrEmpty(sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length)))
            {
                rtn += sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length);
            }
            return rtn;
        }
        /// <summary>
        /// 根据商品ID获取 Sp_item对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpitemById(int itemId)
        {
            return _showItemListDao.GetSpitemById(itemId);
        }
        /// <summary>
        /// 获取枚举类型
        /// </summary>
        /// <param name="code"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId)
        {
            return _showItemListDao.GetEnumDt(code, sysId);
        }
        /// <summary>
        /// 获取店铺分类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortDt(int shopId)
        {
            return _showItemListDao.GetShopSortDt(shopId);
        }
        /// <summary>
        /// 根据规格id获取规格
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return _showItemListDao.GetSortById(sortId);
        }
        /// <summary>
        /// 根据传入的 ProductListQuery 的商品列表
        /// </summary>
        /// <param name="productListQuery"></param>
        /// <returns></returns>
        public IList<ShowItemListViewEntity> GetShowItemList(ProductListQuery productListQuery, Sp_task spTask)
        {
            IList<Sp_item> retList = new List<Sp_item>();
            // Every condition is scoped to the query's shop. The later filters are appended with "
            // and", so this fragment must come first.
            StringBuilder sbCondition = new StringBuilder(string.Format("sp_item.shopId={0} ", productListQuery.ShopId));
            switch (productListQuery.ItemState)
            {
                case 0:
                    // State 0 with ItemStateSerch "QuerySet" adds no deletion filter, so deleted
                    // items are listed too. Any ItemState outside 0–6 adds no state filter at all.
                    if (productListQuery.ItemStateSerch == "QuerySet")//如果是从跑到列表返回的情况下地址为 QuerySet，不加删除标记。
                    {
                        sbCondition.Append("");
                    }
                    else
                    {
                        sbCondition.Append(" and sp_item.del=0");//全部
                    }
                    break;
                //“1-全部已发布，0-全部未发布，9-仅发布，-1-仅上架，2-全部已上架，4-仅下架,5-全部已下架,6-失效”
                case 1://全部已发布
                    sbCondition.Append(" and sp_item.del=0 and sp_item.state=1");
                    break;
                case 2://全部未发布
                    sbCondition.Append(" and sp_item.del=0 and sp_item.state=0");
                    break;
                case 3://仅发布
                    sbCondition.Append(" and sp_item.del=0 and sp_item.state=9");
                    break;
                case 4://仅上架
                    sbCondition.Append(" and sp_item.del=0 and sp_item.state=-1");
                    break;
                case 5://全部已上架
                    sbCondition.Append(" and sp_item.del=0 and sp_item.state=2");
                    break;
                case 6://失效
                    sbCondition.Append(" and sp_item.del=1");
                    break;
            }
            // Numeric fields are inserted unquoted only when IsSqlNumber accepts them; anything
            // else is silently dropped from the filter.
            if(!string.IsNullOrEmpty(productListQuery.ItemId) && IsSqlNumber(productListQuery.ItemId))
            {
                sbCondition.Append(" and sp_item.id=" + productListQuery.ItemId);
            }
            if (!string.IsNullOrEmpty(productListQuery.Name))
            {
                // The search text matches either the name or the code as a substring, with both
                // tests grouped in parentheses so the OR stays inside the AND chain.
                sbCondition.Append(" and (sp_item.name like '%" + EscapeSqlValue(productListQuery.Name) + "%'");
                sbCondition.Append(" or sp_item.code like '%" + EscapeSqlValue(productListQuery.Name) + "%')");
            }
            if (!string.IsNullOrEmpty(productListQuery.code))//包括货号
            {
                string strcodeTemp = string.Empty;
                string[] strcodeTempArr = null;
                string codestr = string.Empty;
                strcodeTemp = productListQuery.code;
                // Commas at either end are trimmed before splitting. "A,B," becomes IN ('A','B'),
                // but "A,,B" also yields an empty '' entry.
                strcodeTemp = strcodeTemp.TrimStart(new char[] { ',' });
                strcodeTemp = strcodeTemp.TrimEnd(new char[] { ',' });
                strcodeTempArr = strcodeTemp.Split(new char[] { ',' });
                foreach (string tempStr in strcodeTempArr)
                {
                    codestr = codestr + "'" + EscapeSqlValue(tempStr) + "',";
                }
                codestr = codestr.TrimEnd(new char[] { ',' });//去除最后一个逗号
                sbCondition.Append(" and sp_item.code in (" + codestr + ")");
            }
            // "-1" and empty both mean "no filter" for this and the following flag fields.
            if (!string.IsNullOrEmpty(productListQuery.SellType) && productListQuery.SellType != "-1")
            {
                sbCondition.Append(" and sp_item.sellType='" + EscapeSqlValue(productListQuery.SellType) + "'");
            }
            if (!string.IsNullOrEmpty(productListQuery.NewOrOld)&&productListQuery.NewOrOld!="-1")
            {
                sbCondition.Append(" and sp_item.newOrOld='" + EscapeSqlValue(productListQuery.NewOrOld) + "'");
            }
            if (!string.IsNullOrEmpty(productListQuery.IsRmd)&&productListQuery.IsRmd!="-1")
            {
                sbCondition.Append(" and sp_item.isRmd='" + EscapeSqlValue(productListQuery.IsRmd) + "'");
            }
            if (!string.IsNullOrEmpty(productListQuery.IsRepair)&&productListQuery.IsRepair!="-1")
            {
                sbCondition.Append(" and sp_item.isRepair='" + EscapeSqlValue(productListQuery.IsRepair) + "'");
            }
            if (!string.IsNullOrEmpty(productListQuery.IsTicket)&&productListQuery.IsTicket!="-1")
            {
                sbCondition.Append(" and sp_item.isTicket='" + EscapeSqlValue(productListQuery.IsTicket) + "'");
            }
            if (!string.IsNullOrEmpty(productListQuery.Discount)&&productListQuery.Discount!="-1")//优惠
            {
                //淘宝系统定义为：优惠(true/false)。商城系统定义为：是否包邮(true/false)、支持发票(true/false)、售后保障(true/false)
                if (productListQuery.SysId == 1)
                {
                    // The Discount field maps to the discount column when SysId is 1 and to
                    // payType when SysId is 2; other SysIds ignore it. A "false" value also
                    // matches rows where the column is null or empty.
                    if (productListQuery.Discount.Trim().ToLower() == "false")
                    {
                        sbCondition.Append(" and (sp_item.discount='" + EscapeSqlValue(productListQuery.Discount) + "' or sp_item.discount is null or sp_item.discount='')");
                    }
                    else 
                    {
                        sbCondition.Append(" and sp_item.discount='" + EscapeSqlValue(productListQuery.Discount) + "'");
                    }
                }
                else if (productListQuery.SysId == 2) 
                {
                    if (productListQuery.Discount.Trim().ToLower() == "false")
                    {
                        sbCondition.Append(" and (sp_item.payType='" + EscapeSqlValue(productListQuery.Discount) + "' or sp_item.payType is null or sp_item.payType='')");
                    }
                    else
                    {
                        sbCondition.Append(" and sp_item.payType='" + EscapeSqlValue(productListQuery.Discount) + "'");
                    }
                }
            }
            // A null or empty ShopSort adds no shop-category filter.
            if (productListQuery.ShopSort != null)//店铺分类Id
            {
                //店铺分类不为空，将其对应的子分类一并查询出来
                if (productListQuery.ShopSort.Count > 0)
                {
                    string shopSortStr=null;
                    foreach (int shopSortId in productListQuery.ShopSort)
                    {
                        // A category with children is replaced by its children's ids, so the
                        // parent id itself is not matched. A leaf category is matched by its own
                        // id.
                        IList<Sys_shopSort> childShopSorts = ToolBox.Tool.ToolServer.ShopData.GetShopSortsByParentId(productListQuery.ShopId, shopSortId);
                        if (childShopSorts.Count == 0)
                        {
                            if (string.IsNullOrEmpty(shopSortStr))
                            {
                                // The '%,id,%' pattern needs the id wrapped in commas. For
                                // example, shopSortIds ",3,12," matches id 12 but not id 1. An id
                                // of 0 or less instead matches items with no category.
                                if (shopSortId > 0)
                                    shopSortStr = " sp_item.shopSortIds like '%," + shopSortId + ",%'";
                                else
                                    shopSortStr = "sp_item.shopSortIds is null or sp_item.shopSortIds=''";
                            }
                            else
                            {
                                if (shopSortId > 0)
                                    shopSortStr = shopSortStr + " or sp_item.shopSortIds like '%," + shopSortId + ",%'";
                                else
                                    shopSortStr = shopSortStr + "or sp_item.shopSortIds is null or sp_item.shopSortIds=''";
                            }
                        }
                        else 
                        {
                            foreach (Sys_shopSort sysSort in childShopSorts)
                            {
                                int shopSortIdInt=Renrafen.CommonUtil.DataConvert.ToInt(sysSort.Id);
                                if (string.IsNullOrEmpty(shopSortStr))
                                {
                                    if (shopSortIdInt > 0)
                                        shopSortStr = " sp_item.shopSortIds like '%," + shopSortIdInt + ",%'";
                                    else
                                        shopSortStr = "sp_item.shopSortIds is null or sp_item.shopSortIds=''";
                                }
                                else
                                {
                                    if (shopSortIdInt > 0)
                                        shopSortStr = shopSortStr + " or sp_item.shopSortIds like '%," + shopSortIdInt + ",%'";
                                    else
                                        shopSortStr = shopSortStr + "or sp_item.shopSortIds is null or sp_item.shopSortIds=''";
                                }
                            }
                        }
 
                    }
                    // The whole OR chain is wrapped in parentheses so it narrows the AND
                    // conditions instead of widening them.
                    sbCondition.Append(" and (" + shopSortStr + ")");//模糊匹配，IN方法不可
                }
            }
            // Both price bounds are inclusive and apply only when the value parses as a number.
            if (!string.IsNullOrEmpty(productListQuery.MinPrice) && IsSqlNumber(productListQuery.MinPrice))//价格起始
            {
                sbCondition.Append(" and sp_item.price>=" + productListQuery.MinPrice);
            }
            if(!string.IsNullOrEmpty(productListQuery.MaxPrice) && IsSqlNumber(productListQuery.MaxPrice))//价格终止
            {
                sbCondition.Append(" and sp_item.price<=" + productListQuery.MaxPrice);
            }
            if (!string.IsNullOrEmpty(productListQuery.StartTime))//修改时间起始
            {
                // ToSqlDateValue passes numbers through and quotes anything else, so the database
                // decides how the text compares to modifyDate.
                sbCondition.Append(" and sp_item.modifyDate>=" + ToSqlDateValue(productListQuery.StartTime));
            }
            if (!string.IsNullOrEmpty(productListQuery.EndTime))//修改时间终止
            {
                sbCondition.Append(" and sp_item.modifyDate<=" + ToSqlDateValue(productListQuery.EndTime));
            }
            if (!string.IsNullOrEmpty(productListQuery.ItemSort) && IsSqlNumber(productListQuery.ItemSort))
            {
                sbCondition.Append(" and sp_item.sysSortId=" + productListQuery.ItemSort);//根据规格ID查询
            }
            
            string orderStr = sbCondition.ToString();
             // The DAO receives the condition with an ORDER BY already appended, so results come
             // back sorted by integrity ascending.
             orderStr = orderStr + " order by sp_item.integrity asc";
            return _showItemListDao.GetShowItemList(orderStr, spTask);
        }
        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds) 
        {
            return _showItemListDao.GetSpsysSortListBySpItemList(itemIds);
        }
        /// <summary>
        /// 根据传入的商品ID获取商品图片，并处理内容中的图片集合。
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public List<ItemPicViewEntity> ReplacePic(List<int> itemIdList) 
        {
            List<ItemPicViewEntity> retList = new List<ItemPicViewEntity>();
            string progressText = "获取商品图片信息";
            // The worker runs through ExcuteUseProgessBar with a progress caption. Its result
            // comes back as an object, and the item-id list becomes params[0].
            ExcuteDelegate reExcuteDelegate = new ExcuteDelegate(this.ReplacePicPro);
            object rtnObj = ExcuteUseProgessBar.Excute(progressText, reExcuteDelegate, itemIdList);
            // The cast with 'as' yields null when the worker's result is not a
            // List<ItemPicViewEntity>.
            retList = rtnObj as List<ItemPicViewEntity>;
            return retList;

        }
        private object ReplacePicPro(params object[] parmas) 
        {
            // An absent or non-List<int> argument becomes null, and the method then returns an
            // empty list.
            List<int> itemIdList = parmas[0] as List<int>;
            List<ItemPicViewEntity> retList = new List<ItemPicViewEntity>();
            if (itemIdList != null && itemIdList.Count > 0)
            {
                retList = _showItemListDao.GetItemContentWithPicsByIds(itemIdList);
                foreach (ItemPicViewEntity itemPicInfo in retList)
                {
                    if (!string.IsNullOrEmpty(itemPicInfo.ItemContent))
                    {
                        // Picture URLs are extracted from the item's HTML content. Items with
                        // empty content keep whatever spContentPicList the DAO gave them.
                        itemPicInfo.spContentPicList = Commom.DownloadContentPic.GetAllPicUrlByItemContent(itemPicInfo.ItemContent);
                    }
                }
            }
            return retList;
        }
        //删除图片表，解决上一次未清除
        public void UpdateSppictures(Sp_pictures spPic) 
        {
            // Direct pass-through to the DAO; exceptions are not caught here.
            _showItemListDao.UpdateSppictures(spPic);
        }
        /// <summary>
        /// 批量去除促销信息
        /// </summary>
        /// <param name="itemIdList">传入检索要去除的信息</param>
        /// <returns></returns>
        public List<Sp_itemContentDescViewEntity> BathClearDesc(List<int> itemIdList)
        {
            List<Sp_itemContentDescViewEntity> retList = new List<Sp_itemContentDescViewEntity>();
            string progressText = "去除促销信息";
            ExcuteDelegate reExcuteDelegate = new ExcuteDelegate(this.BathClearDescPro);
            // Runs BathClearDescPro under the progress bar; a result of any other type becomes
            // null through the 'as' cast.
            object rtnObj = ExcuteUseProgessBar.Excute(progressText, reExcuteDelegate, itemIdList);
            retList = rtnObj as List<Sp_itemContentDescViewEntity>;
            return retList;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 批量去除促销信息
        /// </summary>
        /// <param name="parmas">传入检索要去除的信息</param>
        /// <returns></returns>
        private object BathClearDescPro(params object[] parmas)
        {
            // params[0] holds the id list supplied by BathClearDesc through ExcuteUseProgessBar.
            List<int> itemIdList = parmas[0] as List<int>;
            List<Sp_itemContentDescViewEntity> retList = new List<Sp_itemContentDescViewEntity>();
            if (itemIdList != null && itemIdList.Count > 0)
            {
                retList = _showItemListDao.GetSp_itemContentWithNameByIds(itemIdList);
                string itemDescNew;
                foreach (Sp_itemContentDescViewEntity itemDescInfo in retList)
                {
                    if (!string.IsNullOrEmpty(itemDescInfo.OldItemDesc))
                    {
                        itemDescNew = itemDescInfo.OldItemDesc;
                        // ClearATag edits the copy by ref, so OldItemDesc keeps the original text
                        // and NewItemDesc receives the cleaned one. Nothing is saved to the
                        // database here.
                        DescService.ClearATag(ref itemDescNew);
                        itemDescInfo.NewItemDesc = itemDescNew;
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断是否为可直接拼入SQL的数字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsSqlNumber(string value)
        {
            decimal number;
            // Uses the invariant culture with NumberStyles.Float, so "12.5", "-3" and "1e3" pass,
            // while "1,000" and "12,5" fail.
            return decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// 将时间条件值转换为SQL值：数字原样使用，其它按字符串常量处理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlDateValue(string value)
        {
            // Callers check for non-empty input first, which matters because Trim would fail on
            // null.
            string text = value.Trim();
            if (IsSqlNumber(text))
            {
                // Numeric input is returned bare, unquoted.
                return text;
            }
            // A value the caller already wrapped in single quotes is unwrapped first so it is not
            // quoted twice; inner quotes are then doubled by EscapeSqlValue.
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
            {
                text = text.Substring(1, text.Length - 2);
            }
            return "'" + EscapeSqlValue(text) + "'";
        }
        #endregion

        /// <summary>
        /// 发布描述服务
        /// </summary>
        public Renrafen.Tool.ComModule.Item.IService.IDescService DescService
        {
            get
            {
                // Resolved on first read through ObjectGetter, and the new instance takes this
                // service's ToolCode.
                if (_descService == null)
                {
                    _descService = ObjectGetter.GetService<Renrafen.Tool.ComModule.Item.IService.IDescService>();
                    // ToolCode is copied only at creation; a later change to ToolCode does not
                    // reach the cached instance, and an instance assigned through the setter keeps
                    // its own value.
                    _descService.ToolCode = ToolCode;
                }

                return _descService;
            }
            set { _descService = value; }
        }

        #region 检查商品的属性

        /// <summary>
        /// 检查该商品缺少的属性
        /// 指缺少、或者缺少子属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        public IList<Sp_property> ProductSp_propertyCheck(Sp_item spItem)
        {
            // Checks only required properties. A null spItem fails here on the Id access.
            return ProductSp_propertyCheck(spItem.Id, true);
        }
        /// <summary>
        /// 检查该商品缺少的属必填属性
        /// 指 缺少、或者缺少子属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="isNeccess"></param>
        /// <returns></returns>
        public IList<Sp_property> ProductSp_propertyCheck(int itemId, bool isNeccess)
        {
            // The item's spec decides which system properties apply and supplies the shop id used
            // for brands and new rows.
            Sp_sysSort spSysSort = _showItemListDao.GetItemSysSort(itemId);
            IList<Sys_sysProperty> requestProList = new List<Sys_sysProperty>();
            IList<Sys_sysProperty> checkProList = new List<Sys_sysProperty>();

            // Only top-level properties are fetched here; child properties are added in step 2
            // according to the values the item already has.
            IList<Sys_sysProperty> sysProList = ToolBox.Tool.ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(spSysSort.Syssortid);
            //1.找出必填属性或者全部属性
            //request ,check
            if (sysProList != null && sysProList.Count > 0)
            {
                foreach (Sys_sysProperty item in sysProList)
                {
                    Sys_sysProperty tempItem = item;
                    // With isNeccess true, properties that allow null are skipped, so only
                    // required ones are checked. With false, every top-level property is checked.
                    if (isNeccess && tempItem.Allownull) { continue; }
                    requestProList.Add(tempItem);
                    checkProList.Add(tempItem);
                }
            }
            //2.要检查的属性进行子属性扩充
            if (requestProList.Count > 0)
            {
                //子属性
                foreach (Sys_sysProperty sysProItem in requestProList)
                {
                    // Child properties are considered only for properties the item already has a
                    // value for, since the children depend on that value.
                    IList<Sp_property> spProList = _showItemListDao.GetItemProperties(itemId, sysProItem.Id);
                    if (spProList != null && spProList.Count > 0)
                    {
                        // Only value types 0, 1 and 2 are expanded, using the item's first stored
                        // value. Any further values for the same property are not used to find
                        // children.
                        if (sysProItem.Valuetype == 0 || sysProItem.Valuetype == 2 || sysProItem.Valuetype == 1)
                        {
                            IList<Sys_sysProperty> childList = ToolBox.Tool.ToolServer.ProductData.GetChildProperty(sysProItem.Id, spProList[0].Value);
                            if (childList != null && childList.Count > 0)
                            {
                                foreach (Sys_sysProperty childItem in childList)
                                {
                                    Sys_sysProperty tempChildItem = childItem;
                                    if (isNeccess && tempChildItem.Allownull) { continue; }
                                    checkProList.Add(tempChildItem);
                                }
                            }
                        }
                    }
                }
            }
            //根据过滤完成的一二级属性，判断有无出入，将缺少的抓取出来并进行添加
            IList<Sp_property> resultList = new List<Sp_property>();
            // Existing item properties keyed by Propertyid; a property stored more than once
            // counts as present, and the last row wins.
            Dictionary<int, Sp_property> dicSpPro = new Dictionary<int, Sp_property>();
            IList<Sp_property> existSpProList = null;
            //获取该商品对应的属性列表
            existSpProList = _showItemListDao.GetItemProperties(itemId);
            if (existSpProList != null && existSpProList.Count > 0)
            {
                foreach (Sp_property item in existSpProList)
                {
                    dicSpPro[item.Propertyid] = item;
                }
            }
            if (checkProList.Count > 0)
            {
                foreach (Sys_sysProperty sysPro in checkProList)
                {
                    Sys_sysProperty tempSys3Pro = sysPro;
                    // Each checked property absent from the item becomes a new Sp_property in the
                    // result.
                    if (!dicSpPro.ContainsKey(tempSys3Pro.Id))
                    {
                        Sp_property spPro = new Sp_property();
                        //增加品牌
                        if (tempSys3Pro.Sysid == 9 && tempSys3Pro.Name.Contains("品牌"))
                        {
                            IList<Cp_Brand> brandList = ToolBox.Tool.ToolServer.ShopData.GetBrandList(spSysSort.Shopid);
                            if (brandList != null && brandList.Count > 0) 
                            {
                                spPro.Itemid = itemId;
                                spPro.Propertyid = tempSys3Pro.Id;
                                spPro.Sysid = tempSys3Pro.Sysid;
                                spPro.Name = brandList[0].Vname;
                                // The value combines the property's Keys and the brand's Vid,
                                // separated by a colon.
                                spPro.Value = tempSys3Pro.Keys + ":" + brandList[0].Vid;
                                spPro.Modifytime = System.DateTime.Now;
                                spPro.Shopid = spSysSort.Shopid;
                                spPro.Issellpro = tempSys3Pro.Issellpro ? 1 : 0;
                            }
                        }
                        else
                        {
                            //直接添加计入属性值集合
                            IList<Sys_sysPropertyValue> spyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(tempSys3Pro.Id);
                            spPro.Itemid = itemId;
                            spPro.Propertyid = tempSys3Pro.Id;
                            spPro.Sysid = tempSys3Pro.Sysid;
                            spPro.Propertykeys = tempSys3Pro.Keys;
                            spPro.Modifytime = System.DateTime.Now;
                            spPro.Shopid = spSysSort.Shopid;
                            spPro.Issellpro = tempSys3Pro.Issellpro ? 1 : 0;
                            // The first defined value becomes the default name and value. Without
                            // any defined values, the property's own name is used with the value
                            // "其它".
                            if (spyValues != null && spyValues.Count > 0)
                            {
                                string sysProName = spyValues[0].Name;
                              
                                    spPro.Name = sysProName;
                                    spPro.Value = spyValues[0].Value;
                                
                            }
                            else 
                            {
                                spPro.Name = tempSys3Pro.Name;
                                spPro.Value = "其它";
                            }
                        }

                        // Nothing is saved here; a caller that wants the missing properties stored
                        // passes this list to InsertSp_property.
                        resultList.Add(spPro);
                    }
                }
            }
            return resultList;
        }
        
        /// <summary>
        /// 批量插入属性
        /// </summary>
        /// <param name="list"></param>
        public void InsertSp_property(IList<Sp_property> list)
        {
            // Bulk insert handled entirely by the DAO, with no error handling at this level.
            _showItemListDao.InsertSp_property(list);
        }
        #endregion

        /// <summary>
        /// 根据商品ID获取商品的systemId
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetSysIdByItemId(int itemId)
        {
            // A missing item yields 0 instead of an exception.
            int sysId = 0;
            Sp_item spItem = _showItemListDao.GetItem(itemId);
            if (spItem == null)
            {
                return sysId;
            }
            return spItem.Sysid;
        }
        /// <summary>
        /// 保存银泰商品检查结果
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="checkMsg"></param>
        public void SaveCheckResult(int itemId, string checkMsg)
        {
            _showItemListDao.UpdateCheckResult(itemId, checkMsg);
        }
        /// <summary>
        /// 更新商品名称在转入列表中，保存了该商品的名前的名称
        /// </summary>
        /// <param name="itemIdList"></param>
        public void UpdateNameToTransfer(IList<int> itemIdList) 
        {
            Sp_item spItem = null;
            foreach (int itemId in itemIdList) 
            {
                // Each item's current name is read and handed to UpdateItemName. Ids with no item
                // are skipped, and a null list fails at the loop.
                spItem = _showItemListDao.GetItem(itemId);
                if (spItem == null) { continue; }
                _showItemListDao.UpdateItemName(itemId, spItem.Name);
            }
        }

        /// <summary>
        /// 通过转移商品ID获取相关商品Id的ShowItemListViewEntity，用于转入页面
        /// </summary>
        /// <param name="targetItemIds">转入的商品ID</param>
        /// <returns></returns>
        public IList<ShowItemListItemViewEntity> GetTransRecords( IList<int> targetItemIds) 
        {
            IList<ShowItemListItemViewEntity> retList = new List<ShowItemListItemViewEntity>();
            // Empty input gives an empty list, while any exception later on is logged and gives
            // null, so callers must handle both.
            if (targetItemIds == null || targetItemIds.Count <= 0)
            {
                return retList;
            }
            try
            {
                Sp_transferRecord tempTransferRecord = null;
                ShowItemListItemViewEntity tempShowItemListItemViewEntity = null;
                Dictionary<int, Sp_transferRecord> dicTargetItemId = _showItemListDao.GetTransferResortdDic(targetItemIds);
                // Null dictionaries from the DAO are replaced with empty ones so the lookups below
                // need no null checks.
                if (dicTargetItemId == null) { dicTargetItemId = new Dictionary<int, Sp_transferRecord>(); }
                Dictionary<int, Sp_item> dicItemId = _showItemListDao.GetItemDic(targetItemIds);
                if (dicItemId == null) { dicItemId = new Dictionary<int, Sp_item>(); }
                Dictionary<int, IList<Sp_shopSort>> dicItemIdAndShopSorts = _showItemListDao.GetItemShopSortsDic(targetItemIds);
                if (dicItemIdAndShopSorts == null) { dicItemIdAndShopSorts = new Dictionary<int, IList<Sp_shopSort>>();}
                IList<int> sourceItemIds = new List<int>();
                // Each transfer record links a target item to its source item; the source ids are
                // gathered to look up show URLs in one call.
                foreach (var item in dicTargetItemId)
                {
                    sourceItemIds.Add(item.Value.Sourceitemid);
                }
                Dictionary<int, string> dicsourceItemIdAndName = _showItemListDao.GetShowUrlDic(sourceItemIds);
                int tempTargetItemId = 0;
                Sp_item tempSpItem = null;
                string tempShopSortNames = string.Empty;
                string tempShowUrl = string.Empty;
                // One row is built per transfer record, keyed by target item id. Item, shop
                // categories and show URL are each optional, and an empty value is used when one
                // is absent.
                foreach (var item in dicTargetItemId)
                {
                    tempTargetItemId = item.Key;
                    tempTransferRecord = item.Value;
                    if (dicItemId.ContainsKey(tempTargetItemId))
                    {
                        tempSpItem = dicItemId[tempTargetItemId];
                    }
                    else 
                    {
                        tempSpItem = null;
                    }
                    if (dicItemIdAndShopSorts.ContainsKey(tempTargetItemId))
                    {
                        IList<Sp_shopSort> ShopSorts = dicItemIdAndShopSorts[tempTargetItemId];
                        if (ShopSorts == null || ShopSorts.Count <= 0)
                        {
                            tempShopSortNames = string.Empty;
                        }
                        else 
                        {
                            // Category names are joined with ',' through
                            // Sp_shopSort.ConnectValuesWithChar.
                            tempShopSortNames = Sp_shopSort.ConnectValuesWithChar(ShopSorts, "shopSort", ',', WrapCharType.None, true);
                        }
                    }
                    else 
                    {
                        tempShopSortNames = string.Empty;
                    }
                    //ShowUrl
                    if (dicsourceItemIdAndName.ContainsKey(item.Value.Sourceitemid))
                    {
                        tempShowUrl = dicsourceItemIdAndName[item.Value.Sourceitemid];
                    }
                    else 
                    {
                        tempShowUrl = string.Empty;
                    }
                    tempShowItemListItemViewEntity = GetShowItemListItemViewEntity(tempTransferRecord, tempSpItem, tempShopSortNames,tempShowUrl);
                    if (tempShowItemListItemViewEntity != null)
                    {
                        retList.Add(tempShowItemListItemViewEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
            return retList;
        }
        /// <summary>
        /// 获取ItemListView实体
        /// </summary>
        /// <param name="spTransferRecord"></param>
        /// <param name="spItem"></param>
        /// <param name="shopSortNames"></param>
        /// <param name="showUrl"></param>
        /// <returns></returns>
        private ShowItemListItemViewEntity GetShowItemListItemViewEntity(Sp_transferRecord spTransferRecord, Sp_item spItem,string shopSortNames,string showUrl)
        {
            // A null record yields null, and the caller then leaves it out of the list.
            if (spTransferRecord == null)
            {
                return null;
            }
            ShowItemListItemViewEntity retEntity = new ShowItemListItemViewEntity();
            // The row's id is always the transfer target, even when the target item itself no
            // longer exists.
            retEntity.ItemId = spTransferRecord.Targetitemid;
            if (spItem != null)   
            {
                retEntity.ItemName = spItem.Name;
                retEntity.Photo = spItem.Photo;
                retEntity.Code = spItem.Code;
                retEntity.Price = spItem.Price.ToString();
                retEntity.Num = spItem.Nums.ToString();
            }
            else 
            {
                // Without the target item, only the source name from the transfer record is shown.
                retEntity.ItemName = spTransferRecord.Sourceitemname;
            }
            // Integrity is true only when the target item exists and its Integrity field equals 1.
            retEntity.Integrity = (spItem != null && spItem.Integrity == 1 ? true : false);
            retEntity.ModifyName = "编辑";
            retEntity.DeleteName = "删除";
            retEntity.SysId = spTransferRecord.Targetsysid;
            retEntity.ShopId = spTransferRecord.Targetshopid;
            if (spItem != null)
            {
                retEntity.Modifyinfo = spItem.Modifyinfo;
            }
            retEntity.ShopSortNames = shopSortNames;
            retEntity.ShowUrl = showUrl;
            // A show URL found for the source item is used; otherwise the URL stored on the
            // transfer record is used.
            if (!string.IsNullOrEmpty(showUrl))
            {
                retEntity.ShowUrl = showUrl;
            }
            else 
            {
                retEntity.ShowUrl = spTransferRecord.Sourceitemshowurl;
            }
            return retEntity;
        }
    }
}
