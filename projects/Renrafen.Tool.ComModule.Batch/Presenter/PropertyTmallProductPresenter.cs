/*
 * Drives a batch edit of Tmall product category attributes for a set of selected Cp_item records,
 * sitting between a service that reaches the database and a view that holds the attribute grid.
 * Intial maps the selected ids to item ids, resolves the shop once, and loads the view entities.
 * It then builds attribute rows for the first entity's sort key before showing the view.
 * InitProperty gets the category schema fields from GetTmallProductAddSchemaRes under a static
 * lock, using per-shop-and-category text files under Html\Schema as a cache. It passes plain
 * fields and the fields that depend on them to the view and collects their trigger values in
 * dicDependCondition. OnSaveChange validates through the view and moves to the next category row.
 * After the last row it raises ItemBatchEditComplete with the stored ids on the UI thread.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    public class PropertyTmallProductPresenter : CommonBasePresenter, IPropertyTmallProductPresenter
    {
        private IPropertyTmallProductService _propertyTmallProductService = null;
        private IPropertyTmallProductView _propertyTmallProductView = null;

        /// <summary>
        /// 当前编辑的店铺（要显示该店铺的类目属性）
        /// </summary>
        private int shopId = 0;

        /// <summary>
        /// 批量选择的Cp_item的pkid
        /// </summary>
        private IList<int> _ids = null;

        /// <summary>
        /// 用于天猫产品属性批量修改
        /// </summary>
        private Dictionary<string, string> dicDependCondition = new Dictionary<string, string>();
        /// <summary>
        /// Carries the list from the public UpdateCpItem to the progress-bar callback, which
        /// receives no usable arguments.
        /// </summary>
        private IList<Cp_item> _itemList = null;
        /// <summary>
        /// Static, so schema fetches and cache-file writes are serialized across every presenter
        /// instance, not just this one.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Static list of "shopId_sortId" keys fetched or cached during this process. A cache file
        /// is read only when its key is listed here, so a file left from an earlier run is fetched
        /// again the first time it is needed.
        /// </summary>
        private static List<string> fileName = new List<string>();

        /// <summary>
        /// Registers the service with the base presenter and gives the view a back-reference, so
        /// view events can call into this presenter.
        /// </summary>
        public PropertyTmallProductPresenter(IPropertyTmallProductService PropertyTmallProductService, IPropertyTmallProductView PropertyTmallProductView)
        {
            _propertyTmallProductService = PropertyTmallProductService;
            RegisterService(_propertyTmallProductService);

            _propertyTmallProductView = PropertyTmallProductView;
            _propertyTmallProductView.PropertyTmallProductPresenter = this;
        }

        public void Intial(IList<int> itemIdList)
        {
            // Null or empty input returns before anything changes, so the view is never shown and
            // _ids keeps its previous value.
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return;
            }
            // Kept so that FireItemEditComplete can report the same ids once all categories are
            // saved.
            _ids = itemIdList;
            //通过cp_id找到对应c_item
            IList<int> itemids = new List<int>();
            foreach (var id in itemIdList)
            {
                // One service call per id, so itemids keeps the same order and count as
                // itemIdList.
                int itemId = _propertyTmallProductService.GetItemIdByCpitemId(id);  //通过CpItemId找到c_item的pkid
                itemids.Add(itemId);
            }

            // The shop is resolved only while shopId is still 0, from the first item. Later calls
            // on this instance reuse that shop for every schema lookup and cache file name.
            if (shopId == 0)
            {
                shopId = _propertyTmallProductService.GetShopIdByItemId(itemids[0]);
            }

            IList<Property_ListTmallProductViewEntity> viewEntityList = _propertyTmallProductService.GetSourceViewEntityList(itemids);  //根据shopid和categoryId得到类目属性
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }

            // The first entity's SortKeys, converted with DataConvert.ToInt, selects the category
            // whose attributes are shown first. InitProperty ignores any result of 0 or below.
            InitProperty(DataConvert.ToInt(viewEntityList[0].SortKeys));

            _propertyTmallProductView.IntialView(viewEntityList);
            _propertyTmallProductView.ShowView();
        }

        /// <summary>
        /// 查看相应宝贝列表
        /// </summary>
        /// <param name="sortName">那个属性的名称</param>
        /// <param name="itemIdList">选择修改的CpItem列表</param>
        public void OnViewItemList(string sortName, IList<int> itemIdList)
        {
            IList<string> itemNames = _propertyTmallProductService.GetItemNames(itemIdList);   //通过itemId找到itemName（宝贝名称）
            IProperty_ViewItemListTaobaoView view = ObjectGetter.GetView<IProperty_ViewItemListTaobaoView>();
            view.ShowView(sortName, itemNames);
        }

        public IList<Cp_item> GetCpItemById(IList<int> idList)
        {
            return _propertyTmallProductService.GetCpItemById(idList);
        }

        /// <summary>
        /// 更新到时区产品并更新到数据库
        /// </summary>
        public void UpdateCpItem(IList<Cp_item> itemList)
        {
            _itemList = itemList;
            // Excute shows the message and runs the callback below. The callback reads _itemList,
            // so the field must be set first.
            ExcuteUseProgessBar.Excute("正在批量修改天猫产品属性...", UpdateCpItem);
        }

        /// <summary>
        /// The parameters are ignored, and the null return value carries no information.
        /// </summary>
        private object UpdateCpItem(params object[] pars)
        {
            _propertyTmallProductService.UpdateCpItem(_itemList);   //更新时区产品
            return null;
        }

        public void OnSaveChange()
        {
            PropertyTmallProductViewEntity currenttEntity = null;
            //信息验证
            string errorMsg = _propertyTmallProductView.GetPropertyTmallProductViewEntity(ref currenttEntity);
            if (string.IsNullOrEmpty(errorMsg))
            {
                //改变行颜色,并跳转到下一个需要修改的纪录
                _propertyTmallProductView.ChangeRowColorAndGoNext();
                // HasNext tells whether more category rows remain, so the window stays open until
                // the last one is saved.
                if (currenttEntity.HasNext)
                {
                    _propertyTmallProductView.ShowMsg("上一类目修改完成，请修改下一类目的属性");
                }
                else
                {
                    // 只有保存的时候才触发保存时改变行颜色事件
                    FireItemEditCompleteSafe();
                    _propertyTmallProductView.CloseView();
                }
            }
            else
            {
                _propertyTmallProductView.ShowMsg(errorMsg);
            }
        }

        /// 触发检索时改改变行颜色和其他动作的事件
        public event TmallProductBatchEditCompleteEventHandle ItemBatchEditComplete;

        /// <summary>
        /// Nothing is raised when no handler is attached or when Intial never stored any ids.
        /// </summary>
        private void FireItemEditComplete()
        {
            if (ItemBatchEditComplete != null && _ids != null && _ids.Count > 0)
            {
                ItemBatchEditComplete(_ids);
            }
        }

        private void FireItemEditCompleteSafe()
        {
            // InvokeLabel is used as a UI-thread anchor. From a worker thread, such as the
            // progress-bar callback, the event is marshalled and run synchronously on the label's
            // thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TmallProductEditCompleteDel del = FireItemEditComplete;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                FireItemEditComplete();
            }
        }

        public void OnSortSelectedChanged(int sortId)
        {
            // Only 0 is filtered here; negative ids reach InitProperty, which discards them.
            if (sortId == 0)
            {
                return;
            }
            InitProperty(sortId);
        }

        public void InitProperty(int sortId)
        {
            if (sortId <= 0)
            {
                return;
            }
            // A fresh dictionary, so trigger values from a previously selected category do not
            // carry over.
            dicDependCondition = new Dictionary<string, string>();
            //调用接口通过sortId得到类目属性schema和Schema.Fields(每个类目属性就是一个Schema.Fields),
            //并且有些schema.Fields之间存在联动关系，即某几个schema.Fields有规则，这种就把规则放到一个dictionary中去
            IDictionary<string, RENRAFEN.Schema.Fields.Field> schemaRes = new Dictionary<string, RENRAFEN.Schema.Fields.Field>();
            object lockobj;
            // Monitor.Enter/Exit with finally is equivalent to a lock statement on the shared
            // static object. It keeps two fetches from writing the same cache file at once.
            Monitor.Enter(lockobj = _lockObj);
            try
            {
                schemaRes = GetTmallProductAddSchemaRes(sortId);
            }
            finally
            {
                Monitor.Exit(lockobj);
            }

            IList<RENRAFEN.Schema.Fields.Field> beHaveDependEnableFields = new List<RENRAFEN.Schema.Fields.Field>();  //含有联动规则的schema.Fields
            IList<RENRAFEN.Schema.Fields.Field> noDependEnableFields = new List<RENRAFEN.Schema.Fields.Field>();

            //有选填优先级
            foreach (string key in schemaRes.Keys)
            {
                RENRAFEN.Schema.Fields.Field field1 = schemaRes[key];
                // Only keys containing "prop_" and not containing "extend" become rows. For
                // example, a key such as prop_123 is kept, while keys without "prop_", or ones
                // that also contain "extend", are skipped.
                if (!key.Contains("prop_"))
                {
                    continue;
                }

                if (!key.Contains("extend"))
                {
                    List<RENRAFEN.Schema.Rules.Rule> rules = field1.GetRules();    //取对应的类目属性规则
                    if (rules.Count > 0)
                    {
                        bool isHaveDependEnabled = false;
                        // A field goes into the dependent list if any of its rules has a
                        // DependGroup. Fields with no rules, or with no DependGroup on any rule,
                        // go into the plain list.
                        foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                        {
                            //如果该类目属性字段存在联动规则则isHaveDependEnabled=true
                            RENRAFEN.Schema.Depend.DependGroup dependGroup = rule.DependGroup;
                            if (dependGroup != null)
                            {
                                isHaveDependEnabled = true;
                                break;
                            }
                            else
                            {
                                isHaveDependEnabled = false;
                            }
                        }

                        if (isHaveDependEnabled)   //有联动规则
                        {
                            beHaveDependEnableFields.Add(field1);
                        }
                        else
                        {
                            //没有联动规则的类目属性设置为选填
                            noDependEnableFields.Add(field1);
                        }
                    }
                    else
                    {
                        //没有联动规则的类目属性设置为选填
                        noDependEnableFields.Add(field1);
                    }
                }
            }

            // The value passed to the view is false only when the field has a requiredRule whose
            // Value is "true", and true in every other case. For example, rules [maxLength,
            // requiredRule="true"] give false, and rules without a requiredRule give true.
            bool isrequire = true;
            // Existing rows are cleared first, so the grid shows only the newly selected category.
            _propertyTmallProductView.ClearDgv();
            foreach (RENRAFEN.Schema.Fields.Field field in noDependEnableFields)  //required
            {
                List<RENRAFEN.Schema.Rules.Rule> rules = field.GetRules();
                if (rules.Count > 0)
                {
                    foreach (RENRAFEN.Schema.Rules.Rule rule in rules)
                    {
                        if (rule.Name == "requiredRule")
                        {
                            if (rule.Value == "true")
                            {
                                isrequire = false;  //required is true
                            }
                            else
                            {
                                isrequire = true;   //required is false
                            }
                            break;
                        }
                        isrequire = true;
                    }
                }
                else
                {
                    isrequire = true;
                }

                // The fourth argument is true for a plain field and false for each dependent field
                // added under it. The dependent fields take the isrequire value of the plain field
                // above them.
                _propertyTmallProductView.InitProperty(sortId, field, isrequire, true, schemaRes);
                //联动属性初始化                
                string tempid = string.Empty;
                foreach (RENRAFEN.Schema.Fields.Field depField in beHaveDependEnableFields)
                {
                    List<RENRAFEN.Schema.Rules.Rule> dependRules = depField.GetRules();
                    if (dependRules.Count > 0)
                    {
                        foreach (RENRAFEN.Schema.Rules.Rule dependRule in dependRules)
                        {
                            if (dependRule.DependGroup != null)
                            {
                                IList<RENRAFEN.Schema.Depend.DependExpress> dependExpressList = dependRule.DependGroup.GetDependExpressList();
                                if (dependExpressList.Count > 0)
                                {
                                    foreach (RENRAFEN.Schema.Depend.DependExpress dependExpress in dependExpressList)
                                    {
                                        // With no chain started, only an expression that refers
                                        // directly to the current plain field matches.
                                        if (string.IsNullOrEmpty(tempid))
                                        {
                                            if (dependExpress.FieldId == field.Id)
                                            {
                                                tempid = depField.Id;
                                                //把条件增加到集合中dicDependCondition
                                                if (!dicDependCondition.ContainsKey(field.Id))
                                                {
                                                    dicDependCondition.Add(field.Id, dependExpress.Value);
                                                }
                                                else
                                                {
                                                    // Repeated trigger values are joined with ";". For
                                                    // example, "1" followed by "2" for the same plain
                                                    // field gives "1;2". Values reached through the
                                                    // chain are also stored under the plain field's id.
                                                    dicDependCondition[field.Id] = dicDependCondition[field.Id] + ";" + dependExpress.Value;
                                                }

                                                _propertyTmallProductView.InitProperty(sortId, depField, isrequire, false, schemaRes);
                                                // This break leaves only the expression loop. The
                                                // remaining rules of depField and the remaining
                                                // dependent fields are still examined.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Chain case: the expression refers to the dependent
                                            // field matched before. Its value is still recorded
                                            // under the current plain field's id.
                                            if (dependExpress.FieldId == tempid)
                                            {
                                                //存在多个条件触发该依赖，以分号隔开
                                                //把条件增加到集合中dicDependCondition
                                                if (!dicDependCondition.ContainsKey(field.Id))
                                                {
                                                    dicDependCondition.Add(field.Id, dependExpress.Value);
                                                }
                                                else
                                                {
                                                    dicDependCondition[field.Id] = dicDependCondition[field.Id] + ";" + dependExpress.Value;
                                                }

                                                _propertyTmallProductView.InitProperty(sortId, depField, isrequire, false, schemaRes);
                                                break;
                                            }

                                            // A direct reference to the plain field also restarts
                                            // the chain from this dependent field.
                                            if (dependExpress.FieldId == field.Id)
                                            {
                                                tempid = depField.Id;
                                                //把条件增加到集合中dicDependCondition
                                                if (!dicDependCondition.ContainsKey(field.Id))
                                                {
                                                    dicDependCondition.Add(field.Id, dependExpress.Value);
                                                }
                                                else
                                                {
                                                    dicDependCondition[field.Id] = dicDependCondition[field.Id] + ";" + dependExpress.Value;
                                                }

                                                _propertyTmallProductView.InitProperty(sortId, depField, isrequire, false, schemaRes);
                                                break;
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

        /// <summary>
        /// 得到各个SchemaField
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, RENRAFEN.Schema.Fields.Field> GetTmallProductAddSchemaRes(int sortId)
        {
            Dictionary<string, string> dicForValidate = new Dictionary<string, string>();
            IDictionary<string, RENRAFEN.Schema.Fields.Field> dicForSchemaFields = new Dictionary<string, RENRAFEN.Schema.Fields.Field>();   //保存类目属性名称和类目属性的产品属性属性
            // The cache directory lies under the application directory and is created on first
            // use, which GetFileName also relies on.
            string path = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Html\\Schema";
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                di.Create();
            }
            // The file is read only when the key was recorded in this process and the file exists.
            // For example, shop 12 and sort 345 use the key "12_345" and the file 12_345.txt.
            if (fileName.Contains(shopId + "_" + sortId.ToString()))  //如果第二次点击后是一样的类目最后的类目属性
            {
                if (File.Exists(path + "\\" + shopId + "_" + sortId.ToString() + ".txt"))  //如果本地保存了 则直接读取本地    文件以shopId_sortId.txt保存的
                {
                    string xmlContent = File.ReadAllText(path + "\\" + shopId + "_" + sortId.ToString() + ".txt");
                    try
                    {
                        // If parsing the cached text throws, the catch logs the message and
                        // fetches the schema from the API again, rewriting the file.
                        dicForSchemaFields = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(xmlContent);  //得到对应的类目属性项
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.Message);
                        Top.Api.Request.TmallProductAddSchemaGetRequest taobaoRequest = new Top.Api.Request.TmallProductAddSchemaGetRequest();
                        taobaoRequest.CategoryId = Convert.ToInt64(sortId);
                        Top.Api.Response.TmallProductAddSchemaGetResponse tResponse = ToolServer.Taobao.Item.TmallProductAddSchemaGet(taobaoRequest, shopId);
                        // An error response is only logged. The code still checks AddProductRule
                        // and uses it whenever it is present.
                        if (tResponse.IsError)
                        {
                            Log.WriteLog(tResponse.Body);
                        }
                        // When AddProductRule is null, no file is written and the key is not
                        // recorded. The empty dictionary makes InitProperty build no rows.
                        if (tResponse.AddProductRule != null)
                        {
                            dicForSchemaFields = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(tResponse.AddProductRule);  //得到对应的类目属性项
                            // The raw rule text is stored, so a later call in this process can
                            // parse it from disk instead of calling the API.
                            WriteTxtFile(path + "\\" + shopId + "_" + sortId.ToString() + ".txt", tResponse.AddProductRule);
                            if (!fileName.Contains(shopId + "_" + sortId.ToString()))
                            {
                                fileName.Add(shopId + "_" + sortId.ToString());
                            }
                        }
                    }
                }
                else   
                {
                    // The key is recorded but the file is gone, so the schema is fetched and
                    // written again.
                    Top.Api.Request.TmallProductAddSchemaGetRequest taobaoRequest = new Top.Api.Request.TmallProductAddSchemaGetRequest();
                    taobaoRequest.CategoryId = Convert.ToInt64(sortId);
                    Top.Api.Response.TmallProductAddSchemaGetResponse tResponse = ToolServer.Taobao.Item.TmallProductAddSchemaGet(taobaoRequest, shopId);
                    if (tResponse.IsError)
                    {
                        Log.WriteLog(tResponse.Body);
                    }
                    if (tResponse.AddProductRule != null)
                    {
                        dicForSchemaFields = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(tResponse.AddProductRule);  //得到对应的类目属性项
                        WriteTxtFile(path + "\\" + shopId + "_" + sortId.ToString() + ".txt", tResponse.AddProductRule);
                        if (!fileName.Contains(shopId + "_" + sortId.ToString()))
                        {
                            fileName.Add(shopId + "_" + sortId.ToString());
                        }
                    }
                }
            }
            else  
            {
                // First request for this shop and category in this process, so the API is always
                // called even if a file already exists.
                Top.Api.Request.TmallProductAddSchemaGetRequest taobaoRequest = new Top.Api.Request.TmallProductAddSchemaGetRequest();
                taobaoRequest.CategoryId = Convert.ToInt64(sortId);
                Top.Api.Response.TmallProductAddSchemaGetResponse tResponse = ToolServer.Taobao.Item.TmallProductAddSchemaGet(taobaoRequest, shopId);  
                if (tResponse.IsError)
                {
                    Log.WriteLog(tResponse.Body);
                }
                if (tResponse.AddProductRule != null)
                {
                    dicForSchemaFields = RENRAFEN.Schema.Factory.SchemaReader.ReadXmlForMap(tResponse.AddProductRule);  //得到对应的类目属性项
                    WriteTxtFile(path + "\\" + shopId + "_" + sortId.ToString() + ".txt", tResponse.AddProductRule);
                    if (!fileName.Contains(shopId + "_" + sortId.ToString()))
                    {
                        fileName.Add(shopId + "_" + sortId.ToString());
                    }
                }
            }
            // Empty when neither the cache nor the API produced rule text.
            return dicForSchemaFields;  //得到的是类目属性名称和类目属性的产品属性属性
        }

        /// <summary>
        /// Returns the file names in the schema directory without their extensions, with each name
        /// as both key and value; for example, 12_345.txt gives "12_345". Subdirectories are
        /// skipped. Two files that differ only by extension give the same key, and Dictionary.Add
        /// then throws ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetFileName()
        {
            string path = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Html\\Schema";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            FileSystemInfo[] fileSystemInfo = dirInfo.GetFileSystemInfos();
            for (int i = 0; i < fileSystemInfo.Length; i++)
            {
                FileSystemInfo fsi = fileSystemInfo[i];
                if (fsi is FileInfo)
                {
                    FileInfo fi = (FileInfo)fsi;
                    string fileName = Path.GetFileNameWithoutExtension(fi.FullName);
                    dic.Add(fileName, fileName);
                }
            }
            return dic;
        }

        /// <summary>
        /// Reads the file with Encoding.Default and joins the lines without separators, so a file
        /// with the lines "a" and "b" returns "ab".
        /// </summary>
        public string ReadTxtFile(string path)
        {
            string fileContent = string.Empty;
            StreamReader sr = new StreamReader(path, Encoding.Default);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                fileContent += line.ToString();
            }
            return fileContent;
        }

        public void WriteTxtFile(string path, string xmlContent)
        {
            // FileMode.Create replaces any existing file. WriteLine adds a trailing newline after
            // the content, and closing the writer flushes it and closes the underlying stream.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(xmlContent);
            sw.Close();

        }

        /// <summary>
        /// 跨线程触发编辑完成事件
        /// </summary>
        public delegate void TmallProductEditCompleteDel();


    }
}
