/*
 * Publishes one locally stored product to a Taobao or Tmall shop through the Top API and reports
 * the outcome as an UploadMessage. Upload drives the whole flow. It pre-checks the item, may
 * generate a Tmall product first, and then fills an ItemAddRequest through the private Set*
 * helpers, which read the item's category, properties, SKUs, pictures and food data through the
 * injected DAOs. It sends that request, and on success it stores the returned numeric id on the
 * item, because the later calls for main pictures, property images, an oversized property alias
 * and the wireless description all target that id. The property strings come from
 * GetPropertiesInfo and the recursive GetKeyAndFullValue, which caches each category's
 * property-value table in _dicPropertyValue for the life of the instance.
 */
using System;
using System.Text.RegularExpressions;
using Top.Api.Request;
using Top.Api.Response;
using RENRAFEN.Util;
using RENRAFEN.Schema.Factory;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Export.Module.Down.Action;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.PicMove.Common;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using System.Web;
using Top.Api.Util;
using System.Threading;
using System.Data;
using Renrafen.Tool.ComModule.Commom;
using RENRAFEN.Schema;
using RENRAFEN.Schema.Values;
using RENRAFEN.Schema.Fields;
namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 新品上架淘宝调用平台服务类
    /// </summary>
    internal class NewItemTaobaoService : TaobaoService, IUploadBaseService
    {
        #region 全局变量及构造方法

        /// <summary>
        /// 添加商品Dao
        /// </summary>
        INewItemTaobaoDao _newItemTaobaoDao;
        /// <summary>
        /// 商品描述Dao
        /// </summary>
        ISpItemContentDao _spItemContentDao;
        /// <summary>
        /// 淘宝分类Dao
        /// </summary>
        ISpSysSortDao _spSysSortDao;
        /// <summary>
        /// 销售属性Dao
        /// </summary>
        ISpSellPropertyDao _spSellPropertyDao;
        /// <summary>
        /// 属性Dao
        /// </summary>
        ISpPropertyDao _spPropertyDao;
        /// <summary>
        /// 商品图片Dao
        /// </summary>
        ISpPicturesDao _spPicturesDao;
        /// <summary>
        /// 食品安全信息Dao
        /// </summary>
        ISpFoodSecurityDao _spFoodSecurityDao;
        /// <summary>
        /// 商品信息Dao
        /// </summary>
        ISpItemDao _spItemDao;

        /// <summary>
        /// Used by AddTmallProduct to count a category's key properties, to generate a product from
        /// the item, and to write the generated product id back to the item.
        /// </summary>
        IGenerateTmallProductDao _generateTmallProductDao;
        /// <summary>
        /// Uploads generated product ids; AddTmallProduct treats an empty return string as success
        /// and any other text as the failure message.
        /// </summary>
        IAddTmallInfosDao _addTmallInfosDao;
        /// <summary>
        /// 属性值集合字典
        /// </summary>
        Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();
        /// <summary>
        /// 构造方法
        /// </summary>
        public NewItemTaobaoService(INewItemTaobaoDao newItemTaobaoDao,ISpItemContentDao spItemContentDao,IUploadPictureDao uploadPictureDao,ISpSysSortDao sp_sysSortDao,
            ISpSellPropertyDao spSellPropertyDao, ISpPropertyDao spPropertyDao, ISpPicturesDao spPicturesDao, ISpFoodSecurityDao spFoodSecurityDao, ISpItemDao spItemDao, 
            IGenerateTmallProductDao generateTmallProductDao ,IAddTmallInfosDao addTmallInfosDao)
        {
            // _uploadPictureDao comes from the base class TaobaoService; every other argument is
            // stored in a field declared above.
            _newItemTaobaoDao = newItemTaobaoDao;
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = sp_sysSortDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPicturesDao;
            _spFoodSecurityDao = spFoodSecurityDao;
            _spItemDao = spItemDao;
            _generateTmallProductDao=generateTmallProductDao;
            _addTmallInfosDao=addTmallInfosDao;

            //Dao注册
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);       
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);
            //Tmall service
            RegisterDao(_generateTmallProductDao);
            RegisterDao(_addTmallInfosDao);
        }
        #endregion

        #region 方法
        /// <summary>
        /// Unconditionally returns true, so callers treat this service as one that wants the
        /// image-move alert; Upload refuses items whose description still needs its images moved.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return true;
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="uploadTaskDetail">任务明细</param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Filled by SetPorperty with property value strings mapped to local image paths, and
            // used after the item exists to upload property images; it stays null if an exception
            // occurs before SetPorperty runs.
            Dictionary<string, string> dicProValueAndUrl = null;

            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                #region 商品预检
                // The pre-check uses the item-check service registered under the name "1", bound
                // to this tool's code. Any non-empty error text ends the upload before a single
                // platform call is made.
                IItemCheckService itemCheck = ObjectGetter.GetServiceByName<IItemCheckService>("1");
                itemCheck.ToolCode = base.ToolCode;
                string ErrMsg = itemCheck.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    uploadMessage.ErrorMessage = ErrMsg;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }
                #endregion
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
                Sp_itemContent sp_ItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
                Sys_shop shop = ToolServer.ShopData.GetShopById(spItem.Shopid);
                // The shop is passed because NeedMovePhoto decides per shop whether the stored
                // description still points at images that must be moved first. If so, the item is
                // rejected with a message asking for that move.
                if (CheckItemContentPic.NeedMovePhoto(sp_ItemContent.Content, shop))
                {
                    uploadMessage.ErrorMessage = "需要进行图片搬家";
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }
                // Returns null for non-Tmall shops, for categories without key properties and
                // after a successful product generation. On failure it throws, and the catch at
                // the end of Upload turns that exception into the result, so the add request below
                // is only built when this step passes.
                uploadMessage = AddTmallProduct(spItem);
                if (uploadMessage != null)
                {
                    return uploadMessage;
                }

                ItemAddRequest request = new ItemAddRequest();
                //大图，默认图片
                ItemPropimgUploadResponse addPropImgResponse = null;
                ItemAddResponse itemResponse = null;

                #region 获取参数
                request.Title = spItem.Name;
                request.Barcode = spItem.Barcode;
                request.AuctionPoint = DataConvert.ToLong(spItem.Auctionpoint);
                if (!string.IsNullOrEmpty(spItem.SellPoint))
                {
                    request.SellPoint = spItem.SellPoint;
                }
                SetStuffStatus(spItem, request);
                // A null province becomes an empty string rather than being left unset on the
                // request.
                request.LocationState = (spItem.Province != null) ? spItem.Province.Trim() : string.Empty;
                // The city is guarded by its own null check and trimmed.
                request.LocationCity = (spItem.City != null) ? spItem.City.Trim() : string.Empty;
                SetType(spItem, request);
                request.Price = spItem.Price.ToString();
                request.Increment = spItem.Pricerise.ToString();
                request.Num = spItem.Nums;
                request.ValidThru = DataConvert.ToLong(spItem.Validdate);
                SetFreightPayer(spItem, request);
                // Weight is sent only when positive, so a zero or negative weight leaves the
                // request field unset.
                if (spItem.Weight > 0) { request.ItemWeight = DataConvert.ToString(spItem.Weight); }
                if (!string.IsNullOrEmpty(spItem.Size))
                {
                    // Size is read as the text after the first colon; with no colon, IndexOf gives
                    // -1 and the whole string is parsed. Example: "bulk:0.5" yields 0.5, which is
                    // positive, and the text contains "bulk:", so ItemSize becomes "bulk:0.5".
                    // "weight:2" or "bulk:0" leave ItemSize unset.
                    string tmpSizeNum =spItem.Size.Substring(spItem.Size.IndexOf(':') + 1);
                    decimal value = DataConvert.ToDecimal(tmpSizeNum);
                    if (!string.IsNullOrEmpty(spItem.Size) && value > 0 && spItem.Size.Contains("bulk:"))
                    {
                        request.ItemSize = spItem.Size.Trim();
                    }
                }
                request.SubStock = spItem.Substock;
                SetApproveStatus(spItem, request);
                request.HasShowcase = DataConvert.ToBoolean(spItem.Isrmd);

                request.SellPromise = DataConvert.ToBoolean(spItem.Isreturn);
                request.HasDiscount = DataConvert.ToBoolean(spItem.Discount);
                SetHasInvoice(spItem, request);
                SetHasWarranty(spItem, request);
                request.OuterId = spItem.Code;
                SetSellerCids(spItem, request);
                SetDescAndWirelessDesc(spItem, request);
                SetFoodSecurity(spItem, request);
                SetCid(spItem, request);
                string propertyAlias = string.Empty;
                // SetPorperty must run before the hyphen replacement below because it is what
                // assigns InputStr, using an empty string when there is nothing. It returns the
                // full alias even when that alias was too long to go on the add request.
                SetPorperty(spItem, request, out dicProValueAndUrl, out propertyAlias);
                SetSku(spItem, request);
                Sp_sysSort sp_sortSys = _spSysSortDao.GetEntityByItemId(spItem.Id);
                Sys_sysSort sortSys = ToolServer.ProductData.GetSortById(sp_sortSys.Syssortid);
                bool commonSort = false;
                // CSSortNames is a '|'-separated list. Of each entry only the text before its
                // first comma is used, and it must be a prefix of the category's "Path>>Name".
                // Example: entry "A>>B,x" against path "A>>B" and name "C" gives "A>>B>>C", which
                // starts with "A>>B", so commonSort becomes true.
                string sortName = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "CSSortNames", string.Empty);
                string defaultCommonSorts = sortName ;
                foreach (string sortPath in defaultCommonSorts.Split('|'))
                {
                    string[] paths = sortPath.Split(',');
                    if (paths.Length > 0)
                        if ((sortSys.Path + ">>" + sortSys.Name).IndexOf( paths[0]) == 0)
                           commonSort = true;
                }
                // Custom sell-property value names are sent only for categories flagged
                // IsNewSellPro or matching one of the configured common sorts.
                if ((sortSys != null && sortSys.IsNewSellPro) || commonSort == true)
                {
                    SetInputCustomCpv(spItem, request);
                }

                SetAttachImg(spItem, request);
                if (spItem.Productid > 0)
                {
                    request.ProductId = spItem.Productid;
                }
                // Every ASCII hyphen in the input strings is replaced with "—" before the first
                // attempt. The retry below restores the hyphens only if the platform rejects the
                // request with a format error that mentions "-".
                request.InputStr = request.InputStr.Replace("-", "—");
                request.SupportCustomMade = DataConvert.ToBoolean(spItem.Is3D);

                #endregion

                #region 上传商品信息
                itemResponse = _newItemTaobaoDao.AddItem(request,spItem.Shopid);

                // The retry happens at most once and reuses the same request with only InputStr
                // changed; whatever the second call returns replaces the first response.
                if (null != itemResponse && itemResponse.IsError)
                {
                    //格式错误且与“-”有关时，还原为半角横线后重新上传
                    if ( (!string.IsNullOrEmpty(itemResponse.SubErrMsg) && (itemResponse.SubErrMsg.IndexOf("格式") >= 0) && (itemResponse.SubErrMsg.IndexOf("-") >= 0)))
                    {
                       request.InputStr= request.InputStr.Replace("—", "-");
                       itemResponse =_newItemTaobaoDao.AddItem(request, spItem.Shopid);
                    }
                }

                // On success the platform's numeric id is saved as Onlinekey together with a show
                // URL, and both are persisted at once. The schema updates at the end read the id
                // back from Onlinekey, so this step must come before them.
                if (null != itemResponse && !itemResponse.IsError)
                {
                    spItem.Onlinekey = itemResponse.Item.NumIid.ToString();
                    spItem.Showurl = "http://item.taobao.com/item.htm?id=" + spItem.Onlinekey;
                    this._spItemDao.UpdateSpItem(spItem);
                }
                else
                {
                    // The category quantity limit is recognised by its code in either ErrMsg or
                    // the raw Body, case-insensitively, and is reported with a fixed message
                    // instead of the generic translation.
                    if (itemResponse != null
                        && itemResponse.ErrMsg != null
                        && itemResponse.Body != null
                        && (itemResponse.ErrMsg.IndexOf("QUANTITY_ITEM_CAT_TOO_LARGE",StringComparison.OrdinalIgnoreCase) >= 0
                        || itemResponse.Body.IndexOf("QUANTITY_ITEM_CAT_TOO_LARGE",StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        uploadMessage = new UploadMessage();
                        uploadMessage.ErrorMessage = "您超出了当前类目上传商品的最大数量";
                        uploadMessage.IsOk = false;
                        return uploadMessage;
                    }
                }

                // GetUploadMessage converts the add response into the message. On failure the
                // response body is logged and the upload ends, carrying the online id when the
                // platform still returned an item.
                uploadMessage = GetUploadMessage(itemResponse);
                if (!uploadMessage.IsOk)
                {
                    if (itemResponse.Item != null)
                    {
                        uploadMessage.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                        Log.WriteLog(itemResponse.Body); //记录日志
                    }
                    if (itemResponse != null)
                    {
                        Log.WriteLog(itemResponse.Body);
                    }
                    return uploadMessage;
                }

                // Main pictures are uploaded only after the item exists because each image request
                // needs the new NumIid. A picture failure returns the error but keeps the online
                // id, so the caller knows the item was created.
                uploadMessage = AddItemImages(spItem, itemResponse.Item.NumIid);
                if (!uploadMessage.IsOk)
                {
                    if (itemResponse.Item != null)
                    {
                        uploadMessage.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                    }
                    return uploadMessage;
                }
                if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
                {
                    // Keys with "-10" after their start are custom property values created with
                    // the item, such as "123:-1001". The platform gives them new value ids, so
                    // their images cannot be uploaded under the local key and are resolved
                    // separately here.
                    List<string> sameParentPids = new List<string>();
                    foreach (string key in dicProValueAndUrl.Keys)
                    {
                        string val = key;
                        if (val.IndexOf("-10") > 0)
                        {
                            sameParentPids.Add(val);
                        }
                    }

                    //移除同一个ID下的属性Pair
                    if (sameParentPids.Count > 0)
                    {
                        // Maps each custom value's property name to its local value string, with
                        // each property fetched through the property DAO by item id and key.
                        Dictionary<string, string> dicSameParentPids = new Dictionary<string, string>();
                        foreach (string val in sameParentPids)
                        {
                            Sp_property sp_Property = _spPropertyDao.GetProperty(spItem.Id, val);
                            if (!dicSameParentPids.ContainsKey(val))
                            {
                                dicSameParentPids.Add(sp_Property.Name, sp_Property.Value);
                            }
                        }
                        // Reads the created item back to get PropsName, which holds the ids the
                        // platform assigned to the custom values.
                        ItemSellerGetRequest itemSellerGetreq = new ItemSellerGetRequest();
                        itemSellerGetreq.NumIid = DataConvert.ToLong(spItem.Onlinekey);
                        itemSellerGetreq.Fields = "props,sku,input_str,property_alias,prop_img.url,prop_img.properties,property_alias,prop_img,has_discount,props_name,auction_point";
                        ItemSellerGetResponse itemSellerGetResp = ToolServer.Taobao.Item.ItemSellerGet(itemSellerGetreq, spItem.Shopid);
                        if (!itemSellerGetResp.IsError)
                        {
                            // PropsName is split on ';' and each entry on ':'. Entries with at
                            // least four parts use their first two parts as the image key and
                            // their fourth part as a name looked up in dicSameParentPids. Example:
                            // "123:456:Color:Red" gives key "123:456" and name "Red"; if "Red"
                            // maps to "123:-1001" and that value has an image path, "123:456" gets
                            // that path.
                            string[] propNames = itemSellerGetResp.Item.PropsName.Split(';');
                            Dictionary<string, string> dicIds = new Dictionary<string, string>();
                            foreach (string tmp in propNames)
                            {
                                string id = tmp;
                                string[] ids = id.Split(':');
                                if (ids.Length > 3)
                                {
                                    string sml = ids[0] + ":" + ids[1];
                                    if (dicSameParentPids.ContainsKey(ids[3]))
                                    {
                                        string url = "";
                                        if (dicProValueAndUrl.ContainsKey(dicSameParentPids[ids[3]]))
                                        {
                                            url = dicProValueAndUrl[dicSameParentPids[ids[3]]];
                                        }
                                        if (!string.IsNullOrEmpty(sml) && !string.IsNullOrEmpty(url))
                                        {
                                            if (!dicIds.ContainsKey(sml))
                                            {
                                                dicIds.Add(sml, url);
                                            }
                                        }
                                    }

                                }
                            }
                            // Images for the resolved custom values are uploaded under the
                            // platform-assigned keys.
                            addPropImgResponse = UploadPropImg(spItem, dicIds, itemResponse);
                        }
                        // The local custom keys are removed so the following upload only sends
                        // entries whose keys the platform already knows.
                        foreach (string val in sameParentPids)
                        {
                            dicProValueAndUrl.Remove(val);
                        }
                    }

                    // A non-null response means at least one image request was made, and its
                    // outcome becomes the message. A null response leaves the message from the
                    // picture step in place.
                    addPropImgResponse = UploadPropImg(spItem, dicProValueAndUrl, itemResponse);
                    if (addPropImgResponse != null)
                    {
                        if (itemResponse.Item != null)
                        {
                            uploadMessage.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                        }
                        uploadMessage = GetUploadMessage(addPropImgResponse);
                    }
                }

                //长度超过512，通过Item.update方法上传属性别名
                if (propertyAlias.Length > 512)
                {
                    // An alias longer than 512 characters was left off the add request by
                    // SetPorperty, so it is sent here through an item update on the new NumIid. A
                    // failed update ends the upload with the online id attached.
                    ItemUpdateRequest updatereq = new ItemUpdateRequest();
                    updatereq.NumIid = itemResponse.Item.NumIid;
                    updatereq.PropertyAlias = propertyAlias;
                    ItemUpdateResponse response = null;
                    response = _newItemTaobaoDao.UpdateItem(updatereq, spItem.Shopid);
                    uploadMessage = GetUploadMessage(response);
                    if (!uploadMessage.IsOk)
                    {
                        if (itemResponse.Item != null)
                        {
                            uploadMessage.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                        }
                        return uploadMessage;
                    }

                }

                #endregion
                #region 移动端描述修改
                // The content is read again here. The wireless description is never put on the add
                // request and is only sent through these schema-based incremental updates.
                Sp_itemContent itemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
                if (itemContent != null)
                {
                    if (!string.IsNullOrEmpty(itemContent.WirelessDesc))
                    {

                        Sys_shop shopUpload = ToolServer.ShopData.GetShopById(spItem.Shopid);

                        // Istmall 0 selects the Taobao schema calls, which also need the category
                        // id from the add request; any other value uses the Tmall calls, which
                        // take the item id only. In both paths errors are only logged, and the
                        // upload result stays as it was.
                        if (((int)shopUpload.Istmall) == 0)
                        {
                            ItemIncrementUpdateSchemaGetRequest xmlget = new ItemIncrementUpdateSchemaGetRequest();
                            xmlget.ItemId = DataConvert.ToLong(spItem.Onlinekey);
                            xmlget.CategoryId = DataConvert.ToLong(request.Cid);
                            ItemIncrementUpdateSchemaGetResponse xmlParasGetResponse = ToolServer.Taobao.Item.ItemIncrementUpdateSchemaGet(xmlget, spItem.Shopid);
                            if (xmlParasGetResponse.IsError)
                            {
                                Log.WriteLog(xmlParasGetResponse.Body); //记录日志
                            }
                            // The update-rules XML is parsed into a field map keyed by field id.
                            // GetTaobaoParameters fills only the mobile description and the list
                            // of fields to update, and the result is written back to XML for the
                            // increment request.
                            IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field = SchemaReader.ReadXmlForMap(xmlParasGetResponse.UpdateRules);
                            List<RENRAFEN.Schema.Fields.Field> tbParas = GetTaobaoParameters(uploadItemId2Field, spItem);
                            ItemSchemaIncrementUpdateRequest itemIncrementRequest = new ItemSchemaIncrementUpdateRequest();
                            itemIncrementRequest.ItemId = DataConvert.ToLong(spItem.Onlinekey);
                            itemIncrementRequest.CategoryId = DataConvert.ToLong(request.Cid);
                            itemIncrementRequest.Parameters = SchemaWriter.WriteParamXmlString(tbParas);
                            ItemSchemaIncrementUpdateResponse itemIncrementResponse = ToolServer.Taobao.Item.ItemSchemaIncrementUpdate(itemIncrementRequest, spItem.Shopid);
                            if (itemIncrementResponse != null && itemIncrementResponse.IsError)
                            {
                                Log.WriteLog(itemIncrementResponse.Body); //记录日志
                            }
                        }
                        else
                        {//TMALL设置
                            // The Tmall schema is read from UpdateItemResult and filled by
                            // GetTmallParameters, which uses the Tmall field ids for the mobile
                            // description.
                            TmallItemIncrementUpdateSchemaGetRequest xmlget = new TmallItemIncrementUpdateSchemaGetRequest();
                            xmlget.ItemId = Convert.ToInt64(spItem.Onlinekey);
                            TmallItemIncrementUpdateSchemaGetResponse xmlParasGetResponse = ToolServer.Taobao.Item.TmallItemIncrementUpdateSchemaGet(xmlget, spItem.Shopid);
                            if (xmlParasGetResponse.IsError)
                            {
                                Log.WriteLog(xmlParasGetResponse.Body); //记录日志
                            }
                            IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field = SchemaReader.ReadXmlForMap(xmlParasGetResponse.UpdateItemResult);
                            List<RENRAFEN.Schema.Fields.Field> tmParas = GetTmallParameters(uploadItemId2Field, spItem);
                            TmallItemSchemaIncrementUpdateRequest tmIncrementRequest = new TmallItemSchemaIncrementUpdateRequest();
                            tmIncrementRequest.ItemId = Convert.ToInt64(spItem.Onlinekey);
                            tmIncrementRequest.XmlData = SchemaWriter.WriteParamXmlString(tmParas);
                            TmallItemSchemaIncrementUpdateResponse tmIncrementResponse = ToolServer.Taobao.Item.TmallItemSchemaIncrementUpdate(tmIncrementRequest, spItem.Shopid);
                            if (tmIncrementResponse != null && tmIncrementResponse.IsError)
                            {
                                Log.WriteLog(tmIncrementResponse.Body); //记录日志
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Every exception from the steps above, including the one AddTmallProduct throws
                // on failure, becomes the returned message instead of propagating.
                uploadMessage = GetUploadMessage(ex);
            }
            return uploadMessage;
        }

        /// <summary>
        /// 根据Upload.Schema中定义的字段信息和item实体生成Upload.Param中的参数信息
        /// </summary>
        /// <param name="uploadItemId2Field">Upload.Schema中定义的字段信息</param>
        /// <param name="item">商品的实体</param>
        /// <returns>Upload.Param中的参数信息</returns>
        private List<RENRAFEN.Schema.Fields.Field> GetTmallParameters(IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field, Sp_item item)
        {
            // Produces at most two parameters, each a fresh field that copies the schema field's
            // Id and Name: the wap_desc complex value and the update_fields list. Schema fields
            // with other ids are ignored, and an empty list is returned when neither id is
            // present.
            List<RENRAFEN.Schema.Fields.Field> uploadParamsList = new List<RENRAFEN.Schema.Fields.Field>();

            #region 描述
            #region 无线
            //数据获取
            if (uploadItemId2Field.ContainsKey("wap_desc"))
            {
                // The field is added to the result list before its value is built; SetComplexValue
                // at the end fills the same object, so the listed entry receives the value.
                RENRAFEN.Schema.Fields.ComplexField fieldTmp = uploadItemId2Field["wap_desc"] as RENRAFEN.Schema.Fields.ComplexField;
                ComplexField field = new RENRAFEN.Schema.Fields.ComplexField();
                field.Id = fieldTmp.Id;
                field.Name = fieldTmp.Name;
                uploadParamsList.Add(field);

                string wap_desc = string.Empty;
                Sp_itemContent itemContent = _spItemContentDao.GetEntityByItemId(item.Id);
                if (itemContent != null && !string.IsNullOrEmpty(itemContent.WirelessDesc))
                {
                    //提取所需的节点
                    wap_desc = GetNewWareless(itemContent.WirelessDesc, item.Shopid);
                }
                ComplexValue cv = new ComplexValue();
                List<RENRAFEN.Schema.Fields.Field> complexfields = fieldTmp.GetFieldList();
                var wap_desc_summary = complexfields.Find(f => f.Id == "wap_desc_summary");
                var wap_desc_content = complexfields.Find(f => f.Id == "wap_desc_content");
                string desc = string.Empty;
                // With (?is) the dot spans line breaks, and the greedy .* runs from the first
                // <shortDesc> to the last </shortDesc>. The summary is set only when that text is
                // 1 to 140 characters long and the schema has a wap_desc_summary subfield.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("(?is)<shortDesc>(?<shortDesc>.*)</shortDesc>", RegexOptions.Multiline | RegexOptions.Compiled);
                var strMatch = regex.Match(wap_desc);
                if (strMatch.Success)
                {
                    desc = strMatch.Groups["shortDesc"].Value;
                }

                if (desc.Length > 0 && desc.Length <= 140 && wap_desc_summary != null)
                {
                    cv.SetInputFieldValue(wap_desc_summary.Id, desc);
                }
                if (wap_desc_content != null)
                {
                    // Each non-empty <txt> body becomes a text entry, and then each non-empty
                    // <img> body becomes an image entry, so all texts come before all images
                    // whatever their order in the source. Example:
                    // "<txt>A</txt><img>u</img><txt>B</txt>" yields text A, text B, image u.
                    List<ComplexValue> subValues = new List<ComplexValue>();
                    System.Text.RegularExpressions.Regex regexText = new System.Text.RegularExpressions.Regex("(?is)<txt[^>]*>(?<txt>.*?)</txt>", RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchText = regexText.Matches(wap_desc);
                    foreach (System.Text.RegularExpressions.Match mt in matchText)
                    {
                        string text = mt.Groups["txt"].Value;
                        if (!string.IsNullOrEmpty(text))
                        {
                            ComplexValue cvSub = new ComplexValue();
                            cvSub.SetSingleCheckFieldValue("wap_desc_content_type", new Value("text"));
                            cvSub.SetInputFieldValue("wap_desc_content_content", text);
                            subValues.Add(cvSub);
                        }
                    }
                    System.Text.RegularExpressions.Regex regexImg = new System.Text.RegularExpressions.Regex("(?is)<img[^>]*>(?<imgUrl>.*?)</img>", RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchImg = regexImg.Matches(wap_desc);
                    foreach (System.Text.RegularExpressions.Match mt in matchImg)
                    {
                        string src = mt.Groups["imgUrl"].Value;
                        if (!string.IsNullOrEmpty(src))
                        {
                            ComplexValue cvSub = new ComplexValue();
                            cvSub.SetSingleCheckFieldValue("wap_desc_content_type", new Value("image"));
                            cvSub.SetInputFieldValue("wap_desc_content_content", src);
                            subValues.Add(cvSub);
                        }
                    }
                    cv.SetMultiComplexFieldValues(wap_desc_content.Id, subValues);
                }
                field.SetComplexValue(cv);
            }
            #endregion
            #endregion
            #region 数据可见设置
            if (uploadItemId2Field.ContainsKey("update_fields"))
            {
                // The update field list offers and selects only "wap_desc", so the increment
                // update changes just the mobile description.
                MultiCheckField fieldTmp = uploadItemId2Field["update_fields"] as MultiCheckField;
                MultiCheckField field = new MultiCheckField();
                field.Id = fieldTmp.Id;
                field.Name = fieldTmp.Name;
                uploadParamsList.Add(field);
                //设置可选值及defalut值
                List<string> defalutFieldIds = new List<string>();
                defalutFieldIds.Add("wap_desc");
                List<Value> values = new List<Value>();
                foreach (string fieldId in defalutFieldIds)
                {
                    values.Add(new Value(fieldId));
                }
                field.SetValues(values);
                field.SetDefaultValue(defalutFieldIds);
            }
            #endregion

            return uploadParamsList;
        }
        /// <summary>
        /// 根据Upload.Schema中定义的字段信息和item实体生成Upload.Param中的参数信息
        /// </summary>
        /// <param name="uploadItemId2Field">Upload.Schema中定义的字段信息</param>
        /// <param name="item">商品的实体</param>
        /// <returns>Upload.Param中的参数信息</returns>
        private List<RENRAFEN.Schema.Fields.Field> GetTaobaoParameters(IDictionary<string, RENRAFEN.Schema.Fields.Field> uploadItemId2Field, Sp_item item)
        {
            // Builds the same two parameters as GetTmallParameters but with the Taobao schema ids.
            // The description field is descForMobile with shortDesc and content subfields, and
            // each entry is typed through "type" and carries its text or image URL in "value".
            List<RENRAFEN.Schema.Fields.Field> uploadParamsList = new List<RENRAFEN.Schema.Fields.Field>();

            #region 描述
            #region 无线
            //数据获取
            if (uploadItemId2Field.ContainsKey("descForMobile"))
            {
                RENRAFEN.Schema.Fields.ComplexField fieldTmp = uploadItemId2Field["descForMobile"] as RENRAFEN.Schema.Fields.ComplexField;
                ComplexField field = new RENRAFEN.Schema.Fields.ComplexField();
                field.Id = fieldTmp.Id;
                field.Name = fieldTmp.Name;
                uploadParamsList.Add(field);

                string desc = string.Empty;
                Sp_itemContent itemContent = _spItemContentDao.GetEntityByItemId(item.Id);
                if (itemContent != null && !string.IsNullOrEmpty(itemContent.WirelessDesc))
                {
                    //提取所需的节点
                    desc = GetNewWareless(itemContent.WirelessDesc, item.Shopid);
                }
                ComplexValue cv = new ComplexValue();
                List<RENRAFEN.Schema.Fields.Field> complexfields = fieldTmp.GetFieldList();
                // companyNameField is the subfield with id shortDesc. The summary and content
                // rules below match the Tmall version: a summary of 1 to 140 characters, then all
                // texts before all images.
                var companyNameField = complexfields.Find(f => f.Id == "shortDesc");
                var contentField = complexfields.Find(f => f.Id == "content");
                string shortDesc = string.Empty;
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("(?is)<shortDesc>(?<shortDesc>.*)</shortDesc>", RegexOptions.Multiline | RegexOptions.Compiled);
                var strMatch = regex.Match(desc);
                if (strMatch.Success)
                {
                    shortDesc = strMatch.Groups["shortDesc"].Value;
                }

                if (shortDesc.Length > 0 && shortDesc.Length <= 140 && companyNameField != null)
                {
                    cv.SetInputFieldValue(companyNameField.Id, shortDesc);
                }
                if (contentField != null)
                {
                    List<ComplexValue> subValues = new List<ComplexValue>();
                    System.Text.RegularExpressions.Regex regexText = new System.Text.RegularExpressions.Regex("(?is)<txt[^>]*>(?<txt>.*?)</txt>", RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchText = regexText.Matches(desc);
                    foreach (System.Text.RegularExpressions.Match mt in matchText)
                    {
                        string text = mt.Groups["txt"].Value;
                        if (!string.IsNullOrEmpty(text))
                        {
                            ComplexValue cvSub = new ComplexValue();
                            cvSub.SetSingleCheckFieldValue("type", new Value("text"));
                            cvSub.SetInputFieldValue("value", text);
                            subValues.Add(cvSub);
                        }
                    }
                    System.Text.RegularExpressions.Regex regexImg = new System.Text.RegularExpressions.Regex("(?is)<img[^>]*>(?<imgUrl>.*?)</img>", RegexOptions.Multiline | RegexOptions.Compiled);
                    var matchImg = regexImg.Matches(desc);
                    foreach (System.Text.RegularExpressions.Match mt in matchImg)
                    {
                        string src = mt.Groups["imgUrl"].Value;
                        if (!string.IsNullOrEmpty(src))
                        {
                            ComplexValue cvSub = new ComplexValue();
                            cvSub.SetSingleCheckFieldValue("type", new Value("image"));
                            cvSub.SetInputFieldValue("value", src);
                            subValues.Add(cvSub);
                        }
                    }
                    cv.SetMultiComplexFieldValues(contentField.Id, subValues);
                }
                field.SetComplexValue(cv);
            }
            #endregion
            #endregion

            #region 数据可见设置
            // Only "descForMobile" is offered and selected, which limits the Taobao increment
            // update to the mobile description.
            if (uploadItemId2Field.ContainsKey("update_fields"))
            {
                MultiCheckField fieldTmp = uploadItemId2Field["update_fields"] as MultiCheckField;
                MultiCheckField field = new MultiCheckField();
                field.Id = fieldTmp.Id;
                field.Name = fieldTmp.Name;
                uploadParamsList.Add(field);

                //设置可选值及defalut值
                List<string> defalutFieldIds = new List<string>();
                defalutFieldIds.Add("descForMobile");
                List<Value> values = new List<Value>();
                foreach (string fieldId in defalutFieldIds)
                {
                    values.Add(new Value(fieldId));
                }
                field.SetValues(values);
                field.SetDefaultValue(defalutFieldIds);
            }

            #endregion

            return uploadParamsList;
        }

        private UploadMessage AddTmallProduct(Sp_item spItem)
        {
            // Stays null unless uploading the generated product fails.
            UploadMessage uploadMsg = null;
            Sys_shop shop = ToolServer.ShopData.GetShopById(spItem.Shopid);
            if (DataConvert.ToBoolean(shop.Istmall))
            {
                // Product generation happens only for Tmall shops, and only when the item's
                // category has key properties; otherwise nothing is done.
                int keyPropCount = this._generateTmallProductDao.GetTmallProductKeyPropertyCount(spItem.Syssortid);
                if (keyPropCount > 0)
                {
                    int generateTmallProduct = this._generateTmallProductDao.GenerateTmallProductByTaobaoSpEntity(spItem);
                    if (generateTmallProduct != 0)
                    {
                        List<int> pids = new List<int>();
                        pids.Add(generateTmallProduct);
                        // A non-zero id means a product was generated locally. It is uploaded
                        // alone, and an empty result string means success, after which the item is
                        // linked to that product id.
                        string res = this._addTmallInfosDao.UpLoadTmallProduct(pids);
                        if (string.IsNullOrEmpty(res))
                        {
                            this._generateTmallProductDao.UpdateSpItem(spItem, generateTmallProduct);
                        }
                        else
                        {
                            // When the platform reports that the product already exists, a hint to
                            // change the item-number property is appended. The whole text is then
                            // thrown as an exception for Upload's catch to report.
                            if (res.Contains("此产品信息在系统中已存在"))
                            {
                                res += "请修改商品属性货号，";
                            }
                            uploadMsg = new UploadMessage();
                            uploadMsg.IsOk = false;
                            uploadMsg.ErrorMessage = res;
                            throw new Exception(res + "发布产品失败");
                        }
                    }
                }
            }
            return uploadMsg;
        }

        /// <summary>
        /// 添加商品图片
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="numId">商品编号</param>
        /// <returns></returns>
        private UploadMessage AddItemImages(Sp_item spItem, long numId)
        {
            // At most the first five pictures, in the list's order, are uploaded, with position 0
            // as the main image. An empty list returns an OK message without any call.
            IList<Sp_pictures> picList = _spPicturesDao.GetList(spItem.Id);
            UploadMessage uploadMsg = new UploadMessage();
            uploadMsg.IsOk = true;
            int count = picList.Count;
            if (count > 5)
            {
                count = 5;
            }
            for (int i = 0; i < count; i++)
            {
                uploadMsg = UploadPhoto(spItem, numId, picList[i], i, 0);
                if (!uploadMsg.IsOk)
                {
                    // A rejection saying that pictures in health-product categories are generated
                    // by the system is turned into success. The loop still ends here, so later
                    // pictures are not sent.
                    if (uploadMsg.ErrorMessage.Contains("保健品类目下，宝贝图片信息由系统生成，您不能变更！"))
                    {
                        uploadMsg.IsOk = true;
                        uploadMsg.ErrorMessage = string.Empty;
                    }
                    return uploadMsg;
                }
            }

            return uploadMsg;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="numIid">宝贝ID</param>
        /// <param name="sp_picture">图片实体</param>
        /// <param name="index">图片位置</param>
        /// <param name="temp">记录上传图片出错次数</param>
        /// <returns></returns>
        private UploadMessage UploadPhoto(Sp_item spItem, long numIid, Sp_pictures sp_picture, int index, int temp)
        {
            // Uploads one picture read from the application directory plus the picture's stored
            // local path; IsMajor is set only for index 0.
            ItemImgUploadResponse imgResponse = null;
            ItemImgUploadRequest imgRequest = new ItemImgUploadRequest();
            imgRequest.NumIid = numIid;
            FileItem fileItem = null;
            string filePath = string.Empty;

            imgRequest.IsMajor = index == 0;
            filePath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            imgRequest.Position = (long)index;
            fileItem = new FileItem(filePath);
            imgRequest.Image = fileItem;
            imgResponse = _newItemTaobaoDao.AddPicture(imgRequest, spItem.Shopid);
            // Only the image-size error is retried. temp counts failures, so starting from 0 the
            // call recurses after a 3 second pause while temp is 1, 2 or 3, giving at most four
            // attempts; every other error is returned at once.
            if (imgResponse.IsError)
            {
                temp++;
                string err = imgResponse.SubErrMsg + imgResponse.ErrMsg;
                if (err.Contains("主图大于500K，其他图大于1M"))
                {
                    if (temp <= 3)
                    {
                        Log.WriteLog(err);
                        System.Threading.Thread.Sleep(3000);
                        return UploadPhoto(spItem, numIid, sp_picture, index, temp);
                    }
                }
            }
            return GetUploadMessage(imgResponse);
        }

        /// <summary>
        /// 设置商品SKU信息
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetSku(Sp_item spItem, ItemAddRequest request)
        {
            // Builds five parallel lists with one entry per sell-property row, in the DAO's order,
            // and joins each with ','. Entries at the same position across the lists describe the
            // same SKU, so they must stay aligned.
            List<string> properties = new List<string>();
            List<string> prices = new List<string>();
            List<string> quantities = new List<string>();
            List<string> outerIds = new List<string>();
            List<string> barcodes = new List<string>();
            IList<Sp_sellProperty> sellPropertyList = _spSellPropertyDao.GetListByItemId(spItem.Id);
            if (sellPropertyList != null)
            {
                //存储属性对应的关联ID
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                // dicProValueIdAndValue is shared across all rows, so a value id resolved for one
                // SKU is reused for the others without another lookup. A null list leaves every
                // SKU field unset; an empty list sets them to empty strings.
                foreach (Sp_sellProperty sellProperty in sellPropertyList)
                {
                    properties.Add(GetPropertiesBySellProInfos(sellProperty.Sellproinfos, ref dicProValueIdAndValue));
                    quantities.Add(sellProperty.Nums.ToString());
                    prices.Add(sellProperty.Price.ToString());
                    outerIds.Add(sellProperty.Code);
                    barcodes.Add(sellProperty.Barcode);
                }
                request.SkuProperties = string.Join(",", properties.ToArray());
                request.SkuPrices = string.Join(",", prices.ToArray());
                request.SkuQuantities = string.Join(",", quantities.ToArray());
                request.SkuOuterIds = string.Join(",", outerIds.ToArray());
                request.SkuBarcode = string.Join(",", barcodes.ToArray());
            }
        }
        /// <summary>
        /// 销售属性 名称示范标识
        /// </summary>
        private void SetInputCustomCpv(Sp_item spItem, ItemAddRequest request)
        {
            //销售属性名称示范标识
            IList<Sp_property> propertyList = _spPropertyDao.GetList(spItem.Id);
            // Collects sell properties whose value contains -100 to -103 as "value:name;" pairs.
            // Example: Value "123:-1001" with Name "Red" gives "123:-1001:Red;". The trailing ';'
            // is trimmed before the string goes on the request, and no match leaves it empty.
            string propertyAlias = "";
            foreach (Sp_property sp_Property in propertyList)
            {
                if (sp_Property.Issellpro == 1 && (sp_Property.Value.IndexOf("-100") >= 0 || sp_Property.Value.IndexOf("-101") >= 0
                    || sp_Property.Value.IndexOf("-102") >= 0 || sp_Property.Value.IndexOf("-103") >= 0)
                    )
                {
                    propertyAlias += sp_Property.Value + ":" + sp_Property.Name + ";";
                }
            }
            propertyAlias = propertyAlias.Trim(new char[] { ';' });
            request.InputCustomCpv = propertyAlias;
        }
        /// <summary>
        /// 资质
        /// </summary>
        private void SetAttachImg(Sp_item spItem, ItemAddRequest request)
        {
            string resJson = "";
            //  {"1" :  "URL" , "2" : "URL" , "3" :  "URL",  "var_org_auth_tri_c_code" :  "一般纳税人证明编号/税务登记证编号"}
            if (!string.IsNullOrEmpty(spItem.AttachImages))
            {
                // AttachImages holds ';'-separated "key,url" pairs. Each URL is moved through
                // MovePictureToTaobao for the shop and written as a JSON member; an empty URL
                // gives an empty string member, and pairs without a comma are skipped.
                string[] ls_attach = spItem.AttachImages.Split(new char[] { ';' });
                resJson += "{";
                foreach (string atta in ls_attach)
                {
                    string[] ls_val = atta.Split(new char[] { ',' });
                    if (ls_val.Length < 2)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(ls_val[1]))
                    {
                        string url = MovePictureToTaobao.Move(ls_val[1], 262144, spItem.Shopid);
                        resJson += "\"" + ls_val[0] + "\" :" + "\"" + url + "\",";
                    }
                    else
                    {
                        resJson += "\"" + ls_val[0] + "\" :" + "\"" + "" + "\",";
                    }
                }
                if (!string.IsNullOrEmpty(spItem.Operatetypes))
                {
                    resJson += "\"var_org_auth_tri_c_code\" :" + "\"" + spItem.Operatetypes + "\",";
                }
                // Operatetypes, when present, is appended as var_org_auth_tri_c_code, and then the
                // trailing comma is trimmed before closing. Example: "1,a.jpg;2," with no
                // Operatetypes gives {"1" :"<moved url>","2" :""}.
                resJson = resJson.Trim(new char[] { ',' }) + "}";
            }
            else
            {
                if (!string.IsNullOrEmpty(spItem.Operatetypes))
                {
                    // Without attachments only the code member is written; with neither value,
                    // resJson stays empty.
                    resJson += "{\"var_org_auth_tri_c_code\" :" + "\"" + spItem.Operatetypes + "\"}";
                }
            }
            // The JSON text is URL-encoded before it is put on the request.
            request.Qualification = HttpUtility.UrlEncode(resJson);
        }

        /// <summary>
        /// 根据销售属性信息获取SKU属性串
        /// </summary>
        /// <param name="sellProInfos">销售属性信息</param>
        /// <param name="dicProValueIdAndValue">属性值ID对应的属性值</param>
        /// <returns>SKU属性串</returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        {
            // Turns a '|'-separated sell info string into ';'-joined platform property pairs. Each
            // value id is resolved through the shared cache, then the system value table, then two
            // fallbacks.
            Sys_sysPropertyValue sysPropertyValue = null;
            IList<Sys_sysPropertyValue> sysPropertyValues = null;
            string result = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return result;
            }
            List<string> properties = new List<string>();
            string value = string.Empty;
            int proValueId = 0;
            int propertyId = 0;
            int index = 0;
            // The regex runs on the string with a '|' prepended so the first segment also matches.
            // It captures the digits after each segment's first colon, with an optional minus.
            // Example: "12:345:a|13:-1001:b" captures 345 and -1001.
            string pattern = "\\|\\d*:(?<proValueId>(\\-?)\\d*)";
            MatchCollection matches = Regex.Matches("|" + sellProInfos, pattern, RegexOptions.IgnoreCase);
            string[] sellProInfoArray = sellProInfos.Split('|');
            foreach (Match match in matches)
            {
                if (match.Success && match.Groups["proValueId"].Success)
                {
                    value = string.Empty;
                    proValueId = DataConvert.ToInt(match.Groups["proValueId"].Value);
                    if (dicProValueIdAndValue.ContainsKey(proValueId))
                    {
                        value = dicProValueIdAndValue[proValueId];
                    }
                    else
                    {
                        // A known value id yields the stored value text, which is cached. The
                        // fallbacks below are not cached and are computed again for each row.
                        sysPropertyValue = ToolServer.ProductData.GetPropertyValueById(proValueId);
                        if (sysPropertyValue != null)
                        {
                            value = sysPropertyValue.Value;
                            dicProValueIdAndValue[proValueId] = value;
                        }
                        else if (sellProInfoArray.Length > 0)
                        {
                            // index counts matches, so it points at the segment the current match
                            // came from as long as every segment produced one match. With at least
                            // three parts, the segment's property id is used. If that property has
                            // system values, the text before ':' in the first one is paired with
                            // the value id; otherwise the property's Keys are paired with the
                            // segment's second part.
                            string[] infoParts = sellProInfoArray[index].Split(':');
                            if (infoParts.Length >= 3)
                            {
                                propertyId = DataConvert.ToInt(infoParts[0]);
                                sysPropertyValues = ToolServer.ProductData.GetPropertyValuesByPropertyId(propertyId);
                                if (sysPropertyValues.Count > 0)
                                {
                                    string pid = sysPropertyValues[0].Value.Substring(0, sysPropertyValues[0].Value.IndexOf(':'));
                                    value = pid + ":" + proValueId;
                                }
                                else
                                {
                                    Sys_sysProperty sysProperty = ToolServer.ProductData.GetPropertyById(propertyId);
                                    if (sysProperty != null)
                                    {
                                        value = sysProperty.Keys + ":" + infoParts[1];
                                    }
                                }
                            }
                        }
                    }
                    // An id that none of the lookups resolves still adds an empty string, keeping
                    // one entry per match.
                    properties.Add(value);
                    index++;
                }
            }
            return string.Join(";", properties.ToArray());
        }

        /// <summary>
        /// 设置商品相关属性
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        /// <param name="dicProValueAndUrl">属性对应的图片地址</param>
        /// <param name="propertyAlias">属性别名，长度不小于512时另行更新</param>
        private void SetPorperty(Sp_item spItem, ItemAddRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias)
        {
            // Turns the lists from GetPropertiesInfo into request strings: key pairs joined by ';'
            // and input pids by ','. Empty lists give empty strings, so InputStr is never null
            // after this call.
            List<string> props = new List<string>();
            List<string> inputPids = new List<string>();
            List<string> inputStr = new List<string>();
            List<string> lstPropertyAlias = new List<string>();
            dicProValueAndUrl = new Dictionary<string, string>();

            GetPropertiesInfo(spItem, ref props, ref inputPids, ref inputStr, ref lstPropertyAlias, ref dicProValueAndUrl);

            if (props.Count > 0)
            {
                request.Props = string.Join(";", props.ToArray());
            }
            else
            {
                request.Props = string.Empty;
            }
            if (inputPids.Count > 0)
            {
                request.InputPids = string.Join(",", inputPids.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }
            if (inputStr.Count > 0)
            {
                for (int i = 0; i < inputStr.Count; i++)
                {
                    // Commas inside input values become full-width '，' so they do not split the
                    // ','-joined list; likewise ';' inside alias entries becomes '；' below.
                    inputStr[i] = inputStr[i].Replace(',', '，');
                }
                request.InputStr = string.Join(",", inputStr.ToArray());
            }
            else
            {
                request.InputStr = string.Empty;
            }
            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace(';', '；');
                }
                propertyAlias = string.Join(";", lstPropertyAlias.ToArray());
                // The alias is put on the add request only when it is shorter than 512 characters.
                // The full text is always returned through propertyAlias so that Upload can send a
                // longer one by item update.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }


        }




        /// <summary>
        /// 获取key属性pid及属性值
        /// </summary>
        /// <param name="sp_Item">商品实体</param>
        /// <param name="lstProps">获取key属性pid列表</param>
        /// <param name="lstInputPids">输入型PID</param>
        /// <param name="lstInputStr">输入型属性，用户自定义的属性</param>
        /// <param name="lstPropertyAlias">属性值别名，用于上传长度大于512个字节的属性</param>
        /// <param name="dicProValueAndUrl">属性对应的URL链接</param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids,
            ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {

            // Walks the item's properties once, in the DAO's order, and sorts each by its system
            // property's Valuetype into key pairs, aliases, input pairs and image paths. Custom
            // values that need parent names are gathered in dicProValueAndPropName and expanded at
            // the end.
            IList<Sp_property> propertyList = _spPropertyDao.GetList(sp_Item.Id);
            if (propertyList != null)
            {
                // Holds the sell property ids seen so far. A Valuetype 2 child only becomes an
                // alias when its parent was already seen, so the order of propertyList matters.
                List<int> parentPropertyIds = new List<int>();
                int propertyId = 0;
                int parentId = 0;
                string propertyValue = string.Empty;
                string parentpropertyvalue = string.Empty;
                string key = string.Empty;
                bool isSamePid = false;
                string samePidKey = string.Empty;
                // Keyed by a property value string or by a property's Keys. Each entry holds the
                // ';'-joined names and values that become one input string after
                // GetKeyAndFullValue adds the parent names.
                Dictionary<string, string> dicProValueAndPropName = new Dictionary<string, string>();

                foreach (Sp_property sp_Property in propertyList)
                {
                    if (sp_Property == null || sp_Property.SysProperty == null)
                    {
                        continue;
                    }
                    if (sp_Property.SysProperty.Issellpro)
                    {
                        propertyId = sp_Property.Propertyid;
                        if (!parentPropertyIds.Contains(propertyId))
                        {
                            parentPropertyIds.Add(propertyId);
                        }
                    }

                    propertyValue = sp_Property.Value;

                    // Valuetype below 2 marks key properties. The value always goes to Props, an
                    // alias name adds "value:alias", and a picture URL is mapped by value.
                    if (sp_Property.SysProperty.Valuetype < 2)//2以下的为关键属性
                    {
                        lstProps.Add(propertyValue);
                        if (!string.IsNullOrEmpty(sp_Property.Aliasname))
                        {
                            lstPropertyAlias.Add(sp_Property.Value + ":" + sp_Property.Aliasname);
                        }
                        //图片属性 key_123:image_50px_101x101.jpg
                        if (!string.IsNullOrEmpty(sp_Property.PicUrl))
                        {
                            dicProValueAndUrl[sp_Property.Value] = sp_Property.PicUrl;
                        }

                        //若为key属性，且不是标准属性，即非数据字典内的属性，则要上传父属性
                        IList<Sys_sysPropertyValue> proListByPropertyId = ToolServer.ProductData.GetPropertyValuesByPropertyId(sp_Property.Propertyid);
                        // isstandard stays true only when none of the property's system values
                        // equals this value.
                        bool isstandard = true;
                        if (proListByPropertyId.Count > 0)
                        {
                            foreach (Sys_sysPropertyValue sp_Value in proListByPropertyId)
                            {
                                if (sp_Value.Value == propertyValue)
                                {
                                    isstandard = false;
                                    break;
                                }
                            }
                        }

                        // A value containing '-' with no system match is recorded with its
                        // property name. If an existing key contains the same text before ':', the
                        // name is instead appended after ';' to that entry. Example: "123:-1001"
                        // named "Red" and then "123:-1002" named "Blue" leave one entry,
                        // "123:-1001" holding "Red;Blue".
                        if (propertyValue.Contains("-") && isstandard)
                        {
                            if (dicProValueAndPropName.Keys.Count > 0)
                            {
                                foreach (string strKey in dicProValueAndPropName.Keys)
                                {
                                    if (strKey.Contains(propertyValue.Substring(0, propertyValue.IndexOf(':'))))
                                    {
                                        isSamePid = true;
                                        samePidKey = strKey;
                                        break;
                                    }
                                    isSamePid = false;
                                }
                                if (isSamePid)
                                {
                                    dicProValueAndPropName[samePidKey] = dicProValueAndPropName[samePidKey] + ";" + sp_Property.Name;
                                }
                                else
                                {
                                    dicProValueAndPropName[propertyValue] = sp_Property.Name;
                                }
                            }
                            else
                            {
                                dicProValueAndPropName[propertyValue] = sp_Property.Name;
                            }
                        }



                    }
                    else if (sp_Property.SysProperty.Valuetype == 2)//自定义属性
                    {
                        // Valuetype 2 marks user-input values tied to a parent property through
                        // Parentid and Parentpropertyvalue.
                        parentId = sp_Property.SysProperty.Parentid;
                        parentpropertyvalue = sp_Property.SysProperty.Parentpropertyvalue;
                        // Under a sell property seen earlier, the input becomes an alias of the
                        // parent value instead of an input pair.
                        if (parentPropertyIds.Contains(parentId))
                        {
                            lstPropertyAlias.Add(parentpropertyvalue + ":" + propertyValue);
                        }
                        else
                        {
                            // A value holding -100 to -110 whose text after the first '-' is
                            // exactly four characters is sent as a key pair, and its name is
                            // recorded under the property's Keys. Example: "123:-1001" leaves
                            // "1001", which is four characters, so it goes to Props; "123:-10011"
                            // does not.
                            if (propertyValue.Contains("-100") || propertyValue.Contains("-101") || propertyValue.Contains("-102") ||
                                propertyValue.Contains("-103") || propertyValue.Contains("-104") || propertyValue.Contains("-105") ||
                                propertyValue.Contains("-106") || propertyValue.Contains("-107") || propertyValue.Contains("-108") ||
                                propertyValue.Contains("-109") || propertyValue.Contains("-110"))
                            {
                                if (propertyValue.Substring(propertyValue.IndexOf('-') + 1).Length == 4)
                                {
                                    lstProps.Add(propertyValue);
                                    dicProValueAndPropName[sp_Property.SysProperty.Keys] = sp_Property.Name;
                                    continue;
                                }
                            }

                            key = sp_Property.SysProperty.Keys;


                            // Without a parent (empty or "0"), the Keys and the value go straight
                            // to the input lists. For one specific key, a value without '%' gets
                            // "100%" appended.
                            if (string.IsNullOrEmpty(parentpropertyvalue) || parentpropertyvalue == "0")
                            {
                                //对没有父属性的添加至inputstr
                                if (!string.IsNullOrEmpty(key))
                                {
                                    if (key == "149422948" && propertyValue.IndexOf('%') < 0) { propertyValue += "100%"; }
                                    lstInputPids.Add(key);
                                    lstInputStr.Add(propertyValue);
                                }
                            }
                            //对有直接的父属性的，value追加到inputStr
                            else
                            {
                                // With a parent, the value is merged into the parent's entry. When
                                // the parent value contains this property's Keys followed by ':',
                                // the value goes in front; otherwise the property name and the
                                // value are appended after ';'. In both merges, ';' inside the
                                // value is made full-width.
                                bool arePids = parentpropertyvalue.IndexOf(key + ":") >= 0;
                                if (dicProValueAndPropName.ContainsKey(parentpropertyvalue))
                                {
                                    if (arePids)
                                    {
                                        dicProValueAndPropName[parentpropertyvalue] = propertyValue.Replace(";", "；") + ";" + dicProValueAndPropName[parentpropertyvalue];
                                    }
                                    else
                                    {
                                        dicProValueAndPropName[parentpropertyvalue] += ";" + sp_Property.Name + ";" + propertyValue.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    if (arePids)
                                    {
                                        dicProValueAndPropName[parentpropertyvalue] = propertyValue;
                                    }
                                    else
                                    {
                                        dicProValueAndPropName[parentpropertyvalue] = sp_Property.Name + ";" + propertyValue;
                                    }
                                }
                            }
                        }
                    }
                    else if (sp_Property.SysProperty.Valuetype == 3)//图片属性
                    {
                        // Valuetype 3 holds an image path as its value. It is mapped to the parent
                        // value so that it uploads as that value's property image.
                        parentpropertyvalue = sp_Property.SysProperty.Parentpropertyvalue;
                        dicProValueAndUrl[parentpropertyvalue] = propertyValue;
                    }

                }
                // Each gathered entry becomes one input pair. The key is the text before the first
                // ':' (or the whole key), and GetKeyAndFullValue may replace it with the Keys of
                // the top resolved parent and prefix parent names onto the value.
                foreach (KeyValuePair<string, string> item in dicProValueAndPropName)
                {
                    if (item.Key.IndexOf(':') > 0)
                    {
                        key = item.Key.Remove(item.Key.IndexOf(':'));
                    }
                    else
                    {
                        key = item.Key;
                    }
                    propertyValue = item.Value;
                    GetKeyAndFullValue(sp_Item.Id, ref key, ref propertyValue, item.Key);
                    lstInputPids.Add(key);
                    lstInputStr.Add(propertyValue);
                }

            }
        }
        /// <summary>
        /// 递归调用添加类目属性的父属性，直至到第一层
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="key">属性的key</param>
        /// <param name="value">属性的value</param>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // Looks up the item's category for every entry, then starts the recursion at the first
            // level.
            int sortId = _spSysSortDao.GetEntityByItemId(itemId).Syssortid;
            GetKeyAndFullValue(true, sortId, parentPropertyValue, ref key, ref value);
        }
        /// <summary>
        /// 根据sortid,propertyId,propertyvalue获取Sys_PropertyValue
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            // _dicPropertyValue holds one table per category for the life of the service instance,
            // so repeated lookups for the same sort hit memory. A null table is stored too, and
            // later lookups for that sort then return null without another fetch.
            DataTable dt = null;
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dt = _dicPropertyValue[sortId];
            }
            else
            {
                dt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dt;
            }
            if (dt == null)
            {
                return null;
            }
            // The value is passed through DbUtil.OerateSpecialChar before it is placed inside the
            // quoted filter. Only the first matching row is converted and returned.
            DataRow[] drs = dt.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (drs.Length > 0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dt, drs[0])[0];
            }
            return null;
        }
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {

            // Resolves the property that owns parentPropertyValue in this category. If the
            // property or the exact value row is missing, the recursion stops, and key and value
            // keep what earlier levels set.
            int propertyId = ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);
            Sys_sysProperty sys_Property = ToolServer.ProductData.GetPropertyById(propertyId);
            if (sys_Property == null)
            {
                return;
            }
            Sys_sysPropertyValue sys_PropertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);

            if (sys_PropertyValue == null)
            {
                return;
            }
            // key is overwritten at every resolved level, so the caller ends with the Keys of the
            // highest property reached.
            key = sys_Property.Keys;
            parentPropertyValue = sys_Property.Parentpropertyvalue;
            // The first level prefixes only the property name, when the property has a parent, and
            // then climbs. Higher levels prefix the value name at the top, or the property name
            // and value name before climbing again. Example: value "X" under P1 ("N1", parent
            // "B:2"), whose parent value "V2" belongs to a top property P2, ends as "V2;N1;X" with
            // key set to P2's Keys.
            if (isFirst)
            {
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sys_Property.Name + ";" + value;
                }
                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = sys_PropertyValue.Name + ";" + value;
                }
                else
                {
                    value = sys_Property.Name + ";" + sys_PropertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }

        /// <summary>
        /// 设置Cid
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetCid(Sp_item spItem, ItemAddRequest request)
        {
            // The category's Keys become the numeric Cid; the Taobao schema update after the add
            // reuses this Cid.
            Sp_sysSort sp_sortSys = _spSysSortDao.GetEntityByItemId(spItem.Id);
            Sys_sysSort sortSys = ToolServer.ProductData.GetSortById(sp_sortSys.Syssortid);
            request.Cid = DataConvert.ToLong(sortSys.Keys);
        }

        /// <summary>
        /// 设置商品描述信息
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetDescAndWirelessDesc(Sp_item spItem, ItemAddRequest request)
        {

            // Only the PC description is set here, converted by GetContent for the shop; a missing
            // content row leaves Desc unset.
            Sp_itemContent spItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (spItemContent != null)
            {

                request.Desc = GetContent(spItemContent.Content, spItem.Shopid);
            }
        }

        /// <summary>
        /// 设置食品安全信息
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetFoodSecurity(Sp_item spItem, ItemAddRequest request)
        {
            // FoodSecuritySort is a comma list of category text fragments; without a sort row or
            // that config, no food safety data is sent.
            Sp_sysSort sp_sortSys = _spSysSortDao.GetEntityByItemId(spItem.Id);
            if (sp_sortSys == null)
            {
                return;
            }
            string stuffSecuritySort = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "FoodSecuritySort", string.Empty);
            if (string.IsNullOrEmpty(stuffSecuritySort))
            {
                return;
            }
            string[] foodSortIds = stuffSecuritySort.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (foodSortIds == null || foodSortIds.Length <= 0)
            {
                return;
            }

            // The check runs on path plus name. For a matched category under the snack path, a
            // specific property value ends the loop so the data is sent; otherwise the data is
            // sent only for the four listed subpaths. Categories that match no fragment still fall
            // through to the steps below.
            string sortPath = sp_sortSys.Syssortpath + sp_sortSys.Syssortname;
            for (int i = 0; i < foodSortIds.Length; i++)
            {
                if (sortPath.Contains(foodSortIds[i]))
                {
                    if (sortPath.Contains("零食/坚果/特产"))
                    {
                        bool isTypeFood = false;
                        IList<Sp_property> propertyList = _spPropertyDao.GetList(spItem.Id);
                        foreach (Sp_property property in propertyList)
                        {
                            Sp_property sp_Property = property;
                            if (sp_Property.Value == "6939376:28407")
                            {
                                isTypeFood = true;
                                break;
                            }
                        }
                        if (isTypeFood)
                        {
                            break;
                        }
                        if (!sortPath.Contains("豆干制品/蔬菜干") && !sortPath.Contains("糖果零食/果冻/布丁果冻/布丁") && !sortPath.Contains("牛肉干/猪肉脯/卤味零食") && !sortPath.Contains("蜜饯/枣类/梅/果干"))
                        {
                            return;
                        }
                    }
                }
            }
            // An item carrying a second specific property value never gets food safety fields.
            IList<Sp_property> propertyList1 = _spPropertyDao.GetList(spItem.Id);
            foreach (Sp_property property in propertyList1)
            {
                Sp_property sp_Property = property;
                if (sp_Property.Value == "6939376:156549741")
                {
                    return;
                }
            }

            Sp_foodSecurity sp_FoodSecurity = _spFoodSecurityDao.GetEntityByItemId(spItem.Id);
            // DataConvert.ToDateTime(null) serves as the empty date. Each date is sent as
            // yyyy-MM-dd only when it differs from it, and the health product number only when
            // non-empty.
            DateTime dtTmp = DataConvert.ToDateTime(null);
            if (sp_FoodSecurity != null)
            {
                request.FoodSecurityContact = sp_FoodSecurity.Contact;
                request.FoodSecurityDesignCode = sp_FoodSecurity.Designcode;
                request.FoodSecurityFactory = sp_FoodSecurity.Factory;
                request.FoodSecurityFactorySite = sp_FoodSecurity.Factorysite;
                request.FoodSecurityFoodAdditive = sp_FoodSecurity.Foodadditive;
                request.FoodSecurityMix = sp_FoodSecurity.Mix;
                request.FoodSecurityPeriod = sp_FoodSecurity.Period;
                request.FoodSecurityPlanStorage = sp_FoodSecurity.Planstorage;
                request.FoodSecurityPrdLicenseNo = sp_FoodSecurity.Prdlicenseno;
                request.FoodSecuritySupplier = sp_FoodSecurity.Supplier;
                if (!string.IsNullOrEmpty(sp_FoodSecurity.HealthProductNo))
                {
                    request.FoodSecurityHealthProductNo = sp_FoodSecurity.HealthProductNo;
                }
                if (!sp_FoodSecurity.Productdateend.Equals(dtTmp))
                {
                    request.FoodSecurityProductDateEnd = DataConvert.ToDateTime(sp_FoodSecurity.Productdateend).ToString("yyyy-MM-dd");
                }
                if (!sp_FoodSecurity.Productdatestart.Equals(dtTmp))
                {
                    request.FoodSecurityProductDateStart = DataConvert.ToDateTime(sp_FoodSecurity.Productdatestart).ToString("yyyy-MM-dd");
                }
                if (!sp_FoodSecurity.Stockdateend.Equals(dtTmp))
                {
                    request.FoodSecurityStockDateEnd = DataConvert.ToDateTime(sp_FoodSecurity.Stockdateend).ToString("yyyy-MM-dd");
                }
                if (!sp_FoodSecurity.Stockdatestart.Equals(dtTmp))
                {
                    request.FoodSecurityStockDateStart = DataConvert.ToDateTime(sp_FoodSecurity.Stockdatestart).ToString("yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// 设置店铺类目
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetSellerCids(Sp_item spItem, ItemAddRequest request)
        {
            //在上传界面选中分类后商品Shopsortids字段有保存
            List<string> sellercids = new List<string>();
            Sys_shopSort sys_ShopSort = new Sys_shopSort();
            // Shopsortids holds local shop category ids separated by ','. Each is mapped to its
            // in-shop key, and ids that are unknown or have no key are skipped; no ids give an
            // empty SellerCids.
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                string[] shopSortIds = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (shopSortIds != null)
                {
                    for (int i = 0; i < shopSortIds.Length; i++)
                    {
                        sys_ShopSort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(shopSortIds[i]));
                        if (sys_ShopSort != null && !string.IsNullOrEmpty(sys_ShopSort.Keyinshop))
                        {
                            sellercids.Add(sys_ShopSort.Keyinshop);
                        }
                    }
                }
            }
            request.SellerCids = string.Join(",", sellercids.ToArray());
        }
        /// <summary>
        /// 设置出售保修方式
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetHasWarranty(Sp_item spItem, ItemAddRequest request)
        {
            // A null flag is replaced with "" on the entity itself; only "1", after trimming,
            // turns warranty on.
            if (spItem.Isrepair == null)
            {
                spItem.Isrepair = "";
            }
            switch (spItem.Isrepair.Trim())
            {
                case "0":
                    request.HasWarranty = false;
                    break;
                case "1":
                    request.HasWarranty = true;
                    break;
                default:
                    request.HasWarranty = false;
                    break;
            }
        }

        /// <summary>
        /// 设置商品发票信息
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetHasInvoice(Sp_item spItem, ItemAddRequest request)
        {
            // Uses the same mapping for invoices: only "1" gives true, and null is normalised on
            // the entity.
            if (spItem.Isticket == null)
            {
                spItem.Isticket = "";
            }
            switch (spItem.Isticket.Trim())
            {
                case "0":
                    request.HasInvoice = false;
                    break;
                case "1":
                    request.HasInvoice = true;
                    break;
                default:
                    request.HasInvoice = false;
                    break;
            }
        }

        /// <summary>
        /// 设置商品上架信息
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetApproveStatus(Sp_item spItem, ItemAddRequest request)
        {
            // Onsell "1" lists the item at a set time, "2" keeps it in stock, and anything else
            // lists it with no ListTime.
            if (spItem.Onsell == null)
            {
                spItem.Onsell = "";
            }
            switch (spItem.Onsell.Trim())
            {
                case "1":
                    request.ApproveStatus = "onsale";
                    // ListTime is the date part of Onselldate plus the stored hour and minute; for
                    // example, hour 9 and minute 30 give 09:30 that day.
                    DateTime date1 = spItem.Onselldate.Date;
                    int hour = (DataConvert.ToInt(spItem.Onsellhour));
                    int minute = (DataConvert.ToInt(spItem.Onsellmin));
                    request.ListTime = date1.AddHours(hour).AddMinutes(minute);
                    break;
                case "2":
                    request.ApproveStatus = "instock";
                    break;
                default:
                    request.ApproveStatus = "onsale";
                    break;
            }
        }

        /// <summary>
        /// 设置商品运费承担方式
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetFreightPayer(Sp_item spItem, ItemAddRequest request)
        {
            // Only Shipway "1" makes the buyer pay. Then Useshiptpl "true" sends the shop
            // template's key when the template id is positive and found, "false" sends the three
            // fees with PostageId 0, and any other text sets PostageId to null. Any other Shipway
            // means the seller pays.
            if (spItem.Shipway == null)
            {
                spItem.Shipway = "";
            }
            switch (spItem.Shipway.Trim())
            {
                case "1"://买家承担运费
                    request.FreightPayer = "buyer";

                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true"://使用运费模板
                            if (spItem.Shiptplid > 0)
                            {
                                Sys_shopShip shopShip = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                                if (shopShip != null)
                                {
                                    request.PostageId = DataConvert.ToLong(shopShip.Keys);

                                }
                            }
                            break;
                        case "false"://使用非运费模板
                            request.PostageId = 0;
                            request.PostFee = spItem.Shipslow.ToString();
                            request.ExpressFee = spItem.Shipfast.ToString();
                            request.EmsFee = spItem.Shipems.ToString();
                            break;
                        default:
                            request.PostageId = null;
                            break;
                    }
                    break;

                case "2":
                    request.FreightPayer = "seller";
                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }

        /// <summary>
        /// 设置商品商品类型
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetType(Sp_item spItem, ItemAddRequest request)
        {
            // Selltype "a" selects auction; any other value, including null, selects fixed price.
            if (spItem.Selltype == null)
            {
                spItem.Selltype = "";
            }
            switch (spItem.Selltype.Trim())
            {
                case "a":
                    request.Type = "auction";
                    break;
                case "b":
                    request.Type = "fixed";
                    break;
                default:
                    request.Type = "fixed";
                    break;
            }
        }

        /// <summary>
        /// 设置商品成色
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="request">请求对象</param>
        private void SetStuffStatus(Sp_item spItem, ItemAddRequest request)
        {
            // Neworold 5, 6 and 8 map to new, second and unused; other values leave StuffStatus
            // null.
            if (spItem.Neworold == null)
            {
                spItem.Neworold = "";
            }
            switch (spItem.Neworold.Trim())
            {
                case "5":
                    request.StuffStatus = "new";
                    break;
                case "6":
                    request.StuffStatus = "second";
                    break;
                case "8":
                    request.StuffStatus = "unused";
                    break;
                default:
                    request.StuffStatus = null;
                    break;
            }
        }

        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="item">商品实体</param>
        /// <param name="dicProValueAndUrl">属性名对应的URL地址</param>
        /// <param name="itemResponse">添加商品的返回结果</param>
        private ItemPropimgUploadResponse UploadPropImg(Sp_item item, Dictionary<string, string> dicProValueAndUrl, ItemAddResponse itemResponse)
        {
            // Each entry's key is the property string and its value a path under the application
            // directory. The first error response is returned immediately, otherwise the last
            // response, and an empty or null dictionary returns null.
            ItemPropimgUploadResponse response = null;
            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (var proUrl in dicProValueAndUrl)
                {
                    response = GetResponse(proUrl, itemResponse, item, 0);
                    if (response.IsError)
                    {
                        return response;
                    }
                }
            }
            return response;
        }

        private ItemPropimgUploadResponse GetResponse(KeyValuePair<string, string> proUrl, ItemAddResponse itemResponse, Sp_item item, int temp)
        {
            ItemPropimgUploadResponse addPropImgResponse = null;
            // Sends one property image against the new item's NumIid.
            ItemPropimgUploadRequest propImgReq = new ItemPropimgUploadRequest();
            propImgReq.NumIid = itemResponse.Item.NumIid;
            propImgReq.Properties = proUrl.Key;
            string filePath = AppConfig.CurrentDomainDirectory + proUrl.Value;
            propImgReq.Image = new FileItem(filePath);
            addPropImgResponse = _newItemTaobaoDao.AddPropImg(propImgReq, item.Shopid);
            // The image-size error gets the same handling as in UploadPhoto: up to three retries
            // after 3 second pauses, four attempts in all. Other errors are returned at once.
            if (addPropImgResponse.IsError)
            {
                temp++;
                string err = addPropImgResponse.SubErrMsg + addPropImgResponse.ErrMsg;
                if (err.Contains("主图大于500K，其他图大于1M"))
                {
                    if (temp <= 3)
                    {
                        Log.WriteLog(err);
                        System.Threading.Thread.Sleep(3000);
                        return GetResponse(proUrl, itemResponse, item, temp);
                    }
                }
            }
            return addPropImgResponse;
        }
        #endregion
    }
}
