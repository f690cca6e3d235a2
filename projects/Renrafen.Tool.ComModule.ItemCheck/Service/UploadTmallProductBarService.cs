/*
 * Uploads a batch of shop items as Tmall products. UploadTmallProduct deals the items out to up to
 * three background threads, and each thread runs MatchOrUpload over its share. For each item, a
 * worker builds match fields from the item's property strings (GetMatchProductParas) and asks the
 * platform for a matching product. It then either adds a new product or updates the matched one,
 * using the fields from GetAddProductParas, and stores the resulting product id and status through
 * the product-library service and the DAO. The workers share _curIndex, _totalCount, _resultMsg
 * and _inExc; the counter is raised under the static _lockObj as items finish, and progress and
 * completion events are raised on the UI thread through ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Tmall;

using Renrafen.IService;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.Client;
using Renrafen.ToolBox.Tool.Commom;
using Renrafen.ToolBox.Tool;

using Renrafen.CommonUtil;
using Renrafen.CommonUtil.RenrafenFileOperate;

using Renrafen.WinControls.GridControl;
using Renrafen.WinControls;

using RENRAFEN.Schema.Enums;
using RENRAFEN.Schema.Factory;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Values;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// Per-item work happens on background threads once UploadTmallProduct returns, so event
    /// subscribers receive calls marshalled through ToolServer.InvokeLabel whenever the worker is
    /// not on that control's thread.
    /// </summary>
    public class UploadTmallProductBarService : CommonBaseService, IUploadTmallProductBarService
    {
        /// <summary>
        /// Set true by UploadTmallProduct and cleared by StopUpload. Each worker checks it before
        /// each item, so a stop takes effect only between items and the item in flight still
        /// completes its requests.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Count of all items across every worker; progress compares the shared _curIndex against
        /// it to detect that the whole upload is done.
        /// </summary>
        private int _totalCount = 0;
        /// <summary>
        /// Items finished by all workers together. It is changed only inside lock (_lockObj) and is
        /// reset to 0 at the start of each upload.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Written by workers without the lock as items fail, and once more by the worker that
        /// finishes the last item; the finished event receives whatever value it holds at that
        /// moment.
        /// </summary>
        private string _resultMsg = string.Empty;//显示上传的结果

        private IList<Cp_item> _cpItemList = new List<Cp_item>();

        /// <summary>
        /// Used for the Sp_item writes after a product id is known and, in GetAddProductParas, for
        /// the spec and sell-property rows of an item.
        /// </summary>
        IUploadTmallProductBarDao _dao;
        /// <summary>
        /// Backing field for checkTmallProductService. GetAddProductParas reads this field
        /// directly, so it relies on the property having been read first; MatchOrUpload does that
        /// through GetCategoryId before any add or update.
        /// </summary>
        ICheckTmallProductService _checkTmallProductService = null;

        public UploadTmallProductBarService
            (
                IUploadTmallProductBarDao uploadTmallProductBarDao
            )
        {
            _dao = uploadTmallProductBarDao;
            RegisterDao(_dao);
        }
        /// <summary>
        /// 天猫宝贝库service
        /// </summary>
        public ICheckTmallProductService checkTmallProductService
        {
            get
            {
                // Created on first read only, and ToolCode is copied onto it then; a service
                // assigned through the setter is used as is and does not get ToolCode set here.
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

        #region 上传产品
        /// <summary>
        /// 上传天猫产品
        /// </summary>
        /// <param name="cpItemList">上传产品集合</param>
        public void UploadTmallProduct(IList<Cp_item> cpItemList)
        {
            // Null or empty input raises the finished event at once with an empty message, and no
            // worker thread starts.
            if (cpItemList == null || cpItemList.Count <= 0)
            {
                FireConvertFinishedSafe("");
                return;
            }
            IList<Cp_item> list = new List<Cp_item>();
            IList<Cp_item> list2 = new List<Cp_item>();
            IList<Cp_item> list3 = new List<Cp_item>();
            // Deals items round-robin by index into three lists. For 7 items the lists get indices
            // 0,3,6 / 1,4 / 2,5; with fewer than three items some lists stay empty and no thread
            // is started for them.
            for (int i = 0; i < cpItemList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    list.Add(cpItemList[i]);
                }
                else if (i % 3 == 1)
                {
                    list2.Add(cpItemList[i]);
                }
                else
                {
                    list3.Add(cpItemList[i]);
                }
            }
            // The shared counters are set before any thread starts, so no worker can raise
            // _curIndex before it is reset. A second call while workers still run resets the same
            // counters those workers use.
            _totalCount = cpItemList.Count;
            _inExc = true;
            _curIndex = 0;

            if (list.Count > 0)
            {
                // Background threads do not keep the process alive. The method returns right away,
                // and the outcome reaches the caller only through the progress and finished
                // events.
                Thread thread = new Thread(MatchOrUpload); thread.IsBackground = true;
                thread.Start(list);
            }
            if (list2.Count > 0)
            {
                Thread thread = new Thread(MatchOrUpload); thread.IsBackground = true;
                thread.Start(list2);
            }
            if (list3.Count > 0)
            {
                Thread thread = new Thread(MatchOrUpload); thread.IsBackground = true;
                thread.Start(list3);
            }


        }

        /// <summary>
        /// Worker body for one share of items. Errors inside an item are caught by the inner try,
        /// so the next item still runs. failTotal and successTotal are local to this worker, while
        /// the item counter and result message are shared with the other workers.
        /// </summary>
        public void MatchOrUpload(object parm)
        {
            try
            {
                int failTotal = 0, successTotal = 0;
                IList<Cp_item> mList = parm as IList<Cp_item>;
                // UploadTmallProduct never hands over an empty list, so this early finished event
                // is reached only when another caller passes null, an empty list or an object that
                // is not an IList<Cp_item>.
                if (mList == null || mList.Count <= 0)
                {
                    FireConvertFinishedSafe("");
                    return;
                }
                foreach (Cp_item cpItem in mList)
                {
                    // Returning here skips the shared increment, so a stopped upload does not
                    // reach _totalCount and raises no finished event unless every item had already
                    // been counted.
                    if (_inExc == false)
                    {
                        return;
                    }
                    try
                    {
                    // The lookup goes through the property, which also creates the service that
                    // GetAddProductParas reads. When it returns null, categoryId stays 0 and the
                    // match schema and match requests both use category 0.
                    Sys_sysSort dict = checkTmallProductService.GetCategoryId(cpItem.ItemId);

                    long categoryId = 0;
                    if (dict != null)
                    {
                        categoryId = Convert.ToInt64(dict.Keys);
                    }
                    long bId = 0;
                    #region 获得宝贝库的BrandId
                    // Props holds key:value segments joined by ';'. Every segment that contains
                    // "20000" anywhere, not only as its key, overwrites bId with the text after
                    // its last colon, so the last such segment wins; for "1:2;20000:77" bId is 77.
                    // A segment without a colon is passed whole to DataConvert.ToLong.
                    if (!string.IsNullOrEmpty(cpItem.Props))
                    {
                        string[] arr = cpItem.Props.Split(';');
                        foreach (string prop in arr)
                        {
                            if (prop.Contains("20000"))
                            {
                                bId = DataConvert.
                                     ToLong(prop.Substring(prop.LastIndexOf(":") + 1, prop.Length - prop.LastIndexOf(":") - 1));
                            }
                        }
                    }
                    #endregion
                    int productId = 0;
                    string errInfo = string.Empty;
                    // errInfo is filled only when the match schema call fails or returns nothing.
                    // An empty list with errInfo still empty means the item has neither property
                    // string, or none of its properties fit the schema fields; such an item is
                    // stored as failed with an empty EditInfo.
                    List<Field> list = GetMatchProductParas(cpItem, categoryId, ref errInfo);
                    if (list == null || list.Count <= 0)
                    {
                        // GetMatchProductParas appends this marker when the failed response
                        // carries no error code or messages. Such items are stored with Status 1
                        // and Productid 0 and are not counted in failTotal.
                        if (errInfo.Contains("指定类目不需要发布产品"))
                        {
                            Cp_item _cpItem = cpItem;
                            _cpItem.EditInfo = "参数无效;" + "指定类目不需要发布产品";
                            _cpItem.Status = 1;
                            _cpItem.Productid = 0;
                            checkTmallProductService.ModifyCpItem(_cpItem);
                            Log.WriteLog("参数无效;" + "指定类目不需要发布产品");
                        }
                        else
                        {
                            Cp_item _cpItem = cpItem;
                            _cpItem.EditInfo = errInfo;
                            _cpItem.Status = 0;
                            checkTmallProductService.ModifyCpItem(_cpItem);
                            failTotal++;
                            _resultMsg = "上传失败";
                            Log.WriteLog(errInfo);
                        }

                        // Early exits skip the common increment at the end of the loop body, so
                        // each one raises the counter and reports progress itself before continue;
                        // the branches below follow the same pattern.
                        lock (_lockObj)
                        {
                            ++_curIndex;
                            FireProgressChangedSafe();
                        }

                        continue;
                    }
                    // The chosen property fields are serialized as schema XML; a non-error
                    // response carries the matched product id or ids in MatchResult.
                    TmallProductSchemaMatchRequest request = new TmallProductSchemaMatchRequest();
                    request.CategoryId = categoryId;
                    request.Propvalues = SchemaWriter.WriteParamXmlString(list);
                    TmallProductSchemaMatchResponse response =
                                              ToolServer.Taobao.Item.TmallProductSchemaMatch(request, cpItem.Shopid);

                    // An error from the match call is treated as no match and leads to adding a
                    // new product, rather than to failing the item.
                    if (response.IsError)
                    {
                        // The add request always uses the fields built from the category's add
                        // schema, whichever path leads here.
                        List<Field> addProductParas = GetAddProductParas(cpItem);

                        TmallProductSchemaAddRequest addProductReq = new TmallProductSchemaAddRequest();

                        // Without a category the add request's CategoryId is left unset, not set
                        // to 0.
                        if (dict != null)
                        {
                            addProductReq.CategoryId = DataConvert.ToLong(dict.Keys);
                        }

                        // In this branch the brand id is sent even when it is 0; the add path
                        // under a match without a usable id sets it only when it is positive.
                        addProductReq.BrandId = bId;
                        addProductReq.XmlData = SchemaWriter.WriteParamXmlString(addProductParas);
                        TmallProductSchemaAddResponse addProductResponse =
                                     ToolServer.Taobao.Item.TmallProductSchemaAdd(addProductReq, cpItem.Shopid);
                        // On a failed add, the raw response body becomes the item's EditInfo and
                        // Status 0 is stored.
                        if (addProductResponse.IsError)
                        {
                            Cp_item _cpItem = cpItem;
                            _cpItem.EditInfo = addProductResponse.Body;
                            _cpItem.Status = 0;
                            checkTmallProductService.ModifyCpItem(_cpItem);
                            failTotal++;
                            _resultMsg = "上传失败";
                            Log.WriteLog(addProductResponse.Body);

                            lock (_lockObj)
                            {
                                ++_curIndex;
                                FireProgressChangedSafe();
                            }

                            continue;
                        }
                        else
                        {
                            // The add result is schema XML, and only the field with id
                            // "product_id" is used. Its value is stored on the Cp_item with Status
                            // 1 and on the Sp_item with the same ItemId, when one exists;
                            // successTotal is not raised on this path.
                            IList<Field>
                                fields = SchemaReader.ReadXmlForList(addProductResponse.AddProductResult);
                            foreach (Field field in fields)
                            {
                                if (field.Id == "product_id")
                                {
                                    InputField inputProductId = field as InputField;
                                    int productId2 = DataConvert.ToInt(inputProductId.Value);

                                    Cp_item _cpItem = cpItem;
                                    // A zero id marks the item for retry and counts it as failed,
                                    // without changing Status. continue here moves only to the
                                    // next schema field, so the item still reaches the shared
                                    // increment at the end of the loop body.
                                    if (productId2 == 0)
                                    {
                                        Log.WriteLog("productid2为0");
                                        failTotal++;
                                        _resultMsg = "上传失败";
                                        _cpItem.EditInfo = "请重试";
                                        checkTmallProductService.ModifyCpItem(_cpItem);
                                        continue;
                                    }
                                    _cpItem.Productid = DataConvert.ToInt(productId2);
                                    _cpItem.Status = 1;
                                    checkTmallProductService.ModifyCpItem(_cpItem);
                                    Sp_item spItem = _dao.GetSpItemById(cpItem.ItemId);
                                    if (spItem != null)
                                    {
                                        spItem.Productid = DataConvert.ToInt(productId2);
                                        _dao.ModifySpItem(spItem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // MatchResult may hold several ids separated by commas, and only the first
                        // is used, so "123,456" gives 123. A string that starts with a comma has
                        // IndexOf 0 and is converted whole in the else branch.
                        if (response.MatchResult.IndexOf(",") > 0)
                        {
                            string[] arr = response.MatchResult.Split(',');
                            productId = DataConvert.ToInt(arr[0]);
                        }
                        else
                        {
                            productId = DataConvert.ToInt(response.MatchResult);
                        }

                        // A matched id of zero or less counts as nothing usable, and the item is
                        // added as a new product. Unlike the branch above, BrandId is set here
                        // only when it is positive.
                        if (productId <= 0)
                        {
                            List<Field> addProductParas = GetAddProductParas(cpItem);
                            TmallProductSchemaAddRequest addProductReq = new TmallProductSchemaAddRequest();
                            if (dict != null)
                            {
                                addProductReq.CategoryId = DataConvert.ToLong(dict.Keys);
                            }
                            if (bId > 0)
                            {
                                addProductReq.BrandId = bId;
                            }
                            addProductReq.XmlData = SchemaWriter.WriteParamXmlString(addProductParas);
                            TmallProductSchemaAddResponse addProductResponse =
                                          ToolServer.Taobao.Item.TmallProductSchemaAdd(addProductReq, cpItem.Shopid);
                            if (addProductResponse.IsError)
                            {
                                Cp_item _cpItem = cpItem;
                                _cpItem.EditInfo = addProductResponse.Body;
                                _cpItem.Status = 0;
                                checkTmallProductService.ModifyCpItem(_cpItem);
                                failTotal++;
                                _resultMsg = "上传失败";
                                Log.WriteLog(addProductResponse.Body);

                                lock (_lockObj)
                                {
                                    ++_curIndex;
                                    FireProgressChangedSafe();
                                }

                                continue;
                            }
                            IList<Field>
                                fields = SchemaReader.ReadXmlForList(addProductResponse.AddProductResult);
                            foreach (Field field in fields)
                            {
                                if (field.Id == "product_id")
                                {
                                    InputField inputProductId = field as InputField;
                                    int productId2 = DataConvert.ToInt(inputProductId.Value);
                                    Cp_item _cpItem = cpItem;
                                    if (productId2 == 0)
                                    {
                                        Log.WriteLog("productid2为0");
                                        failTotal++;
                                        _resultMsg = "上传失败";
                                        _cpItem.EditInfo = "请重试";
                                        checkTmallProductService.ModifyCpItem(_cpItem);
                                        continue;
                                    }
                                    _cpItem.Productid = DataConvert.ToInt(productId2);
                                    _cpItem.Status = 1;
                                    checkTmallProductService.ModifyCpItem(_cpItem);
                                    Sp_item spItem = _dao.GetSpItemById(cpItem.ItemId);
                                    if (spItem != null)
                                    {
                                        spItem.Productid = DataConvert.ToInt(productId2);
                                        _dao.ModifySpItem(spItem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a usable id, the existing product is updated with the
                            // add-schema fields and no new product is created.
                            List<Field> addProductParas = GetAddProductParas(cpItem);
                            TmallProductSchemaUpdateRequest schemaUpdateRequest = new TmallProductSchemaUpdateRequest();
                            schemaUpdateRequest.ProductId = productId;
                            schemaUpdateRequest.XmlData = SchemaWriter.WriteParamXmlString(addProductParas);
                            TmallProductSchemaUpdateResponse addProductResponse =
                                          ToolServer.Taobao.Item.TmallProductSchemaUpdate(schemaUpdateRequest, cpItem.Shopid);
                            // An update error whose body contains any of these three phrases is
                            // treated like success and falls through, storing the matched id with
                            // Status 1.
                            if (addProductResponse.IsError &&
                                addProductResponse.Body.IndexOf("产品规格已存在") < 0 &&
                                addProductResponse.Body.IndexOf("入参数据字段无法被转换识别") < 0 && addProductResponse.Body.IndexOf("不可重复添加") < 0)
                            {
                                Cp_item _cpItem = cpItem;

                                // The non-greedy pattern takes the first sub_msg element. For a
                                // body containing "<sub_msg>abc</sub_msg>", EditInfo becomes
                                // "abc"; without the element, the whole body is stored.
                                string pattern = "<sub_msg>(.+?)</sub_msg>";
                                Match match = Regex.Match(addProductResponse.Body, pattern);
                                string subMsg = match.Value.Replace("<sub_msg>", "").Replace("</sub_msg>", "");

                                if (string.IsNullOrEmpty(subMsg))
                                {
                                    _cpItem.EditInfo = addProductResponse.Body;
                                }
                                else
                                {
                                    _cpItem.EditInfo = subMsg;
                                }

                                _cpItem.Status = 0;
                                checkTmallProductService.ModifyCpItem(_cpItem);
                                failTotal++;
                                _resultMsg = "上传失败";
                                Log.WriteLog(addProductResponse.Body);
                                lock (_lockObj)
                                {
                                    ++_curIndex;
                                    FireProgressChangedSafe();
                                }
                                continue;
                            }
                            // successTotal is raised only here, on the update path, so items added
                            // through the add calls never count toward the "all matched" message.
                            successTotal++;
                            Cp_item _cpItem2 = cpItem;
                            _cpItem2.Productid = productId;
                            _cpItem2.Status = 1;
                            checkTmallProductService.ModifyCpItem(_cpItem2);
                            Sp_item spItem = _dao.GetSpItemById(cpItem.ItemId);
                            if (spItem != null)
                            {
                                spItem.Productid = productId;
                                _dao.ModifySpItem(spItem);
                            }
                        }
                    }

                    // This is read after this item's own increment and inside the lock, so the
                    // last item of the whole upload sees the increments of every worker.
                    lock (_lockObj)
                    {
                    ++_curIndex;
                    // The final message uses this worker's own counts only. "全部匹配成功" needs every
                    // item of this worker to have gone through the update path; otherwise "上传失败"
                    // if any of its items failed, else "上传成功".
                    if (_curIndex >= _totalCount)
                    {
                        if (successTotal == mList.Count)
                        {
                            _resultMsg = "全部匹配成功";
                        }
                        else
                        {
                            if (failTotal > 0)
                            {
                                _resultMsg = "上传失败";
                            }
                            else
                            {
                                _resultMsg = "上传成功";
                            }
                        }
                    }
                        // FireProgressChanged also raises the finished event once the counter
                        // reaches the total, which is why _resultMsg is set before this call.
                        FireProgressChangedSafe();
                    }
                    }
                    catch (Exception ex)
                    {
                        // A failing item is logged and counted as a failure so progress still
                        // reaches the total.
                        Log.WriteLog("上传天猫产品失败", ex);
                        failTotal++;
                        _resultMsg = "上传失败";
                        lock (_lockObj)
                        {
                            ++_curIndex;
                            FireProgressChangedSafe();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-item handling ends this worker; its remaining
                // items are neither counted nor reported as progress.
                Log.WriteLog("上传天猫产品失败", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Builds the fields for the add and update requests from the add-product schema that the
        /// service returns for this item and shop. "prop_" fields are filled from Props or
        /// Propsstr. "product_images" and "cspuList" get images uploaded through
        /// MovePictureToTaobao, and "market_price" and "market_time" come from the item. Schema
        /// fields that match none of these ids are left out of the result.
        /// </summary>
        public List<Field> GetAddProductParas(Cp_item cpItem)
        {
            List<Field> list = new List<Field>();
            // Reads the backing field, not the property; see the note on _checkTmallProductService
            // for the order this needs.
            IDictionary<string, Field> dict = _checkTmallProductService.GetTmallProductAddSchemaRes(cpItem.ItemId, cpItem.Shopid);
            // A null property string becomes empty, so Split yields one empty segment that the
            // colon checks below skip.
            string cnPropArr = cpItem.Props ?? string.Empty;
            string[] resProp = cnPropArr.Split(';');

            string trPropArr = cpItem.Propsstr ?? string.Empty;
            string[] resPropStr = trPropArr.Split(';');

            foreach (string key in dict.Keys)
            {
                Field fd = dict[key];
                if (fd.Id.Contains("prop_"))
                {
                    // keyStr is the text after the last "prop_" in the field id, so "prop_123"
                    // gives "123". It is compared with the key before the first colon of each
                    // property segment.
                    string keyStr = fd.Id.Substring(fd.Id.LastIndexOf("prop_") + 5, fd.Id.Length - fd.Id.LastIndexOf("prop_") - 5);
                    string value = string.Empty;

                    if (fd.Type == FieldTypeEnum.SINGLE_CHECK)//单选
                    {
                        SingleCheckField sFd = fd as SingleCheckField;
                        // Only the first segment with the matching key is used: for Props
                        // "123:456;123:789" the single-choice value is "456". A segment whose
                        // colon is first (empty key) or missing is ignored.
                        foreach (string str in resProp)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    break;
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(value))
                        {
                            SingleCheckField checkField = new SingleCheckField();
                            checkField.Id = sFd.Id;
                            checkField.Name = sFd.Name;
                            checkField.SetValue(value);
                            list.Add(checkField);
                        }
                    }
                    else if (fd.Type == FieldTypeEnum.MULTI_CHECK)//多选
                    {
                        MultiCheckField mFd = fd as MultiCheckField;
                        MultiCheckField checkField = new MultiCheckField();
                        checkField.Id = fd.Id;
                        checkField.Name = fd.Name;
                        List<Value> checkedValues = new List<Value>();
                        // Every segment with the matching key adds a choice, so "123:1;123:2"
                        // yields two values; the field is sent only when at least one matched.
                        foreach (string str in resProp)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    checkedValues.Add(new Value(value));
                                }
                            }
                        }

                        if (checkedValues.Count > 0)
                        {
                            checkField.SetValues(checkedValues);
                            list.Add(checkField);
                        }

                    }
                    else if (fd.Type == FieldTypeEnum.INPUT)//输入框
                    {
                        // Input values come from Propsstr, not Props. Each matching segment adds
                        // its own InputField, so a repeated key adds the field more than once.
                        foreach (string str in resPropStr)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    list.Add(new InputField()
                                    {
                                        Id = fd.Id,
                                        Name = fd.Name,
                                        Value = value
                                    });
                                }
                            }
                        }
                    }
                    else if (fd.Type == FieldTypeEnum.MULTI_COMPLEX)//numiid
                    {
                        MultiComplexField cFd1 = fd as MultiComplexField;
                        MultiComplexField complexField = new MultiComplexField();
                        complexField.Id = cFd1.Id;
                        complexField.Name = cFd1.Name;
                        List<ComplexValue> complexValueList = new List<ComplexValue>();
                        ComplexValue value3 = new ComplexValue();


                        IList<Field> fields = cFd1.GetFieldList();
                        foreach (Field field in fields)
                        {
                            // Sub-fields are matched by substring: any Props segment that contains
                            // the sub-field id, with "prop_" removed, sets the value. Later
                            // matches overwrite earlier ones in the same ComplexValue.
                            string s1 = field.Id.Replace("prop_", "");

                            if (field.Type == FieldTypeEnum.SINGLE_CHECK)//单选
                            {
                                foreach (string str in resProp)
                                {
                                    if (str.Contains(s1) && str.IndexOf(":") > 0)
                                    {
                                        string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                        value = s2;
                                        value3.SetSingleCheckFieldValue(field.Id, new Value(value));
                                    }

                                }
                            }
                            else if (field.Type == FieldTypeEnum.INPUT)//输入框
                            {
                                foreach (string str in resPropStr)
                                {
                                    if (str.IndexOf(":") > 0)
                                    {
                                        // The key is the sub-field id after its last "prop_", and
                                        // it is matched with Contains against the whole Propsstr
                                        // segment, value part included.
                                        string s2 = field.Id.Substring(field.Id.LastIndexOf("prop_") + 5, field.Id.Length - field.Id.LastIndexOf("prop_") - 5);
                                        string s3 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                        if (str.Contains(s2) && str.IndexOf(":") > 0)
                                        {
                                            value = s3;
                                            value3.SetInputFieldValue(field.Id, value);
                                        }
                                    }
                                }
                            }
                        }
                        // One ComplexValue is always added, so the count check below always passes
                        // and the field is sent even when no sub-field was filled.
                        complexValueList.Add(value3);
                        if (complexValueList.Count > 0)
                        {
                            complexField.SetComplexValues(complexValueList);
                            list.Add(complexField);
                        }
                    }
                }
                else if (fd.Id == "product_images")
                {
                    ComplexField cFd = new ComplexField();
                    cFd.Id = fd.Id;
                    cFd.Name = fd.Name;
                    ComplexValue value = new ComplexValue();
                    string imgUrl;
                    // With several paths separated by ';', each is uploaded as given and written
                    // under the same key "product_image_0", and cFd is added to the list once per
                    // path. A single path is first prefixed with AppConfig.CurrentDomainDirectory.
                    if (cpItem.Picurl.Contains(";"))
                    {
                        string[] imgArr = cpItem.Picurl.Split(';');
                        foreach (string imgstr in imgArr)
                        {
                            imgUrl = MovePictureToTaobao.Move(imgstr, 524288L, cpItem.Shopid);
                            value.SetInputFieldValue("product_image_0", imgUrl);
                            cFd.SetComplexValue(value);
                            list.Add(cFd);
                        }
                    }
                    else
                    {
                        imgUrl = MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + cpItem.Picurl, 524288L, cpItem.Shopid);
                        value.SetInputFieldValue("product_image_0", imgUrl);
                        cFd.SetComplexValue(value);
                        list.Add(cFd);
                    }


                }
                else if (fd.Id == "market_price")
                {
                    InputField input = new InputField();
                    input.Id = fd.Id;
                    input.Name = fd.Name;
                    input.Value = cpItem.Price.ToString();
                    list.Add(input);
                }
                else if (fd.Id == "market_time")
                {
                    InputField input = new InputField();
                    input.Id = fd.Id;
                    input.Name = fd.Name;
                    input.Value = cpItem.Marketdate.ToString();
                    list.Add(input);
                }
                else if (fd.Id == "cspuList")
                {
                    string imgUrl = "";
                    // The first path whose upload returns a non-empty URL becomes the product
                    // image. A single path is prefixed with AppConfig.CurrentDomainDirectory, as
                    // for product_images.
                    if (cpItem.Picurl.Contains(";"))
                    {
                        string[] imgArr = cpItem.Picurl.Split(';');
                        foreach (string imgstr in imgArr) //取第一个不为空的图片
                        {
                            imgUrl = MovePictureToTaobao.Move(imgstr, 524288L, cpItem.Shopid);
                            if (!string.IsNullOrEmpty(imgUrl))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        imgUrl = MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + cpItem.Picurl, 524288L, cpItem.Shopid);
                    }

                    // The sub-field ids choose one of three layouts. With both a "prop_" and an
                    // "attach" sub-field (isCon), values come from the item's spec rows. With
                    // "prop_" but no "attach", barcode, cspuImg and attach-like fields get the
                    // single image. With no "prop_" sub-field, values are built from the
                    // sell-property rows.
                    bool isContainPropStr = false;
                    MultiComplexField cFd1 = fd as MultiComplexField;
                    IList<Field> fields = cFd1.GetFieldList();
                    foreach (Field field in fields)
                    {
                        if (field.Id.IndexOf("prop_") == 0)
                        {
                            isContainPropStr = true;
                            break;
                        }
                    }

                    bool isCon = false;
                    //包含规格属性组件 而且还包含自定义图片的话，要减去一张
                    if (isContainPropStr)
                    {
                        foreach (Field field in fields)
                        {
                            if (field.Id.IndexOf("attach") == 0)
                            {
                                isCon = true;
                                break;
                            }
                        }
                    }
                    //如果描述图片模板不存在，说明该商品是多属性商品
                    //默认为特殊不包含属性组件的
                    MultiComplexField complexField = new MultiComplexField();
                    complexField.Id = fd.Id;
                    complexField.Name = fd.Name;
                    if (isCon)
                    {
                        List<ComplexValue> complexValueList = new List<ComplexValue>();
                        ComplexValue value3 = new ComplexValue();
                        // barcode comes from the item's Packinglist and cspuImg from the image
                        // chosen above; the spec rows below add to the same ComplexValue.
                        value3.SetInputFieldValue("barcode", DataConvert.ToString(cpItem.Packinglist));
                        value3.SetInputFieldValue("cspuImg", imgUrl);

                        IList<Field> fileList = cFd1.GetFieldList();
                        IList<Cp_Spec> specList = _dao.getCpSpecListByCpId(cpItem.Id);
                        //特殊费属性组件商品请求此种模式
                        foreach (Cp_Spec cpitem in specList)
                        {
                            // A spec whose Name contains "attach" holds an image path, which is
                            // uploaded and stored under that name. Other specs with a "key:value"
                            // Value go to the sub-field "prop_key": an input sub-field receives
                            // the whole "key:value" text, and a single-choice one the part after
                            // the colon, or "-1" when that part contains '-'.
                            if (cpitem.Name.IndexOf("attach") >= 0)
                            {
                                string imgUrl2 = MovePictureToTaobao.Move(cpitem.Value, 524288L, cpItem.Shopid);
                                value3.SetInputFieldValue(cpitem.Name, imgUrl2);
                            }
                            else
                            {
                                if (cpitem.Value.IndexOf(":") >= 0)
                                {
                                    string propKey = cpitem.Value.Split(':')[0];
                                    foreach (Field field in fields) //描述图片模板
                                    {
                                        if (field.Id == "prop_" + propKey)
                                        {
                                            if (field.Type == FieldTypeEnum.INPUT)
                                            {
                                                value3.SetInputFieldValue(field.Id, cpitem.Value);
                                            }
                                            else if (field.Type == FieldTypeEnum.SINGLE_CHECK)
                                            {
                                                string[] singleArr = cpitem.Value.Split(':');
                                                // A spec value with more than one colon splits into
                                                // more than two parts and sets no single-choice
                                                // value.
                                                if (singleArr.Length == 2)
                                                {
                                                    if (singleArr[1].IndexOf("-") >= 0)
                                                    {
                                                        Value val = new Value();
                                                        val.PropertyValue = "-1";
                                                        val.Id = field.Id;
                                                        value3.SetSingleCheckFieldValue(field.Id, val);
                                                    }
                                                    else
                                                    {
                                                        Value val = new Value();
                                                        val.PropertyValue = singleArr[1];
                                                        val.Id = field.Id;
                                                        value3.SetSingleCheckFieldValue(field.Id, val);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        complexValueList.Add(value3);
                        complexField.SetComplexValues(complexValueList);
                    }
                    else
                    {
                        if (isContainPropStr)
                        {
                            List<ComplexValue> complexValueList = new List<ComplexValue>();
                            ComplexValue value3 = new ComplexValue();
                            value3.SetInputFieldValue("barcode", DataConvert.ToString(cpItem.Packinglist));
                            value3.SetInputFieldValue("cspuImg", imgUrl);
                            IList<Field> fileList = cFd1.GetFieldList();
                            // The same image URL is written to every sub-field whose id contains
                            // "attach". Because isCon is false here, none of these ids starts with
                            // "attach".
                            foreach (Field field in fileList)
                            {
                                if (field.Id.Contains("attach"))
                                {
                                    value3.SetInputFieldValue(field.Id, imgUrl);
                                }
                            }
                            complexValueList.Add(value3);
                            complexField.SetComplexValues(complexValueList);
                        }
                        else//多属性商品
                        {
                            List<ComplexValue> complexValueList = new List<ComplexValue>();
                            ComplexValue value3 = new ComplexValue();
                            //天猫商品宝贝库宝贝中的属性字段
                            IList<Cp_sellpro> spSellProList = _dao.getCpSellProListByCpId(cpItem.Id);
                            IList<Cp_Spec> specList = _dao.getCpSpecListByCpId(cpItem.Id);
                            foreach (Cp_sellpro spSellProItem in spSellProList)
                            {
                                if (!string.IsNullOrEmpty(spSellProItem.Sellpro))
                                {
                                    string[] items = spSellProItem.Sellpro.Split(';');
                                    //共有属性轮询
                                    foreach (string prop in items)
                                    {
                                        // spiltStrByChar splits at the first colon only, so
                                        // "a:b:c" gives "a" and "b:c". Segments without a colon,
                                        // or with an empty value part, are skipped.
                                        string[] singleProp = spiltStrByChar(prop, ':');
                                        if (singleProp.Length == 2 && !string.IsNullOrEmpty(singleProp[1]))
                                        {
                                            bool isContained = false;
                                            //用共有属性匹配天猫宝贝库的属性
                                            foreach (Cp_Spec cpitem in specList)
                                            {
                                                // A shared property is matched to a spec row whose
                                                // Name equals the property's value part, then
                                                // through that spec Value's key to the sub-field
                                                // "prop_key". For single-choice with a '-' in the
                                                // spec value, "-1" is chosen and the text is also
                                                // written to an input named "in_" plus the field id.
                                                if (cpitem.Name == singleProp[1])//如果共同属性名称相同
                                                {
                                                    if (cpitem.Value.IndexOf(":") >= 0)
                                                    {
                                                        string propKey = cpitem.Value.Split(':')[0];
                                                        foreach (Field field in fields) //描述图片模板
                                                        {
                                                            if (field.Id == "prop_" + propKey)
                                                            {
                                                                isContained = true;
                                                                if (field.Type == FieldTypeEnum.INPUT)
                                                                {
                                                                    value3.SetInputFieldValue(field.Id, singleProp[1]);
                                                                }
                                                                else if (field.Type == FieldTypeEnum.SINGLE_CHECK)
                                                                {
                                                                    string[] singleArr = cpitem.Value.Split(':');
                                                                    if (singleArr.Length == 2)
                                                                    {
                                                                        if (singleArr[1].IndexOf("-") >= 0)
                                                                        {
                                                                            Value val = new Value();
                                                                            val.PropertyValue = "-1";
                                                                            val.Id = field.Id;
                                                                            value3.SetSingleCheckFieldValue(field.Id, val);
                                                                            value3.SetInputFieldValue("in_" + field.Id, singleProp[1]);
                                                                        }
                                                                        else
                                                                        {
                                                                            Value val = new Value();
                                                                            val.PropertyValue = singleArr[1];
                                                                            val.Id = field.Id;
                                                                            value3.SetSingleCheckFieldValue(field.Id, val);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Shared properties that match no sub-field are still
                                            // sent, as input values under their own key.
                                            if (!isContained)
                                            {
                                                value3.SetInputFieldValue(singleProp[0], singleProp[1]);
                                            }
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(spSellProItem.Spec))
                                {
                                    // Spec segments hold key:path pairs; each path is uploaded and
                                    // the returned URL is stored under its key.
                                    string[] items = spSellProItem.Spec.Split(';');
                                    //轮询非共同的属性
                                    foreach (string spec in items)
                                    {
                                        string[] singleSpec = spiltStrByChar(spec, ':');
                                        if (singleSpec.Length == 2 && !string.IsNullOrEmpty(singleSpec[1]))
                                        {
                                            string imgUrl2 = MovePictureToTaobao.Move(singleSpec[1], 524288L, cpItem.Shopid);
                                            value3.SetInputFieldValue(singleSpec[0], imgUrl2);
                                        }
                                    }
                                }
                                complexValueList.Add(value3);
                                complexField.SetComplexValues(complexValueList);
                            }

                        }
                    }
                    list.Add(complexField);
                }
            }
            return list;
        }
        /// <summary>
        /// 以指定的符号切割字符串
        /// </summary>
        private string[] spiltStrByChar(string str, char chr)
        {
            if (str.IndexOf(chr) >= 0)
            {
                int pos = str.IndexOf(chr);
                string[] arr = new string[] { str.Substring(0, pos), str.Substring(pos + 1) };
                return arr;
            }
            else
            {
                string[] arr = new string[] { str };
                return arr;
            }
        }


        /// <summary>
        /// 返回匹配天猫宝贝产品的参数
        /// </summary>
        /// <param name="cpItem">上传的商品</param>
        /// <param name="categoryId">商品类目ID</param>
        /// <param name="body">错误信息</param>
        /// <returns></returns>
        private List<Field> GetMatchProductParas(Cp_item cpItem, long categoryId, ref string body)
        {
            List<Field> list = new List<Field>();
            TmallProductMatchSchemaGetRequest req = new TmallProductMatchSchemaGetRequest();
            req.CategoryId = categoryId;
            TmallProductMatchSchemaGetResponse response = ToolServer.Taobao.Item.TmallProductMatchSchemaGet(req, cpItem.Shopid);

            // Either an error flag or an empty MatchResult counts as failure; the body is logged
            // in both cases.
            if (response.IsError || string.IsNullOrEmpty(response.MatchResult))
            {
                Log.WriteLog(response.Body);
                // A failure with no error code and no messages is read as a category that needs no
                // product. The appended marker is the text MatchOrUpload searches for to skip the
                // item without counting it as failed.
                if (string.IsNullOrEmpty(response.ErrCode) && string.IsNullOrEmpty(response.ErrMsg) && string.IsNullOrEmpty(response.SubErrMsg))
                {
                    body = response.Body+"指定类目不需要发布产品";
                }
                else
                {
                    body = response.Body;
                }
                return list;
            }
            IDictionary<String, Field> dict = SchemaReader.ReadXmlForMap(response.MatchResult);

            // An item with neither property string yields an empty list after the schema call has
            // already been made; body stays unchanged, so MatchOrUpload records a failure with
            // empty EditInfo.
            if (string.IsNullOrEmpty(cpItem.Props) && string.IsNullOrEmpty(cpItem.Propsstr))
            {
                return list;
            }
            string cnPropArr = cpItem.Props ?? string.Empty;
            string[] resProp = cnPropArr.Split(';');

            string trPropArr = cpItem.Propsstr ?? string.Empty;
            string[] resPropStr = trPropArr.Split(';');

            foreach (String key in dict.Keys)
            {
                Field fd = dict[key];
                if (fd.Id.Contains("prop_"))
                {
                    string keyStr = fd.Id.Substring(fd.Id.LastIndexOf("prop_") + 5, fd.Id.Length - fd.Id.LastIndexOf("prop_") - 5);
                    string value = string.Empty;

                    if (fd.Type == FieldTypeEnum.SINGLE_CHECK)//单选
                    {
                        SingleCheckField sFd = fd as SingleCheckField;
                        foreach (string str in resProp)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    break;
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(value))
                        {
                            SingleCheckField checkField = new SingleCheckField();
                            checkField.Id = sFd.Id;
                            checkField.Name = sFd.Name;
                            checkField.SetValue(value);
                            list.Add(checkField);
                        }
                    }
                    else if (fd.Type == FieldTypeEnum.MULTI_CHECK)//多选
                    {
                        MultiCheckField mFd = fd as MultiCheckField;
                        MultiCheckField checkField = new MultiCheckField();
                        checkField.Id = fd.Id;
                        checkField.Name = fd.Name;
                        List<Value> checkedValues = new List<Value>();
                        foreach (string str in resProp)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    checkedValues.Add(new Value(value));
                                }
                            }
                        }

                        if (checkedValues.Count > 0)
                        {
                            checkField.SetValues(checkedValues);
                            list.Add(checkField);
                        }

                    }
                    else if (fd.Type == FieldTypeEnum.INPUT)//输入框
                    {
                        foreach (string str in resPropStr)
                        {
                            if (str.IndexOf(":") > 0)
                            {
                                string s1 = str.Substring(0, str.IndexOf(":"));
                                string s2 = str.Substring(str.IndexOf(":") + 1, str.Length - str.IndexOf(":") - 1);
                                if (s1 == keyStr)
                                {
                                    value = s2;
                                    list.Add(new InputField()
                                    {
                                        Id = fd.Id,
                                        Name = fd.Name,
                                        Value = value
                                    });
                                }
                            }
                        }
                    }
                }

            }

            return list;
        }
        #endregion

        #region 实现事件方法
        /// <summary>
        /// Raised after each counted item with the shared counter and a text summary; when
        /// marshalled, the handlers run on the UI thread.
        /// </summary>
        public event UploadTmallProductProgressChanged UploadTmallProductProgressChanged;
        /// <summary>
        /// Raised once the shared counter reaches the total, or at once for an empty upload, with
        /// the final result message.
        /// </summary>
        public event UploadTmallProductFinished UploadTmallProductFinished;
        #endregion

        #region 实现接口函数
        /// <summary>
        /// Only clears the flag. Requests already sent still finish, and workers return before
        /// their next item without raising the finished event.
        /// </summary>
        public void StopUpload()
        {
            _inExc = false;
        }
        private void FireProgressChanged()
        {
            if (UploadTmallProductProgressChanged != null)
            {
                // With 10 items and 4 done, the text reads "共 10 条商品,已上传 4 条，剩余 6条!".
                UploadTmallProductProgressChanged(_curIndex, "共 " + _totalCount + " 条商品,已上传 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }

            // Completion is detected only here, so every path that raises the counter must call
            // this for the last item to trigger the finished event.
            if (_curIndex >= _totalCount)
            {
                FireConvertFinishedSafe(_resultMsg);
            }
        }

        private void FireProgressChangedSafe()
        {
            // Control.Invoke runs the delegate on the UI thread and blocks the worker until it
            // returns. Workers call this while holding _lockObj, so the handlers run while other
            // workers wait on the lock.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireProgressChanged();
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of this service, not only by the workers of
        /// one upload.
        /// </summary>
        private static Object _lockObj = new Object(); 
        #endregion


        #region 线程安全调用ui函数
        /// <summary>
        /// Delegate types used to marshal the event raisers onto the thread that owns
        /// ToolServer.InvokeLabel.
        /// </summary>
        delegate void FireConvertFinishedDel(string resultMsg);
        delegate void FireProgressChangedDel();
        private void FireConvertFinished(string resultMsg)
        {
            if (UploadTmallProductFinished != null)
            {
                UploadTmallProductFinished(resultMsg);
            }

        }

        /// <summary>
        /// Uses the same marshalling as FireProgressChangedSafe, passing the result message as the
        /// single argument. When called from FireProgressChanged it is already on the UI thread and
        /// calls the handlers directly.
        /// </summary>
        private void FireConvertFinishedSafe(string resultMsg)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireConvertFinishedDel d = new FireConvertFinishedDel(FireConvertFinished);

                ToolServer.InvokeLabel.Invoke(d, resultMsg);
            }
            else
            {
                FireConvertFinished(resultMsg);
            }
        }
        #endregion


    }
}
