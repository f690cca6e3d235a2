/*
 * Checks a batch of Tmall items against the product-publishing schema of each item's category.
 * Each item is marked valid (State 1) or invalid (State 0), with the missing fields listed in
 * EditInfo, and is then saved. CheckTmallProductProperty deals the batch over up to three
 * background threads, each running CheckProductValid. For every item that method loads the schema
 * through GetTmallProductAddSchemaRes, which reads a cached text file under Html\Schema or asks
 * the Tmall service. The shared counters and result list are updated under the static _lockObj,
 * progress and completion events are marshalled through InvokeLabel, and completion is raised when
 * the counter reaches the total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using RENRAFEN.Schema.Rules;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Threading;
using Renrafen.CommonUtil;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Enums;
using Top.Api.Request;
using Top.Api.Response;
using RENRAFEN.Schema.Factory;
using System.IO;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common.DbEntity;
using RENRAFEN.Schema.Depend;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// 监测天猫产品
    /// </summary>
    public class CheckTmallProductService : CommonBaseService, ICheckTmallProductService
    {
        /// <summary>
        /// 天猫数据check
        /// </summary>
        ITmallProductValidCheckDao _tmallProductValidCheckDao;     

        /// <summary>
        /// Backing delegate for the TmallProductProgressChanged event. It is invoked with the
        /// current count and a formatted progress text.
        /// </summary>
        private CheckTmallProductProgressChanged progressChanged;
        /// <summary>
        /// Backing delegate for the TmallProductFinished event. It receives the list of items
        /// checked so far.
        /// </summary>
        private CheckTmallProductFinished checkFinished;

        /// <summary>
        /// Leaves the DAO null. ModifyCpItem, CheckProductValid and GetCategoryId all call through
        /// that DAO, so they need an instance built with the other constructor.
        /// </summary>
        public CheckTmallProductService() { }

        public CheckTmallProductService(ITmallProductValidCheckDao checkDao)
        {
            // The DAO is stored first so that the same instance is the one handed to RegisterDao.
            _tmallProductValidCheckDao = checkDao;
            RegisterDao(_tmallProductValidCheckDao);
        }

        /// <summary>
        /// Entry point for a check run. It returns as soon as the worker threads are started, and
        /// results arrive later through the two events.
        /// </summary>
        public void CheckTmallProductProperty(IList<Cp_item> cpItemList)
        {
            // The result list is replaced before anything else, so the events of a new run never
            // carry items from an earlier run.
            this._cpItemList = new List<Cp_item>();
            if (cpItemList == null || cpItemList.Count <= 0)
            {
                // An empty or null batch raises the finished event at once with that same list
                // (possibly null) and starts no thread.
                FireCheckFinishedSafe(cpItemList);
            }
            else
            {
                IList<Cp_item> oneThreadList = new List<Cp_item>();
                IList<Cp_item> twoThreadList = new List<Cp_item>();
                IList<Cp_item> threeThreadList = new List<Cp_item>();
                // Items are dealt round-robin by index. For 7 items, indices 0,3,6 go to the first
                // list, 1,4 to the second and 2,5 to the third.
                for (int i = 0; i < cpItemList.Count; i++)
                {
                    if (i % 3 == 0)
                        oneThreadList.Add(cpItemList[i]);
                    else if (i % 3 == 1)
                        twoThreadList.Add(cpItemList[i]);
                    else
                        threeThreadList.Add(cpItemList[i]);
                }
             
                //共 XX 条商品,已检测 XX 条，剩余 XX 条
                _totalCount = cpItemList.Count;
                // The run flag must be set before any thread starts, because each worker checks it
                // before every item and would stop at once if it were still false.
                _inExc = true;
                // The counter restarts at zero. Completion is raised when it reaches _totalCount,
                // which means once every item of all three lists has been counted.
                _curIndex = 0;
                if (oneThreadList.Count > 0)
                {
                    // A worker is started only for a non-empty list. With one or two items, only
                    // one or two threads run.
                    Thread processOneThread = new Thread(new ParameterizedThreadStart(CheckProductValid));
                    // Background threads do not keep the process alive, so closing the application
                    // ends any checks still running.
                    processOneThread.IsBackground = true;
                    processOneThread.Start(oneThreadList);
                }
                if (twoThreadList.Count > 0)
                {
                    Thread processTwoThread = new Thread(new ParameterizedThreadStart(CheckProductValid));
                    processTwoThread.IsBackground = true;
                    processTwoThread.Start(twoThreadList);
                }
                if (threeThreadList.Count > 0)
                {
                    Thread processThreeThread = new Thread(new ParameterizedThreadStart(CheckProductValid));
                    processThreeThread.IsBackground = true;
                    processThreeThread.Start(threeThreadList);
                }
            } 
        }

        /// <summary>
        /// 更新天猫商品信息
        /// </summary>
        /// <param name="item"></param>
        public void ModifyCpItem(Cp_item item)
        {
            // Persists the item's current fields through the DAO. CheckProductValid uses the same
            // DAO call after setting State and EditInfo.
            _tmallProductValidCheckDao.ModifyCpItem(item);
        }

        /// <summary>
        /// 检验产品中是否有属性为一空
        /// </summary>
        /// <param name="parm"></param>
        public void CheckProductValid(object parm)
        {
            // Counts the items this thread has finished. If an exception occurs, the catch block
            // uses it to add this thread's unfinished items to _curIndex.
            int counted = 0;
            try
            {
                // A non-list argument yields null here and takes the early-finish path below.
                IList<Cp_item> allcpItem = parm as IList<Cp_item>;
                if (allcpItem == null || allcpItem.Count <= 0)
                {
                    // Only direct calls reach this path. CheckTmallProductProperty never starts a
                    // thread with an empty list.
                    FireCheckFinishedSafe(allcpItem);
                    return;
                }  
            
                foreach (Cp_item item in allcpItem)
                {
                    // StopCheck clears this flag. The thread then leaves before the next item, so
                    // _curIndex stays below _totalCount and FireProgressChanged does not raise the
                    // finished event for this run.
                    if (!_inExc)
                        return;
                    // Each missing field appends its label followed by "、". The labels are joined
                    // and the suffix added after all checks.
                    string message = string.Empty;
                    
                    IDictionary<string, Field> FieldDic = new Dictionary<string, Field>();

                    //获取产品发布的规则
                    lock (_lockObj)
                    {
                        // The schema lookup reads and writes cache files and the shared static
                        // fileName list, so the static lock lets only one thread at a time do a
                        // lookup, across all instances.
                        FieldDic = GetTmallProductAddSchemaRes(item.ItemId, item.Shopid);
                    }
                    {
                        // A price of zero or less counts as missing.
                        if (item.Price <= 0)
                        {
                            message += "价格、";
                        }
                        // A null or empty picture URL counts as missing.
                        if (string.IsNullOrEmpty(item.Picurl))
                        {
                            message += "图片、";
                        }
                    }

                    //基础信息
                    foreach (var key in FieldDic.Keys)
                    {
                        // Only the "market_time" field is examined here, and the loop breaks after
                        // it. Every other key is left to the property loop below.
                        if (key == "market_time")
                        {
                            Field fieldMarketTime = FieldDic[key] as Field;
                            List<Rule> fieldRuleList = fieldMarketTime.GetRules();
                            foreach (Rule ruleMarketTime in fieldRuleList)
                            {
                                if (ruleMarketTime.Name == "requiredRule")
                                { 
                                    if(ruleMarketTime.Value == "true")
                                    {
                                        // The market date is reported only when the schema marks
                                        // it required and the date converts to DateTime.MinValue
                                        // or earlier.
                                        if (CommonUtil.DataConvert.ToDateTime(item.Marketdate) <= DateTime.MinValue)
                                            message += "上市时间、"; 
                                    } 
                                }
                            }
                            break;
                        }
                    }

                    //属性信息
                    foreach (var key in FieldDic.Keys)
                    {                        
                        // This test comes first because every "material_prop_" key also contains
                        // "prop_". Without it, material fields would fall into the plain-property
                        // branch.
                        if (key.Contains("material_prop_"))
                        {                            
                            Field fieldMaterial = FieldDic[key] as Field;
                            Dictionary<string, string> dicMaterial = new Dictionary<string, string>();
                            // Only multi-complex material fields are checked, and only when their
                            // own requiredRule is "true". Other material fields add nothing to the
                            // message.
                            if (fieldMaterial.Type == FieldTypeEnum.MultiComplexFieldType)
                            {
                                // The schema field is cast to its multi-complex type so that its
                                // sub-fields can be listed below.
                                MultiComplexField mutilComplexMaterial = fieldMaterial as MultiComplexField;
                                // These are the rules of the material field itself, not of its
                                // sub-fields.
                                List<Rule> fieldMaterialRuleList = fieldMaterial.GetRules();
                                foreach (Rule ruleMaterial in fieldMaterialRuleList)
                                {
                                    if (ruleMaterial.Name == "requiredRule") 
                                    {
                                        if (ruleMaterial.Value == "true") 
                                        {
                                            List<Field> fieldList = mutilComplexMaterial.GetFieldList();
                                            
                                            // Sub-fields are visited in schema order. dicMaterial
                                            // holds only selections seen so far, so an input
                                            // sub-field can only see a selection field that comes
                                            // before it.
                                            foreach (Field item1 in fieldList)
                                            {
                                                string field_id = "";
                                                if (item1.Type == FieldTypeEnum.SingleSelectionFieldType)
                                                {                                                
                                                    // The sub-field id without "prop_" is searched for
                                                    // as a plain substring of Props and Propsstr, so one
                                                    // id contained in another also counts as present.
                                                    field_id = item1.Id.Replace("prop_", "");
                                                    List<Rule> field_rule = item1.GetRules();
                                                    if (item.Props.Contains(field_id) || item.Propsstr.Contains(field_id))
                                                    {
                                                        // Props is read as "id:value" pairs separated by
                                                        // ';'. Every pair whose id equals field_id records
                                                        // its value under the sub-field's full id.
                                                        string[] props = item.Props.Split(';');
                                                        foreach (string value in props)
                                                        {
                                                            string[] temp = value.Split(new char[] { ':' });
                                                            if (temp.Length == 2 && temp[0] == field_id)
                                                            {
                                                                // Only the first matching pair is kept when an id
                                                                // appears more than once in Props.
                                                                if (!dicMaterial.ContainsKey(item1.Id))
                                                                    dicMaterial.Add(item1.Id, temp[1]);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A missing selection reports the name of the parent
                                                        // material field, not the sub-field. Several missing
                                                        // selections therefore repeat that name.
                                                        message = message + mutilComplexMaterial.Name + "、";
                                                    }
                                                }
                                                else if (item1.Type == FieldTypeEnum.InputFieldType)
                                                {
                                                    // The id is the text after the last underscore. For
                                                    // example, "prop_123" gives LastIndexOf 4, start 5
                                                    // and length 3, so "123".
                                                    field_id = item1.Id.Substring((item1.Id.LastIndexOf("_") + 1), (item1.Id.Length - item1.Id.LastIndexOf("_") - 1));
                                                    List<Rule> field_rule = item1.GetRules();
                                                    bool required = false;
                                                    // The scan stops at the first requiredRule whose
                                                    // value is "true". Input sub-fields without one are
                                                    // not checked at all.
                                                    foreach (Rule r in field_rule)
                                                    {
                                                        if (r.Name == "requiredRule")
                                                        {
                                                            if (r.Value == "true")
                                                            {
                                                                required = true;
                                                                break;
                                                            }
                                                        }
                                                    }                                                    
                                                    if (required)
                                                    {
                                                        foreach (Rule r in field_rule)
                                                        {
                                                            if (r.Name == "disableRule")
                                                            {
                                                                if (r.Value == "true")
                                                                {
                                                                    // Only a disableRule with value "true", a non-null
                                                                    // dependency group and operator "or" leads to a
                                                                    // report. Any other input sub-field adds nothing
                                                                    // even when required.
                                                                    DependGroup d = r.DependGroup;
                                                                    if (d != null && d.Operators == "or")
                                                                    {
                                                                        List<DependExpress> depend_list = d.GetDependExpressList();
                                                                        // f_id ends up as the field id of the last
                                                                        // dependency expression. The values of every
                                                                        // expression are collected in list.
                                                                        string f_id = "";
                                                                        List<string> list = new List<string>();
                                                                        foreach (DependExpress de in depend_list)
                                                                        {
                                                                            f_id = de.FieldId;
                                                                            list.Add(de.Value);
                                                                        }
                                                                        // If no earlier selection was recorded for f_id, the
                                                                        // sub-field is neither reported nor excused.
                                                                        if (dicMaterial.ContainsKey(f_id))
                                                                        {
                                                                            if (list.Contains(dicMaterial[f_id]))
                                                                            {
                                                                                // The selected value is one of the disabling values,
                                                                                // so the sub-field does not need filling. The
                                                                                // continue moves on to the next rule.
                                                                                continue;
                                                                            }
                                                                            else
                                                                            {
                                                                                // The sub-field counts as filled when its id suffix
                                                                                // occurs anywhere in Propsstr.
                                                                                if (item.Propsstr.Contains(field_id))
                                                                                    continue;
                                                                                else
                                                                                {
                                                                                    message = message + item1.Name + "、";
                                                                                    continue;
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
                                }
                            }
                            // The material field is fully handled, so the loop moves to the next
                            // schema key without trying the "prop_" branch.
                            continue;
                        }
                        else if (key.Contains("prop_"))
                        {                            
                            // Plain property fields without any rules are skipped entirely.
                            Field fieldProp = FieldDic[key] as Field;                                                        
                            List<Rule> fieldRuleList = fieldProp.GetRules();    
                            if (fieldRuleList.Count > 0)
                            {
                                bool disable_value = false;
                                IList<string> td_list = new List<string>();
                                // Only the first disableRule is used. Its dependency expressions
                                // become "id:value" strings matched against the item's property
                                // text.
                                foreach (Rule rulePropValue in fieldRuleList)
                                {                                    
                                    if (rulePropValue.Name == "disableRule")
                                    {
                                        DependGroup d_g = rulePropValue.DependGroup;
                                        if (d_g != null)
                                        {
                                            List<DependExpress> d_e_list = d_g.GetDependExpressList();
                                            if (d_e_list.Count > 0)
                                            {
                                                foreach (DependExpress d_e in d_e_list)
                                                {
                                                    // For example, a dependency on "prop_123" with value
                                                    // "456" becomes "123:456".
                                                    td_list.Add(d_e.FieldId.Replace("prop_","") + ":"+ d_e.Value);
                                                }
                                            }
                                        }
                                        // The flag is set for any disableRule, whatever its Value
                                        // or whether it has dependencies. The required check then
                                        // follows the dependency path below instead of the plain
                                        // one.
                                        disable_value = true;
                                        break;
                                    }
                                }

                                if (disable_value)
                                {
                                    foreach (Rule rulePropValue in fieldRuleList)
                                    {
                                        if (rulePropValue.Name == "requiredRule")
                                        {
                                            if (rulePropValue.Value == "true")
                                            {
                                                string field_id = fieldProp.Id.Substring((fieldProp.Id.LastIndexOf("_") + 1), (fieldProp.Id.Length - fieldProp.Id.LastIndexOf("_") - 1));
                                                // With an empty dependency list nothing is reported,
                                                // even for a required field.
                                                if (td_list.Count > 0)
                                                {
                                                    if (td_list.Count == 1)
                                                    {
                                                        // A required field is reported only when its
                                                        // dependency pair is present in Props or Propsstr
                                                        // and its own id suffix is absent from both.
                                                        if ((item.Props.Contains(td_list[0]) || item.Propsstr.Contains(td_list[0])) && !(item.Props.Contains(field_id) || item.Propsstr.Contains(field_id)))
                                                        {
                                                            message = message + fieldProp.Name + "、";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Each dependency pair found in the item adds the
                                                        // field name once more. Two matching pairs put the
                                                        // same name in the message twice.
                                                        foreach( string t in td_list)
                                                        {
                                                            if ((item.Props.Contains(t) || item.Propsstr.Contains(t)) && !(item.Props.Contains(field_id) || item.Propsstr.Contains(field_id)))
                                                            {
                                                                message = message + fieldProp.Name + "、";
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }                                   
                                }
                                else
                                {
                                    //基础属性必填
                                    foreach (Rule rulePropValue in fieldRuleList)
                                    {
                                        if (rulePropValue.Name == "requiredRule")
                                        {
                                            if (rulePropValue.Value == "true")
                                            {
                                                string field_id = fieldProp.Id.Substring((fieldProp.Id.LastIndexOf("_") + 1), (fieldProp.Id.Length - fieldProp.Id.LastIndexOf("_") - 1));
                                                // This is a plain substring test, so "12" is also
                                                // found inside "123:456".
                                                if (item.Props.Contains(field_id) || item.Propsstr.Contains(field_id))
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    message = message + fieldProp.Name + "、";
                                                }
                                            }
                                        }
                                    }
                                }                                                  
                            }                                                   
                        }
                    }

                    // The separator is trimmed from both ends before the suffix is added. For
                    // example, "价格、图片、" becomes "价格、图片不能为空".
                    if (!string.IsNullOrEmpty(message))
                    {
                        message = message.Trim('、');
                        message += "不能为空";
                        item.State = 0;
                    }
                    else
                        item.State = 1;
                    // A valid item gets an empty EditInfo, which clears any message left from an
                    // earlier check.
                    item.EditInfo = message;                    
                    // Each item is saved as soon as it is checked, before the progress update.
                    // Items already saved stay saved if the run is stopped or fails later.
                    _tmallProductValidCheckDao.ModifyCpItem(item);
                    // The result list, the shared counter and the progress event are updated
                    // together under one lock. The thread that counts the last item therefore sees
                    // _curIndex reach _totalCount and raises the finished event.
                    lock (_lockObj)
                    {
                        Cp_item allItem = item;
                        _cpItemList.Add(allItem);

                        _curIndex++;
                        counted++;
                        FireProgressChangedSafe();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("检测天猫产品失败", ex);
                // A failure advances the count past every item of this thread not yet counted, so
                // the finished event still fires. The remaining items of this thread are not checked.
                lock (_lockObj)
                {
                    IList<Cp_item> threadList = parm as IList<Cp_item>;
                    _curIndex += threadList != null ? threadList.Count - counted : 1;
                    FireProgressChangedSafe();
                }
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取产品发布规则
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="shopId"></param>
        /// <returns>发布规则</returns> 
        public IDictionary<string,Field> GetTmallProductAddSchemaRes(int itemId,int shopId)
        {
            // The category key comes from the item's sort entry. Without one, "0" is used both as
            // the cache-file key and as the requested category.
            Sys_sysSort entity = GetCategoryId(itemId);
            string category = string.Empty;
            if (entity != null)
            {
                category = entity.Keys;
            }
            else
            {
                category = "0";
            }
            IDictionary<string, Field> dictionaryField = new Dictionary<string, Field>();
            // Schema texts are cached per shop and category as "<shopId>_<category>.txt" in this
            // folder under the application directory.
            string savePath = CommonUtil.AppConfig.CurrentDomainDirectory + "Html\\Schema";//路径 

            DirectoryInfo TheFolder = new DirectoryInfo(savePath);
            //不存在则创建
            if (!TheFolder.Exists)
            {
                // The folder is created on first use so the later file write has somewhere to go.
                TheFolder.Create();
            }

            // The cached file is used only when this process has already recorded the key in the
            // static fileName list. Keys are added only after a fetch here, so the first lookup of
            // each key in a process always goes to the service and rewrites the file.
            if (fileName.Contains(shopId + "_" + category.ToString()) && File.Exists(savePath + "\\" + shopId + "_" + category.ToString() + ".txt"))
            {
                // The file is read with File.ReadAllText, not ReadTxtFile, so its line breaks are
                // kept.
                string stringTxt = File.ReadAllText(savePath + "\\" + shopId + "_" + category.ToString() + ".txt");

                try
                {
                    // A parse failure of the cached text falls through to a fresh request to the
                    // service.
                    dictionaryField = SchemaReader.ReadXmlForMap(stringTxt);
                }
                catch (Exception eeee)
                {
                    Log.WriteLog(eeee.Message);
                    TmallProductAddSchemaGetRequest request = new TmallProductAddSchemaGetRequest();
                    // Convert.ToInt64 throws on a non-numeric category key. The exception reaches
                    // the caller's catch block and ends that worker's remaining items.
                    request.CategoryId = Convert.ToInt64(category);
                    TmallProductAddSchemaGetResponse response =
                        Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                    if (!response.IsError)
                    {
                        IList<Sp_property> items = _tmallProductValidCheckDao.GetItemProperties(itemId);
                        long brandId = 0;
                        foreach (Sp_property s in items)
                        {
                            // A property value whose first colon is at position 0, or which has no
                            // colon, is skipped.
                            if (s.Value.IndexOf(":") > 0)
                            {
                                string fieldId = s.Value.Substring(0, s.Value.IndexOf(":"));
                                string fieldValue = s.Value.Substring(s.Value.IndexOf(":") + 1);
                                // The value of the property whose id is 20000 is the one sent as
                                // BrandId in the request below.
                                if (fieldId == "" + 20000)
                                {
                                    brandId = CommonUtil.DataConvert.ToLong(fieldValue);
                                    break;
                                }
                            }
                        }

                        // A second request carrying the brand is sent only when the first
                        // succeeded and such a property exists. Its response replaces the first.
                        if (brandId != 0)
                        {
                            request.BrandId = brandId;
                            response = Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                        }
                        // If the request with the brand fails, the first brand in the shop's brand
                        // list is tried. Failing responses are logged.
                        if (response.IsError)
                        {
                            IList<Cp_Brand> brandList = ShopData.GetBrandList(shopId);
                            if (brandList.Count > 0)
                            {
                                request.BrandId = brandList[0].Vid;
                                response = Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                                if (response.IsError)
                                {
                                    Log.WriteLog(response.Body);
                                }
                            }
                            else
                            {
                                Log.WriteLog(response.Body);
                            }
                        }

                    }

                    // Whichever response is left last supplies the schema. With no AddProductRule
                    // the dictionary stays empty, and the item is then checked only for price,
                    // picture and properties found by no schema key.
                    if (response.AddProductRule != null)
                    {
                        dictionaryField = SchemaReader.ReadXmlForMap(response.AddProductRule);
                        // The cache file is written here only if it does not exist at this point.
                        if (!File.Exists(savePath + "\\" + shopId + "_" + category.ToString() + ".txt"))
                        {
                            WriteTxtFile(savePath + "\\" + shopId + "_" + category.ToString() + ".txt", response.AddProductRule);
                            if (!fileName.Contains(shopId + "_" + category.ToString()))
                            {
                                fileName.Add(shopId + "_" + category.ToString());
                            }
                        }
                    }

                }
            }
            else
            {
                TmallProductAddSchemaGetRequest request = new TmallProductAddSchemaGetRequest();
                request.CategoryId = Convert.ToInt64(category);
                TmallProductAddSchemaGetResponse response =
                    Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                // The brand lookup and the fallback brand run only when the request without a
                // brand succeeded. A first failure goes straight to the AddProductRule check.
                if (!response.IsError)
                {
                    IList<Sp_property> items = _tmallProductValidCheckDao.GetItemProperties(itemId);
                    long brandId = 0;
                    foreach (Sp_property s in items)
                    {
                        if (s.Value.IndexOf(":") > 0)
                        {
                            string fieldId = s.Value.Substring(0, s.Value.IndexOf(":"));
                            string fieldValue = s.Value.Substring(s.Value.IndexOf(":") + 1);
                            if (fieldId == "" + 20000)
                            {
                                brandId = CommonUtil.DataConvert.ToLong(fieldValue);
                                break;
                            }
                        }
                    }

                    if (brandId != 0)
                    {
                        request.BrandId = brandId;
                        response = Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                    }
                    if (response.IsError)
                    {
                        IList<Cp_Brand> brandList = ShopData.GetBrandList(shopId);
                        if (brandList.Count > 0)
                        {
                            request.BrandId = brandList[0].Vid;
                            response = Taobao.Item.TmallProductAddSchemaGet(request, shopId);
                            if (response.IsError)
                            {
                                Log.WriteLog(response.Body);
                            }

                        }
                        else
                        {
                            Log.WriteLog(response.Body);
                        }
                    }
                }
                if (response.AddProductRule != null)
                {
                    dictionaryField = SchemaReader.ReadXmlForMap(response.AddProductRule);
                    // FileMode.Create in WriteTxtFile replaces any existing file for this key with
                    // the new schema text.
                    WriteTxtFile(savePath + "\\" + shopId + "_" + category.ToString() + ".txt", response.AddProductRule);
                    if (!fileName.Contains(shopId + "_" + category.ToString()))
                    {
                        fileName.Add(shopId + "_" + category.ToString());
                    }
                }

            }

            // An empty dictionary is returned when no schema could be read or fetched.
            return dictionaryField;
        }

        /// <summary>
        /// Returns null when the DAO has no sort entry for the item, or when ProductData returns
        /// none for its sort id.
        /// </summary>
        public Sys_sysSort GetCategoryId(int itemId)
        {
            Sp_sysSort sysSort = _tmallProductValidCheckDao.GetEntityByItemId(itemId);
            Sys_sysSort s = null;
            if (sysSort != null)
            {
                s = ProductData.GetSortById(sysSort.Syssortid);
            }

            return s;
        }
      
        public event CheckTmallProductProgressChanged TmallProductProgressChanged
        {
            // A synchronized accessor locks the service instance while adding or removing, so
            // subscriptions from different threads do not overwrite each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.progressChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.progressChanged -= value;
            }
        }

        public event CheckTmallProductFinished TmallProductFinished
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.checkFinished += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.checkFinished -= value;
            }
        }
        /// <summary>
        /// Number of items counted in the current run, shared by all worker threads and changed
        /// only under _lockObj once the run has started.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Number of items in the current run. It is the target _curIndex must reach before the
        /// finished event is raised.
        /// </summary>
        private int _totalCount = 0;
        /// <summary>
        /// Run flag: set when a batch starts and cleared by StopCheck. The workers read it before
        /// each item.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Items checked so far in the current run, in completion order. It is the list handed to
        /// the finished event.
        /// </summary>
        private IList<Cp_item> _cpItemList = null;
        public void StopCheck()
        {
            // This only clears the flag. An item already being checked still finishes and is
            // saved.
            _inExc = false;
        }

        /// <summary>
        /// The lock is static, so every instance of this service shares it for schema lookups and
        /// progress updates.
        /// </summary>
        private static object _lockObj = new object();

        private delegate void FireProgressChangedDel();
        private void FireProgressChanged()
        {
            if (this.progressChanged != null)
            {
                // For example, with 7 items and 3 counted the text reads "共 7 条商品,已检测 3 条，剩余 4条!".
                this.progressChanged(_curIndex, "共 " + _totalCount + " 条商品,已检测 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Reaching or passing the total raises the finished event with the result list.
            if (_curIndex >= _totalCount)
            {
                FireCheckFinishedSafe(_cpItemList);
            }
        }
        private void FireProgressChangedSafe()
        {
            // When called from a worker, the event is run on InvokeLabel's thread. Invoke waits
            // for the handlers, so the worker keeps _lockObj until they return.
            if (InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = FireProgressChanged;
                InvokeLabel.Invoke(del);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private delegate void FireCheckFinishedDel(IList<Cp_item> cpItemList);
        private void FireCheckFinished(IList<Cp_item> cpItemList)
        {
            if (this.checkFinished != null)
            {
                // Subscribers receive the list passed in, which is null when a null batch was
                // given.
                this.checkFinished(cpItemList);
            }
        }
        private void FireCheckFinishedSafe(IList<Cp_item> cpItemList)
        {
            // Marshalled the same way as the progress event, so handlers run on InvokeLabel's
            // thread.
            if (InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel del = FireCheckFinished;
                InvokeLabel.Invoke(del, cpItemList);
            }
            else
            {
                FireCheckFinished(cpItemList);
            }
        }
        /// <summary>
        /// 读取查询商品的发布规则文件名
        /// </summary>
        public Dictionary<string,string> GetFileName()
        {
            // Lists the cached schema files by name without extension, for example "12_345" for
            // "12_345.txt".
            string savePath = CommonUtil.AppConfig.CurrentDomainDirectory + "Html\\Schema";//路径 
            Dictionary<string, string> dictionaryFile = new Dictionary<string, string>();
            if (Directory.Exists(savePath))
            {
                DirectoryInfo root = new DirectoryInfo(savePath);
                foreach (FileSystemInfo f in root.GetFileSystemInfos())
                {
                    if (f is FileInfo)
                    {
                        FileInfo s = (FileInfo)f;
                        string ss = System.IO.Path.GetFileNameWithoutExtension(s.FullName);
                        // Two files that differ only in extension give the same key, and
                        // Dictionary.Add then throws.
                        dictionaryFile.Add(ss, ss);
                    }
                }
            }
            return dictionaryFile;
        }

        /// <summary>
        /// 读取txt文本
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>返回txt文本</returns>
        public string ReadTxtFile(string path)
        {
            string content = string.Empty;
            // Reads with the system's default encoding.
            StreamReader sr = new StreamReader(path, System.Text.Encoding.Default);
            String line;
            while ((line = sr.ReadLine()) != null)
            {
                // Lines are joined without separators. An empty file gives an empty string.
                content += line;
            }
            return content;
        }

        /// <summary>
        /// 写入txt文本
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="xmlContent">写入路径的txt</param>
        public void WriteTxtFile(string path, string xmlContent)
        {
            // FileMode.Create creates the file or truncates an existing one.
            FileStream fs = new System.IO.FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            // WriteLine adds a line break after the content. Close flushes the writer and closes
            // the file stream.
            sw.WriteLine(xmlContent);
            sw.Close();
        }

        /// <summary>
        /// Cache keys "&lt;shopId&gt;_&lt;category&gt;" whose files were fetched in this process.
        /// It is shared by all instances and read and changed during schema lookups under _lockObj.
        /// </summary>
        static List<string> fileName = new List<string>();
    }
}
