/*
 * Updates an item that is already published on Taobao, using the locally stored item record.
 * Upload checks the item and builds one ItemUpdateRequest through the private Set helpers. It then
 * deletes remote SKUs that are absent from the new SKU list and sends the update. Depending on the
 * task flags, it then replaces the main pictures and the sales-property pictures, and sends an
 * over-long property alias in a second update. SetPorperty must run before the picture steps,
 * because it produces the property-image map and the alias; SetSku must run before DelSku, which
 * reads the SKU string SetSku wrote. _dicPropertyValue caches property-value tables per category
 * for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.Dao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.DataUtil;
using Top.Api.Util;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 修改商品服务
    /// </summary>
    class ModifyItemTaobaoService : TaobaoService, IUploadBaseService
    {
        #region Dao
        /// <summary>
        /// Data access objects supplied to the constructor; each of these seven is also passed to
        /// the base class through RegisterDao.
        /// </summary>
        private ISpItemContentDao _spItemContentDao;
        private ISpSysSortDao _spSysSortDao;
        private ISpSellPropertyDao _spSellPropertyDao;
        private ISpPropertyDao _spPropertyDao;
        private ISpPicturesDao _spPicturesDao;
        private ISpItemDao _spItemDao;
        private ISpFoodSecurityDao _spFoodSecurityDao;

        /// <summary>
        /// 类目属性和属性值对应的Dic
        /// </summary>
        private Dictionary<int, System.Data.DataTable> _dicPropertyValue = new Dictionary<int, System.Data.DataTable>();
        #endregion

        /// <summary>
        /// Stores every injected DAO. The picture-upload DAO is only assigned to the base-class
        /// field _uploadPictureDao and, unlike the others, is not registered.
        /// </summary>
        public ModifyItemTaobaoService(ISpItemContentDao spItemContentDao, IUploadPictureDao uploadPictureDao,
            ISpSysSortDao sp_sysSortDao, ISpSellPropertyDao spSellPropertyDao, ISpPropertyDao spPropertyDao,
            ISpPicturesDao spPicturesDao, ISpFoodSecurityDao spFoodSecurityDao, ISpItemDao spItemDao)
        {
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = sp_sysSortDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPicturesDao;
            _spFoodSecurityDao = spFoodSecurityDao;
            _spItemDao = spItemDao;


            // Registers the seven DAOs declared in this class with the base class.
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);

        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Filled by SetPorperty with property value to local image path pairs; it is declared
            // outside the try so it stays null if an early step fails.
            Dictionary<string, string> dicPropImg = null;
            UploadMessage msg = new UploadMessage();
            // Rejects a missing task or a non-positive item id before any lookup or remote call.
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                msg.IsOk = false;
                msg.ErrorMessage = "参数错误";

                return msg;
            }
            try
            {
                // Runs the item check service first; a non-empty result string is used as the
                // error message and stops the upload.
                IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>("1");
                itemCheckService.ToolCode = ToolCode;
                string checkItemResult = itemCheckService.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(checkItemResult))
                {
                    msg.ErrorMessage = checkItemResult;
                    msg.IsOk = false;
                    return msg;
                }

                // Loads the stored item record that every later step reads; if Get returned null,
                // the next line would throw and the catch at the end would turn that into the
                // returned message.
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
                // Onlinekey holds the remote item number that is parsed into NumIid below; without
                // it there is no remote item to update.
                if (string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    msg.IsOk = false;
                    msg.ErrorMessage = "onlinekey 为空";
                    return msg;
                }
                // propResponse is only set when sales-property pictures are uploaded; response
                // holds the main update result that later steps use for the item number.
                ItemUpdateRequest itemRequest = new ItemUpdateRequest();
                ItemPropimgUploadResponse propResponse = null;

                ItemUpdateResponse response = null;
                // DataConvert.ToLong turns the stored key into the numeric id; the same conversion
                // is repeated in DelSku.
                itemRequest.NumIid = DataConvert.ToLong(spItem.Onlinekey);
                itemRequest.Title = spItem.Name;
                itemRequest.Barcode = spItem.Barcode;
                if (!string.IsNullOrEmpty(spItem.SellPoint))
                {
                    itemRequest.SellPoint = spItem.SellPoint;
                }

                #region 设置全新/二手/闲置
                // Maps the stored new or used code onto StuffStatus; the helper also replaces a
                // null code on the item with an empty string.
                SetStuffStatus(spItem, itemRequest);

                #endregion
                // Trims province and city, and sends an empty string when they are null instead of
                // leaving the fields unset.
                itemRequest.LocationState = spItem.Province != null ? spItem.Province.Trim() : string.Empty;
                itemRequest.LocationCity = spItem.City != null ? spItem.City.Trim() : string.Empty;
                // Price is only sent when the task asks for a price change; the same flag later
                // picks the last argument of the Update call.
                if (DataConvert.ToBoolean(uploadTaskDetail.Modifyprice))
                {
                    itemRequest.Price = spItem.Price.ToString();
                }
                // Increment, quantity, points and validity are always sent, whatever the task
                // flags say.
                itemRequest.Increment = spItem.Pricerise.ToString();
                itemRequest.Num = spItem.Nums;
                itemRequest.AuctionPoint = DataConvert.ToLong(spItem.Auctionpoint);
                itemRequest.ValidThru = DataConvert.ToLong(spItem.Validdate);
                #region 设置运费承担方
                SetFreightPayer(spItem, itemRequest);

                #endregion
                // Weight is only sent when positive, so a zero or negative weight leaves the
                // remote value unchanged in this request.
                if (spItem.Weight > 0)
                {
                    //毛重
                    itemRequest.ItemWeight = DataConvert.ToString(spItem.Weight);
                }

                // Size is stored as a prefix, a colon and a number; the value after the first
                // colon decides whether the size is sent.
                string size = spItem.Size;
                // IndexOf returns -1 when there is no colon, so Substring(0) converts the whole
                // string. For "bulk:0.5" the part after the colon is "0.5", giving 0.5.
                decimal weight = string.IsNullOrEmpty(size) ? 0 : DataConvert.ToDecimal(size.Substring(size.IndexOf(':') + 1));

                // The trimmed size is sent only when it has the "bulk:" prefix and a positive
                // number: "bulk:0.5" is sent, while "bulk:0" or "weight:2" are not.
                if (!string.IsNullOrEmpty(size) && weight > 0 && size.Contains("bulk:"))
                {
                    itemRequest.ItemSize = spItem.Size.Trim();
                }
                itemRequest.SubStock = spItem.Substock;

                #region 设置发布状态
                SetApproveStatus(spItem, itemRequest);

                #endregion
                // The three flags are stored as values that DataConvert.ToBoolean turns into the
                // request booleans.
                itemRequest.HasShowcase = DataConvert.ToBoolean(spItem.Isrmd);
                itemRequest.SellPromise = DataConvert.ToBoolean(spItem.Isreturn);
                itemRequest.HasDiscount = DataConvert.ToBoolean(spItem.Discount);

                #region 设置是否有发票
                SetHasInvoice(spItem, itemRequest);

                #endregion

                #region 设置包修
                SetHasWarranty(spItem, itemRequest);

                #endregion
                // The item's own code becomes the outer id, and SetSellerCids then joins the shop
                // category keys.
                itemRequest.OuterId = spItem.Code;
                SetSellerCids(spItem, itemRequest);


                // The description goes through the base class GetContent together with the shop id
                // before it is set.
                SetDesc(spItem, itemRequest);
                #region 设置食品安全保障
                SetFoodSecurity(spItem, itemRequest);

                #endregion

                // SetCid looks up the platform category key through two lookups: the item's local
                // sort row, then the system sort.
                SetCid(spItem, itemRequest);

                #region 设置输入型的属性

                //设置属性
                string propertyAlias = string.Empty;


                // Fills Props, InputPids, InputStr and, when short enough, PropertyAlias; it
                // returns the image map and the full alias so that the later steps can act on them
                // after the main update.
                SetPorperty(spItem, itemRequest, out dicPropImg, out propertyAlias);

                //修改套装
                SetSku(spItem, itemRequest, uploadTaskDetail);

                #endregion
                #region 设置附件
                // Builds the qualification attachment string; when the item has no attachments, an
                // encoded empty string is sent.
                SetAttachImg(spItem, itemRequest);

                #endregion

                #region 删除不需要上传的Sku
                // Has to follow SetSku because it compares remote SKUs against
                // request.SkuProperties; its deletions are sent before the update call below.
                DelSku(spItem, itemRequest);

                #endregion
                // Both calls differ only in the last argument, which follows the Modifyprice flag
                // just as the Price field did.
                if (DataConvert.ToBoolean(uploadTaskDetail.Modifyprice))
                {
                    response = ToolServer.Taobao.Item.Update(itemRequest, spItem.Shopid, false, true);
                }
                else
                {
                    response = ToolServer.Taobao.Item.Update(itemRequest, spItem.Shopid, false, false);
                }

                // GetUploadMessage turns the remote response into an UploadMessage; on failure the
                // remote item number is still returned when the response carries an item.
                msg = GetUploadMessage(response);
                if (!msg.IsOk)
                {
                    // Each early return in this method copies the remote number into OnlineKey
                    // before leaving, as long as the response carries an item.
                    if (response.Item != null)
                    {
                        msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                    }
                    return msg;
                }
                // With Modifypic set, every remote main picture is deleted first and then up to
                // five stored pictures are uploaded; without it, msg keeps the update result.
                if (DataConvert.ToBoolean(uploadTaskDetail.Modifypic))
                {
                    #region 删除宝贝图片
                    // If a deletion fails, the upload stops with some or all of the old pictures
                    // already removed.
                    msg = DelItemImages(spItem, response.Item.NumIid);
                    if (!msg.IsOk)
                    {
                        if (response.Item != null)
                        {
                            msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                        }
                        return msg;
                    }
                    #endregion

                    #region 更新宝贝图片
                    // The upload result replaces msg, and a failure here skips the
                    // property-picture and alias steps through the check below.
                    msg = AddItemImages(spItem, response.Item.NumIid);
                    if (msg == null)
                    {
                        msg = GetUploadMessage(response);
                    }
                   
                    #endregion
                }
                // Shared check after the picture step; on failure it also logs the main update's
                // raw response body.
                if (!msg.IsOk)
                {
                    if (response.Item != null)
                    {
                        msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                        Log.WriteLog(response.Body);
                    }
                    return msg;
                }


                #region 更新销售属性图片

                #region 删除属性图片
                // Sales-property pictures are only touched when SetPorperty found image-type
                // properties; all existing remote property pictures are then deleted before the
                // new ones are uploaded.
                if (dicPropImg != null && dicPropImg.Count > 0)
                {
                    // The remote item number from the update response is used here and below,
                    // rather than the stored Onlinekey.
                    msg = DelPropimgImages(spItem, response.Item.NumIid);
                    if (!msg.IsOk)
                    {
                        if (response.Item != null)
                        {
                            msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                        }
                        return msg;
                    }
                    // With a non-empty map, UploadPropImg returns either the response of the first
                    // failing upload or the last response, so propResponse is set here.
                    propResponse = UploadPropImg(spItem, dicPropImg, response);
                    if (propResponse != null)
                    {
                        if (response.Item != null)
                        {
                            msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                            Log.WriteLog(propResponse.Body);
                        }
                        // msg now reflects the property-picture uploads, and the alias step below
                        // may still overwrite it.
                        msg = GetUploadMessage(propResponse);
                    }
                }
                #endregion
                #endregion

                #region 写Pors

                // SetPorperty only puts an alias shorter than 512 characters into the main
                // request. A longer one, for example 600 characters, is sent here in a separate
                // update that carries only the item number and the alias.
                if (propertyAlias.Length > 512)
                {
                    ItemUpdateRequest potyUpdateRequest = new ItemUpdateRequest();
                    potyUpdateRequest.NumIid = response.Item.NumIid;
                    potyUpdateRequest.PropertyAlias = propertyAlias;
                    ItemUpdateResponse response3 = null;

                    // This second update always passes false as the last argument, whatever
                    // Modifyprice says.
                    response3 = ToolServer.Taobao.Item.Update(potyUpdateRequest, spItem.Shopid, false, false);

                    msg = GetUploadMessage(response3);
                    if (!msg.IsOk)
                    {
                        if (response.Item != null)
                        {
                            msg.OnlineKey = DataConvert.ToString(response.Item.NumIid);
                        }
                        return msg;
                    }


                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, the remote calls or the helpers ends the whole
                // upload. This includes the exception thrown for a missing property value in
                // GetPropertiesBySellProInfos.
                return GetUploadMessage(ex);
            }
            // Returns the last step's message: the update, picture, property-picture or alias
            // result, whichever ran last.
            return msg;
        }
        #region 辅助方法
        #region 设置附件
        /// <summary>
        /// 设置附件
        /// </summary>
        /// <param name="spItem">产品</param>
        /// <param name="request">请求参数</param>
        private void SetAttachImg(Sp_item spItem, ItemUpdateRequest request)
        {
            // AttachImages is read as name,path pairs separated by semicolons. With "a,x.jpg;b,"
            // the result is {"a" :"<moved url>","b" :""}.
            var jsonStr = "";
            if (!string.IsNullOrEmpty(spItem.AttachImages))
            {
                // Entries are split on semicolons first, and each entry is then split on commas
                // into a name and a path.
                var fileArray = spItem.AttachImages.Split(';');
                jsonStr += "{";
                foreach (var item in fileArray)
                {
                    var fileSplit = item.Split(',');
                    // An entry without a comma gives fewer than two parts and is skipped entirely,
                    // so its name never appears in the output.
                    if (fileSplit.Length < 2)
                        continue;
                    if (!string.IsNullOrEmpty(fileSplit[1]))
                    {
                        //移动图片
                        var url = MovePictureToTaobao.Move(fileSplit[1], 256 * 1024, spItem.Shopid);
                        // A non-empty path is first moved to the shop's picture storage, and the
                        // returned url is written as the value.
                        jsonStr += "\"" + fileSplit[0] + "\" :\"" + url + "\",";
                    }
                    else
                    {
                        jsonStr += "\"" + fileSplit[0] + "\" :\"\",";
                    }
                }
                // Trimming removes the trailing comma; if every entry was skipped, the result is
                // the empty object "{}".
                jsonStr = jsonStr.Trim(',') + "}";
            }
            // The whole string is URL-encoded before it is assigned.
            request.Qualification = System.Web.HttpUtility.UrlEncode(jsonStr);
        }
        #endregion

        #region 删除不需要上传的Sku

        private void DelSku(Sp_item item, ItemUpdateRequest itemUpdateRequest)
        {
            // Reads the live item so that its current SKUs can be compared with the SKUs this
            // update will send.
            ItemSellerGetRequest sellerGetRequest = new ItemSellerGetRequest();
            // Only the category, properties and SKU fields are requested.
            sellerGetRequest.Fields = "cid,props,sku";
            sellerGetRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
            var response = ToolServer.Taobao.Item.ItemSellerGet(sellerGetRequest, item.Shopid);
            // When the read fails or the item has no SKUs, nothing is deleted.
            if (response != null && response.Item != null && response.Item.Skus != null && response.Item.Skus.Count > 0)
            {
                foreach (Top.Api.Domain.Sku sku in response.Item.Skus)
                {
                    // This is a substring test on the comma-joined SkuProperties string, not a
                    // lookup in a list, so a remote SKU is kept whenever its property text occurs
                    // anywhere in that string.
                    if (!itemUpdateRequest.SkuProperties.Contains(sku.Properties))
                    {
                        ItemSkuDeleteRequest request = new ItemSkuDeleteRequest();
                        request.NumIid = DataConvert.ToLong(item.Onlinekey);
                        request.Properties = sku.Properties;
                        // Each delete is a separate remote call on the stored online key.
                        var deleteSkuResponse = ToolServer.Taobao.Item.DeleteItemSku(request, item.Shopid);
                        // A failed deletion is only logged, and the loop continues; Upload does
                        // not see it.
                        if (deleteSkuResponse != null && deleteSkuResponse.IsError)
                        {
                            Log.WriteLog("删除销售属性出错" + sku.Properties + " " + deleteSkuResponse.ErrMsg);
                        }
                    }
                }
            }

        }
        #endregion
        #region 更新付款销售属性图片

        /// <summary>
        /// 上传销售属性图片
        /// </summary>
        /// <param name="item">上传宝贝</param>
        /// <param name="dicProValueAndUrl">销售属性和图的字典</param>
        /// <param name="itemResponse">提交宝贝的响应</param>
        /// <returns>上传销售属性图片响应</returns>
        private ItemPropimgUploadResponse UploadPropImg(Sp_item item, Dictionary<string, string> dicProValueAndUrl, ItemUpdateResponse itemResponse)
        {
            // Uploads one picture per sales property value and stops at the first error; with a
            // null or empty map it returns null.
            ItemPropimgUploadResponse propRepsonse = null;
            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (var kvPair in dicProValueAndUrl)
                {
                    ItemPropimgUploadRequest request = new ItemPropimgUploadRequest();
                    // The item number is taken from the main update response, so this must run
                    // after a successful update.
                    request.NumIid = itemResponse.Item.NumIid;
                    request.Properties = kvPair.Key;

                    // The stored path is appended directly to the application directory, with no
                    // separator added, so it has to be relative in a matching form.
                    string imgLocalPath = AppConfig.CurrentDomainDirectory + kvPair.Value;
                    request.Image = new FileItem(imgLocalPath);

                    propRepsonse = ToolServer.Taobao.Item.UploadPropImg(request,item.Shopid);
                    // Returns the failing response at once, and the remaining pictures are not
                    // uploaded.
                    if (propRepsonse.IsError)
                    {
                        return propRepsonse;
                    }
                }
            }
            // After a full run, this is the response for the last pair in the dictionary's
            // enumeration order.
            return propRepsonse;
        }
        #endregion

        #region 更新宝贝的图片

        /// <summary>
        /// 更新宝贝的图片
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="numId">淘宝返回的宝贝Id</param>
        /// <returns>结果信息</returns>
        private UploadMessage AddItemImages(Sp_item spItem, long numId)
        {
            // Pictures are used in the order the DAO returns them; the first one becomes the main
            // picture.
            IList<Sp_pictures> pictures = _spPicturesDao.GetList(spItem.Id);
            UploadMessage msg = null;

            //淘宝最多5张
            int count = pictures.Count;
            // Only the first five pictures are uploaded: with eight stored pictures, the pictures
            // at positions 0 to 4 are sent.
            if (count > 5)
            {
                count = 5;
            }

            // Each picture's loop index is used both as its position and as the main-picture test
            // in UploadPhoto.
            for (int i = 0; i < count; i++)
            {
                msg = UploadPhoto(spItem, numId, pictures[i], i);
                if (!msg.IsOk)
                {
                    // When the platform says that pictures in the health-products category are
                    // generated by the system, the failure is treated as success, but the loop
                    // still ends and later pictures are skipped.
                    if (msg.ErrorMessage.Contains("保健品类目下，宝贝图片信息由系统生成，您不能变更！"))
                    {
                        msg.IsOk = true;
                        msg.ErrorMessage = string.Empty;
                    }
                    return msg;
                }
            }

            // With no stored pictures, this returns null and Upload then keeps the main update's result.
            return msg;
        }

        /// <summary>
        /// 上传宝贝图片
        /// </summary>
        /// <param name="numIid">淘宝返回的宝贝Id</param>
        /// <param name="sp_picture">商品图片信息</param>
        /// <returns>结果信息</returns>
        private UploadMessage UploadPhoto(Sp_item spItem, long numIid, Sp_pictures sp_picture, int index)
        {
            // Builds one image upload for the given item. Index 0 is marked as the main picture,
            // and the index is also sent as the position.
            ItemImgUploadResponse response = null;
            ItemImgUploadRequest request = new ItemImgUploadRequest();
            request.NumIid = numIid;
            FileItem imgFile = null;
            string imgLocalPath = string.Empty;
            // Only the first picture of AddItemImages has IsMajor set to true.
            request.IsMajor = (index == 0);
            imgLocalPath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            // Position follows the loop index, so the upload order sets the display order.
            request.Position = index;
            imgFile = new FileItem(imgLocalPath);
            request.Image = imgFile;
            response = ToolServer.Taobao.Item.UploadImg(request, spItem.Shopid);

            // The remote response is converted with the same GetUploadMessage helper that Upload
            // uses.
            return GetUploadMessage(response);

        }
        #endregion

        #region 删除宝贝的图片

        /// <summary>
        /// 删除宝贝的图片
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="numId">淘宝返回的宝贝Id</param>
        /// <returns>结果信息</returns>
        private UploadMessage DelItemImages(Sp_item spItem, long numId)
        {
            // Reads the current picture list of the live item and deletes every picture that has a
            // positive id, stopping at the first failed delete.
            ItemSellerGetResponse response = null;
            ItemSellerGetRequest request = new ItemSellerGetRequest();
            // Only the item number and the picture list are requested.
            request.Fields = "num_iid,item_img";
            request.NumIid = numId;
            response = ToolServer.Taobao.Item.ItemSellerGet(request, spItem.Shopid);
            UploadMessage msg = GetUploadMessage(response);
            if (!msg.IsOk)
            {
                return msg;
            }

            // The picture list of the read response drives the deletions below.
            List<Top.Api.Domain.ItemImg> imgIdList = response.Item.ItemImgs;
            ItemImgDeleteResponse deleteRes = null;
            // One delete request object is reused, and its fields are overwritten on every pass.
            ItemImgDeleteRequest deleteReq = new ItemImgDeleteRequest();
            foreach (var img in imgIdList)
            {
                deleteReq.NumIid = numId;
                deleteReq.Id = img.Id;
                // Entries whose id is zero or negative are skipped without a remote call.
                if (deleteReq.Id <= 0)
                    continue;
                deleteRes = ToolServer.Taobao.Item.DeleteImg(deleteReq, spItem.Shopid);

                msg = GetUploadMessage(deleteRes);
                if (!msg.IsOk)
                {
                    return msg;
                }
            }

            // If nothing was deleted, this is the message from the read, which the check above has
            // already shown to be successful.
            return msg;
        }
        #endregion

        #region 删除宝贝的属性图片

        /// <summary>
        /// 删除宝贝的属性图片
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <param name="numId">淘宝返回的宝贝Id</param>
        /// <returns>结果信息</returns>
        private UploadMessage DelPropimgImages(Sp_item spItem, long numId)
        {
            // Deletes the live item's sales-property pictures in the same way DelItemImages
            // deletes main pictures, reading them through the prop_img field.
            ItemSellerGetResponse response = null;
            ItemSellerGetRequest request = new ItemSellerGetRequest();
            // Only the item number and the property pictures are requested.
            request.Fields = "num_iid,prop_img";
            request.NumIid = numId;
            response = ToolServer.Taobao.Item.ItemSellerGet(request, spItem.Shopid);
            UploadMessage msg = GetUploadMessage(response);
            if (!msg.IsOk)
            {
                return msg;
            }

            List<Top.Api.Domain.PropImg> imgIdList = response.Item.PropImgs;
            // An item without property pictures returns the successful read message.
            if (imgIdList == null)
            {
                return msg;
            }
            ItemPropimgDeleteResponse deleteRes = null;
            ItemPropimgDeleteRequest deleteReq = new ItemPropimgDeleteRequest();
            foreach (var img in imgIdList)
            {
                deleteReq.NumIid = numId;
                deleteReq.Id = img.Id;
                if (deleteReq.Id <= 0)
                    continue;
                deleteRes = ToolServer.Taobao.Item.DeletePropImg(deleteReq, spItem.Shopid);

                // The first failed deletion is returned, and the remaining pictures are kept.
                msg = GetUploadMessage(deleteRes);
                if (!msg.IsOk)
                {
                    return msg;
                }
            }

            // Returns the message of the last delete, or the read message when nothing was
            // deleted.
            return msg;
        }
        #endregion

        #region 设置全新/二手/闲置
        /// <summary>
        /// 设置全新/二手/闲置
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetStuffStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null code is replaced by an empty string on the stored item itself, so that Trim
            // does not throw and the switch falls to the default branch.
            if (spItem.Neworold == null)
            {
                spItem.Neworold = "";
            }
            // Codes "5", "6" and "8" map to "new", "second" and "unused"; surrounding whitespace
            // is ignored.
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
                // Any other code sets StuffStatus to null.
                default:
                    request.StuffStatus = null;
                    break;
            }
        }
        #endregion

        #region 设置宝贝所属的类目
        /// <summary>
        /// 设置宝贝所属的类目
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetCid(Sp_item spItem, ItemUpdateRequest request)
        {
            // Looks up the item's local sort row, then the system sort it points to; the system
            // sort's Keys becomes the request's numeric Cid.
            Sp_sysSort sortItem = _spSysSortDao.GetEntityByItemId(spItem.Id);
            Sys_sysSort sortSys = ToolServer.ProductData.GetSortById(sortItem.Syssortid);
            // Keys is parsed with DataConvert.ToLong into the category id.
            request.Cid = DataConvert.ToLong(sortSys.Keys);
        }
        #endregion

        #region 设置宝贝描述
        /// <summary>
        /// 设置宝贝描述
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetDesc(Sp_item spItem, ItemUpdateRequest request)
        {
            // Description text comes from the item's content record; when there is none, Desc is
            // left unset.
            Sp_itemContent spItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (spItemContent != null)
            {
                // The raw content and the shop id go through the base class GetContent, and its
                // result is sent.
                request.Desc = GetContent(spItemContent.Content, spItem.Shopid);
            }
        }
        #endregion

        #region 设置食品安全保障
        /// <summary>
        /// 设置食品安全保障
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetFoodSecurity(Sp_item spItem, ItemUpdateRequest request)
        {
            Sp_foodSecurity foodSecurity = _spFoodSecurityDao.GetEntityByItemId(spItem.Id);
            // DataConvert.ToDateTime(null) gives the value that marks an unset date; below, only
            // dates that differ from it are sent.
            DateTime defautTime = DataConvert.ToDateTime(null);
            if (foodSecurity != null)
            {
                //经销/配送商联系方式
                request.FoodSecurityContact = foodSecurity.Contact;
                //产品标准号
                request.FoodSecurityDesignCode = foodSecurity.Designcode;
                //厂名
                request.FoodSecurityFactory = foodSecurity.Factory;
                //厂址
                request.FoodSecurityFactorySite = foodSecurity.Factorysite;
                //食品添加剂
                request.FoodSecurityFoodAdditive = foodSecurity.Foodadditive;
                //配料表
                request.FoodSecurityMix = foodSecurity.Mix;
                //保质期
                request.FoodSecurityPeriod = foodSecurity.Period;
                //储藏方法
                request.FoodSecurityPlanStorage = foodSecurity.Planstorage;
                //生产许可证
                request.FoodSecurityPrdLicenseNo = foodSecurity.Prdlicenseno;
                //经销商
                request.FoodSecuritySupplier = foodSecurity.Supplier;
                //保健食品批准文号
                request.FoodSecurityHealthProductNo = foodSecurity.HealthProductNo;

                //生产日期 结束时间
                if (foodSecurity.Productdateend != defautTime)
                {
                    // Each date that is set is sent as a year-month-day string in the "yyyy-MM-dd"
                    // format, with no time part.
                    request.FoodSecurityProductDateEnd = DataConvert.ToDateTime(foodSecurity.Productdateend).ToString("yyyy-MM-dd");
                }
                //生产日期 起始时间
                if (foodSecurity.Productdatestart != defautTime)
                {
                    request.FoodSecurityProductDateStart = DataConvert.ToDateTime(foodSecurity.Productdatestart).ToString("yyyy-MM-dd");
                }
                //进货日期 结束时间
                if (foodSecurity.Stockdateend != defautTime)
                {
                    request.FoodSecurityStockDateEnd = DataConvert.ToDateTime(foodSecurity.Stockdateend).ToString("yyyy-MM-dd");
                }
                //进货日期 起始时间
                if (foodSecurity.Stockdatestart != defautTime)
                {
                    request.FoodSecurityStockDateStart = DataConvert.ToDateTime(foodSecurity.Stockdatestart).ToString("yyyy-MM-dd");

                }

            }
        }
        #endregion

        #region 设置宝贝所属的店铺商品类目
        /// <summary>
        /// 设置宝贝所属的店铺商品类目
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetSellerCids(Sp_item spItem, ItemUpdateRequest request)
        {
            // Collects the shop category keys of the item's shop sort ids and joins them with
            // commas, so "3,,7" looks up 3 and 7 and may give "k3,k7".
            List<string> lstKeyinshop = new List<string>();
            Sys_shopSort shopSortInfo = new Sys_shopSort();
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                // RemoveEmptyEntries drops the empty parts that doubled or trailing commas would
                // create.
                string[] shopSortIdAarry = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (shopSortIdAarry != null)
                {
                    for (int i = 0; i < shopSortIdAarry.Length; i++)
                    {
                        shopSortInfo = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(shopSortIdAarry[i]));
                        // Sorts that are missing or have no Keyinshop are skipped without error.
                        if (shopSortInfo != null && !string.IsNullOrEmpty(shopSortInfo.Keyinshop))
                        {
                            lstKeyinshop.Add(shopSortInfo.Keyinshop);
                        }
                    }
                }
            }

            // With no usable sorts, SellerCids is set to an empty string, not to null.
            request.SellerCids = string.Join(",", lstKeyinshop.ToArray());
        }
        #endregion

        #region 设置包修
        /// <summary>
        /// 设置包修
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetHasWarranty(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null flag is replaced by an empty string on the stored item; only "1" means true.
            if (spItem.Isrepair == null)
            {
                spItem.Isrepair = "";
            }
            // "0", an empty value and any other value all set HasWarranty to false.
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
        #endregion

        #region 设置是否有发票
        /// <summary>
        /// 设置是否有发票
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetHasInvoice(Sp_item spItem, ItemUpdateRequest request)
        {
            // Same mapping as the warranty flag: only "1" sets HasInvoice to true, and a null flag
            // is replaced on the item.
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
        #endregion

        #region 设置发布状态
        /// <summary>
        /// 设置发布状态
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetApproveStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null status is replaced by an empty string on the stored item. "1" means on sale
            // with a list time, "2" means in stock, and anything else means on sale with no list
            // time.
            if (spItem.Onsell == null)
            {
                spItem.Onsell = "";
            }
            switch (spItem.Onsell.Trim())
            {
                case "1":
                    //仓库发布状态为出售中
                    request.ApproveStatus = "onsale";
                    // The list time starts at midnight of the stored on-sale date.
                    DateTime onSellDate = spItem.Onselldate.Date;
                    int hour = 0;
                    int min = 0;
                    hour = DataConvert.ToInt(spItem.Onsellhour);
                    // Hour and minute are stored values converted with DataConvert.ToInt. With "9"
                    // and "30", the list time becomes that date at 09:30.
                    min = DataConvert.ToInt(spItem.Onsellmin);

                    //开始日期为开始时间
                    request.ListTime = onSellDate.AddHours(hour).AddMinutes(min);
                    // Only this branch sets ListTime.
                    break;
                case "2":
                    //仓库发布状态仓库中
                    request.ApproveStatus = "instock";
                    break;
                default:
                    //默认仓库发布状态为出售中
                    request.ApproveStatus = "onsale";
                    break;
            }
        }
        #endregion

        #region 设置运费承担方
        /// <summary>
        /// 设置运费的承担方
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        private void SetFreightPayer(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null shipping way is replaced by an empty string on the stored item. Only "1"
            // makes the buyer pay; any other value makes the seller pay.
            if (spItem.Shipway == null)
            {
                spItem.Shipway = "";
            }
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    //运费买家承担
                    request.FreightPayer = "buyer";
                    // Useshiptpl is compared as text without regard to case: "true" uses a
                    // shipping template, "false" sends fixed fees, and any other value clears
                    // PostageId.
                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true":

                            // The template is only looked up for a positive template id, and its
                            // Keys becomes PostageId; a missing template leaves PostageId unset.
                            if (spItem.Shiptplid > 0)
                            {
                                Sys_shopShip _sysShopShip = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                                if (_sysShopShip != null)
                                {
                                    request.PostageId = DataConvert.ToLong(_sysShopShip.Keys);
                                }
                            }
                            break;
                        // Without a template, PostageId is set to 0 and the three stored fees are
                        // sent as strings.
                        case "false":
                            request.PostageId = 0;
                            request.PostFee = spItem.Shipslow.ToString();
                            request.ExpressFee = spItem.Shipfast.ToString();
                            request.EmsFee = spItem.Shipems.ToString();
                            break;
                        // Setting PostageId to null here is different from the 0 used in the
                        // "false" branch.
                        default:
                            request.PostageId = null;
                            break;
                    }
                    break;
                // When the seller pays, no postage fields are set.
                case "2":
                    //运费卖家承担
                    request.FreightPayer = "seller";
                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }
        #endregion

        #region 设置输入型的属性
        /// <summary>
        /// 设置输入型的属性
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="itemRequest">商品请求对象</param>
        /// <param name="propertyAlias">宝贝属性别名,不能超过512个字符</param>
        private void SetPorperty(Sp_item spItem, ItemUpdateRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias)
        {
            // Turns the stored properties into the request's property strings. Input values have
            // commas replaced and alias entries have semicolons replaced, because each list is
            // joined with that same character.
            List<string> lstProps = new List<string>();//格式为：pid:vid;pid:vid
            List<string> lstInputPids = new List<string>();//格式为：pid,pid
            List<string> lstInputStr = new List<string>();//格式为：value1,value2
            List<string> _lstPropertyAlias = new List<string>();//格式为(不超过512)：pid:vid;pid:vid去掉销售属性
            dicProValueAndUrl = new Dictionary<string, string>();
            // GetPropertiesInfo fills all four lists and the image map in one pass over the item's
            // properties.
            GetPropertiesInfo(spItem, ref lstProps, ref lstInputPids, ref lstInputStr, ref _lstPropertyAlias, ref dicProValueAndUrl);
            #region 类目属性

            // Props is sent as an empty string when there are none, so the field is always
            // assigned.
            if (lstProps.Count > 0)
            {
                request.Props = string.Join(";", lstProps.ToArray());

            }
            else
            {
                request.Props = string.Empty;
            }
            #endregion
            #region 用户输入的ID串
            if (lstInputPids.Count > 0)
            {
                request.InputPids = string.Join(",", lstInputPids.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }
            #endregion
            #region 用户输入的自定义内容
            if (lstInputStr.Count > 0)
            {

                for (int i = 0; i < lstInputStr.Count; i++)
                {

                    // An ASCII comma inside a value would split it in the comma-joined InputStr,
                    // so it becomes a full-width comma: "a,b" becomes "a，b".
                    lstInputStr[i] = lstInputStr[i].Replace(',', '，');
                }
                request.InputStr = string.Join(",", lstInputStr.ToArray());
            }
            else
            {
                request.InputStr = string.Empty ;
            }
            #endregion

            #region 用户下挂自定义销售属性时所需的属性值别名(不能超过512)

            // The alias output is empty unless there are alias entries, so Upload's length test is
            // safe to run on it.
            propertyAlias = string.Empty;
            if (_lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < _lstPropertyAlias.Count; i++)
                {

                    // Semicolons inside entries would split them in the semicolon-joined alias, so
                    // they become full-width semicolons.
                    _lstPropertyAlias[i] = _lstPropertyAlias[i].Replace(';','；');
                }
                propertyAlias = string.Join(";", _lstPropertyAlias.ToArray());
                // Only an alias strictly shorter than 512 characters goes into the main request;
                // Upload sends longer ones separately.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="sp_Item">商品对象</param>
        /// <param name="lstProps"></param>
        /// <param name="lstInputPids"></param>
        /// <param name="lstInputStr"></param>
        /// <param name="lstPropertyAlias"></param>
        /// <param name="dicProValueAndUrl"></param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {
            // Walks the item's properties once and sorts each one by value type: types below 2 are
            // ready-made property pairs, type 2 is text, and type 3 is an image path.
            IList<Sp_property> spPropertyList = _spPropertyDao.GetList(sp_Item.Id);

            if (spPropertyList != null)
            {
                // Sales property ids are collected during the same pass, so a text property is
                // treated as a sales-property alias only if its sales property appeared earlier in
                // the list.
                List<int> sellPropertyIds = new List<int>();
                int propertyId = 0;
                int valueType = 0;
                int parentId = 0;
                string propertyValue = string.Empty;
                string parentPropertyValue = string.Empty;
                string keys = string.Empty;
                // Groups custom text values by the parent property value they hang under; the
                // second loop turns each group into one input id and value.
                Dictionary<string, string> dicKeyValue = new Dictionary<string, string>();
                foreach (var item in spPropertyList)
                {
                    //先获取所有的销售属性ID
                    if (item.SysProperty.Issellpro)
                    {
                        propertyId = item.Propertyid;
                        if (!sellPropertyIds.Contains(propertyId))
                        {
                            sellPropertyIds.Add(propertyId);
                        }
                    }
                    valueType = item.SysProperty.Valuetype;
                    propertyValue = item.Value;
                    // For these types the stored value is added as it stands to the property
                    // pairs.
                    if (item.SysProperty.Valuetype < 2)
                    {
                        lstProps.Add(propertyValue);


                    }
                    //文本类型 格式PID:VID
                    else if (item.SysProperty.Valuetype == 2)
                    {
                        // A text value whose parent is a sales property becomes an alias entry
                        // "parent:value" instead of an input value.
                        parentId = item.SysProperty.Parentid;
                        parentPropertyValue = item.SysProperty.Parentpropertyvalue;
                        // The check only sees sales property ids that have already been collected
                        // in this pass.
                        if (sellPropertyIds.Contains(parentId))
                        {
                            lstPropertyAlias.Add(parentPropertyValue + ":" + propertyValue);
                        }
                        else
                        {

                            keys = item.SysProperty.Keys;
                            // A text property with no parent (empty or "0") is sent directly as
                            // its own key and value, but only if it has a key.
                            if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                            {
                                if (!string.IsNullOrEmpty(keys))
                                {
                                    lstInputPids.Add(keys);
                                    lstInputStr.Add(propertyValue);
                                }
                            }
                            else
                            {
                                // Checks whether the parent value starts with this property's own
                                // key. For parent "20000:123", a property with key "20000"
                                // matches, while one with key "30000" does not.
                                var hasKeyIval = parentPropertyValue.IndexOf(keys + ":") >= 0;
                                if (dicKeyValue.ContainsKey(parentPropertyValue))
                                {
                                    if (hasKeyIval)
                                    {
                                        // A value that belongs directly to the group key is put in
                                        // front of the group's text, with its semicolons made
                                        // full-width.
                                        dicKeyValue[parentPropertyValue] = propertyValue.Replace(";", "；") + ";" + dicKeyValue[parentPropertyValue];
                                    }
                                    else
                                    {
                                        // Any other value is appended after the property's name.
                                        // For example, "X" with a property named "N" and the value
                                        // "Y" becomes "X;N;Y".
                                        dicKeyValue[parentPropertyValue] = dicKeyValue[parentPropertyValue] + ";" + item.Name + ";" + propertyValue.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    if (hasKeyIval)
                                    {
                                        dicKeyValue[parentPropertyValue] = propertyValue;
                                    }
                                    else
                                    {
                                        dicKeyValue[parentPropertyValue] = item.Name + ";" + propertyValue;
                                    }
                                }

                            }
                        }


                    }
                    //图片类型
                    else if (item.SysProperty.Valuetype == 3)
                    {
                        // Image properties are keyed by their parent property value; a later entry
                        // with the same parent replaces an earlier one.
                        parentPropertyValue = item.SysProperty.Parentpropertyvalue;
                        dicProValueAndUrl[parentPropertyValue] = propertyValue;
                    }


                }

                // Each group becomes one input id and value. The id is the part of the key before
                // its first colon, so "20000:123" gives "20000", and a key without a colon is used
                // whole.
                foreach (var item in dicKeyValue)
                {
                    // IndexOf must be greater than 0: a key that starts with a colon is used
                    // unchanged.
                    if (item.Key.IndexOf(':') > 0)
                    {
                        keys = item.Key.Remove(item.Key.IndexOf(':'));
                    }
                    else
                    {
                        keys = item.Key;
                    }
                    propertyValue = item.Value;
                    // May replace the key with an ancestor's key and put ancestor names in front
                    // of the value; when the lookups fail, both stay as they were.
                    GetKeyAndFullValue(sp_Item.Id, ref keys, ref propertyValue, item.Key);
                    lstInputPids.Add(keys);
                    lstInputStr.Add(propertyValue);
                }

            }

        }
        /// <summary>
        /// 获取自定义属性值
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // Resolves the item's system category first, then walks up the property chain starting
            // from the first level.
            Sp_sysSort sortItem = _spSysSortDao.GetEntityByItemId(itemId);
            GetKeyAndFullValue(true, sortItem.Syssortid, parentPropertyValue, ref key, ref value);
        }

        /// <summary>
        /// 获取类目属性别名对应的类目属性值信息(本地库)
        /// </summary>
        /// <param name="sortId">类目ID</param>
        /// <param name="propertyId">属性Id</param>
        /// <param name="propertyValue">属性值</param>
        /// <returns></returns>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            // Returns the first row of the category's property-value table that matches the
            // property id and value, or null.
            System.Data.DataTable dtSysSysProperyValue = null;

            // Tables are cached per category id for the life of the service, so repeated lookups
            // in one upload hit the remote data only once.
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dtSysSysProperyValue = _dicPropertyValue[sortId];
            }
            else
            {
                // The result is stored before the null check, so a category without a table is
                // cached as null and not requested again.
                dtSysSysProperyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dtSysSysProperyValue;
            }
            if (dtSysSysProperyValue == null)
            {
                return null;
            }
            // The value is passed through DbUtil.OerateSpecialChar before it is placed inside
            // quotes in the DataTable filter expression.
            System.Data.DataRow[] drs = dtSysSysProperyValue.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (drs.Length > 0)
            {
                // Converts the matching row into an entity and uses the first entity of the
                // result.
                return Sys_sysPropertyValue.TransDataRowToEntityList(dtSysSysProperyValue, drs[0])[0];
            }
            return null;
        }

        /// <summary>
        /// 获取自定义属性值
        /// </summary>
        /// <param name="isFirst">第一次使用</param>
        /// <param name="sortId">类目ID</param>
        /// <param name="parentPropertyValue">父类目属性值</param>
        /// <param name="key">对应的类目属性key</param>
        /// <param name="value">转换后对应的内容</param>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {
            // Follows a property's parent chain upward and builds the full value text. When a
            // lookup fails, the walk stops and key and value keep whatever they hold at that
            // point.
            int propertyId = ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);

            Sys_sysProperty sysProperty = ToolServer.ProductData.GetPropertyById(propertyId);
            // An unknown property or an unknown value ends the walk at once.
            if (sysProperty == null)
            {
                return;
            }
            Sys_sysPropertyValue sysPropertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (sysPropertyValue == null)
            {
                return;
            }
            // The key moves to the current property at each level, so after a full walk it holds
            // the topmost property's Keys.
            key = sysProperty.Keys;
            parentPropertyValue = sysProperty.Parentpropertyvalue;
            // At the first level only the property name is added, and only when the property has a
            // parent; deeper levels add value names as well.
            if (isFirst)
            {
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sysProperty.Name + ";" + value;
                }
                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                // Reaching a property without a parent adds its value name and ends the walk. For
                // example, with value "N;Y", first level "Model" and top value "BrandX", the
                // result is "BrandX;Model;N;Y" and the key is the top property's key.
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = sysPropertyValue.Name + ";" + value;
                }
                else
                {
                    // A middle level adds both its property name and its value name, then
                    // continues one level higher.
                    value = sysProperty.Name + ";" + sysPropertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }
        #endregion

        #region 设置或更新销售属性
        /// <summary>
        /// 设置或更新销售属性
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="request">修改请求参数</param>
        /// <param name="uploadTaskDetail">上传任务明细</param>
        private void SetSku(Sp_item spItem, ItemUpdateRequest request, Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Builds five lists in step, one entry per stored sales property row, so the nth
            // entries of all five comma-joined strings describe the same SKU.
            List<string> skuProperties = new List<string>();
            List<string> skuPrices = new List<string>();
            List<string> skuQuantities = new List<string>();
            List<string> skuOuterIds = new List<string>();
            List<string> skuBarcodes = new List<string>();
            // A null list leaves every SKU field of the request unset.
            IList<Sp_sellProperty> sellPropertyList = _spSellPropertyDao.GetListByItemId(spItem.Id);
            if (sellPropertyList != null)
            {
                string sellProperties = string.Empty;
                // Shared across all rows, so each property value id is looked up remotely only
                // once per call.
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                foreach (var item in sellPropertyList)
                {
                    // Each row's encoded sales info is turned into its value texts joined with
                    // semicolons.
                    skuProperties.Add(GetPropertiesBySellProInfos(item.Sellproinfos, ref dicProValueIdAndValue));
                    skuPrices.Add(item.Price.ToString());
                    skuQuantities.Add(item.Nums.ToString());
                    skuOuterIds.Add(item.Code);
                    skuBarcodes.Add(item.Barcode);
                }

                // Each list is joined with commas; DelSku later tests remote SKUs against
                // SkuProperties.
                request.SkuProperties = string.Join(",", skuProperties.ToArray());
                request.SkuPrices = string.Join(",", skuPrices.ToArray());
                request.SkuQuantities = string.Join(",", skuQuantities.ToArray());
                request.SkuOuterIds = string.Join(",", skuOuterIds.ToArray());
                request.SkuBarcode = string.Join(",", skuBarcodes.ToArray());
            }
        }

        /// <summary>
        /// 将销售类目的信息转换为产品的销售属性信息
        /// 格式 196233:3276295:100017:112103041|196233:3276296:100018:112103043
        /// 转换后格式 淘宝一口价尖货2012秋季新款女装浅润紫 裸色 粉色 百变 水晶T搭 真丝半袖公主衫;XL
        /// </summary>
        /// <param name="sellProInfos">销售类目的信息</param>
        /// <param name="dicProValueIdAndValue">之前获得的属性值</param>
        /// <returns>转换后的的销售属性信息</returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        {
            // Extracts the second number of every "|"-separated group and replaces each one with
            // its stored value text. An empty input returns an empty string.
            Sys_sysPropertyValue sysPropertyValue = null;
            string properties = string.Empty;
            // An empty or null input gives an empty property string for that SKU.
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return properties;
            }
            List<string> propList = new List<string>();
            string proValue = string.Empty;
            int proValueId = 0;

            //先获取所有的属性值ProValueId
            const string pattern = @"\|\d*:(?<proValueId>\d*)";
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            // A "|" is put in front so that the first group also matches. For the example in the
            // summary, the matches are "|196233:3276295" and "|196233:3276296", which capture
            // 3276295 and 3276296.
            MatchCollection mmatchCollection = Regex.Matches("|" + sellProInfos, pattern, RegexOptions.IgnoreCase);
            foreach (Match matche in mmatchCollection)
            {
                if (matche.Success)
                {
                    if (matche.Groups["proValueId"].Success)
                    {
                        proValueId = DataConvert.ToInt(matche.Groups["proValueId"].Value);
                        // An id already resolved for an earlier row is reused from the shared
                        // dictionary.
                        if (dicProValueIdAndValue.ContainsKey(proValueId))
                        {
                            proValue = dicProValueIdAndValue[proValueId];
                        }
                        else
                        {
                            // Unknown ids are looked up one by one, and each found value is
                            // cached.
                            sysPropertyValue = ToolServer.ProductData.GetPropertyValueById(proValueId);
                            if (sysPropertyValue != null)
                            {
                                proValue = sysPropertyValue.Value;
                                dicProValueIdAndValue[proValueId] = proValue;
                            }
                            else
                            {
                                // A missing value aborts the whole upload; Upload's catch turns
                                // the exception into the returned message.
                                throw new Exception("该类目的基础数据不完整");
                            }
                        }
                        propList.Add(proValue);
                    }
                }
            }

            // The value texts are joined with semicolons in the order they were matched.
            return string.Join(";", propList.ToArray());

        }

        #endregion

        #region 移动图片提醒
        /// <summary>
        /// 是否需要执行移动图片操作
        /// </summary>
        /// <returns></returns>
        public bool IfNeedAlertMovePhoto()
        {
            // This service never asks for the move-photo alert; it always returns false.
            return false;
        }
        #endregion

        #endregion
    }
}
