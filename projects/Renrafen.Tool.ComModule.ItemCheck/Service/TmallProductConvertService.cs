/*
 * Turns shop items into product records by matching each item's stored properties against the
 * product schema fields fetched for its shop, using up to three background threads.
 * TmallProductConvert splits the list round-robin, resets the shared counters and starts the
 * threads, each running ConvertTmallProduct over its share. For each item, matched property rows
 * are deleted, the kept values are folded into the props, propstr, brand and code strings, and one
 * Cp_item is inserted. Every finished or failed item raises _curIndex under a static lock and
 * reports progress on the UI thread through ToolServer.InvokeLabel. Reaching the total raises the
 * finished event, and StopConvert halts the workers between items.
 */
using System;
using System.Collections.Generic;

using Autofac.Builder;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Rules;
using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Depend;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    #region TmallProductConvertService
    //商品转天猫产品service
    public class TmallProductConvertService : CommonBaseService, ITmallProductConvertService
    {
        #region field
        /// <summary>
        /// Shared by all worker threads of a run. It changes only inside lock(_lockObj) and is read
        /// by FireProgressChanged to build the message and detect the end.
        /// </summary>
        private int _curIndex = 0;//当前转换的商品索引
        /// <summary>
        /// Size of the whole input list, not of one thread's share. The finished event fires once
        /// _curIndex reaches it.
        /// </summary>
        private int _totalCount = 0;//需要天猫类目属性商品总数
        /// <summary>
        /// Set to true when a run starts and to false by StopConvert. Each worker checks it before
        /// every item, so items skipped after a stop are never counted and the workers raise no
        /// finished event for that run.
        /// </summary>
        private bool _inExc = false;//是否正在转换
        /// <summary>
        /// Static, so progress updates from every instance in the process share this one lock, not
        /// just the threads of one run.
        /// </summary>
        private static object _lockObj = new Object();//静态对象锁,在ConvertTmallProduct方法中使用

        /// <summary>
        /// Also registered with the base class, so a ToolCode assigned to this service reaches it.
        /// </summary>
        private ITmallProductConvertDao _tmallProductConvertDao;//TmallProductConvertDao,通过构造方法注入
        private IList<Sp_item> _cpItemList = new List<Sp_item>();//天猫category属性无效转换商品发布Item
        private ICheckTmallProductService _checkTmallProductService = null;//商品检查TmallProductService

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public TmallProductConvertService(ITmallProductConvertDao TmallProductConvertDao)
        {
            _tmallProductConvertDao = TmallProductConvertDao;
            // Without this registration the DAO would never receive ToolCode, and its Session
            // getter would throw.
            RegisterDao(_tmallProductConvertDao);
        }

        #region property
        /// <summary>
        /// 商品检查TmallProductService
        /// </summary>
        public ICheckTmallProductService checkTmallProductService
        {
            get
            {
                // Resolved on first access. The tool code is copied only at creation, so a later
                // ToolCode change does not reach an instance that already exists; the base setter
                // updates only registered DAOs.
                if (_checkTmallProductService == null)
                {
                    _checkTmallProductService = ObjectGetter.GetService<ICheckTmallProductService>();
                    _checkTmallProductService.ToolCode = ToolCode;
                }
                return _checkTmallProductService;
            }
            set
            {
                _checkTmallProductService = value;
            }
        }
        #endregion

        /// <summary>
        /// 多线程转换商品为天猫商品
        /// </summary>
        /// <param name="spItemList">待转换的商品列表</param>
        public void TmallProductConvert(IList<Sp_item> spItemList)
        {
            // A null or empty list starts no threads and raises the finished event at once with
            // that same argument, which may be null.
            if(spItemList==null||spItemList.Count<=0)
            {
                FireConvertFinishedSafe(spItemList);
                return;
            }
            #region 将需要转换的数据平均分为3份
            IList<Sp_item> cp_itemList1 = new List<Sp_item>();//需要转换的数据列表1
            IList<Sp_item> cp_itemList2 = new List<Sp_item>();//需要转换的数据列表2
            IList<Sp_item> cp_itemList3 = new List<Sp_item>();//需要转换的数据列表3

            for (int i = 0; i < spItemList.Count; i++)
            {
                // Items are split round-robin by index. With 7 items, indices 0, 3 and 6 go to
                // list 1, indices 1 and 4 go to list 2, and indices 2 and 5 go to list 3.
                if (i  % 3 == 0)
                {
                    cp_itemList1.Add(spItemList[i]);
                }
                else 
                {
                    if (i % 3 == 1)
                    {
                        cp_itemList2.Add(spItemList[i]);
                    }
                    else
                    {
                        cp_itemList3.Add(spItemList[i]);
                    }
                }
            }
            #endregion
            //初始化
            _totalCount = spItemList.Count;
            // The counters are reset before any thread starts, so workers count from zero. A
            // second call while an earlier run is still going also resets the counters that run's
            // threads use.
            _inExc = true;
            _curIndex = 0;
            //转换
            if (cp_itemList1.Count > 0)
            {
                // Background threads do not keep the process alive on exit. An empty share starts
                // no thread, which happens only with one or two items; with 2 items list 3 is
                // empty and two threads run.
                Thread workThread1 = new Thread(ConvertTmallProduct);
                workThread1.IsBackground = true;
                workThread1.Start(cp_itemList1);
            }
            if (cp_itemList2.Count > 0)
            {
                Thread workThread2 = new Thread(ConvertTmallProduct);
                workThread2.IsBackground = true;
                workThread2.Start(cp_itemList2);
            }
            if (cp_itemList3.Count > 0)
            {
                Thread workThread3 = new Thread(ConvertTmallProduct);
                workThread3.IsBackground = true;
                workThread3.Start(cp_itemList3);
            }
        }
        
        /// <summary>
        /// 转换商品为天猫商品
        /// </summary>
        /// <param name="parm"></param>
        public void ConvertTmallProduct(object parm)
        {
            int taskId = 0;
            try
            {
                IList<Sp_item> cp_itemList = parm as IList<Sp_item>;
                // The argument arrives as object from Thread.Start. Anything that is not an
                // IList<Sp_item> becomes null here and raises the finished event with null.
                if (cp_itemList == null || cp_itemList.Count <= 0)
                {
                    FireConvertFinishedSafe(cp_itemList); //转换完成
                    return;
                }
                //循环处理
                foreach (Sp_item item in cp_itemList)
                {
                    try
                    {
                        // A stop takes effect only between items, so an item already in progress
                        // runs through to its insert.
                        if (!_inExc)//是否转换完成
                        {
                            return;//转换完成直接退出
                        }
                        string props = string.Empty;//前台属性
                        string propstr = string.Empty;//后台属性列表
                        string brand = string.Empty;//品牌
                        string code = string.Empty;//货号

                        taskId = item.Taskid;//获取任务ID

                        #region 执行转换
                        //根据itemId获取到的属性列表
                        IList<Sp_property> spPropertyList = _tmallProductConvertDao.GetPropertyList(item.Id);
                        //根据Sysid和Shopid获取到的天猫产品的SchemaRes
                        IDictionary<string, Field> shopSchemaRes = checkTmallProductService.GetTmallProductAddSchemaRes(
                            item.Id, item.Shopid);
                        //循环检查每个属性
                        foreach (Sp_property sp_property in spPropertyList)
                        {
                            // Each property is tested against every schema field. The Valuetype 0
                            // and 1 branches leave the field loop after their first name match,
                            // while Valuetype 2 goes on scanning the remaining fields.
                            foreach (string key in shopSchemaRes.Keys)
                            {
                                #region 天猫产品不同字段类型的处理方法

                                Field shopField = shopSchemaRes[key];

                                // classify1 is the text after the last underscore of the field id.
                                // For "prop_20000", LastIndexOf gives 4, so Substring(5, 10 - 4 -
                                // 1) returns "20000"; an id with no underscore is kept whole.
                                string classify1 = shopField.Id.Substring(shopField.Id.LastIndexOf("_") + 1,
                                    shopField.Id.Length - shopField.Id.LastIndexOf("_") - 1);
                                //获取宝贝属性名称，宝贝前台属性值
                                int index = sp_property.Value.IndexOf(":");
                                string spPropertyName = string.Empty;
                                string spPropertyValue = string.Empty;
                                // The value is split at its first colon, so "20:30" gives name
                                // "20" and value "30". With no colon, or a colon at position 0,
                                // both parts stay empty.
                                if (index > 0)
                                {//前台属性记录
                                    spPropertyName = sp_property.Value.Substring(0, index);
                                    spPropertyValue = sp_property.Value.Substring(index + 1,
                                        sp_property.Value.Length - index - 1);
                                }
                                //获取天猫类目属性
                                ToolServer.ProductData.GetBasicPropertyBySortId(item.Syssortid);

                                //通过属性ID获取天猫类目属性
                                Sys_sysProperty sysSysProperty = ToolServer.ProductData.GetPropertyById(sp_property.Propertyid);
                                // A property with no category definition matches no field, adds
                                // nothing to the product and its row is not deleted.
                                if (sysSysProperty != null)
                                {

                                    // Valuetype 0 is matched against single-choice fields, first
                                    // by the field-id suffix and then by option value.
                                    if (sysSysProperty.Valuetype == 0)
                                    {//天猫产品的属性Valuetype==0时候，上市年份和份数
                                        // Once the name matches, the property row is deleted and
                                        // the field loop ends even if no option matched. An
                                        // unmatched value is therefore dropped from both the table
                                        // and props.
                                        if (classify1 == spPropertyName)
                                        {
                                            SingleCheckField singleCheckField = shopField as SingleCheckField;
                                            if (singleCheckField != null)
                                            {
                                                List<Option> options = singleCheckField.GetOptions();
                                                foreach (Option option in options)
                                                {
                                                    if (option.Value == spPropertyValue)
                                                    {
                                                        // A property whose category name contains 品牌 and
                                                        // whose value has a colon overwrites brand with its
                                                        // Name. A 品牌 sub-property with Parentid above zero
                                                        // fills brand only while it is still empty.
                                                        if (sysSysProperty.Name.Contains("品牌") && sp_property.Value.Contains(":"))
                                                        {//属性为品牌
                                                            brand = sp_property.Name;
                                                        }
                                                        else if (sysSysProperty.Name.Contains("品牌") && sysSysProperty.Parentid > 0)
                                                        {//属性爲品牌子属性
                                                            if (string.IsNullOrEmpty(brand))
                                                            {
                                                                brand = sp_property.Name;
                                                            }
                                                        }
                                                        // props collects whole name:value pairs, each
                                                        // followed by ';', and the trailing separator is
                                                        // trimmed when AddToProduct is called.
                                                        props = props + sp_property.Value + ";";
                                                        break;
                                                    }
                                                }
                                            }

                                            //删除宝贝属性
                                            _tmallProductConvertDao.DeleteItemProperty(sp_property.Id);
                                            //退出循环
                                            break;
                                        }
                                    }
                                    else if (sysSysProperty.Valuetype == 1)
                                    {//属性为多文本框
                                        // Valuetype 1 tries a multi-choice field first and falls
                                        // back to a single-choice field. Matching and deletion
                                        // work as in the Valuetype 0 branch, but without the brand
                                        // handling.
                                        if (classify1 == spPropertyName)
                                        {
                                            MultiCheckField multiCheckField = shopField as MultiCheckField;
                                            if (multiCheckField != null)
                                            {
                                                IList<Option> options = multiCheckField.GetOptions();
                                                foreach (Option option in options)
                                                {
                                                    if (option.Value == spPropertyValue)
                                                    {
                                                        props = props + sp_property.Value + ";";
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                SingleCheckField singleCheckField = shopField as SingleCheckField;
                                                if (singleCheckField != null)
                                                {
                                                    List<Option> options = singleCheckField.GetOptions();
                                                    foreach (Option option in options)
                                                    {
                                                        if (option.Value == spPropertyValue)
                                                        {
                                                            props = props + sp_property.Value + ";";
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            //删除宝贝属性
                                            _tmallProductConvertDao.DeleteItemProperty(sp_property.Id);
                                            //退出循环
                                            break;
                                        }
                                    }
                                    else if (sysSysProperty.Valuetype == 2)
                                    {
                                        // Valuetype 2 keeps free values. The entry goes to propstr
                                        // as key:value when the field-id suffix equals the
                                        // category key, and otherwise when the field name equals
                                        // the category name.
                                        if (classify1 == sysSysProperty.Keys)
                                        {
                                            //要求必填FieldType == 0 --> TextField;FieldType == 3 --> PropertyField
                                            if (shopField.Type == FieldTypeEnum.TextField)
                                            {
                                                // Only the first value per key is appended, because
                                                // the test is a substring search over the whole
                                                // propstr built so far.
                                                if (string.IsNullOrEmpty(propstr) || !propstr.Contains(sysSysProperty.Keys))
                                                {
                                                    propstr = propstr + sysSysProperty.Keys + ":" + sp_property.Value + ";";
                                                }
                                                // A property whose category name contains 货号 sets
                                                // code. If several properties match, the last one
                                                // processed wins.
                                                if (sysSysProperty.Name.Contains("货号"))
                                                {
                                                    code = sp_property.Value;
                                                }
                                            }
                                            else if (shopField.Type == FieldTypeEnum.PropertyField)
                                            {
                                                // A property-type field adds the entry only if at
                                                // least one of its rules has a DependGroup. The
                                                // Contains test stops repeated rules from adding the
                                                // entry twice.
                                                IList<RENRAFEN.Schema.Rules.Rule> rules = shopField.GetRules();
                                                if (rules.Count > 0)
                                                {
                                                    foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                                                    {
                                                        DependGroup dg = rule.DependGroup;
                                                        if (dg != null)
                                                        {
                                                            if (string.IsNullOrEmpty(propstr) || !propstr.Contains(sysSysProperty.Keys))
                                                            {
                                                                propstr = propstr + sysSysProperty.Keys + ":" + sp_property.Value + ";";
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            //删除宝贝属性
                                            _tmallProductConvertDao.DeleteItemProperty(sp_property.Id);
                                        }
                                        else
                                        {
                                            // In this name fallback the entry is keyed by the
                                            // field-id suffix classify1, while the duplicate test
                                            // still looks for the category key.
                                            if (shopField.Name == sysSysProperty.Name)
                                            {
                                                //要求必填FieldType == 0 --> TextField;FieldType == 3 --> PropertyField
                                                if (shopField.Type == FieldTypeEnum.TextField)
                                                {
                                                    if (string.IsNullOrEmpty(propstr) || !propstr.Contains(sysSysProperty.Keys))
                                                    {
                                                        propstr = propstr + classify1 + ":" + sp_property.Value + ";";
                                                    }
                                                    if (sysSysProperty.Name.Contains("货号"))
                                                    {
                                                        code = sp_property.Value;
                                                    }
                                                }
                                                else if (shopField.Type == FieldTypeEnum.PropertyField)
                                                {
                                                    IList<RENRAFEN.Schema.Rules.Rule> rules = shopField.GetRules();
                                                    if (rules.Count > 0)
                                                    {
                                                        foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                                                        {
                                                            DependGroup dg = rule.DependGroup;
                                                            if (dg != null)
                                                            {
                                                                if (string.IsNullOrEmpty(propstr) || !propstr.Contains(sysSysProperty.Keys))
                                                                {
                                                                    propstr = propstr + classify1 + ":" + sp_property.Value + ";";
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                //删除宝贝属性
                                                _tmallProductConvertDao.DeleteItemProperty(sp_property.Id);
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        //添加到商品产品表cp_item
                        AddToProduct(item, props.Trim(';'), propstr.Trim(';'), brand, code);
                        #endregion

                        // Counting and notifying share one lock, so increments from the three
                        // threads cannot interleave. Control.Invoke waits for the UI thread, so
                        // progress and finished handlers run while a worker holds this lock and
                        // must not wait on it.
                        lock (_lockObj)
                        {
                            _curIndex++;
                            FireProgressChangedSafe();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed item is still counted, so the total can still be reached.
                        // Property rows deleted before the failure stay deleted.
                        Log.WriteLog("转换商品为天猫产品失败", ex);
                        lock (_lockObj)
                        {
                            _curIndex++;
                            FireProgressChangedSafe();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //任务信息
                Log.WriteLog("转换商品为天猫产品失败", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Builds the product row from the item and the collected strings. Del and State start at
        /// 0, both dates take the current local time, and the picture URL comes from the item's
        /// Photo.
        /// </summary>
        public void AddToProduct(Sp_item item, string props, string propstr, string brand, string code)
        {
            Cp_item cp_Item = new Cp_item();
            cp_Item.Shopid = item.Shopid;
            cp_Item.Sysid = item.Sysid;
            cp_Item.Name = item.Name;
            cp_Item.Del = 0;
            cp_Item.State = 0;
            cp_Item.Code = code;
            cp_Item.Brand = brand;
            cp_Item.Price = item.Price;
            cp_Item.Picurl = item.Photo;
            cp_Item.Props = props;
            cp_Item.Propsstr = propstr;

            cp_Item.TaskId = item.Taskid;
            cp_Item.ItemId = item.Id;
            cp_Item.Createddate = DateTime.Now;
            cp_Item.Marketdate = DateTime.Now;

            _tmallProductConvertDao.AddToProduct(cp_Item);
        }

        #region TmallProductConvertProgressChanged event
        /// <summary>
        /// Private backing event. The public event below forwards add and remove to it, and
        /// FireProgressChanged invokes it.
        /// </summary>
        private event TmallProductConvertProgressChanged TmallProductConvertProgressChangedEvent;
        /// <summary>
        /// TmallProductConvertProgressChanged event
        /// </summary>
        public event TmallProductConvertProgressChanged TmallProductConvertProgressChanged
        {
            add { TmallProductConvertProgressChangedEvent += value; }
            remove { TmallProductConvertProgressChangedEvent -= value; }
        }
        #endregion

        #region TmallProductConvertFinished event
        /// <summary>
        /// TmallProductConvertFinished event
        /// </summary>
        private event IPresenter.TmallProductConvertFinished tmallProductConvertFinishedEvent;
        /// <summary>
        /// TmallProductConvertFinished event
        /// </summary>
        public event IPresenter.TmallProductConvertFinished TmallProductConvertFinished
        {
            add { tmallProductConvertFinishedEvent += value; }
            remove { tmallProductConvertFinishedEvent -= value; }
        }
        #endregion


        /// <summary>
        /// Only clears the flag. Running workers leave at their next item, and no event is raised
        /// here.
        /// </summary>
        public void StopConvert()
        {
            _inExc = false;
        }
        #region FireEvent Method
        /// <summary>
        /// FireProgressChangedMethod
        /// </summary>
        private void FireProgressChanged()
        {
            // With a total of 10 and 4 items done, handlers receive 4 and a message stating 10
            // total, 4 converted and 6 remaining.
            if (TmallProductConvertProgressChangedEvent != null)
            {
                TmallProductConvertProgressChangedEvent(
                    _curIndex
                    , "共 " + _totalCount + " 条商品," + "已转换 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // The finished event is raised from the progress call whose count reaches the total,
            // on the UI thread when the call was marshalled.
            if(_curIndex>=_totalCount)
            {
                FireConvertFinishedSafe(_cpItemList); //转换完成
            }
        }

        private delegate void FireProgressChangedDel();

        //ProgressChanged Safe
        private void FireProgressChangedSafe()
        {
            // When called from a worker, it marshals to the thread that owns
            // ToolServer.InvokeLabel with the blocking Control.Invoke. On that thread it calls
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel safe = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(safe);
            }
            else
            {
                FireProgressChanged();
            }
        }


        /// <summary>
        /// FireConvertFinished
        /// </summary>
        /// <param name="cpItemList"></param>
        private void FireConvertFinished(IList<Sp_item> cpItemList)
        {
            // Nothing happens when no handler is attached; otherwise the argument is passed on
            // unchanged.
            if (tmallProductConvertFinishedEvent != null)
            {
                tmallProductConvertFinishedEvent(cpItemList);
            }
        }
        private delegate void FireConvertFinishedDel(IList<Sp_item> cpItemList);
        /// <summary>
        /// FireConvertFinishedSafe
        /// </summary>
        /// <param name="cpItemList"></param>
        private void FireConvertFinishedSafe(IList<Sp_item> cpItemList)
        {
            // Uses the same marshalling as progress but goes through a cast to Label, so
            // InvokeLabel must be a System.Windows.Forms.Label whenever this is called from
            // another thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireConvertFinishedDel safe = FireConvertFinished;
                System.Windows.Forms.Label label = ToolServer.InvokeLabel as System.Windows.Forms.Label;
                label.Invoke(safe, cpItemList);
            }
            else
            {
                FireConvertFinished(cpItemList);
            }
        }
        #endregion
    }
    #endregion
}
