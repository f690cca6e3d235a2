/*
 * Rebuilds an item's stored sale properties and SKU rows to fit the category schema fetched from
 * the marketplace, after first normalising its non-sale values. Trans(int) collects the schema's
 * options into a keys:value map and maps each old value onto an option, a borrowed key or a
 * synthetic negative value. It then rewrites the SKU strings and replaces the rows through the
 * dao. Trans(IList<int>) spreads a batch over up to three background threads, which convert one
 * item at a time under _transLock because the conversion shares instance fields. Progress is
 * counted under a static lock and raised on the thread that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Autofac;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Top.Api.Request;
using Top.Api.Util;
using Top.Api;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Top.Api.Domain;
using Top.Api.Response;
using System.Text.RegularExpressions;
using System.Xml;
using RENRAFEN.Schema.Factory;
using RENRAFEN.Schema.Fields;
using System.Collections;
using System.Data;
using RENRAFEN.Schema.Enums;
using Renrafen.ToolBox.DbEntity;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Depend;
using Renrafen.ToolBox.Dao;
using Field = RENRAFEN.Schema.Fields.Field;
using Rule = RENRAFEN.Schema.Rules.Rule;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    /// <summary>
    /// Rebuilds an item's stored properties and SKU rows against the category schema fetched from
    /// the marketplace. One instance drives a whole batch. Trans(IList&lt;int&gt;) spreads the
    /// items over three background threads, progress and completion are raised through the two
    /// events, and Stop ends the batch between items.
    /// </summary>
    public class TransTaobaoToTmallService : CommonBaseService, ITransTaobaoToTmallService
    {
        /// <summary>
        /// Static, so it serialises the progress updates of every instance, not only this one. It
        /// stays held while the progress event is marshalled to the UI thread.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Serialises the conversion of single items, which share the scratch fields of this
        /// instance.
        /// </summary>
        private readonly object _transLock = new object();

        #region 数据绑定
        /// <summary>
        /// Cleared by Stop. Each worker checks it before starting the next item, so an item that is
        /// already being converted always runs to its end.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Scratch map of the size options of one size group, keyed "keys:value" with the display
        /// name as value. It is cleared and refilled before each use rather than created per call.
        /// </summary>
        private Dictionary<string, string> PropertySizeValueDic = new Dictionary<string, string>();

        /// <summary>
        /// Number of items handled so far by all workers together, failed items included. It is
        /// changed only under _lockObj.
        /// </summary>
        private int _curIndex = 0;

        /// <summary>
        /// Size of the whole batch. The finished event fires when _curIndex reaches it.
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// Set when the fetched schema contains a darwin_sku field. It switches SKU handling to
        /// matching against the cspuId options.
        /// </summary>
        private bool isDarwin = false;

        /// <summary>
        /// Source of synthetic negative values for properties with no option in the schema. It is
        /// decremented on every use and belongs to the instance, so the sequence -1001, -1002 and
        /// so on continues across items.
        /// </summary>
        private int colorNum = -1001;

        /// <summary>
        /// Backing delegate of progressChanged. Handlers receive the count done and a text with
        /// total, done and remaining, and are called through ToolServer.InvokeLabel.
        /// </summary>
        private ProgressChanged _progressChangedHandler;
        /// <summary>
        /// Subscribers get each count as it is reached, because FireProgressChanged reads the
        /// combined delegate whenever a worker reports. The accessors only combine and remove
        /// delegates. A handler added after a batch has begun therefore sees only the reports that
        /// follow, and one removed midway stops receiving them from the next report on. Handlers
        /// run on the thread that owns ToolServer.InvokeLabel when reached from a worker, so they
        /// may update controls directly.
        /// </summary>
        public event ProgressChanged progressChanged
        {
            add { _progressChangedHandler += value; }
            remove { _progressChangedHandler -= value; }
        }
        /// <summary>
        /// Backing delegate of transFinished. It is raised once the count of handled items reaches
        /// the batch size.
        /// </summary>
        private TransFinished _transFinishedHandler;
        /// <summary>
        /// Handlers take no arguments, so a subscriber learns that the batch has reached its total
        /// but not how many items failed. Failed items are counted like good ones and appear only
        /// in the log that StartTrans writes. A batch cut short by Stop never reaches its total, so
        /// these handlers do not run for it.
        /// </summary>
        public event TransFinished transFinished
        {
            add { _transFinishedHandler += value; }
            remove { _transFinishedHandler -= value; }
        }
        #endregion 数据绑定

        #region 依赖注入
        /// <summary>
        /// Assigned once in the constructor and never replaced. Every read and write of the item's
        /// rows in this class goes through it, including the category row from GetItemSysSort.
        /// Category records, property records and the per-category property table come from
        /// ToolServer.ProductData instead.
        /// </summary>
        private ITransTaobaoToTmallDao _Dao = null;

        /// <summary>
        /// 通过构造函数完成依赖注入
        /// </summary>
        public TransTaobaoToTmallService(
            ITransTaobaoToTmallDao transTaobaoToTmallDao)
        {
            _Dao = transTaobaoToTmallDao;
            // The same dao instance is also handed to the base class through RegisterDao, so the
            // service and its base work against one dao object rather than two.
            RegisterDao(_Dao);
        }

        #endregion 依赖注入

        #region 实现接口

        #region GetSpPropertyList 根据商品Id获取商品属性
        /// <summary>
        /// 根据商品Id获取商品属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>商品属性集合</returns>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            // Returns every stored property of the item, sale and non-sale alike.
            // GetIsSellSpPropertyList and GetSpNotSellProList each call this again and filter by
            // Issellpro, so each of those calls costs its own dao read. The conversion therefore
            // reads the property rows twice per item, once for TransProperty and once for the sale
            // pass.
            return _Dao.GetSpPropertyList(itemId);
        }
        #endregion GetSpPropertyList 根据商品Id获取商品属性

        #region GetSpSellPropertyList 根据商品Id获取商品销售属性
        /// <summary>
        /// 根据商品Id获取商品销售属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>商品销售属性集合</returns>
        public IList<Sp_sellProperty> GetSpSellPropertyList(int itemId)
        {
            // These are the item's SKU rows. Each carries a Sellproinfos text of '|'-separated
            // segments, and that text is what the conversion rewrites so it points at the new
            // property values.
            return _Dao.GetSpSellPropertyList(itemId);
        }
        #endregion GetSpSellPropertyList 根据商品Id获取商品销售属性

        #region GetIsSellSpPropertyList 根据商品Id获取销售属性
        /// <summary>
        /// 根据商品Id获取销售属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>销售属性集合</returns>
        public IList<Sp_property> GetIsSellSpPropertyList(int itemId)
        {
            // Sale properties are exactly those whose Issellpro is 1. GetSpNotSellProList takes
            // every other value, so the two lists always split the item's properties between them.
            IList<Sp_property> tList = _Dao.GetSpPropertyList(itemId);
            IList<Sp_property> proList = new List<Sp_property>();
            foreach (Sp_property pro in tList)
            {
                if (pro.Issellpro == 1)
                {
                    proList.Add(pro);
                }
            }
            return proList;
        }
        #endregion GetIsSellSpPropertyList 根据商品Id获取销售属性

        #region GetSpNotSellProList 根据商品Id获取非销售属性
        /// <summary>
        /// 根据商品Id获取非销售属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>非销售属性集合</returns>
        public IList<Sp_property> GetSpNotSellProList(int itemId)
        {
            // Any Issellpro other than 1, including 0, counts as a non-sale property.
            IList<Sp_property> tList = _Dao.GetSpPropertyList(itemId);
            IList<Sp_property> proList = new List<Sp_property>();
            foreach (Sp_property pro in tList)
            {
                if (pro.Issellpro != 1)
                {
                    proList.Add(pro);
                }
            }
            return proList;
        }
        #endregion GetSpNotSellProList 根据商品Id获取非销售属性

        #region GetItem 根据商品Id获取商品
        /// <summary>
        /// 根据商品Id获取商品
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>商品</returns>
        public Sp_item GetItem(int itemId)
        {
            // Trans(int) takes Productid and Shopid from this record for the schema request, and
            // Syssortid for every property-table lookup that decides whether a value is a size.
            return _Dao.GetItem(itemId);
        }
        #endregion GetItem 根据商品Id获取商品

        #region InsertSpPro 插入商品属性
        /// <summary>
        /// 插入商品属性
        /// </summary>
        /// <param name="proList"> 商品属性集合</param>
        /// <returns>无</returns>
        public void InsertSpPro(IList<Sp_property> proList)
        {
            // Reached from the public Trans after DeleteSpProAndSellPro has run. TransProperty
            // writes its non-sale rows through _Dao directly instead of through this wrapper.
            _Dao.InsertSpPro(proList);
        }
        #endregion InsertSpPro 插入商品属性

        #region InsertSpSellPro 插入商品销售属性
        /// <summary>
        /// 插入商品销售属性
        /// </summary>
        /// <param name="sellProList"> 商品销售属性集合</param>
        /// <returns>无</returns>
        public void InsertSpSellPro(IList<Sp_sellProperty> sellProList)
        {
            // Inserts the rebuilt SKU rows. In the conversion this runs last, after the property
            // rows that the SKU strings refer to have been inserted.
            _Dao.InsertSpSellPro(sellProList);
        }
        #endregion InsertSpSellPro 插入商品销售属性

        #region DeleteNotSellProperty 根据商品Id删除非销售属性
        /// <summary>
        /// 根据商品Id删除非销售属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>无</returns>
        public void DeleteNotSellProperty(int itemId)
        {
            // A pass-through to the dao. TransProperty calls the dao method itself, so this
            // wrapper is not on the conversion path.
            _Dao.DeleteNotSellProperty(itemId);
        }
        #endregion DeleteNotSellProperty 根据商品Id删除非销售属性

        #region DeleteSpProAndSellPro 根据商品Id删除商品属性和销售属性
        /// <summary>
        /// 根据商品Id删除商品属性和销售属性
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>无</returns>
        public void DeleteSpProAndSellPro(int itemId)
        {
            // Called only from the public Trans(proList, sellProList, itemId), which runs it
            // before both inserts so a rerun does not duplicate rows.
            _Dao.DeleteSpProAndSellPro(itemId);
        }
        #endregion DeleteSpProAndSellPro 根据商品Id删除商品属性和销售属性

        #region Trans 转换
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="itemId"> 商品Id</param>
        /// <returns>无</returns>
        public void Trans(IList<Sp_property> proList, IList<Sp_sellProperty> sellProList, int itemId)
        {
            // The delete runs before both inserts, so a rerun replaces the item's rows instead of
            // adding a second copy. Properties are inserted before sale properties.
            DeleteSpProAndSellPro(itemId);
            InsertSpPro(proList);
            InsertSpSellPro(sellProList);
        }
        #endregion Trans 转换

        #region GetItemIdListByTaskId 根据任务获取商品Id集合
        /// <summary>
        /// ItemIdList
        /// </summary>
        /// <param name="taskId"> 任务ID</param>
        /// <returns>商品Id集合</returns>
        public IList<int> GetItemIdListByTaskId(int taskId)
        {
            return _Dao.GetItemIdListByTaskId(taskId);
        }
        #endregion GetItemIdListByTaskId 根据任务获取商品Id集合

        #region Trans 转换商品
        /// <summary>
        /// Trans
        /// </summary>
        /// <param name="itemIdList"> 商品Id集合</param>
        /// <returns>无</returns>
        public void Trans(IList<int> itemIdList)
        {
            // Items are dealt round robin onto three lists by index modulo 3, so each thread gets
            // an almost equal share. With 7 ids the lists hold indexes 0, 3, 6, then 1, 4, then 2,
            // 5.
            IList<int> list1 = new List<int>();
            IList<int> list2 = new List<int>();
            IList<int> list3 = new List<int>();
            // A null list throws here, before _totalCount or _inExc change. A failed call
            // therefore leaves the state of the previous batch as it was, and no thread is
            // started.
            for (int i = 0; i < itemIdList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    list1.Add(itemIdList[i]);
                }
                else if (i % 3 == 1)
                {
                    list2.Add(itemIdList[i]);
                }
                else
                {
                    list3.Add(itemIdList[i]);
                }
            }
            // Set before any thread starts, so the first progress report already compares against
            // the full batch size.
            _totalCount = itemIdList.Count;
            // Must be true before the threads start, because each worker returns as soon as it
            // sees it false.
            _inExc = true;
            // Only non-empty lists get a thread. With an empty id list no thread starts, and
            // neither progress nor finished is raised.
            if (list1.Count > 0)
            {
                // All three workers run StartTrans on this one instance, so they share _curIndex,
                // _inExc and the scratch fields that _transLock protects. The method returns as
                // soon as the threads have started and does not wait for any of them. Completion
                // is seen only through the transFinished event.
                Thread thread = new Thread(new ParameterizedThreadStart(StartTrans));
                // Background threads do not keep the process alive once the foreground threads
                // have ended.
                thread.IsBackground = true;
                // The share list itself is the thread argument. StartTrans casts it back with as,
                // so a list of another element type would arrive as null and be treated as an
                // empty share.
                thread.Start(list1);
            }
            if (list2.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(StartTrans));
                thread.IsBackground = true;
                // Started the same way as the first share. The order in which the three threads
                // actually run their items is left to the scheduler and to who gets _transLock
                // first.
                thread.Start(list2);
            }
            if (list3.Count > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(StartTrans));
                thread.IsBackground = true;
                thread.Start(list3);
            }
        }
        /// <summary>
        /// Worker body for one share of the items. A failure on one item is logged and still
        /// counted as progress, so the batch can reach its total and raise finished.
        /// </summary>
        private void StartTrans(object parm)
        {
            try
            {
                // as yields null for anything that is not an IList<int>. That case is handled like
                // an empty share by the check just below, which raises finished at once.
                IList<int> itemIdList = parm as IList<int>;
                // A missing or empty share raises finished directly, because no progress report
                // would trigger it.
                if (itemIdList == null || itemIdList.Count <= 0)
                {
                    FireCheckFinishedSafe();
                    return;
                }
                // Items are taken in the order of this share. With 7 ids, the first worker
                // converts ids at indexes 0, 3 and 6 of the batch, in that order, each one only
                // once it holds _transLock.
                for (int i = 0; i < itemIdList.Count; i++)
                {
                    // Checked between items only, so the current item is never cut short.
                    if (!_inExc)
                    {
                        return;
                    }
                    //处理用户的当前产品
                    try
                    {
                        // Any exception from the conversion, including schema fetch or XML parse
                        // failures, is confined to this item.
                        lock (_transLock)
                        {
                            // The lock spans the whole conversion, schema request included. Across
                            // the three workers, at most one item is converted at any moment. The
                            // workers overlap only while logging failures and reporting progress,
                            // which they do outside this lock.
                            Trans(itemIdList[i]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The item id in the message is the only record of which item failed.
                        // Execution falls through to the progress block below, so a failed item is
                        // counted like a converted one and the batch can still reach its total.
                        Log.WriteLog("转换商品" + itemIdList[i] + "失败", ex);
                    }
                    // The count is incremented and reported under one lock. Each report therefore
                    // carries a distinct count, and the call that brings the count to the total is
                    // the one that raises finished.
                    lock (_lockObj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe(_curIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch is reached only by failures outside the per-item try, for example a
                // handler throwing inside the progress report. The rest of this worker's share is
                // then abandoned, and those items are never counted.
                Log.WriteLog("转换商品失败", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        #endregion Trans 转换商品

        //判断是否有扩展属性
        private bool isExtends(IDictionary<string, Field> Dic)
        {
            // True when any schema key contains std_size_extends. This selects the size-group
            // branches of the conversion.
            foreach (string key in Dic.Keys)
            {
                if (key.IndexOf("std_size_extends") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        #region transProperty 转换属性
        /// <summary>
        /// Normalises the item's non-sale properties before the sale ones are converted. A value
        /// without ':' is copied to Aliasname. For a property whose Valuetype is 2, the value is
        /// also rewritten as Keys plus ':' plus the value, so Keys 12 with value abc becomes
        /// 12:abc. Other value types keep the bare value. Value must not be null.
        /// </summary>
        private void TransProperty(int itemId)
        {
            // Only the non-sale rows are read here. The sale rows are read separately, later in
            // Trans(int), through GetIsSellSpPropertyList.
            IList<Sp_property> tList = GetSpNotSellProList(itemId);
            IList<Sp_property> proList = new List<Sp_property>();
            foreach (Sp_property pro in tList)
            {
                Sp_property p = new Sp_property();
                // p refers to the loaded record itself, so the changes land on the object returned
                // by the dao. The freshly created Sp_property is discarded.
                p = pro;
                // A value already holding ':' passes through untouched and keeps its old
                // Aliasname. Only a bare value is copied to the alias and possibly prefixed.
                if (pro.Value.IndexOf(":") < 0)
                {
                    p.Aliasname = pro.Value;
                    // The property record is fetched for every bare value, and its Valuetype
                    // decides whether the keys prefix is added. For Valuetype 2 with Keys 20 and
                    // value red, Value becomes 20:red and Aliasname stays red.
                    Sys_sysProperty proInfo = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                    if (proInfo.Valuetype == 2)
                    {
                        p.Value = proInfo.Keys + ":" + pro.Value;
                    }
                }
                proList.Add(p);
            }
            // The old non-sale rows are deleted before the insert, so each property appears once.
            _Dao.DeleteNotSellProperty(itemId);
            _Dao.InsertSpPro(proList);
        }
        #endregion transProperty 转换属性
        //转化商品
        private void Trans(int itemId)
        {
            // Converts one item. It fetches the add schema for the item's category and product and
            // collects every option the schema offers into a map from "keys:value" to display
            // name. It then maps the item's old sale property values onto those options, rewrites
            // the SKU strings to the new values, and replaces the stored rows. When the schema
            // comes back empty the item is left as it was.
            Dictionary<string, string> sizeTable = new Dictionary<string, string>();
            // Schema keys already handed out on that same path. It keeps two old values from
            // borrowing one key, because the borrowed key itself is never removed from
            // newPropertyValueDic.
            List<string> values = new List<string>();
            // Filled only on the newer sale property path without size extensions. It maps
            // "propertyId:valueId" to the schema key borrowed for that value, so SKU strings
            // written with property ids can be rewritten afterwards.
            Dictionary<string, string> MatchPropertyIdValue = new Dictionary<string, string>();
            // item.Syssortid is the category used for the property-table lookups below. The
            // marketplace category for the schema request comes from the separate GetItemSysSort
            // row.
            Sp_item item = GetItem(itemId);
            //获取该商品保存的淘宝类目信息
            TmallItemAddSchemaGetRequest req = new TmallItemAddSchemaGetRequest();
            // The stored category row of the item. Only its Syssortid is used, to find the
            // category record whose Keys is then sent as the marketplace category id.
            Sp_sysSort itemSort = _Dao.GetItemSysSort(itemId);
            // The Keys of the item's stored category is sent as the marketplace category id.
            string salskeys = ToolServer.ProductData.GetSortById(itemSort.Syssortid).Keys;
            req.CategoryId = DataConvert.ToLong(salskeys);
            req.ProductId = item.Productid;
            req.IsvInit = true;
            //获取服饰结构
            TmallItemAddSchemaGetResponse response = ToolServer.Taobao.Item.TmallItemAddSchemaGet(req,item.Shopid);
            //服饰结构
            string addSchema = response.AddItemResult;
            // sort supplies IsNewSellPro and SizeGroupType, the two flags that choose among the
            // conversion layouts below. It is looked up by the same Keys as the request, before
            // the empty-schema check. Its fields are read only on the non-empty path.
            Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, salskeys);
            // An empty schema ends the item before TransProperty runs, so no stored row of this
            // item is touched.
            if (string.IsNullOrEmpty(addSchema))
            {
                return;
            }
            else
            {
                // This runs before the schema is parsed. If LoadXml or the schema reader throws
                // further down, the non-sale properties are already rewritten, while the sale
                // properties and SKUs stay as they were. The exception is caught and logged by the
                // worker loop.
                TransProperty(itemId);
                //获取schema
                XmlDocument assemblyDoc = new XmlDocument();
                assemblyDoc.LoadXml(addSchema);
                //获取货品结构
                IDictionary<string, Field> Dic = SchemaReader.ReadXmlForMap(assemblyDoc.InnerXml);
                // isDarwin is an instance field, so it is reset for every item. Without the reset,
                // an item converted after one with a darwin_sku schema would take the Darwin path
                // as well.
                isDarwin = false;
                foreach (string key in Dic.Keys)
                {
                    if (key == "darwin_sku")
                    {
                        isDarwin = true;
                        break;
                    }
                }
                // Every option the schema offers, keyed "keys:value" with its display name as
                // value. When an old value is mapped onto an option, that key is removed. This
                // stops a second old value from being mapped to the same option.
                Dictionary<string, string> newPropertyValueDic = new Dictionary<string, string>();
                // Maps an old value to the new value chosen for it by GetMatchProperty. The SKU
                // rewrite below uses it to carry SKU strings over. Add throws on a repeated old
                // value, and that fails the whole item.
                Dictionary<string, string> OldNewPropertyDic = new Dictionary<string, string>();
                // Set when a prop_extend_ group holds a PROPERTY field other than prop_image. On
                // the newer sale property path without size extensions, unmatched values then keep
                // their old name under a synthetic negative value, instead of borrowing an
                // existing schema option.
                bool hasExtendProperty = false;
                // One pass over the top-level fields fills newPropertyValueDic from three kinds of
                // group: prop_extend_ groups, std_ groups with _extends_ in the id, and any other
                // id containing sku. The tests form an else-if chain on the field's Id, so each
                // field is handled by the first test it meets.
                foreach (string key in Dic.Keys)
                {
                    //正常货品结构
                    if (Dic[key].Id.IndexOf("prop_extend_") >= 0)
                    {
                        if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                        {
                            MultiComplexField complexField = Dic[key] as MultiComplexField;
                            List<Field> fieldList = complexField.GetFieldList();
                            foreach(Field f in fieldList)
                            {
                                // Children are matched by substring too. A SINGLECHECK child adds
                                // its options to the map, a PROPERTY child other than prop_image
                                // sets hasExtendProperty, and children of any other type are
                                // ignored.
                                if (f.Id.IndexOf("prop_") >= 0)
                                {
                                    if (f.Type == FieldTypeEnum.SINGLECHECK)
                                    {
                                        SingleCheckField singleCheckField = f as SingleCheckField;
                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                        // The part of the field id after the last '_' is the
                                        // property keys used as prefix. Field prop_123 with option
                                        // 45 gives key 123:45. An option that already reads 123:45
                                        // is stored as it is.
                                        string valueSkeys = f.Id.Substring(f.Id.LastIndexOf("_") + 1);
                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                        {
                                            if (o.Value.IndexOf(":") >= 0)
                                            {
                                                // The first display name seen for a key is kept.
                                                // Later duplicates from other fields are ignored
                                                // rather than thrown on.
                                                if (!newPropertyValueDic.ContainsKey(o.Value))
                                                {
                                                    newPropertyValueDic.Add(o.Value, o.GetDisplayName());
                                                }
                                            }
                                            else
                                            {
                                                if (!newPropertyValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                                {
                                                    newPropertyValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                                }
                                            }
                                        }
                                    }
                                    else if(f.Type == FieldTypeEnum.PROPERTY && f.Id != "prop_image")
                                    {
                                        hasExtendProperty = true;
                                    }
                                }
                            }
                        }
                    }
                    //扩展货品结构
                    else if (Dic[key].Id.IndexOf("std_") >= 0 && Dic[key].Id.IndexOf("_extends_") >= 0)
                    {
                        // Size extension groups. Options of std_size_prop_ single-check fields go
                        // into the same map, prefixed the same way as the regular ones.
                        if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                        {
                            MultiComplexField complexField = Dic[key] as MultiComplexField;
                            List<Field> fieldList = complexField.GetFieldList();
                            foreach (Field fieldParent in fieldList)
                            {
                                // Only children whose id contains std_size_prop_ are read here.
                                // The group's other children are read later by the per-group scans
                                // that fill PropertySizeValueDic.
                                if (fieldParent.Id.IndexOf("std_size_prop_") >= 0)
                                {
                                    if (fieldParent.Type == FieldTypeEnum.SINGLECHECK)
                                    {
                                        SingleCheckField singleCheckField = fieldParent as SingleCheckField;
                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                        string valueSkeys = fieldParent.Id.Substring(fieldParent.Id.LastIndexOf("_") + 1);
                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                        {
                                            if (o.Value.IndexOf(":") >= 0)
                                            {
                                                if (!newPropertyValueDic.ContainsKey(o.Value))
                                                {
                                                    newPropertyValueDic.Add(o.Value, o.GetDisplayName());
                                                }
                                            }
                                            else
                                            {
                                                if (!newPropertyValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                                {
                                                    newPropertyValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Dic[key].Id.IndexOf("sku") >= 0)
                    {
                        // Any other key containing "sku", such as the SKU table itself. Its
                        // single-check columns contribute their options too.
                        if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                        {
                            MultiComplexField complexField = Dic[key] as MultiComplexField;
                            List<Field> fieldList = complexField.GetFieldList();
                            // Each child of the SKU table is taken on its own; the four named
                            // plain columns are skipped, and any other single-check column adds
                            // its options.
                            foreach (Field f in fieldList)
                            {
                                // These SKU columns carry no option list, so they add nothing to
                                // the map.
                                if (f.Id == "sku_barcode" || f.Id == "sku_outerId" || f.Id == "sku_quantity" || f.Id == "sku_price")
                                {
                                    //不做处理
                                }
                                else if (f.Type == FieldTypeEnum.SINGLECHECK)
                                {
                                    SingleCheckField singleCheckField = f as SingleCheckField;
                                    IList<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                    string valueSkeys = f.Id.Substring(f.Id.LastIndexOf("_") + 1);
                                    foreach (RENRAFEN.Schema.Options.Option o in ol)
                                    {
                                        // Here a value that starts with ':' counts as unprefixed
                                        // and gets the field suffix put in front of it.
                                        if (o.Value.IndexOf(":") > 0)
                                        {
                                            if (!newPropertyValueDic.ContainsKey(o.Value))
                                            {
                                                newPropertyValueDic.Add(o.Value, o.GetDisplayName());
                                            }
                                        }
                                        else
                                        {
                                            if (!newPropertyValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                            {
                                                newPropertyValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //原始属性值列表
                IList<Sp_property> oldPropertyList = GetIsSellSpPropertyList(itemId);
                //新的属性值列表
                IList<Sp_property> newPropertyList = new List<Sp_property>();

                //原始属性值列表
                IList<Sp_sellProperty> oldSellPropertyList = GetSpSellPropertyList(itemId);
                //新的属性值列表
                IList<Sp_sellProperty> sellProList = new List<Sp_sellProperty>();
                // Without darwin_sku, old sale values are matched one option at a time. The darwin
                // branch further down matches whole SKUs against the cspuId options instead.
                if (!isDarwin)
                {
                    // Old values already placed in newPropertyList by a first pass. The second
                    // passes skip them so that no value is emitted twice.
                    List<string> checkValueList = new List<string>();
                    // Synthetic values for sizes and unmatched values, counting down within this
                    // item. The first one becomes keys:-1001 and the next keys:-1002. It restarts
                    // for every item, unlike colorNum.
                    int checkQty = -1001;
                    // Four layouts follow. They depend on whether the category uses the newer sale
                    // property format and whether the schema has size extension fields.
                    if (sort.IsNewSellPro)
                    {
                        // With size extensions, the newer format uses two passes, first exact
                        // matches and then the rest. The else further down handles the newer
                        // format without size extensions in one pass.
                        if (isExtends(Dic))
                        {
                            //属性值处理
                            foreach (Sp_property p in oldPropertyList)
                            {
                                // A value without ':' has no property keys and cannot be matched
                                // to any schema option, so it is left out.
                                if (p.Value.IndexOf(":") < 0)
                                {
                                    continue;
                                }
                                string keys = "";
                                string propertyName = "";
                                // The part before the first ':' names the property. Only a
                                // positive number is looked up. Otherwise propertyName stays empty
                                // and the value is treated as a non-size property.
                                if (p.Value.IndexOf(":") > 0)
                                {
                                    keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                }
                                if (DataConvert.ToInt(keys) > 0)
                                {
                                    // The property table of the item's category is read again for
                                    // every value. The first row whose keys equals the value's
                                    // keys supplies the name.
                                    DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                    if (propertyDt.Rows.Count > 0)
                                    {
                                        // A DataTable filter expression compares the keys column
                                        // with the text. If several rows match, only the first
                                        // supplies the name, and the name alone decides whether
                                        // the value counts as a size.
                                        DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                        if (dr.Length > 0)
                                        {
                                            propertyName = dr[0]["Name"].ToString();
                                        }
                                    }
                                }


                                // First pass, which takes values that appear in the schema
                                // exactly. Non-size values always go through here. Size values
                                // (property name containing 码 or 尺) go through here only when the
                                // category has a SizeGroupType; otherwise the else branch below
                                // handles them.
                                if ((propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0) || !string.IsNullOrEmpty(sort.SizeGroupType))
                                {
                                    if (newPropertyValueDic.ContainsKey(p.Value))
                                    {
                                        Sp_property pItem = new Sp_property();
                                        pItem.Aliasname = p.Name;
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        // For a non-size value, the option's display name becomes
                                        // Name and the old name stays as the alias.
                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                        {
                                            if (newPropertyValueDic.ContainsKey(p.Value))
                                            {
                                                pItem.Name = newPropertyValueDic[p.Value];
                                            }
                                            else
                                            {
                                                pItem.Name = pItem.Aliasname;
                                                pItem.Aliasname = "";
                                            }
                                        }
                                        else
                                        {
                                            // A size value is named by the schema option as well.
                                            // Its alias is cleared further down, once the value is
                                            // known to be a size.
                                            pItem.Name = newPropertyValueDic[p.Value];
                                        }
                                        // The value is kept unchanged because it already exists in
                                        // the schema exactly.
                                        pItem.Value = p.Value;
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        pItem.PicUrl = p.PicUrl;
                                        // The value is recorded as handled and its option is
                                        // claimed, so the second pass cannot hand that option to
                                        // another value.
                                        checkValueList.Add(p.Value);
                                        newPropertyValueDic.Remove(p.Value);
                                        if (propertyName.IndexOf("码") >= 0 || propertyName.IndexOf("尺") >= 0)
                                        {
                                            pItem.Aliasname = "";
                                            string SizeGroup = "";
                                            // The size group is looked up in this order. First, a
                                            // std_size_extends_ option equal to the value gives
                                            // the group named in its disableRule on
                                            // std_size_group. Next, a std_size_group option whose
                                            // display name contains 自定义 replaces that group if
                                            // such an option exists. Only if the group is still
                                            // empty is the first option with a non-empty display
                                            // name taken.
                                            foreach (string key in Dic.Keys)
                                            {
                                                // Only map keys containing std_size_extends_ are
                                                // searched for an option equal to the value.
                                                if (key.IndexOf("std_size_extends_") >= 0)
                                                {
                                                    if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                    {
                                                        MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                        List<Field> fieldList = complexField.GetFieldList();
                                                        foreach (Field f in fieldList)
                                                        {
                                                            if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                            {
                                                                SingleCheckField singleCheckField = f as SingleCheckField;
                                                                List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                {
                                                                    // The option must equal the whole keys:value text.
                                                                    // An option whose value was stored without the
                                                                    // prefix never matches here, even though it was
                                                                    // added to the main map with one.
                                                                    if (o.Value == pItem.Value)
                                                                    {
                                                                        RENRAFEN.Schema.Rules.Rule rule = f.GetRuleByName("disableRule");
                                                                        if (rule != null && rule.DependGroup != null)
                                                                        {
                                                                            IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                            foreach (DependExpress de in dList)
                                                                            {
                                                                                // Only the first expression that names
                                                                                // std_size_group is used, and its Value is taken as
                                                                                // the group.
                                                                                if (de.FieldId == "std_size_group")
                                                                                {
                                                                                    SizeGroup = de.Value;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    // Scanning of this field's options stops as soon as
                                                                    // a group is known.
                                                                    if (!string.IsNullOrEmpty(SizeGroup))
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // This runs even when the disableRule lookup already
                                            // found a group, so a 自定义 option of std_size_group
                                            // always takes precedence.
                                            foreach (string key in Dic.Keys)
                                            {
                                                if (key.IndexOf("std_size_group") >= 0)
                                                {
                                                    if (Dic[key].Type == FieldTypeEnum.SINGLECHECK)
                                                    {
                                                        SingleCheckField singleCheckField = Dic[key] as SingleCheckField;
                                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                        {
                                                            // The group is the option's Value, not its display
                                                            // name. The display name only serves to pick the
                                                            // option.
                                                            if (o.DisplayName().IndexOf("自定义") >= 0)
                                                            {
                                                                SizeGroup = o.Value;
                                                                break;
                                                            }
                                                        }
                                                        // Only if no option carried 自定义 does the first
                                                        // option with a display name become the group. An
                                                        // option found by the first loop is therefore never
                                                        // replaced by the fallback.
                                                        if (string.IsNullOrEmpty(SizeGroup))
                                                        {
                                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                            {
                                                                if (!string.IsNullOrEmpty(o.DisplayName()))
                                                                {
                                                                    SizeGroup = o.Value;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Stored only on size rows. Non-size rows keep
                                            // whatever SizeGroup a new Sp_property starts with.
                                            pItem.SizeGroup = SizeGroup;
                                        }
                                        pItem.Shopid = p.Shopid;
                                        newPropertyList.Add(pItem);
                                    }
                                }
                                else
                                {
                                    // A size value in a category without SizeGroupType that exists
                                    // in the schema exactly. It is kept under the schema display
                                    // name, and its alias and picture come from the matching old
                                    // records.
                                    if (newPropertyValueDic.ContainsKey(p.Value))
                                    {
                                        // This holds at this point, because values without ':'
                                        // were skipped at the top of the loop.
                                        if (p.Value.IndexOf(":") >= 0)
                                        {
                                            Sp_property pItem = new Sp_property();
                                            pItem.Itemid = p.Itemid;
                                            pItem.Sysid = p.Sysid;
                                            pItem.Propertyid = p.Propertyid;
                                            pItem.PicUrl = p.PicUrl;
                                            // Alias and picture come from the old records. A
                                            // record whose Propertykeys equals the value with its
                                            // colons removed (12:34 against 1234) gives the old
                                            // name as alias. Otherwise a Valuetype 2 record with
                                            // the same name gives the cleaned size text, and a
                                            // Valuetype 3 record gives the picture. There is no
                                            // break, so the last matching record wins.
                                            foreach (Sp_property pro in oldPropertyList)
                                            {
                                                if (!string.IsNullOrEmpty(pro.Propertykeys))
                                                {
                                                    // The old record whose Propertykeys equals the value
                                                    // without its colons is the value's own record; for
                                                    // example, Propertykeys 1234 matches value 12:34. It
                                                    // supplies p.Name as the alias.
                                                    if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                    {
                                                        pItem.Aliasname = p.Name;
                                                    }
                                                }
                                                else
                                                {
                                                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                    // The category property of the old record is
                                                    // compared by name with the old value's name. A
                                                    // match links that other old record to this value,
                                                    // either for its text (Valuetype 2) or its picture
                                                    // (Valuetype 3).
                                                    if (property.Valuetype == 2 && property.Name == p.Name)
                                                    {
                                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                        {
                                                            pItem.Aliasname = GetNewStr(pro.Name);
                                                        }
                                                        else
                                                        {
                                                            // For a size, the text is stripped of region codes
                                                            // first and then normalised. EUR38码 loses EUR in
                                                            // GetNewStr, then GetNewInfo drops 码 and returns 38,
                                                            // because 38 passes CheckTxb.
                                                            pItem.Aliasname = GetNewInfo(GetNewStr(pro.Name));
                                                        }
                                                    }
                                                    else if (property.Valuetype == 3 && property.Name == p.Name)
                                                    {
                                                        pItem.PicUrl = pro.Name;
                                                    }
                                                }
                                            }
                                            if (newPropertyValueDic.ContainsKey(p.Value))
                                            {
                                                pItem.Name = newPropertyValueDic[p.Value];
                                            }
                                            else
                                            {
                                                pItem.Name = pItem.Aliasname;
                                                pItem.Aliasname = "";
                                            }
                                            pItem.Value = p.Value;
                                            pItem.Issellpro = p.Issellpro;
                                            pItem.Propertykeys = p.Propertykeys;
                                            // The option is claimed before the group lookup, so no
                                            // later value of this item can take it.
                                            newPropertyValueDic.Remove(p.Value);
                                            // The alias gathered from the old records is discarded
                                            // for these size rows. Only the picture found in that
                                            // loop is kept.
                                            pItem.Aliasname = "";
                                            string SizeGroup = "";
                                            foreach (string key in Dic.Keys)
                                            {
                                                if (key.IndexOf("std_size_extends_") >= 0)
                                                {
                                                    if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                    {
                                                        MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                        List<Field> fieldList = complexField.GetFieldList();
                                                        foreach (Field f in fieldList)
                                                        {
                                                            if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                            {
                                                                SingleCheckField singleCheckField = f as SingleCheckField;
                                                                List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                {
                                                                    if (o.Value == pItem.Value)
                                                                    {
                                                                        RENRAFEN.Schema.Rules.Rule rule = f.GetRuleByName("disableRule");
                                                                        if (rule != null && rule.DependGroup != null)
                                                                        {
                                                                            IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                            foreach (DependExpress de in dList)
                                                                            {
                                                                                if (de.FieldId == "std_size_group")
                                                                                {
                                                                                    SizeGroup = de.Value;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    if (!string.IsNullOrEmpty(SizeGroup))
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // As in the first branch, a 自定义 option of
                                            // std_size_group overrides any group found through
                                            // disableRule.
                                            foreach (string key in Dic.Keys)
                                            {
                                                if (key.IndexOf("std_size_group") >= 0)
                                                {
                                                    if (Dic[key].Type == FieldTypeEnum.SINGLECHECK)
                                                    {
                                                        SingleCheckField singleCheckField = Dic[key] as SingleCheckField;
                                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                        {
                                                            if (o.DisplayName().IndexOf("自定义") >= 0)
                                                            {
                                                                SizeGroup = o.Value;
                                                                break;
                                                            }
                                                        }
                                                        if (string.IsNullOrEmpty(SizeGroup))
                                                        {
                                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                            {
                                                                if (!string.IsNullOrEmpty(o.DisplayName()))
                                                                {
                                                                    SizeGroup = o.Value;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            pItem.SizeGroup = SizeGroup;
                                            pItem.Shopid = p.Shopid;
                                            // Recorded so the second pass does not map this size
                                            // value again.
                                            checkValueList.Add(p.Value);
                                            newPropertyList.Add(pItem);
                                        }
                                    }
                                }
                            }

                            // Second pass. It takes values the first pass did not place and that
                            // have no exact option left in the schema map.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                if (p.Value.IndexOf(":") < 0)
                                {
                                    continue;
                                }
                                string keys = "";
                                string propertyName = "";
                                if (p.Value.IndexOf(":") > 0)
                                {
                                    keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                }
                                // The property name is looked up again for every value in this
                                // pass, in the same way as in the first pass.
                                if (DataConvert.ToInt(keys) > 0)
                                {
                                    DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                    if (propertyDt.Rows.Count > 0)
                                    {
                                        DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                        if (dr.Length > 0)
                                        {
                                            propertyName = dr[0]["Name"].ToString();
                                        }
                                    }
                                }




                                // This uses the same size test as the first pass. Non-size values,
                                // and sizes in a category with SizeGroupType, are handled here.
                                if ((propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0) || !string.IsNullOrEmpty(sort.SizeGroupType))
                                {
                                    // Values that the first pass placed are skipped here.
                                    if (!checkValueList.Contains(p.Value))
                                    {
                                        if (!newPropertyValueDic.ContainsKey(p.Value))
                                        {
                                            // For a non-size value, the closest schema option is
                                            // taken through GetMatchProperty and named after that
                                            // option. When the result has no display name, the old
                                            // name is used instead. The old-to-new pair is kept
                                            // for the SKU rewrite.
                                            if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                            {
                                                Sp_property pItem = new Sp_property();
                                                pItem.Aliasname = p.Name;
                                                pItem.Itemid = p.Itemid;
                                                pItem.Sysid = p.Sysid;
                                                pItem.Propertykeys = p.Propertykeys;
                                                pItem.Propertyid = p.Propertyid;
                                                // This may return a synthetic keys:-1001 style value
                                                // when the schema has no option for this property at
                                                // all.
                                                pItem.Value = GetMatchProperty(newPropertyValueDic, item.Syssortid, p.Value, p.Name);
                                                // Looks up the display name of the returned key. A
                                                // synthetic keys:-1001 style value is not a key, so
                                                // Name stays empty and the fallback below uses the
                                                // old name.
                                                foreach (string key in newPropertyValueDic.Keys)
                                                {
                                                    if (pItem.Value == key)
                                                    {
                                                        pItem.Name = newPropertyValueDic[key];
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(pItem.Name) && !string.IsNullOrEmpty(pItem.Aliasname))
                                                {
                                                    pItem.Name = pItem.Aliasname;
                                                    pItem.Aliasname = "";
                                                }
                                                pItem.Issellpro = p.Issellpro;
                                                pItem.PicUrl = p.PicUrl;
                                                // The chosen option is claimed so that no other old
                                                // value is mapped onto it.
                                                if (newPropertyValueDic.ContainsKey(pItem.Value))
                                                {
                                                    newPropertyValueDic.Remove(pItem.Value);
                                                }
                                                pItem.Shopid = p.Shopid;
                                                newPropertyList.Add(pItem);
                                                // This throws if two old sale properties carry the
                                                // same unmatched value, and the item then fails as a
                                                // whole.
                                                OldNewPropertyDic.Add(p.Value,pItem.Value);
                                            }
                                            else
                                            {
                                                // For a size value in the second pass, the group
                                                // comes from std_size_group alone. An option whose
                                                // display name contains 自定义 is preferred; otherwise
                                                // the first option with a non-empty display name is
                                                // taken.
                                                string SizeGroup = "";
                                                foreach (string key in Dic.Keys)
                                                {
                                                    if (key.IndexOf("std_size_group") >= 0)
                                                    {
                                                        if (Dic[key].Type == FieldTypeEnum.SINGLECHECK)
                                                        {
                                                            SingleCheckField singleCheckField = Dic[key] as SingleCheckField;
                                                            List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                            {
                                                                if (o.DisplayName().IndexOf("自定义") >= 0)
                                                                {
                                                                    SizeGroup = o.Value;
                                                                    break;
                                                                }
                                                            }
                                                            if (string.IsNullOrEmpty(SizeGroup))
                                                            {
                                                                foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                {
                                                                    if (!string.IsNullOrEmpty(o.DisplayName()))
                                                                    {
                                                                        SizeGroup = o.Value;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // The test is made on the chosen group's option
                                                // value, not on its display name.
                                                if (SizeGroup.IndexOf("自定义") >= 0)
                                                {
                                                    // In a custom group the size keeps its own identity
                                                    // under a synthetic value, rather than being mapped
                                                    // onto a schema size.
                                                    Sp_property pItem = new Sp_property();
                                                    pItem.Aliasname = p.Name;
                                                    pItem.Itemid = p.Itemid;
                                                    pItem.Sysid = p.Sysid;
                                                    pItem.Propertykeys = p.Propertykeys;
                                                    pItem.Propertyid = p.Propertyid;
                                                    if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                    {
                                                        pItem.Value = p.Value;
                                                        pItem.Name = p.Name;
                                                    }
                                                    else
                                                    {
                                                        // In a custom group a size gets a synthetic value
                                                        // keys:-1001, keys:-1002 and so on, so each size
                                                        // stays distinct without a schema option. Its name
                                                        // is cleaned through GetNewInfo.
                                                        pItem.Name = GetNewInfo(p.Name);
                                                        pItem.Value = p.Value.Substring(0, p.Value.IndexOf(":") + 1) + checkQty;
                                                        checkQty--;
                                                    }
                                                    pItem.Issellpro = p.Issellpro;
                                                    pItem.PicUrl = p.PicUrl;
                                                    // Because SizeGroup is already set, each field's
                                                    // option scan below stops after its first option
                                                    // unless that option equals the synthetic value. In
                                                    // that case the 自定义 group found above is kept.
                                                    if (propertyName.IndexOf("码") >= 0 || propertyName.IndexOf("尺") >= 0)
                                                    {
                                                        pItem.Aliasname = "";
                                                        foreach (string key in Dic.Keys)
                                                        {
                                                            if (key.IndexOf("std_size_extends_") >= 0)
                                                            {
                                                                if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                                {
                                                                    MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                                    List<Field> fieldList = complexField.GetFieldList();
                                                                    foreach (Field f in fieldList)
                                                                    {
                                                                        if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                                        {
                                                                            SingleCheckField singleCheckField = f as SingleCheckField;
                                                                            List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                            {
                                                                                if (o.Value == pItem.Value)
                                                                                {
                                                                                    RENRAFEN.Schema.Rules.Rule rule = f.GetRuleByName("disableRule");
                                                                                    if (rule != null && rule.DependGroup != null)
                                                                                    {
                                                                                        IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                                        foreach (DependExpress de in dList)
                                                                                        {
                                                                                            if (de.FieldId == "std_size_group")
                                                                                            {
                                                                                                SizeGroup = de.Value;
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                if (!string.IsNullOrEmpty(SizeGroup))
                                                                                {
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        pItem.SizeGroup = SizeGroup;
                                                    }
                                                    pItem.Shopid = p.Shopid;
                                                    newPropertyList.Add(pItem);
                                                }
                                                else
                                                {
                                                    // The size options of this group are refilled from
                                                    // every std_size_extends single-check field that has
                                                    // a rule depending on the group value. The map is
                                                    // cleared first so that options from an earlier
                                                    // value or item do not remain.
                                                    PropertySizeValueDic.Clear();
                                                    foreach (string key in Dic.Keys)
                                                    {
                                                        if (Dic[key].Id.IndexOf("std_size_extends") >= 0)
                                                        {
                                                            if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                            {
                                                                MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                                List<Field> fieldList = complexField.GetFieldList();
                                                                foreach (Field f in fieldList)
                                                                {
                                                                    if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                                    {
                                                                        SingleCheckField singleCheckField = f as SingleCheckField;
                                                                        List<RENRAFEN.Schema.Rules.Rule> rules = f.GetRules();
                                                                        foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                                                                        {
                                                                            if (rule != null && rule.DependGroup != null)
                                                                            {
                                                                                IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                                foreach (DependExpress de in dList)
                                                                                {
                                                                                    // Any expression of any rule on the field counts,
                                                                                    // whatever field it names, as long as its value
                                                                                    // equals the group.
                                                                                    if (de.Value == SizeGroup)
                                                                                    {
                                                                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                                        // The same prefix rule as for the main map: the
                                                                                        // field id suffix goes in front of an unprefixed
                                                                                        // option value.
                                                                                        string valueSkeys = f.Id.Substring(f.Id.LastIndexOf("_") + 1);
                                                                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                                        {
                                                                                            if (o.Value.IndexOf(":") >= 0)
                                                                                            {
                                                                                                if (!PropertySizeValueDic.ContainsKey(o.Value))
                                                                                                {
                                                                                                    PropertySizeValueDic.Add(o.Value, o.GetDisplayName());
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (!PropertySizeValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                                                                                {
                                                                                                    PropertySizeValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    Sp_property pItem = new Sp_property();
                                                    pItem.Aliasname = p.Name;
                                                    pItem.Itemid = p.Itemid;
                                                    pItem.Sysid = p.Sysid;
                                                    pItem.Propertykeys = p.Propertykeys;
                                                    pItem.Propertyid = p.Propertyid;
                                                    // The group is stored only when one was found.
                                                    if (!string.IsNullOrEmpty(SizeGroup))
                                                    {
                                                        pItem.SizeGroup = SizeGroup;
                                                    }
                                                    // The value is matched against the group's sizes
                                                    // only, not against all schema options.
                                                    pItem.Value = GetMatchProperty(PropertySizeValueDic, item.Syssortid, p.Value, p.Name);
                                                    foreach (string key in PropertySizeValueDic.Keys)
                                                    {
                                                        if (pItem.Value == key)
                                                        {
                                                            pItem.Name = PropertySizeValueDic[key];
                                                        }
                                                    }
                                                    if (string.IsNullOrEmpty(pItem.Name) && !string.IsNullOrEmpty(pItem.Aliasname))
                                                    {
                                                        pItem.Name = pItem.Aliasname;
                                                        pItem.Aliasname = "";
                                                    }
                                                    pItem.Issellpro = p.Issellpro;
                                                    pItem.PicUrl = p.PicUrl;
                                                    // The matched size is claimed so that the next size
                                                    // value of this item cannot take it.
                                                    if (PropertySizeValueDic.ContainsKey(pItem.Value))
                                                    {
                                                        PropertySizeValueDic.Remove(pItem.Value);
                                                    }
                                                    pItem.Shopid = p.Shopid;
                                                    newPropertyList.Add(pItem);
                                                    // Recorded for the SKU rewrite, which rebuilds the
                                                    // old pair from the property Keys and the segment's
                                                    // value id. A repeated old value throws here and
                                                    // fails the item.
                                                    OldNewPropertyDic.Add(p.Value, pItem.Value);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Handles size values when the category has no SizeGroupType.
                                    // Every such old value is processed here, whether or not the
                                    // first pass already placed it.
                                    string SizeGroup = "";
                                    foreach (string key in Dic.Keys)
                                    {
                                        if (key.IndexOf("std_size_group") >= 0)
                                        {
                                            if (Dic[key].Type == FieldTypeEnum.SINGLECHECK)
                                            {
                                                SingleCheckField singleCheckField = Dic[key] as SingleCheckField;
                                                List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                {
                                                    if (o.DisplayName().IndexOf("自定义") >= 0)
                                                    {
                                                        SizeGroup = o.Value;
                                                        break;
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(SizeGroup))
                                                {
                                                    foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                    {
                                                        if (!string.IsNullOrEmpty(o.DisplayName()))
                                                        {
                                                            SizeGroup = o.Value;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // In a custom group, each size value keeps its old name under
                                    // a synthetic keys:-1001 style value, and gets the group from
                                    // a matching disableRule where there is one.
                                    if (SizeGroup.IndexOf("自定义") >= 0)
                                    {
                                        if (p.Value.IndexOf(":") >= 0)
                                        {
                                            Sp_property pItem = new Sp_property();
                                            pItem.Itemid = p.Itemid;
                                            pItem.Sysid = p.Sysid;
                                            pItem.Propertyid = p.Propertyid;
                                            pItem.PicUrl = p.PicUrl;
                                            // Every old record is scanned and the last match wins,
                                            // as in the first pass.
                                            foreach (Sp_property pro in oldPropertyList)
                                            {
                                                if (!string.IsNullOrEmpty(pro.Propertykeys))
                                                {
                                                    if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                    {
                                                        pItem.Aliasname = p.Name;
                                                    }
                                                }
                                                else
                                                {
                                                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                    // When the old record's property is of Valuetype 2
                                                    // and has this name, the alias comes from the
                                                    // record's Value, stripped of region codes and, for
                                                    // sizes, normalised too. The following else belongs
                                                    // to this outer test, so a Valuetype 3 record with
                                                    // the name sets the picture.
                                                    if (property.Valuetype == 2 && property.Name == p.Name)
                                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                        {
                                                            pItem.Aliasname = GetNewStr(pro.Value);
                                                        }
                                                        else
                                                        {
                                                            pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                        }
                                                    else if (property.Valuetype == 3 && property.Name == p.Name)
                                                    {
                                                        pItem.PicUrl = pro.Value;
                                                    }
                                                }
                                            }
                                            // The old name is kept unchanged here, whereas the
                                            // custom branch of the second pass above runs it
                                            // through GetNewInfo.
                                            pItem.Name = p.Name;
                                            pItem.Value = p.Value.Substring(0, p.Value.IndexOf(":") + 1) + checkQty;
                                            checkQty--;
                                            pItem.Issellpro = p.Issellpro;
                                            pItem.Propertykeys = p.Propertykeys;
                                            // The old key is dropped from the map if the schema
                                            // had it, so no later value can claim it. The
                                            // synthetic value itself is never a key of the map.
                                            newPropertyValueDic.Remove(p.Value);
                                            foreach (string key in Dic.Keys)
                                            {
                                                if (key.IndexOf("std_size_extends_") >= 0)
                                                {
                                                    if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                    {
                                                        MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                        List<Field> fieldList = complexField.GetFieldList();
                                                        foreach (Field f in fieldList)
                                                        {
                                                            if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                            {
                                                                SingleCheckField singleCheckField = f as SingleCheckField;
                                                                List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                {
                                                                    // Only an option equal to the synthetic value could
                                                                    // change the group. Since SizeGroup is already set,
                                                                    // each field's scan stops after its first option.
                                                                    if (o.Value == pItem.Value)
                                                                    {
                                                                        RENRAFEN.Schema.Rules.Rule rule = f.GetRuleByName("disableRule");
                                                                        if (rule != null && rule.DependGroup != null)
                                                                        {
                                                                            IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                            foreach (DependExpress de in dList)
                                                                            {
                                                                                if (de.FieldId == "std_size_group")
                                                                                {
                                                                                    SizeGroup = de.Value;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    if (!string.IsNullOrEmpty(SizeGroup))
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            pItem.SizeGroup = SizeGroup;
                                            pItem.Shopid = p.Shopid;
                                            newPropertyList.Add(pItem);
                                        }
                                    }
                                    else
                                    {
                                        // A value without ':' cannot carry a property keys and is
                                        // skipped.
                                        if (p.Value.IndexOf(":") < 0)
                                        {
                                            continue;
                                        }
                                        // Collects the sizes of this group from std_size_extends
                                        // fields whose rules depend on the group value.
                                        PropertySizeValueDic.Clear();
                                        foreach (string key in Dic.Keys)
                                        {
                                            if (Dic[key].Id.IndexOf("std_size_extends") >= 0)
                                            {
                                                if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                                {
                                                    MultiComplexField complexField = Dic[key] as MultiComplexField;
                                                    List<Field> fieldList = complexField.GetFieldList();
                                                    foreach (Field f in fieldList)
                                                    {
                                                        if (f.Type == FieldTypeEnum.SINGLECHECK)
                                                        {
                                                            SingleCheckField singleCheckField = f as SingleCheckField;
                                                            List<RENRAFEN.Schema.Rules.Rule> rules = f.GetRules();
                                                            foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                                                            {
                                                                if (rule == null || rule.DependGroup == null)
                                                                {
                                                                    continue;
                                                                }
                                                                IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                                foreach (DependExpress de in dList)
                                                                {
                                                                    // Any rule expression whose value equals the group
                                                                    // admits all of the field's options, whatever field
                                                                    // the expression names.
                                                                    if (de.Value == SizeGroup)
                                                                    {
                                                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                                        string valueSkeys = f.Id.Substring(f.Id.LastIndexOf("_") + 1);
                                                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                                        {
                                                                            if (o.Value.IndexOf(":") >= 0)
                                                                            {
                                                                                if (!PropertySizeValueDic.ContainsKey(o.Value))
                                                                                {
                                                                                    PropertySizeValueDic.Add(o.Value, o.GetDisplayName());
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (!PropertySizeValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                                                                {
                                                                                    PropertySizeValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (p.Value.IndexOf(":") >= 0)
                                        {
                                            // Only size properties are mapped onto a size of the
                                            // group here. Their alias and picture come from the
                                            // old records in the same way as in the first pass.
                                            if (propertyName.IndexOf("码") >= 0 || propertyName.IndexOf("尺") >= 0)
                                            {
                                                Sp_property pItem = new Sp_property();
                                                pItem.Aliasname = p.Name;
                                                pItem.Itemid = p.Itemid;
                                                pItem.Sysid = p.Sysid;
                                                pItem.Propertykeys = p.Propertykeys;
                                                pItem.Propertyid = p.Propertyid;
                                                // Matched against this group's sizes only. If no
                                                // size shares the old keys, GetMatchProperty returns
                                                // a synthetic value taken from colorNum.
                                                pItem.Value = GetMatchProperty(PropertySizeValueDic, item.Syssortid, p.Value, p.Name);
                                                foreach (string key in PropertySizeValueDic.Keys)
                                                {
                                                    if (pItem.Value == key)
                                                    {
                                                        pItem.Name = PropertySizeValueDic[key];
                                                    }
                                                }
                                                if (PropertySizeValueDic.ContainsKey(pItem.Value))
                                                {
                                                    PropertySizeValueDic.Remove(pItem.Value);
                                                }
                                                pItem.PicUrl = p.PicUrl;
                                                // The alias starts as the old name and may be
                                                // overwritten by this loop. The last matching old
                                                // record decides both alias and picture.
                                                foreach (Sp_property pro in oldPropertyList)
                                                {
                                                    if (!string.IsNullOrEmpty(pro.Propertykeys))
                                                    {
                                                        if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                        {
                                                            pItem.Aliasname = p.Name;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                        if (property.Valuetype == 2 && property.Name == p.Name)
                                                            if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                            {
                                                                pItem.Aliasname = GetNewStr(pro.Value);
                                                            }
                                                            else
                                                            {
                                                                pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                            }
                                                        else if (property.Valuetype == 3 && property.Name == p.Name)
                                                        {
                                                            pItem.PicUrl = pro.Value;
                                                        }
                                                    }
                                                }
                                                pItem.Issellpro = p.Issellpro;
                                                // Every row from this branch gets the group chosen
                                                // for the value. That group is empty when
                                                // std_size_group offered no option with a display
                                                // name.
                                                pItem.SizeGroup = SizeGroup;
                                                pItem.Propertykeys = p.Propertykeys;
                                                // The old key is taken out of the group map as well,
                                                // in case the old value was itself one of the
                                                // group's sizes.
                                                PropertySizeValueDic.Remove(p.Value);
                                                pItem.Shopid = p.Shopid;
                                                newPropertyList.Add(pItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Handles the newer sale property format without size extensions, in
                            // one pass over all old sale values.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                string keys = "";
                                string propertyName = "";
                                // Unlike the size-extension passes, this loop does not skip values
                                // without ':'. For such a value, keys and propertyName stay empty
                                // and the value counts as a non-size.
                                if (p.Value.IndexOf(":") > 0)
                                {
                                    keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                }
                                if (DataConvert.ToInt(keys) > 0)
                                {
                                    DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                    if (propertyDt.Rows.Count > 0)
                                    {
                                        DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                        if (dr.Length > 0)
                                        {
                                            propertyName = dr[0]["Name"].ToString();
                                        }
                                    }
                                }
                                if ((propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0) || !string.IsNullOrEmpty(sort.SizeGroupType))
                                {
                                    // An exact schema match is kept and named after the schema
                                    // option. Its alias is derived from the old records.
                                    if (newPropertyValueDic.ContainsKey(p.Value))
                                    {
                                        if (p.Value.IndexOf(":") >= 0)
                                        {
                                            Sp_property pItem = new Sp_property();
                                            pItem.Itemid = p.Itemid;
                                            pItem.Sysid = p.Sysid;
                                            pItem.Propertyid = p.Propertyid;
                                            pItem.PicUrl = p.PicUrl;
                                            // The alias comes from the old records in the same way
                                            // as in the size-extension passes, and the last
                                            // matching record wins.
                                            foreach (Sp_property pro in oldPropertyList)
                                            {
                                                if (!string.IsNullOrEmpty(pro.Propertykeys))
                                                {
                                                    if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                    {
                                                        pItem.Aliasname = p.Name;
                                                    }
                                                }
                                                else
                                                {
                                                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                    if (property.Valuetype == 2 && property.Name == p.Name)
                                                    {
                                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                        {
                                                            pItem.Aliasname = GetNewStr(pro.Value);
                                                        }
                                                        else
                                                        {
                                                            pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                        }
                                                    }
                                                    else if (property.Valuetype == 3 && property.Name == p.Name)
                                                    {
                                                        pItem.PicUrl = pro.Value;
                                                    }
                                                }
                                            }
                                            if (newPropertyValueDic.ContainsKey(p.Value))
                                            {
                                                pItem.Name = newPropertyValueDic[p.Value];
                                            }
                                            else
                                            {
                                                pItem.Name = pItem.Aliasname;
                                                pItem.Aliasname = "";
                                            }
                                            pItem.Value = p.Value;
                                            pItem.Issellpro = p.Issellpro;
                                            pItem.Propertykeys = p.Propertykeys;
                                            // The option is claimed so that the borrowing branch
                                            // below cannot hand it to a value later in the list.
                                            newPropertyValueDic.Remove(p.Value);
                                            pItem.Shopid = p.Shopid;
                                            newPropertyList.Add(pItem);
                                        }
                                    }
                                    else if (hasExtendProperty)
                                    {
                                        // With hasExtendProperty set, an unmatched value keeps its old
                                        // name and gets a synthetic keys:-1001 style value. A value
                                        // without ':' is left with no Value set.
                                        Sp_property pItem = new Sp_property();
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        pItem.PicUrl = p.PicUrl;
                                        // The old name is kept as Name, and no alias is set.
                                        pItem.Name = p.Name;
                                        pItem.Shopid = p.Shopid;
                                        if (p.Value.IndexOf(":") >= 0)
                                        {
                                            pItem.Value = p.Value.Substring(0, p.Value.IndexOf(":")) + ":" + checkQty;
                                            checkQty--;
                                        }
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        // The old key is dropped from the map if present. The
                                        // synthetic value is never a key of the map.
                                        newPropertyValueDic.Remove(p.Value);
                                        newPropertyList.Add(pItem);
                                    }
                                    else
                                    {
                                        // Otherwise the value borrows the first schema key that
                                        // starts with the same keys text and is not yet taken. For
                                        // example, old 12:34 on property id 7 takes schema key
                                        // 12:56, and MatchPropertyIdValue gets 7:34 mapped to
                                        // 12:56 for the SKU rewrite. When no key qualifies, Name
                                        // and Value stay empty. Value must contain ':' here, or
                                        // Substring throws and the item fails.
                                        Sp_property pItem = new Sp_property();
                                        string valueKeys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                        foreach (string key in newPropertyValueDic.Keys)
                                        {
                                            if (key.IndexOf(valueKeys) == 0 && !values.Contains(key))
                                            {
                                                values.Add(key);
                                                // Add throws when two old values produce the same
                                                // propertyId:valueId text, and the whole item then
                                                // fails.
                                                MatchPropertyIdValue.Add(p.Value.Replace(valueKeys, p.Propertyid.ToString()), key);
                                                pItem.Name = newPropertyValueDic[key];
                                                pItem.Value = key;
                                                break;
                                            }
                                        }
                                        pItem.Aliasname = p.Name;
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        pItem.PicUrl = p.PicUrl;
                                        pItem.Shopid = p.Shopid;
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        newPropertyValueDic.Remove(p.Value);
                                        newPropertyList.Add(pItem);
                                    }
                                }
                                else
                                {
                                    // For a size property without SizeGroupType, only exact schema
                                    // values are carried over. They are named by the cleaned
                                    // schema display name.
                                    if (p.Value.IndexOf(":") >= 0 && newPropertyValueDic.ContainsKey(p.Value))
                                    {
                                        Sp_property pItem = new Sp_property();
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        pItem.PicUrl = p.PicUrl;
                                        foreach (Sp_property pro in oldPropertyList)
                                        {
                                            if (!string.IsNullOrEmpty(pro.Propertykeys))
                                            {
                                                if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                {
                                                    pItem.Aliasname = p.Name;
                                                }
                                            }
                                            else
                                            {
                                                Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                if (property.Valuetype == 2 && property.Name == p.Name)
                                                {
                                                    if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                    {
                                                        pItem.Aliasname = GetNewStr(pro.Value);
                                                    }
                                                    else
                                                    {
                                                        pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                    }
                                                }
                                                else if (property.Valuetype == 3 && property.Name == p.Name)
                                                {
                                                    pItem.PicUrl = pro.Value;
                                                }
                                            }
                                        }
                                        // The schema display name is cleaned through GetNewInfo,
                                        // so the bracketed and slashed forms of one size are
                                        // stored in a single form.
                                        pItem.Name = GetNewInfo(newPropertyValueDic[p.Value]);
                                        pItem.Value = p.Value;
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        newPropertyValueDic.Remove(p.Value);
                                        pItem.Shopid = p.Shopid;
                                        newPropertyList.Add(pItem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Handles the older sale property format with size extensions. The group
                        // is fixed once for the whole item: an option of std_size_group whose
                        // display name contains 自定义, or else the first option with a non-empty
                        // display name.
                        if (isExtends(Dic))
                        {
                            string SizeGroup = "";
                            foreach (string key in Dic.Keys)
                            {
                                if (key.IndexOf("std_size_group") >= 0)
                                {
                                    if (Dic[key].Type == FieldTypeEnum.SINGLECHECK)
                                    {
                                        SingleCheckField singleCheckField = Dic[key] as SingleCheckField;
                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                        {
                                            if (o.DisplayName().IndexOf("自定义") >= 0)
                                            {
                                                SizeGroup = o.Value;
                                                break;
                                            }
                                        }
                                        if (string.IsNullOrEmpty(SizeGroup))
                                        {
                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                            {
                                                if (!string.IsNullOrEmpty(o.DisplayName()))
                                                {
                                                    SizeGroup = o.Value;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // First pass, which takes exact schema values. Sizes get the item's
                            // group and no alias.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                // Exact matches are taken first, whether or not the value is a
                                // size.
                                if (newPropertyValueDic.ContainsKey(p.Value))
                                {
                                    if (p.Value.IndexOf(":") >= 0)
                                    {
                                        string keys = "";
                                        string propertyName = "";
                                        if (p.Value.IndexOf(":") > 0)
                                        {
                                            keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                        }
                                        if (DataConvert.ToInt(keys) > 0)
                                        {
                                            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                            if (propertyDt.Rows.Count > 0)
                                            {
                                                DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                                if (dr.Length > 0)
                                                {
                                                    propertyName = dr[0]["Name"].ToString();
                                                }
                                            }
                                        }
                                        Sp_property pItem = new Sp_property();
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        pItem.PicUrl = p.PicUrl;
                                        foreach (Sp_property pro in oldPropertyList)
                                        {
                                            if (!string.IsNullOrEmpty(pro.Propertykeys))
                                            {
                                                if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                {
                                                    pItem.Aliasname = p.Name;
                                                }
                                            }
                                            else
                                            {
                                                Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                if (property.Valuetype == 2 && property.Name == p.Name)
                                                {
                                                    if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                                    {
                                                        pItem.Aliasname = GetNewStr(pro.Value);
                                                    }
                                                    else
                                                    {
                                                        pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                    }
                                                }
                                                else if (property.Valuetype == 3 && property.Name == p.Name)
                                                {
                                                    pItem.PicUrl = pro.Value;
                                                }
                                            }
                                        }
                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                        {
                                            if (newPropertyValueDic.ContainsKey(p.Value))
                                            {
                                                pItem.Name = newPropertyValueDic[p.Value];
                                            }
                                            else
                                            {
                                                pItem.Name = pItem.Aliasname;
                                                pItem.Aliasname = "";
                                            }
                                        }
                                        else
                                        {
                                            // A size takes the schema display name cleaned through
                                            // GetNewInfo, so "/" and bracket variants come out in
                                            // one form.
                                            pItem.Name = GetNewInfo(newPropertyValueDic[p.Value]);
                                        }
                                        pItem.Value = p.Value;
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        newPropertyValueDic.Remove(p.Value);
                                        // Sizes get the item-wide group and lose their alias.
                                        // Non-size rows keep the alias taken from the old records.
                                        if (propertyName.IndexOf("码") >= 0 || propertyName.IndexOf("尺") >= 0)
                                        {
                                            pItem.Aliasname = "";
                                            pItem.SizeGroup = SizeGroup;
                                        }
                                        pItem.Shopid = p.Shopid;
                                        // Recorded so the later loop skips this value. Only the
                                        // custom-group branch of that loop reads checkValueList.
                                        checkValueList.Add(p.Value);
                                        newPropertyList.Add(pItem);
                                    }
                                }
                            }
                            // The sizes of the chosen group are collected once for the whole item,
                            // from fields whose rules depend on that group value.
                            PropertySizeValueDic.Clear();
                            foreach (string key in Dic.Keys)
                            {
                                if (Dic[key].Id.IndexOf("std_size_extends") >= 0)
                                {
                                    if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                                    {
                                        MultiComplexField complexField = Dic[key] as MultiComplexField;
                                        List<Field> fieldList = complexField.GetFieldList();
                                        foreach (Field f in fieldList)
                                        {
                                            if (f.Type == FieldTypeEnum.SINGLECHECK)
                                            {
                                                SingleCheckField singleCheckField = f as SingleCheckField;
                                                List<RENRAFEN.Schema.Rules.Rule> rules = f.GetRules();
                                                foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                                                {
                                                    if (rule == null || rule.DependGroup == null)
                                                    {
                                                        continue;
                                                    }
                                                    IList<DependExpress> dList = rule.DependGroup.GetDependExpressList();
                                                    foreach (DependExpress de in dList)
                                                    {
                                                        // Here the group is fixed for the item, so this map
                                                        // is built only once. A size claimed below stays
                                                        // claimed for the rest of the item, unlike in the
                                                        // per-value scans of the newer format.
                                                        if (de.Value == SizeGroup)
                                                        {
                                                            List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                                            string valueSkeys = f.Id.Substring(f.Id.LastIndexOf("_") + 1);
                                                            foreach (RENRAFEN.Schema.Options.Option o in ol)
                                                            {
                                                                if (o.Value.IndexOf(":") >= 0)
                                                                {
                                                                    if (!PropertySizeValueDic.ContainsKey(o.Value))
                                                                    {
                                                                        PropertySizeValueDic.Add(o.Value, o.GetDisplayName());
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (!PropertySizeValueDic.ContainsKey(valueSkeys + ":" + o.Value))
                                                                    {
                                                                        PropertySizeValueDic.Add(valueSkeys + ":" + o.Value, o.GetDisplayName());
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // This is the second loop over all old values. The branch depends only
                            // on the item-wide group, so every value takes the same branch.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                // In a custom group, unmatched non-size values are mapped by
                                // GetMatchProperty, and unmatched sizes get synthetic values under
                                // the group.
                                if (SizeGroup.IndexOf("自定义") >= 0)
                                {
                                    if (p.Value.IndexOf(":") < 0)
                                    {
                                        continue;
                                    }
                                    // Values placed by the exact pass are skipped.
                                    if (!checkValueList.Contains(p.Value))
                                    {
                                        if (!newPropertyValueDic.ContainsKey(p.Value))
                                        {
                                            string keys = "";
                                            string propertyName = "";
                                            if (p.Value.IndexOf(":") > 0)
                                            {
                                                keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                            }
                                            if (DataConvert.ToInt(keys) > 0)
                                            {
                                                DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                                if (propertyDt.Rows.Count > 0)
                                                {
                                                    DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                                    if (dr.Length > 0)
                                                    {
                                                        propertyName = dr[0]["Name"].ToString();
                                                    }
                                                }
                                            }
                                            // Non-size values are mapped through GetMatchProperty
                                            // onto the options that remain. In this branch, the
                                            // alias is cleaned with GetNewStr only.
                                            if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                            {
                                                Sp_property pItem = new Sp_property();
                                                pItem.PicUrl = p.PicUrl;
                                                pItem.Itemid = p.Itemid;
                                                pItem.Sysid = p.Sysid;
                                                pItem.Propertykeys = p.Propertykeys;
                                                pItem.Propertyid = p.Propertyid;
                                                foreach (Sp_property pro in oldPropertyList)
                                                {
                                                    if (!string.IsNullOrEmpty(pro.Propertykeys))
                                                    {
                                                        if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                        {
                                                            pItem.Aliasname = p.Name;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                        if (property.Valuetype == 2 && property.Name == p.Name)
                                                        {
                                                            pItem.Aliasname = GetNewStr(pro.Value);
                                                        }
                                                        else if (property.Valuetype == 3 && property.Name == p.Name)
                                                        {
                                                            pItem.PicUrl = pro.Value;
                                                        }
                                                    }
                                                }
                                                pItem.Value = GetMatchProperty(newPropertyValueDic, item.Syssortid, p.Value, p.Name);
                                                foreach (string key in newPropertyValueDic.Keys)
                                                {
                                                    if (pItem.Value == key)
                                                    {
                                                        pItem.Name = newPropertyValueDic[key];
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(pItem.Name) && !string.IsNullOrEmpty(pItem.Aliasname))
                                                {
                                                    pItem.Name = pItem.Aliasname;
                                                    pItem.Aliasname = "";
                                                }
                                                pItem.Issellpro = p.Issellpro;
                                                if (newPropertyValueDic.ContainsKey(pItem.Value))
                                                {
                                                    newPropertyValueDic.Remove(pItem.Value);
                                                }
                                                pItem.Shopid = p.Shopid;
                                                newPropertyList.Add(pItem);
                                                // The pair lets SKU segments that point at the old
                                                // value be rewritten to the matched value later.
                                                OldNewPropertyDic.Add(p.Value, pItem.Value);
                                            }
                                            else
                                            {
                                                // A size in a custom group gets a synthetic value, a
                                                // cleaned name and the group.
                                                Sp_property pItem = new Sp_property();
                                                // This scan has no Propertykeys test. Every old
                                                // record is checked by property type and name, and
                                                // the last match sets the alias or the picture.
                                                foreach (Sp_property pro in oldPropertyList)
                                                {
                                                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                    if (property.Valuetype == 2 && property.Name == p.Name)
                                                    {
                                                        pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                    }
                                                    else if (property.Valuetype == 3 && property.Name == p.Name)
                                                    {
                                                        pItem.PicUrl = pro.Value;
                                                    }
                                                }
                                                pItem.Itemid = p.Itemid;
                                                pItem.Sysid = p.Sysid;
                                                pItem.Propertykeys = p.Propertykeys;
                                                pItem.Propertyid = p.Propertyid;
                                                // The name is cleaned with GetNewInfo and the value
                                                // is synthetic. The size therefore keeps its old
                                                // label in normalised form under the custom group.
                                                pItem.Name = GetNewInfo(p.Name);
                                                pItem.Value = p.Value.Substring(0, p.Value.IndexOf(":") + 1) + checkQty;
                                                checkQty--;
                                                pItem.Issellpro = p.Issellpro;
                                                pItem.PicUrl = p.PicUrl;
                                                pItem.SizeGroup = SizeGroup;
                                                pItem.Shopid = p.Shopid;
                                                newPropertyList.Add(pItem);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // In any other group, only size values are mapped here, and
                                    // only against the group's sizes. Non-size values that the
                                    // first pass did not place are left out.
                                    if (p.Value.IndexOf(":") < 0)
                                    {
                                        continue;
                                    }
                                    string keys = "";
                                    string propertyName = "";
                                    if (p.Value.IndexOf(":") > 0)
                                    {
                                        keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                    }
                                    if (DataConvert.ToInt(keys) > 0)
                                    {
                                        DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                        if (propertyDt.Rows.Count > 0)
                                        {
                                            DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                            if (dr.Length > 0)
                                            {
                                                propertyName = dr[0]["Name"].ToString();
                                            }
                                        }
                                    }
                                    if (propertyName.IndexOf("码") >= 0 || propertyName.IndexOf("尺") >= 0)
                                    {
                                        Sp_property pItem = new Sp_property();
                                        pItem.Aliasname = p.Name;
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertykeys = p.Propertykeys;
                                        pItem.Propertyid = p.Propertyid;
                                        // Matched against the group's sizes. The chosen size is
                                        // removed just below, so the next size of this item cannot
                                        // take it, because this map is not rebuilt between values.
                                        pItem.Value = GetMatchProperty(PropertySizeValueDic, item.Syssortid, p.Value, p.Name);
                                        foreach (string key in PropertySizeValueDic.Keys)
                                        {
                                            if (pItem.Value == key)
                                            {
                                                pItem.Name = PropertySizeValueDic[key];
                                            }
                                        }
                                        if (PropertySizeValueDic.ContainsKey(pItem.Value))
                                        {
                                            PropertySizeValueDic.Remove(pItem.Value);
                                        }
                                        pItem.PicUrl = p.PicUrl;
                                        foreach (Sp_property pro in oldPropertyList)
                                        {
                                            if (!string.IsNullOrEmpty(pro.Propertykeys))
                                            {
                                                if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                {
                                                    pItem.Aliasname = p.Name;
                                                }
                                            }
                                            else
                                            {
                                                Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                if (property.Valuetype == 2 && property.Name == p.Name)
                                                {
                                                    // For sizes the alias is both stripped of region
                                                    // codes and normalised.
                                                    pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                }
                                                else if (property.Valuetype == 3 && property.Name == p.Name)
                                                {
                                                    pItem.PicUrl = pro.Value;
                                                }
                                            }
                                        }
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.SizeGroup = SizeGroup;
                                        pItem.Propertykeys = p.Propertykeys;
                                        PropertySizeValueDic.Remove(p.Value);
                                        pItem.Shopid = p.Shopid;
                                        newPropertyList.Add(pItem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Handles the older format without size extensions. Exact matches are
                            // placed first, and the rest are placed through GetMatchProperty.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                if (p.Value.IndexOf(":") < 0)
                                {
                                    continue;
                                }
                                // This is the exact pass of the older format without size
                                // extensions, for sizes and non-sizes alike.
                                if (newPropertyValueDic.ContainsKey(p.Value))
                                {
                                    if (p.Value.IndexOf(":") >= 0)
                                    {
                                        Sp_property pItem = new Sp_property();
                                        pItem.Itemid = p.Itemid;
                                        pItem.Sysid = p.Sysid;
                                        pItem.Propertyid = p.Propertyid;
                                        pItem.PicUrl = p.PicUrl;
                                        foreach (Sp_property pro in oldPropertyList)
                                        {
                                            if (!string.IsNullOrEmpty(pro.Propertykeys))
                                            {
                                                if (p.Value.Replace(":", "") == pro.Propertykeys)
                                                {
                                                    pItem.Aliasname = p.Name;
                                                }
                                            }
                                            else
                                            {
                                                Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                                // The property name is needed only to choose how the
                                                // alias is cleaned. It is therefore looked up here,
                                                // once for each old record that matches by type and
                                                // name.
                                                if (property.Valuetype == 2 && property.Name == p.Name)
                                                {
                                                    string keys = "";
                                                    string propertyName = "";
                                                    if (p.Value.IndexOf(":") > 0)
                                                    {
                                                        keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                                    }
                                                    if (DataConvert.ToInt(keys) > 0)
                                                    {
                                                        DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                                        if (propertyDt.Rows.Count > 0)
                                                        {
                                                            DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                                            if (dr.Length > 0)
                                                            {
                                                                propertyName = dr[0]["Name"].ToString();
                                                            }
                                                        }
                                                    }
                                                    if ((propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0))
                                                    {
                                                        pItem.Aliasname = GetNewStr(pro.Value);
                                                    }
                                                    else
                                                    {
                                                        pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                    }
                                                }
                                                else if (property.Valuetype == 3 && property.Name == p.Name)
                                                {
                                                    pItem.PicUrl = pro.Value;
                                                }
                                            }
                                        }
                                        // In this pass, Name is always the schema display name,
                                        // and the alias remains the one taken from the old
                                        // records.
                                        pItem.Name = newPropertyValueDic[p.Value];
                                        pItem.Value = p.Value;
                                        pItem.Issellpro = p.Issellpro;
                                        pItem.Propertykeys = p.Propertykeys;
                                        newPropertyValueDic.Remove(p.Value);
                                        pItem.Shopid = p.Shopid;
                                        // The value is recorded so the second pass skips it.
                                        checkValueList.Add(pItem.Value);
                                        newPropertyList.Add(pItem);
                                    }
                                }
                            }

                            // Values the first pass did not place. Each is added under the value
                            // GetMatchProperty returns, and that value is recorded as handled.
                            foreach (Sp_property p in oldPropertyList)
                            {
                                // Handles values that the exact pass did not place. checkValueList
                                // also receives the values chosen here, and the test compares old
                                // values with it. A later old value that equals an earlier result
                                // is therefore skipped as well.
                                if (!checkValueList.Contains(p.Value))
                                {
                                    if (p.Value.IndexOf(":") < 0)
                                    {
                                        continue;
                                    }
                                    Sp_property pItem = new Sp_property();
                                    pItem.Itemid = p.Itemid;
                                    pItem.Sysid = p.Sysid;
                                    pItem.Propertyid = p.Propertyid;
                                    pItem.PicUrl = p.PicUrl;
                                    foreach (Sp_property pro in oldPropertyList)
                                    {
                                        if (!string.IsNullOrEmpty(pro.Propertykeys))
                                        {
                                            if (p.Value.Replace(":", "") == pro.Propertykeys)
                                            {
                                                pItem.Aliasname = p.Name;
                                            }
                                        }
                                        else
                                        {
                                            Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pro.Propertyid);
                                            if (property.Valuetype == 2 && property.Name == p.Name)
                                            {
                                                string keys = "";
                                                string propertyName = "";
                                                if (p.Value.IndexOf(":") > 0)
                                                {
                                                    keys = p.Value.Substring(0, p.Value.IndexOf(":"));
                                                }
                                                if (DataConvert.ToInt(keys) > 0)
                                                {
                                                    DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                                    if (propertyDt.Rows.Count > 0)
                                                    {
                                                        DataRow[] dr = propertyDt.Select("keys = '" + keys + "'");
                                                        if (dr.Length > 0)
                                                        {
                                                            propertyName = dr[0]["Name"].ToString();
                                                        }
                                                    }
                                                }
                                                if ((propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0))
                                                {
                                                    pItem.Aliasname = GetNewStr(pro.Value);
                                                }
                                                else
                                                {
                                                    pItem.Aliasname = GetNewInfo(GetNewStr(pro.Value));
                                                }
                                            }
                                            else if (property.Valuetype == 3 && property.Name == p.Name)
                                            {
                                                pItem.PicUrl = pro.Value;
                                            }
                                        }
                                    }
                                    if (newPropertyValueDic.ContainsKey(p.Value))
                                    {
                                        pItem.Name = newPropertyValueDic[p.Value];
                                    }
                                    else
                                    {
                                        pItem.Name = pItem.Aliasname;
                                        pItem.Aliasname = "";
                                    }
                                    // The value is chosen after the name, so Name reflects the old
                                    // value's own lookup rather than the option that
                                    // GetMatchProperty picks.
                                    pItem.Value = GetMatchProperty(newPropertyValueDic, item.Syssortid, p.Value, p.Name);
                                    // A value containing "-1", such as a synthetic 12:-1001, keeps
                                    // the old name when no name was found.
                                    if (string.IsNullOrEmpty(pItem.Name) && pItem.Value.IndexOf("-1") >= 0)
                                    {
                                        pItem.Name = p.Name;
                                    }
                                    pItem.Issellpro = p.Issellpro;
                                    pItem.Propertykeys = p.Propertykeys;
                                    newPropertyValueDic.Remove(p.Value);
                                    pItem.Shopid = p.Shopid;
                                    checkValueList.Add(pItem.Value);
                                    newPropertyList.Add(pItem);
                                }
                            }
                        }
                    }
                    //销售属性值属性值处理
                    foreach (Sp_sellProperty sp in oldSellPropertyList)
                    {
                        // spItem ends up being the loaded record itself, so the rewrite changes
                        // the object in oldSellPropertyList. A record with an empty Sellproinfos
                        // is not added to sellProList and therefore is not written back.
                        Sp_sellProperty spItem = new Sp_sellProperty();
                        spItem = sp;
                        if (!string.IsNullOrEmpty(sp.Sellproinfos))
                        {
                            // Sellproinfos holds one segment per sale property, separated by '|'.
                            // Only records with at most two segments are rebuilt. Longer ones keep
                            // their text apart from the MatchPropertyIdValue replacement further
                            // down.
                            string[] sellproinfoArr = sp.Sellproinfos.Split('|');//获取每个值
                            string sellproinfo = "";
                            if (sellproinfoArr.Length <= 2)
                            {
                                foreach (string s in sellproinfoArr)
                                {
                                    // Segments are ':'-separated. Only four-part and three-part
                                    // segments are rebuilt; a segment with any other number of
                                    // parts adds nothing to the new string.
                                    string[] sItemArr = s.Split(':');//获取每个值一个属性
                                    // A four-part segment is property id, value id, a third part
                                    // kept unchanged, and the display text. The rebuilt segment
                                    // starts with the new "keys:value" pair. For example,
                                    // 7:34:x:Red with property keys 12 and
                                    // OldNewPropertyDic[12:34] = 12:56 becomes 12:56:x:Red.
                                    if (sItemArr.Length == 4)
                                    {
                                        //获取属性
                                        Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(sItemArr[0]));
                                        string propertyName = "";
                                        // The same name lookup as for properties decides whether
                                        // the segment is handled as a size.
                                        if (DataConvert.ToInt(property.Keys) > 0)
                                        {
                                            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                            if (propertyDt.Rows.Count > 0)
                                            {
                                                DataRow[] dr = propertyDt.Select("keys = '" + property.Keys + "'");
                                                if (dr.Length > 0)
                                                {
                                                    propertyName = dr[0]["Name"].ToString();
                                                }
                                            }
                                        }
                                        // For a non-size segment, the recorded old-to-new pair
                                        // wins. Otherwise the first new property whose alias, and
                                        // then whose name, equals the text supplies the value. A
                                        // segment that matches none of these is dropped from the
                                        // rebuilt string.
                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                        {
                                            // The old pair is rebuilt as the property Keys plus
                                            // the value id. This is the same form as
                                            // Sp_property.Value, so it can be looked up in
                                            // OldNewPropertyDic.
                                            if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                            {
                                                sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                            }
                                            else
                                            {
                                                bool f = false;
                                                // The display names still in the map, meaning
                                                // options no value has claimed, are searched for the
                                                // segment text.
                                                foreach (string key in newPropertyValueDic.Values)
                                                {
                                                    if (key == sItemArr[3])
                                                    {
                                                        f = true;
                                                        break;
                                                    }
                                                }
                                                if (f && OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                                }
                                                else
                                                {
                                                    // The fallback is a new property whose alias equals
                                                    // the text. The first such property in
                                                    // newPropertyList supplies the value.
                                                    bool x = false;
                                                    foreach(Sp_property pro in newPropertyList)
                                                    {
                                                        if (pro.Aliasname == sItemArr[3])
                                                        {
                                                            x = true;
                                                            // Only the value pair is replaced; the third part is
                                                            // kept and the text is stripped of region codes. For
                                                            // example, 7:34:x:EUR38 becomes 12:56:x:38 when the
                                                            // new property with alias EUR38 has value 12:56.
                                                            sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                                            break;
                                                        }
                                                    }
                                                    if (!x )
                                                    {
                                                        // After that, a new property whose Name equals the
                                                        // text is used. If neither is found, the segment is
                                                        // dropped from the rebuilt string.
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            if (pro.Name == sItemArr[3])
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For a size segment, the code finds the new property
                                            // whose alias equals the text, or else the one whose
                                            // name does. There is no break, so the last match in
                                            // the list is used.
                                            Sp_property cProInfo = null;
                                            foreach (Sp_property pro in newPropertyList)
                                            {
                                                if (pro.Aliasname == sItemArr[3])
                                                {
                                                    cProInfo = pro;
                                                }
                                            }
                                            if (cProInfo == null)
                                            {
                                                foreach (Sp_property pro in newPropertyList)
                                                {
                                                    if (pro.Name == sItemArr[3])
                                                    {
                                                        cProInfo = pro;
                                                    }
                                                }
                                            }
                                            // When no new property carries the text as it stands,
                                            // the text is compared again after cleaning with
                                            // GetNewStr and GetNewInfo. It is checked against the
                                            // remaining schema names and against the new
                                            // properties.
                                            if (cProInfo == null)
                                            {
                                                // The segment's old pair has a recorded new value.
                                                // The text, stripped of region codes, is compared
                                                // with the schema names still unclaimed, and a hit
                                                // keeps the recorded value.
                                                if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    bool f = false;
                                                    foreach (string key in newPropertyValueDic.Values)
                                                    {
                                                        if (key == GetNewStr(sItemArr[3]))
                                                        {
                                                            f = true;
                                                            break;
                                                        }
                                                    }
                                                    if (f)
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the new properties are searched by the
                                                        // raw text, and the text written out is fully
                                                        // cleaned.
                                                        bool x = false;
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            if (pro.Aliasname == sItemArr[3])
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewInfo(GetNewStr(sItemArr[3])) + "|";
                                                                break;
                                                            }
                                                        }
                                                        if (!x)
                                                        {
                                                            foreach (Sp_property pro in newPropertyList)
                                                            {
                                                                if (pro.Name == sItemArr[3])
                                                                {
                                                                    x = true;
                                                                    sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewInfo(GetNewStr(sItemArr[3])) + "|";
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // There is no recorded pair for this size segment.
                                                    bool f = false;
                                                    foreach (string key in newPropertyValueDic.Values)
                                                    {
                                                        if (key == GetNewStr(sItemArr[3]))
                                                        {
                                                            f = true;
                                                            break;
                                                        }
                                                    }
                                                    if (f)
                                                    {
                                                        // The schema still offers this size text, so the old
                                                        // keys and value id are kept in the segment.
                                                        sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + sItemArr[2] + ":" + GetNewStr(sItemArr[3]) + "|";
                                                    }
                                                    else
                                                    {
                                                        bool x = false;
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            // Here the alias is compared with the normalised
                                                            // text, and the name with the text both stripped and
                                                            // normalised. An old text 165/88A(M) can therefore
                                                            // find a new row named 165/88A/M.
                                                            if (pro.Aliasname == GetNewInfo(sItemArr[3]))
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewInfo(GetNewStr(sItemArr[3])) + "|";
                                                                break;
                                                            }
                                                        }
                                                        if (!x)
                                                        {
                                                            foreach (Sp_property pro in newPropertyList)
                                                            {
                                                                if (pro.Name == GetNewInfo(GetNewStr(sItemArr[3])))
                                                                {
                                                                    x = true;
                                                                    sellproinfo = sellproinfo + pro.Value + ":" + sItemArr[2] + ":" + GetNewInfo(GetNewStr(sItemArr[3])) + "|";
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A matching new property exists. Its alias becomes
                                                // the text, or its name when the alias is empty.
                                                if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    // The new property's alias is written when it has
                                                    // one, so an old label kept as alias survives. Its
                                                    // name is the fallback.
                                                    if (string.IsNullOrEmpty(cProInfo.Aliasname))
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + sItemArr[2] + ":" + cProInfo.Name + "|";
                                                    }
                                                    else
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + sItemArr[2] + ":" + cProInfo.Aliasname + "|";
                                                    }
                                                }
                                                else
                                                {
                                                    // When this fixed property value record exists, its
                                                    // Value replaces the old keys:value prefix of the
                                                    // segment.
                                                    Sys_sysPropertyValue propertyValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt("3152651"));
                                                    if (string.IsNullOrEmpty(cProInfo.Aliasname))
                                                    {
                                                        if (propertyValue != null)
                                                        {
                                                            sellproinfo = sellproinfo + propertyValue.Value + ":" + sItemArr[2] + ":" + cProInfo.Name + "|";
                                                        }
                                                        else
                                                        {
                                                            sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + sItemArr[2] + ":" + cProInfo.Name + "|";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (propertyValue != null)
                                                        {
                                                            sellproinfo = sellproinfo + propertyValue.Value + ":" + sItemArr[2] + ":" + cProInfo.Aliasname + "|";
                                                        }
                                                        else
                                                        {
                                                            sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + sItemArr[2] + ":" + cProInfo.Aliasname + "|";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (sItemArr.Length == 3)
                                    {
                                        //获取属性
                                        Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(sItemArr[0]));
                                        // For a three-part segment (property id, value id and
                                        // text), the rebuilt segment inserts propertyName as the
                                        // third part, so it always comes out with four parts.
                                        string propertyName = "";
                                        // The size test for a three-part segment is made the same
                                        // way as for a four-part one.
                                        if (DataConvert.ToInt(property.Keys) > 0)
                                        {
                                            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                                            if (propertyDt.Rows.Count > 0)
                                            {
                                                DataRow[] dr = propertyDt.Select("keys = '" + property.Keys + "'");
                                                if (dr.Length > 0)
                                                {
                                                    propertyName = dr[0]["Name"].ToString();
                                                }
                                            }
                                        }
                                        if (propertyName.IndexOf("码") < 0 && propertyName.IndexOf("尺") < 0)
                                        {
                                            if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                            {
                                                // For example, 7:34:Red with
                                                // OldNewPropertyDic[12:34] = 12:56 becomes
                                                // 12:56:N:Red, where N is the looked-up property
                                                // name. N is empty when no row of the category
                                                // matched.
                                                sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                            }
                                            else
                                            {
                                                bool f = false;
                                                foreach (string key in newPropertyValueDic.Values)
                                                {
                                                    if (key == sItemArr[2])
                                                    {
                                                        f = true;
                                                        break;
                                                    }
                                                }
                                                if (f && OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                                }
                                                else
                                                {
                                                    bool x = false;
                                                    // Without a recorded pair, a new property matched by
                                                    // alias and then by name supplies the value, as for
                                                    // four-part segments.
                                                    foreach (Sp_property pro in newPropertyList)
                                                    {
                                                        if (pro.Aliasname == sItemArr[2])
                                                        {
                                                            x = true;
                                                            sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                                            break;
                                                        }
                                                    }
                                                    if (!x)
                                                    {
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            if (pro.Name == sItemArr[2])
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Sp_property cProInfo = null;
                                            foreach (Sp_property pro in newPropertyList)
                                            {
                                                // The last new property whose name equals the text
                                                // is used.
                                                if (pro.Name == sItemArr[2])
                                                {
                                                    cProInfo = pro;
                                                }
                                            }
                                            if (cProInfo == null)
                                            {
                                                if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    bool f = false;
                                                    foreach (string key in newPropertyValueDic.Values)
                                                    {
                                                        if (key == GetNewStr(sItemArr[2]))
                                                        {
                                                            f = true;
                                                            break;
                                                        }
                                                    }
                                                    if (f)
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                                    }
                                                    else
                                                    {
                                                        bool x = false;
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            if (pro.Aliasname == sItemArr[2])
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewInfo(GetNewStr(sItemArr[2])) + "|";
                                                                break;
                                                            }
                                                        }
                                                        if (!x)
                                                        {
                                                            foreach (Sp_property pro in newPropertyList)
                                                            {
                                                                if (pro.Name == sItemArr[2])
                                                                {
                                                                    x = true;
                                                                    sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewInfo(GetNewStr(sItemArr[2])) + "|";
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // There is no recorded pair. When the stripped text
                                                    // is still a schema name, the old pair is kept with
                                                    // propertyName inserted.
                                                    bool f = false;
                                                    foreach (string key in newPropertyValueDic.Values)
                                                    {
                                                        if (key == GetNewStr(sItemArr[2]))
                                                        {
                                                            f = true;
                                                            break;
                                                        }
                                                    }
                                                    if (f)
                                                    {
                                                        sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + propertyName + ":" + GetNewStr(sItemArr[2]) + "|";
                                                    }
                                                    else
                                                    {
                                                        bool x = false;
                                                        foreach (Sp_property pro in newPropertyList)
                                                        {
                                                            if (pro.Aliasname == GetNewInfo(sItemArr[2]))
                                                            {
                                                                x = true;
                                                                sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewInfo(GetNewStr(sItemArr[2])) + "|";
                                                                break;
                                                            }
                                                        }
                                                        if (!x)
                                                        {
                                                            foreach (Sp_property pro in newPropertyList)
                                                            {
                                                                if (pro.Name == GetNewInfo(GetNewStr(sItemArr[2])))
                                                                {
                                                                    x = true;
                                                                    sellproinfo = sellproinfo + pro.Value + ":" + propertyName + ":" + GetNewInfo(GetNewStr(sItemArr[2])) + "|";
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A new property named by the text exists. The
                                                // recorded value is used when there is one, and
                                                // otherwise the old pair is kept. For the text, the
                                                // alias is preferred to the name.
                                                if (OldNewPropertyDic.ContainsKey(property.Keys + ":" + sItemArr[1]))
                                                {
                                                    if (string.IsNullOrEmpty(cProInfo.Aliasname))
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + propertyName + ":" + cProInfo.Name + "|";
                                                    }
                                                    else
                                                    {
                                                        sellproinfo = sellproinfo + OldNewPropertyDic[property.Keys + ":" + sItemArr[1]] + ":" + propertyName + ":" + cProInfo.Aliasname + "|";
                                                    }
                                                }
                                                else
                                                {
                                                    if (string.IsNullOrEmpty(cProInfo.Aliasname))
                                                    {
                                                        sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + propertyName + ":" + cProInfo.Name + "|";
                                                    }
                                                    else
                                                    {
                                                        sellproinfo = sellproinfo + property.Keys + ":" + sItemArr[1] + ":" + propertyName + ":" + cProInfo.Aliasname + "|";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The trailing '|' is removed. If no segment matched, Sellproinfos
                                // becomes empty.
                                spItem.Sellproinfos = sellproinfo.Trim('|');
                            }
                            // Pairs written as propertyId:valueId are replaced by the borrowed
                            // schema key wherever they still appear in the rebuilt string.
                            foreach (string s in sellproinfoArr)
                            {
                                string[] sItemArr = s.Split(':');//获取每个值一个属性
                                if (sItemArr.Length == 4)
                                {
                                    // Only four-part segments of the original text are checked, so
                                    // a pair rebuilt from a three-part segment is never replaced
                                    // here.
                                    if (MatchPropertyIdValue.ContainsKey(sItemArr[0] + ":" + sItemArr[1]))
                                    {
                                        // The replacement runs on the rebuilt string when the
                                        // record had at most two segments, and on the original
                                        // text otherwise.
                                        spItem.Sellproinfos=spItem.Sellproinfos.Replace(sItemArr[0] + ":" + sItemArr[1], MatchPropertyIdValue[sItemArr[0] + ":" + sItemArr[1]]);
                                    }
                                }
                            }
                            
                            sellProList.Add(spItem);
                        }
                        
                    }
                }
                else
                {
                    // For Darwin SKUs, each cspuId option's display name is mapped to its value.
                    // The first value seen for a display name is kept.
                    sizeTable.Clear();
                    foreach (string key in Dic.Keys)
                    {
                        if (key == "darwin_sku")
                        {
                            //正常货品结构
                            if (Dic[key].Type == FieldTypeEnum.COMPLEX)
                            {
                                MultiComplexField complexField = Dic[key] as MultiComplexField;
                                List<Field> fieldList = complexField.GetFieldList();
                                foreach (Field f in fieldList)
                                {
                                    // The first child named cspuId is read as a single-check
                                    // field. Its options are the combinations against which the
                                    // SKU texts are matched.
                                    if (f.Id == "cspuId")
                                    {
                                        SingleCheckField singleCheckField = f as SingleCheckField;
                                        List<RENRAFEN.Schema.Options.Option> ol = singleCheckField.GetOptions();
                                        foreach (RENRAFEN.Schema.Options.Option o in ol)
                                        {
                                            if (!sizeTable.ContainsKey(o.GetDisplayName()))
                                            {
                                                sizeTable.Add(o.GetDisplayName(), o.Value);
                                            }
                                        }
                                        break;
                                    }
                                }
                                // The search stops at the first darwin_sku group that yields any
                                // options.
                                if (sizeTable != null && sizeTable.Count > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    foreach (Sp_sellProperty sp in oldSellPropertyList)
                    {
                        // The record is cloned, so here the loaded records stay unchanged.
                        Sp_sellProperty spItem = (Sp_sellProperty)sp.Clone();
                        // Sellproinfos must not be null on this path, or Split throws and the item
                        // fails.
                        string[] sellproinfoArr = sp.Sellproinfos.Split('|');//获取每个值
                        // Only two-segment SKUs are matched. The text parts of both segments must
                        // each be a space-separated word of one cspuId display name. For example,
                        // segments ending in Red and M match the display name "Red M".
                        // Sellproinfos then becomes that option's value and Name becomes the
                        // display name. With several matching names, the last one enumerated wins.
                        // Without a match the record keeps its old text.
                        if (sellproinfoArr.Length == 2)
                        {
                            // Only a four-part segment supplies a text. Otherwise the text stays
                            // empty, and it can then match only an empty word, as produced by two
                            // spaces in a row in a display name.
                            string oldValue = "";
                            string[] sItemArr = sellproinfoArr[0].Split(':');//获取每个值一个属性
                            if (sItemArr.Length == 4)
                            {
                                oldValue = sItemArr[3];
                            }
                            string newValue = "";
                            string[] oItemArr = sellproinfoArr[1].Split(':');//获取每个值一个属性
                            if (oItemArr.Length == 4)
                            {
                                newValue = oItemArr[3];
                            }
                            foreach (string k in sizeTable.Keys)
                            {
                                bool oldFlag = false;
                                bool newFlag = false;
                                // The display name is split on single spaces and compared word by
                                // word. A segment text that itself contains a space therefore
                                // never matches.
                                string[] tempArr = k.Split(' ');
                                if (tempArr.Length > 0)
                                {
                                    foreach (string t in tempArr)
                                    {
                                        if (t == oldValue)
                                        {
                                            oldFlag = true;
                                        }
                                        if (t == newValue)
                                        {
                                            newFlag = true;
                                        }
                                    }
                                }
                                // Both texts must occur among the words, in either order. When the
                                // two texts are equal, one word satisfies both.
                                if (oldFlag && newFlag)
                                {
                                    spItem.Sellproinfos = sizeTable[k];
                                    spItem.Name = k;
                                }
                            }
                        }
                        else
                        {
                            foreach (string key in MatchPropertyIdValue.Keys)
                            {
                                if (spItem.Sellproinfos.IndexOf(key) >= 0)
                                {
                                    spItem.Sellproinfos = spItem.Sellproinfos.Replace(key, MatchPropertyIdValue[key]);
                                    break;
                                }
                            }
                        }
                        // Every row is added on this path, matched or not. An empty Sellproinfos
                        // splits into one segment and passes through unchanged.
                        sellProList.Add(spItem);
                    }
                    // Each Darwin SKU is also stored as a sale property with Issellpro 1, with the
                    // SKU text as Value and its name as Name. On this path the new property list
                    // holds only these SKU-derived rows.
                    foreach (Sp_sellProperty pro in sellProList)
                    {
                        Sp_property p = new Sp_property();
                        p.Itemid = pro.Itemid;
                        p.Shopid = pro.Shopid;
                        p.Sysid = pro.Sysid;
                        // Stamped with the local time of the conversion.
                        p.Modifytime = DateTime.Now;
                        p.Issellpro = 1;
                        p.Name = pro.Name;
                        p.Value = pro.Sellproinfos;
                        // The picture is taken from an old property whose Name equals one of the
                        // name's space-separated words. A later non-empty match overrides an
                        // earlier one.
                        if (sort.IsNewSellPro)
                        {
                            // For the newer format, the old property is found by name alone; for
                            // the older format below, the property type is checked as well.
                            string[] names = p.Name.Split(' ');
                            foreach (string name in names)
                            {
                                foreach (Sp_property pr in oldPropertyList)
                                {
                                    if (pr.Name == name)
                                    {
                                        if (!string.IsNullOrEmpty(pr.PicUrl))
                                        {
                                            p.PicUrl = pr.PicUrl;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            string[] names = p.Name.Split(' ');
                            foreach (string name in names)
                            {
                                string extendName = "";
                                foreach (Sp_property pr in oldPropertyList)
                                {
                                    Sys_sysProperty property = ToolServer.ProductData.GetPropertyById(pr.Propertyid);
                                    if (property.Valuetype == 2 && property.Name == property.Name)
                                    {
                                        extendName = pr.Name;
                                    }
                                    // extendName holds the Name of the last Valuetype 2 record
                                    // seen so far. A Valuetype 3 record matches when its
                                    // property's name or extendName equals the word, and the first
                                    // non-empty one ends the scan for that word.
                                    if (property.Valuetype == 3 && (property.Name == name || extendName == name))
                                    {
                                        if (!string.IsNullOrEmpty(pr.Name))
                                        {
                                            p.PicUrl = pr.Name;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        newPropertyList.Add(p);
                    }
                }
                //保存新属性
                Trans(newPropertyList, sellProList, itemId);
            }
        }

        /// <summary>
        /// Null or empty gives an empty string. Anything else has its CJK ideographs removed.
        /// </summary>
        private string GetEnglishStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            else
            {
                return GetNoChineseStr(str);
            }
            
        }
        /// <summary>
        /// 去中文获取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetNoChineseStr(string str)
        {
            // Removes every run of characters in U+4E00 to U+9FA5, so 38码 gives 38. Digits, Latin
            // letters and full-width punctuation are kept.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            else
            {
                Regex regex = new Regex(@"[\u4E00-\u9FA5]+");
                return regex.Replace(str, "");
            }
        }

        /// <summary>
        /// 验证字符串是不是以"数字或者字母-数字或者字母-数字或者字母"之间是由"/"分割
        /// 或则":"为分割不能超过三个
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool CheckTxb(string str)
        {
            // Accepts a string made only of ASCII letters, digits and spaces, or of two or three
            // such pieces separated by '/' in the shapes listed. The match found must be as long
            // as the input, which only happens when it starts at the first character and covers
            // the whole string. 165/88A/M and XL pass; 36.5 and M/L/XL/2 fail.
            string match = @"(\d+)/(\d+|[a-z A-Z]+|\d+[a-z A-Z]+)/(\d+|[a-z A-Z]+)|((\d+|[a-z A-Z]+)/(\d+[a-z A-Z]+|\d+|[a-z A-Z]+))|((\d|[a-z A-Z])+)";
            Regex re = new Regex(match);
            // Match returns the leftmost match, trying the alternatives in order. For 36.5 it
            // finds 36, which is shorter than the input, so the check fails.
            Match resu = re.Match(str);
            if (resu.Success)
            {
                string strd = resu.Value;
                if (strd.Length == str.Length)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the cleaned size text only when CheckTxb accepts it, and otherwise the input
        /// unchanged. For example, 165/88A(M) becomes 165/88A/M, while a text like 36.5 comes back
        /// as given.
        /// </summary>
        private string GetNewInfo(string OldInfo)
        {
            //方法一：验证字符串判断是否符合格式，但是不能解决所有格式
            if (CheckTxb(GetNewInfo1(OldInfo)))
            {
                return GetNewInfo1(OldInfo);
            }
            // A text reduced to nothing, such as 均码, fails CheckTxb and is returned unchanged.
            return OldInfo;
        }
        /// <summary>
        /// Normalises one size text. It strips CJK ideographs, expands 2X to 5X into repeated X,
        /// turns full-width brackets into ASCII ones, and drops decimal pieces after the first '/'
        /// piece. It then resolves brackets and extra '/' pieces. If no rule produces a result, it
        /// falls back to the text as it stood after those first steps.
        /// </summary>
        private string GetNewInfo1(string OldInfo)
        {
            string oldStr = OldInfo;
            // Ideographs are removed first, so 均码 becomes empty and 38码 becomes 38.
            OldInfo = GetEnglishStr(OldInfo);
            // For example, 3XL becomes XXXL and 2XL becomes XXL.
            OldInfo = OldInfo.Replace("5X", "XXXXX").Replace("4X", "XXXX").Replace("3X", "XXX").Replace("2X", "XX");
            // Full-width brackets are folded to ASCII before any bracket test, so （M） and (M) are
            // handled alike.
            OldInfo = OldInfo.Replace("（", "(").Replace("）", ")");
            string newInfoStr = "";
            //将小数点的处理掉
            if (OldInfo.IndexOf(".") >= 0)
            {
                // Only '/'-separated texts are touched here. Every piece after the first that
                // contains '.' is removed, so M/165/84.5 becomes M/165, while a leading 36.5 piece
                // is kept.
                if (OldInfo.IndexOf("/") >= 0)
                {
                    string[] newInfoArr = OldInfo.Split('/');
                    IList<string> newInfo = new List<string>();
                    foreach (string info in newInfoArr)
                    {
                        newInfo.Add(info);
                    }
                    // The loop walks from the end so that removals do not shift pieces not yet
                    // checked. Index 0 is never tested, which is why a leading 36.5 survives.
                    for (int i = newInfo.Count - 1; i > 0; i--)
                    {
                        if (newInfo[i].IndexOf(".") >= 0)
                        {
                            newInfo.Remove(newInfo[i]);
                        }
                    }
                    if (newInfo.Count != 0)
                    {
                        OldInfo = "";
                        foreach (string info in newInfo)
                        {
                            OldInfo = OldInfo + info + "/";
                        }
                        OldInfo = OldInfo.Trim('/');
                    }
                    else
                    {
                        return oldStr;
                    }
                }
            }
            // From here on, the fallback is the normalised text rather than the raw input.
            oldStr = OldInfo;
            //含有“（”")”“/”情况
            if (OldInfo.IndexOf("/") >= 0)
            {
                // With '/' and brackets, the text outside the brackets (before '(', or else after
                // ')') is combined with the text inside according to their first characters. In
                // 165/88A(M), if 1 converts to a positive number and M does not, the result is
                // 165/88A/M; in M(165/88A) the parts are joined the other way round. When both
                // first characters convert alike, only the inside is kept, with spaces turned into
                // '/'. '(' must come before ')'.
                if ((OldInfo.IndexOf("(") >= 0 && OldInfo.IndexOf(")") >= 0))
                {
                    string jzsOne = "";
                    string jzsTwo = "";
                    // When '(' opens the text, the outside part is taken from after ')'. For
                    // (M)165/88A, the outside is 165/88A and the inside is M.
                    if (OldInfo.IndexOf("(") > 0)
                    {
                        if (OldInfo.IndexOf("(") != 0)
                        {
                            jzsOne = OldInfo.Substring(0, OldInfo.IndexOf("("));
                        }
                    }
                    else
                    {
                        if ((OldInfo.Length - OldInfo.IndexOf(")") - 1) != 0)
                        {
                            jzsOne = OldInfo.Substring(OldInfo.IndexOf(")") + 1, OldInfo.Length - OldInfo.IndexOf(")") - 1);
                        }
                    }
                    // An empty bracket pair leaves the inside empty.
                    if ((OldInfo.IndexOf(")") - OldInfo.IndexOf("(") - 1) != 0)
                    {
                        jzsTwo = OldInfo.Substring(OldInfo.IndexOf("(") + 1, OldInfo.IndexOf(")") - OldInfo.IndexOf("(") - 1);
                    }
                    string jzsOneSteFisrt = "";
                    string jzsTwoSteFisrt = "";
                    if (!string.IsNullOrEmpty(jzsOne))
                    {
                        jzsOneSteFisrt = jzsOne.Substring(0, 1);
                    }
                    if (!string.IsNullOrEmpty(jzsTwo))
                    {
                        jzsTwoSteFisrt = jzsTwo.Substring(0, 1);
                    }
                    if (jzsTwo.IndexOf(".") >= 0)
                    {
                        newInfoStr = jzsOne;
                    }
                    else
                    {
                        newInfoStr = jzsTwo;
                    }
                    //都是英文或者都是数字
                    if ((DataConvert.ToInt(jzsOneSteFisrt) == 0 && DataConvert.ToInt(jzsTwoSteFisrt) == 0) || (DataConvert.ToInt(jzsOneSteFisrt) > 0 && DataConvert.ToInt(jzsTwoSteFisrt) > 0))
                    {
                        newInfoStr = jzsTwo.Trim().Replace(" ", "/");
                    }
                    //去除括号后剩的是英文尺码。
                    else if (DataConvert.ToInt(jzsOneSteFisrt) > 0)
                    {
                        newInfoStr = jzsOne.Trim() + "/" + jzsTwo.Trim();
                    }
                    else
                    {
                        newInfoStr = jzsTwo.Trim() + "/" + jzsOne.Trim();
                    }
                }
                else
                {
                    //判断“/”分割数组是否超过三个，超过时去掉最后一个元素
                    newInfoStr = getStringOutLength(OldInfo);
                }
            }
            else
            {
                // With brackets and no '/', the inside wins unless it contains '.', in which case
                // the outside is used. If only one side is non-empty, that side is used. M(165)
                // gives 165, and (36.5)38 gives 38.
                if ((OldInfo.IndexOf("(") >= 0 && OldInfo.IndexOf(")") >= 0))
                {
                    string jzsOne = "";
                    string jzsTwo = "";
                    if (OldInfo.IndexOf("(") > 0)
                    {
                        if (OldInfo.IndexOf("(") != 0)
                        {
                            jzsOne = OldInfo.Substring(0, OldInfo.IndexOf("("));
                        }
                    }
                    else
                    {
                        if ((OldInfo.Length - OldInfo.IndexOf(")") - 1) != 0)
                        {
                            jzsOne = OldInfo.Substring(OldInfo.IndexOf(")") + 1, OldInfo.Length - OldInfo.IndexOf(")") - 1);
                        }
                    }
                    if ((OldInfo.IndexOf(")") - OldInfo.IndexOf("(") - 1) != 0)
                    {
                        jzsTwo = OldInfo.Substring(OldInfo.IndexOf("(") + 1, OldInfo.IndexOf(")") - OldInfo.IndexOf("(") - 1);
                    }
                    string jzsOneSteFisrt = "";
                    string jzsTwoSteFisrt = "";
                    if (!string.IsNullOrEmpty(jzsOne))
                    {
                        jzsOneSteFisrt = jzsOne.Substring(0, 1);
                    }
                    if (!string.IsNullOrEmpty(jzsTwo))
                    {
                        jzsTwoSteFisrt = jzsTwo.Substring(0, 1);
                    }
                    if (jzsTwo.IndexOf(".") >= 0)
                    {
                        newInfoStr = jzsOne;
                    }
                    else
                    {
                        newInfoStr = jzsTwo;
                    }
                    if (string.IsNullOrEmpty(newInfoStr))
                    {
                        if (string.IsNullOrEmpty(jzsOne) || string.IsNullOrEmpty(jzsTwo))
                        {
                            if (string.IsNullOrEmpty(jzsOne))
                            {
                                newInfoStr = jzsTwo;
                            }
                            else
                            {
                                newInfoStr = jzsOne;
                            }
                        }
                    }
                }
            }
            // No rule applied, so the normalised text is returned.
            if (string.IsNullOrEmpty(newInfoStr))
            {
                return oldStr;
            }
            else
            {
                return newInfoStr;
            }
        }

        /// <summary>
        /// 判断“/”分割数组是否超过三个，超过时去掉最后一个元素
        /// </summary>
        /// <param name="Oldstr"></param>
        /// <returns></returns>
        private string getStringOutLength(string Oldstr)
        {
            // Drops the last '/' piece until fewer than three pieces remain. S/M/L/XL becomes S/M;
            // a text with one '/' or none comes back unchanged.
            string[] newInfoArr = (Oldstr).Split(new char[] { '/' });
            if (newInfoArr.Length >= 3)
            {
                Oldstr = Oldstr.Substring(0, Oldstr.LastIndexOf("/"));
                return getStringOutLength(Oldstr);
            }
            return Oldstr;
        }

        /// <summary>
        /// Removes the listed region codes anywhere in the text, in all upper or all lower case
        /// only. EUR38 becomes 38 and us40 becomes 40, while mixed case such as Eur is left alone.
        /// If nothing remains, as for US on its own, the input is returned unchanged.
        /// </summary>
        private string GetNewStr(string str)
        {
            string newStr = "";
            // Order matters for overlapping codes. AUS is removed before US, so AUS40 gives 40
            // rather than A40.
            newStr = str.Replace("AUS", "").Replace("EUR", "").Replace("DE", "").Replace("DK", "")
                .Replace("FR", "").Replace("IT", "").Replace("JP", "").Replace("RU", "").Replace("UK", "")
                .Replace("US", "").Replace("aus", "").Replace("eur", "").Replace("de", "").Replace("dk", "")
                .Replace("fr", "").Replace("it", "").Replace("jp", "").Replace("ru", "").Replace("uk", "").Replace("us", "");
            if (string.IsNullOrEmpty(newStr))
            {
                return str;
            }
            else
            {
                return newStr;
            }
        }

        /// <summary>
        /// Matches FireProgressChanged, so it can be passed to Control.Invoke with the count as its
        /// only argument.
        /// </summary>
        private delegate void FireProgressChangedDel(int curValue);
        /// <summary>
        /// Runs on the UI thread when reached through FireProgressChangedSafe. With 10 items and
        /// curValue 4, the text reports 4 done and 6 remaining.
        /// </summary>
        private void FireProgressChanged(int curValue)
        {
            // The handler is read and called on the thread that owns InvokeLabel when reached from
            // a worker.
            if (_progressChangedHandler != null)
            {
                _progressChangedHandler(curValue, "共 " + _totalCount + " 条商品,已检测 " + curValue + " 条，剩余 " + (_totalCount - curValue) + "条!");
            }
            // Compares the shared counter rather than curValue. The call that brings it to the
            // total also raises finished.
            if (_curIndex >= _totalCount)
            {
                // The caller still holds _lockObj, so the finished handlers also run while that
                // lock is held, and the worker waits for them.
                FireCheckFinishedSafe();
            }
        }



        /// <summary>
        /// Marshals to the thread that owns ToolServer.InvokeLabel when called from a worker.
        /// Control.Invoke is synchronous, so the worker waits, still holding _lockObj, until the
        /// handlers return.
        /// </summary>
        private void FireProgressChangedSafe(int curValue)
        {
            // InvokeLabel is a control. InvokeRequired is true on any thread other than the one
            // that created it.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel dd = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(dd, new object[] { curValue });
            }
            else
            {
                // Called directly when already on that thread.
                FireProgressChanged(curValue);
            }
        }

        /// <summary>
        /// Has no parameters, matching FireCheckFinished for Invoke.
        /// </summary>
        private delegate void FireCheckFinishedDel();
        /// <summary>
        /// Raises transFinished on the calling thread. FireCheckFinishedSafe is the entry point
        /// that moves the call to the UI thread first.
        /// </summary>
        private void FireCheckFinished()
        {
            if (_transFinishedHandler != null)
            {
                _transFinishedHandler();
            }
        }

        /// <summary>
        /// Same marshalling as the progress event. It is reached either from the progress path or
        /// from a worker with an empty share.
        /// </summary>
        private void FireCheckFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel dd = new FireCheckFinishedDel(FireCheckFinished);
                ToolServer.InvokeLabel.Invoke(dd);
            }
            else
            {
                FireCheckFinished();
            }
        }

        /// <summary>
        /// Takes effect before each worker's next item. In this class, finished is raised only when
        /// the count reaches the total, so it is not raised for a batch stopped early.
        /// </summary>
        public void Stop()
        {
            // Only clears the flag and returns without waiting. A worker in the middle of an item
            // finishes it, writes its rows and reports progress before it sees the flag.
            _inExc = false;
        }

        /// <summary>
        /// 获取匹配的属性
        /// </summary>
        /// <param name="PropertyValueDic"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private string GetMatchProperty(Dictionary<string, string> PropertyValueDic, int Syssortid, string Value, string Name)
        {
            // Chooses a schema key for an old "keys:value". An exact key is returned as it is. If
            // no key shares the old keys, a new value keys:colorNum is made: 12:-1001, then
            // 12:-1002 on the next call. Otherwise the first key, in dictionary enumeration order,
            // whose display name with 色 removed occurs in Name is returned; failing that, the
            // first key of all is returned. Value and every key must contain ':', or Substring
            // throws.
            if (PropertyValueDic.ContainsKey(Value))
            {
                return Value;
            }
            else
            {
                bool sameKeysFound = false;
                // The old property keys, meaning the part before the first ':'.
                string keys1 = Value.Substring(0, Value.IndexOf(":"));
                // Any key of the same property is enough to rule out the synthetic path.
                foreach (string propertyValue in PropertyValueDic.Keys)
                {
                    string keys2 = propertyValue.Substring(0, propertyValue.IndexOf(":"));
                    if (keys1 == keys2)
                    {
                        sameKeysFound = true;
                        break;
                    }
                }
                if(!sameKeysFound)
                {
                    // No option of this property exists at all, so a synthetic negative value
                    // keeps the entry distinct from every schema option.
                    string s = keys1 + ":" + colorNum;
                    colorNum--;
                    return s;
                }

                List<string> keyName = new List<string>();
                foreach (string propertyValue in PropertyValueDic.Keys)
                {
                    string keys = propertyValue;
                    keyName.Add(keys);
                }
                if (keyName != null && keyName.Count >= 0)
                {
                    foreach (string k in keyName)
                    {
                        string keys = k;
                        // The match ignores 色, so a display name X色 matches any Name that contains
                        // X.
                        if (Name.IndexOf(PropertyValueDic[keys].Replace("色", "")) >= 0)
                        {
                            return keys;
                        }
                    }

                    // This loop returns on its first pass, so the first key in enumeration order
                    // is the result.
                    foreach (string k in keyName)
                    {
                        string keys = k;
                        string propertyKeys = "";
                        string propertyName = "";
                        if (Value.IndexOf(":") > 0)
                        {
                            propertyKeys = Value.Substring(0, keys.IndexOf(":"));
                        }
                        if (DataConvert.ToInt(propertyKeys) > 0)
                        {
                            DataTable propertyDt = ToolServer.ProductData.GetPropertyDtBySortId(Syssortid);
                            if (propertyDt.Rows.Count > 0)
                            {
                                DataRow[] dr = propertyDt.Select("keys = '" + propertyKeys + "'");
                                if (dr.Length > 0)
                                {
                                    propertyName = dr[0]["Name"].ToString();
                                }
                            }
                        }
                        return keys;
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
        }

        #endregion 实现接口
    }
}
