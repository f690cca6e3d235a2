/*
 * Fills a TOP API item-update request from a stored Sp_item and its related records, and pushes or
 * removes images and SKUs on the online item. Each setter reads one part of the local item, such
 * as shelf status, freight, category, description, food-safety data, shop categories, warranty,
 * invoice or condition, and writes the matching request fields. Picture helpers read the item's
 * Sp_pictures rows and handle at most the first five; delete helpers first fetch the online item
 * and then delete each listed image, stopping at the first error. DelSku and DoDarwinSku both read
 * the comma-joined SKU fields already on the request, so those fields need to be filled before
 * either is called.
 */
#region

using System;
using System.Collections.Generic;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Options;
using RENRAFEN.Schema.Values;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;

#endregion

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 淘宝修改宝贝
    /// </summary>
    partial class ModifyItemTmallService : TaobaoService, IUploadBaseService
    {
        /// <summary>
        /// 获取宝贝最终显示图片列表并上传
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="maxSize"></param>
        /// <returns></returns>
        private IList<ItemImg> GetItemImgList(Sp_item spItem, long maxSize)
        {
            // Gets one ItemImg for each of the first five pictures that ends up with a URL; a
            // picture whose upload returns an empty URL is left out, so positions can have gaps
            // (if picture 1 fails, the list holds positions 0 and 2).
            IList<ItemImg> itemImgList = new List<ItemImg>();

            IList<Sp_pictures> listSpPictures = _spPicturesDao.GetList(spItem.Id);
            int t = listSpPictures.Count;
            // Caps the work at five pictures: 8 stored pictures give t = 5, 3 give 3, and none
            // give an empty result list.
            if (t > 5)
            {
                t = 5;
            }
            for (int i = 0; i < t; i++)
            {
                if (i == 0)
                {
                    // The first picture's full local path goes into the class member pic; later
                    // pictures leave it unchanged, and with no pictures it is not touched.
                    pic = AppConfig.CurrentDomainDirectory + listSpPictures[i].Localpath;
                }
                ItemImg itemImg = new ItemImg();
                //如果没有图片Url则上传
                if (string.IsNullOrEmpty(listSpPictures[i].Url))
                {
                    // Uploads the local file, using maxSize and the shop id, only when no URL is
                    // recorded yet; an empty returned URL means this picture gets no ItemImg.
                    string url = MovePictureToTaobao.Move(AppConfig.CurrentDomainDirectory + listSpPictures[i].Localpath,
                                                          maxSize, spItem.Shopid);
                    if (!string.IsNullOrEmpty(url))
                    {
                        itemImg.Position = i;
                        itemImg.Url = url;
                        itemImgList.Add(itemImg);
                        // Writing the new URL onto the entity lets UpdateSpPic persist it, so the
                        // next run takes the else branch and reuses it instead of uploading again.
                        listSpPictures[i].Url = url;
                    }
                }
                else
                {
                    itemImg.Position = i;
                    itemImg.Url = listSpPictures[i].Url;
                    itemImgList.Add(itemImg);
                }
            }

            // Saves the whole list read from the DAO, including rows beyond the fifth, which were
            // not changed here.
            _spPicturesDao.UpdateSpPic(listSpPictures);

            return itemImgList;
        }

        /// <summary>
        /// 根据Request属性值中的Props属性，返回一个PId和其多个values的字典集合
        /// </summary>
        /// <param name="request">商品属型请求</param>
        /// <returns>返回筛选后属性</returns>
        private Dictionary<string, List<string>> GetPid2values(ItemUpdateRequest request)
        {
            // Builds pid -> values from request.Props written as "pid:vid;pid:vid". For Props
            // "10:1;30:5;30:6" the result is {"10":["1"], "30":["5","6"]}; repeated pids keep
            // every value in order.
            Dictionary<string, List<string>> pid2value = new Dictionary<string, List<string>>();

            //商品属性处理
            var allPropertyList = request.Props;

            foreach (var item in allPropertyList.Split(new char[] {';'}))
            {
                // IndexOf > 0 needs at least one character before the colon, so empty segments
                // (from a trailing ';') and entries with an empty pid are skipped; only the first
                // two colon parts are used.
                if (item.IndexOf(":") > 0)
                {
                    var strArr = item.Split(new char[] {':'});
                    if (pid2value.ContainsKey(strArr[0]))
                    {
                        //Value已经有新值了
                        pid2value[strArr[0]].Add(strArr[1]);
                    }
                    else
                    {
                        var values = new List<string>();
                        values.Add(strArr[1]);
                        pid2value[strArr[0]] = values;
                    }
                }
            }

            // InputPids and InputStr are parallel comma lists, entry i of one pairing with entry i
            // of the other; when their lengths differ the whole input block is ignored.
            if (!string.IsNullOrEmpty(request.InputPids))
            {
                var topPids = request.InputPids.Split(new char[] {','});
                var topValues = request.InputStr.Split(new char[] {','});
                if (topPids.Length == topValues.Length)
                {
                    for (int i = 0; i < topPids.Length; i++)
                    {
                        var topPid = topPids[i];
                        var topvalue = topValues[i];
                        if (topPid == "20000")
                        {
                            //自定义的品牌 不能填入
                            continue;
                        }
                        // A pid already holding exactly one value has it replaced by the input
                        // value; a pid with several values is left as it is; an unknown pid is
                        // added. Example: {"10":["1"]} with InputPids "10,40" and InputStr "a,b"
                        // gives {"10":["a"], "40":["b"]}.
                        if (pid2value.ContainsKey(topPid))
                        {
                            if (pid2value[topPid].Count == 1)
                            {
                                //只考虑1个值的情况，多值类型还没考虑
                                pid2value[topPid].Clear();
                                pid2value[topPid].Add(topvalue);
                            }
                        }
                        else
                        {
                            var listValue = new List<string>();
                            listValue.Add(topvalue);
                            pid2value[topPid] = listValue;
                        }
                    }
                }
            }

            return pid2value;
        }

        #region 删除Sku


        /// <summary>
        /// 删除已经存在的SKU
        /// </summary>
        /// <param name="item"></param>
        private void DelSku(Sp_item item, ItemUpdateRequest itemUpdateRequest)
        {
            //获取线上宝贝
            Top.Api.Request.ItemSellerGetRequest itemGetRequest = new ItemSellerGetRequest();
            // Only cid, props and sku are fetched; the online SKU list is what is compared below.
            itemGetRequest.Fields = "cid,props,sku";
            itemGetRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
            var itemGetResponse = ToolServer.Taobao.Item.ItemSellerGet(itemGetRequest, item.Shopid);
            //判断TaobaoItem是否是已经上架出售的
            if (itemGetResponse != null)
            {
                if (itemGetResponse.Item != null)
                {
                    //当pids不为空才插入数据，反之过滤
                    if (itemGetResponse.Item.Skus != null && itemGetResponse.Item.Skus.Count > 0)
                    {
                        //删除SKU后，再更新属性；这个时候会把ModifyItemField不会处理的属性也自动删除掉
                        foreach (var sku in itemGetResponse.Item.Skus)
                        {
                            // Contains is a substring test on the comma-joined SkuProperties
                            // string, so an online SKU is kept whenever its property text occurs
                            // anywhere in that string; every other SKU is deleted with its own API
                            // call.
                            if (!itemUpdateRequest.SkuProperties.Contains(sku.Properties))
                            {
                                ItemSkuDeleteRequest skuDeleteRequest = new ItemSkuDeleteRequest();
                                skuDeleteRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
                                skuDeleteRequest.Properties = sku.Properties;
                                var skuDeleteResponse = ToolServer.Taobao.Item.DeleteItemSku(skuDeleteRequest,
                                                                                             item.Shopid);
                                // A failed delete is only logged and the loop goes on to the next
                                // SKU; a null response is not logged.
                                if (skuDeleteResponse != null && skuDeleteResponse.IsError)
                                {
                                    Log.WriteLog("删除销售属性出错" + sku.Properties + " " + skuDeleteResponse.ErrMsg);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 设置属性图片


        /// <summary>
        /// 属性图片
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dicProValueAndUrl"></param>
        private ItemPropimgUploadResponse UploadPropImg(Sp_item item, Dictionary<string, string> dicProValueAndUrl,
                                                        ItemUpdateResponse itemResponse)
        {
            // Uploads one property image per dictionary entry, where the key is the property
            // string and the value a path under CurrentDomainDirectory. Returns null for a null or
            // empty dictionary, the first error response, or else the last response.
            ItemPropimgUploadResponse response = null;
            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (var keyValuePair in dicProValueAndUrl)
                {
                    ItemPropimgUploadRequest request = new ItemPropimgUploadRequest();
                    // The item id comes from the update response, so this is meant to run after an
                    // update that returned an Item.
                    request.NumIid = itemResponse.Item.NumIid;
                    request.Properties = keyValuePair.Key;
                    string fileName = AppConfig.CurrentDomainDirectory + keyValuePair.Value;
                    request.Image = new FileItem(fileName);
                    response = ToolServer.Taobao.Item.UploadPropImg(request, item.Shopid);
                    if (response.IsError)
                    {
                        return response;
                    }
                }
            }
            return response;
        }

        #endregion

        #region 宝贝图片相关操作

        /// <summary>
        /// 添加宝贝图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="numId"></param>
        /// <returns></returns>
        private UploadMessage AddItemImages(Sp_item spItem, long numId)
        {
            // Uploads the first five pictures in order through UploadPhoto, index 0 being the
            // major image, and stops at the first failure; with no pictures the result is null.
            var listSpPictures = _spPicturesDao.GetList(spItem.Id);
            UploadMessage testResult = null;
            int t = listSpPictures.Count;
            if (t > 5)
            {
                t = 5;
            }
            for (int i = 0; i < t; i++)
            {
                testResult = UploadPhoto(spItem, numId, listSpPictures[i], i);
                if (!testResult.IsOk)
                {
                    // This one error text is turned into success, but the method still returns at
                    // once, so any remaining pictures are not uploaded.
                    if (testResult.ErrorMessage.Contains("保健品类目下，宝贝图片信息由系统生成，您不能变更！"))
                    {
                        testResult.IsOk = true;
                        testResult.ErrorMessage = string.Empty;
                    }
                    return testResult;
                }
            }
            return testResult;
        }


        /// <summary>
        /// 宝贝介绍上的图片
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="numIid">线上numid</param>
        /// <param name="sp_picture">图片实体</param>
        /// <param name="index">0为主图，1：为普通图片</param>
        /// <returns></returns>
        private UploadMessage UploadPhoto(Sp_item spItem, long numIid, Sp_pictures sp_picture, int index)
        {
            ItemImgUploadResponse response = null;
            var request = new ItemImgUploadRequest();
            request.NumIid = numIid;
            FileItem fileItem;
            string fileName = string.Empty;
            // Index 0 marks the major image; the same index is sent as Position, so picture order
            // in the database decides the online order.
            request.IsMajor = index == 0;

            fileName = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            request.Position = index;
            fileItem = new FileItem(fileName);
            request.Image = fileItem;

            response = ToolServer.Taobao.Item.UploadImg(request, spItem.Shopid);
            return GetUploadMessage(response);
        }

        /// <summary>
        /// 删除宝贝图片
        /// </summary>
        /// <param name="spItem">商品实体</param>
        /// <param name="numId">线上numid</param>
        /// <returns></returns>
        private UploadMessage DelItemImages(Sp_item spItem, long numId)
        {
            // Fetches only the item id and its image list, then deletes the images one by one.
            ItemSellerGetResponse response = null;
            var request = new ItemSellerGetRequest();
            request.Fields = "num_iid,item_img";
            request.NumIid = numId;

            response = ToolServer.Taobao.Item.ItemSellerGet(request, spItem.Shopid);
            UploadMessage message = GetUploadMessage(response);
            // When the fetch fails its message is returned and nothing is deleted.
            if (!message.IsOk)
            {
                return message;
            }

            var itemimgs = response.Item.ItemImgs;
            ItemImgDeleteResponse deleteImageResponse = null;
            var deleteImageRequest = new ItemImgDeleteRequest();
            foreach (var itemImg in itemimgs)
            {
                deleteImageRequest.NumIid = numId;
                deleteImageRequest.Id = itemImg.Id;
                // The single request object is reused, each pass overwriting NumIid and Id; images
                // without a positive id are skipped.
                if (deleteImageRequest.Id <= 0)
                {
                    continue;
                }
                deleteImageResponse = ToolServer.Taobao.Item.DeleteImg(deleteImageRequest, spItem.Shopid);
                message = GetUploadMessage(deleteImageResponse);
                if (!message.IsOk)
                {
                    return message;
                }
            }

            // With no deletable images this is the successful fetch message; otherwise it is the
            // message of the last delete.
            return message;
        }
        /// <summary>
        /// 删除属性图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="numId"></param>
        /// <returns></returns>
        private UploadMessage DelPropimgImages(Sp_item spItem, long numId)
        {
            ItemSellerGetResponse response = null;
            var request = new ItemSellerGetRequest();
            request.Fields = "num_iid,prop_img";
            request.NumIid = numId;

            response = ToolServer.Taobao.Item.ItemSellerGet(request, spItem.Shopid);
            UploadMessage message = GetUploadMessage(response);
            if (!message.IsOk)
            {
                return message;
            }

            // Property images are read from PropImgs; a null list returns the successful fetch
            // message with nothing deleted.
            var itemimgs = response.Item.PropImgs;
            if (itemimgs == null)
            {
                return message;
            }
            ItemPropimgDeleteResponse deleteImageResponse = null;
            var deleteImageRequest = new ItemPropimgDeleteRequest();
            foreach (var itemImg in itemimgs)
            {
                deleteImageRequest.NumIid = numId;
                deleteImageRequest.Id = itemImg.Id;
                // Same reuse and skip rule as for item images: only ids above zero are deleted,
                // and the first failed delete ends the loop.
                if (deleteImageRequest.Id <= 0)
                {
                    continue;
                }
                deleteImageResponse = ToolServer.Taobao.Item.DeletePropImg(deleteImageRequest, spItem.Shopid);
                message = GetUploadMessage(deleteImageResponse);
                if (!message.IsOk)
                {
                    return message;
                }
            }

            return message;
        }

        #endregion

        #region 设置上下架

        /// <summary>
        /// 设置上下架
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetApproveStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            // Null Onsell is replaced by "" on the entity itself so Trim cannot throw; "1" means
            // on sale with a list time, "2" in stock, anything else on sale without setting
            // ListTime.
            if (spItem.Onsell == null)
                spItem.Onsell = "";
            switch (spItem.Onsell.Trim())
            {
                case "1":
                    #region 上架

                    request.ApproveStatus = "onsale";
                    DateTime dtShelfTime = spItem.Onselldate.Date;
                    int dtShelfHour = DataConvert.ToInt(spItem.Onsellhour);
                    int dtShelfMin = DataConvert.ToInt(spItem.Onsellmin);
                    // List time is midnight of Onselldate plus the hour and minute fields;
                    // Onsellhour "9" and Onsellmin "30" give 09:30 on that day.
                    request.ListTime = dtShelfTime.AddHours(dtShelfHour).AddMinutes(dtShelfMin);

                    #endregion

                    break;
                case "2":
                    #region 下架

                    request.ApproveStatus = "instock";

                    #endregion

                    break;
                default:
                    request.ApproveStatus = "onsale";
                    break;
            }
        }

        #endregion

        #region 运费

        /// <summary>
        /// Sets who pays freight: Shipway "1" means the buyer pays and the fee source is chosen
        /// from Useshiptpl; "2", null, blank or any other value means the seller pays and no fee
        /// fields are touched.
        /// </summary>
        private void SetFreightPayer(Sp_item spItem, ItemUpdateRequest request)
        {
            if (spItem.Shipway == null)
                spItem.Shipway = "";
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    #region 买家承担

                    request.FreightPayer = "buyer";

                    #region 使用物流模板或邮寄费用

                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true":
                            #region 使用物流模版

                            // A template is used only when Shiptplid is positive and the shop
                            // shipping record is found; its Keys, as a long, becomes PostageId,
                            // otherwise PostageId stays as it was.
                            if (spItem.Shiptplid > 0)
                            {
                                var sys_shopShip = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                                if (sys_shopShip != null)
                                {
                                    request.PostageId = DataConvert.ToLong(sys_shopShip.Keys);
                                }
                            }

                            #endregion

                            break;
                        case "false":
                            #region 没有使用物流模版

                            // Without a template, PostageId is set to 0 and the three fees are
                            // sent as text from Shipslow, Shipfast and Shipems.
                            request.PostageId = 0;
                            request.PostFee = spItem.Shipslow.ToString();
                            request.ExpressFee = spItem.Shipfast.ToString();
                            request.EmsFee = spItem.Shipems.ToString();

                            #endregion

                            break;
                        default:
                            // Any other Useshiptpl text clears PostageId to null and leaves the
                            // fee fields unchanged.
                            request.PostageId = null;
                            break;
                    }

                    #endregion

                    #endregion

                    break;
                case "2":
                    #region 卖家承担

                    request.FreightPayer = "seller";

                    #endregion

                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }

        #endregion

        #region 设置类目

        /// <summary>
        /// 设置淘宝类目
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetCid(Sp_item spItem, ItemUpdateRequest request)
        {
            // The category is found in two steps: the item's sort link gives Syssortid, and that
            // sort record's Keys, as a long, becomes Cid.
            var itemSysSort = _spSysSortDao.GetEntityByItemId(spItem.Id);
            var sysSort = ToolServer.ProductData.GetSortById(itemSysSort.Syssortid);
            request.Cid = DataConvert.ToLong(sysSort.Keys);
        }

        #endregion

        #region 设置描述

        /// <summary>
        /// 设置宝贝描述
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetDesc(Sp_item spItem, ItemUpdateRequest request)
        {
            var spItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (spItemContent != null)
            {
                // The description is the stored content passed through GetContent with the shop
                // id; with no content row Desc is left unchanged.
                request.Desc = GetContent(spItemContent.Content, spItem.Shopid);
            }
        }

        #endregion

        #region 食品安全

        /// <summary>
        /// 食品安全
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetFoodSecurity(Sp_item spItem, ItemUpdateRequest request)
        {
            var foodSecurity = _spFoodSecurityDao.GetEntityByItemId(spItem.Id);
            // DataConvert.ToDateTime(null) serves as the "not set" value; date fields equal to it
            // are not sent, all others are sent as yyyy-MM-dd.
            var defaultDate = DataConvert.ToDateTime(null);
            if (foodSecurity != null)
            {
                // Text fields are copied as they are, including null or empty values.
                request.FoodSecurityContact = foodSecurity.Contact;
                request.FoodSecurityDesignCode = foodSecurity.Designcode;
                request.FoodSecurityFactory = foodSecurity.Factory;
                request.FoodSecurityFactorySite = foodSecurity.Factorysite;
                request.FoodSecurityFoodAdditive = foodSecurity.Foodadditive;
                request.FoodSecurityMix = foodSecurity.Mix;
                request.FoodSecurityPeriod = foodSecurity.Period;
                request.FoodSecurityPlanStorage = foodSecurity.Planstorage;
                request.FoodSecurityPrdLicenseNo = foodSecurity.Prdlicenseno;
                request.FoodSecuritySupplier = foodSecurity.Supplier;
                request.FoodSecurityHealthProductNo = foodSecurity.HealthProductNo;

                if (!foodSecurity.Productdateend.Equals(defaultDate))
                {
                    request.FoodSecurityProductDateEnd = DataConvert.ToDateTime(foodSecurity.Productdateend).ToString("yyyy-MM-dd");
                }
                if (!foodSecurity.Productdatestart.Equals(defaultDate))
                {
                    request.FoodSecurityProductDateStart = DataConvert.ToDateTime(foodSecurity.Productdatestart).ToString("yyyy-MM-dd");
                }
                if (!foodSecurity.Stockdateend.Equals(defaultDate))
                {
                    request.FoodSecurityStockDateEnd = DataConvert.ToDateTime(foodSecurity.Stockdateend).ToString("yyyy-MM-dd");
                }
                if (!foodSecurity.Stockdatestart.Equals(defaultDate))
                {
                    request.FoodSecurityStockDateStart = DataConvert.ToDateTime(foodSecurity.Stockdatestart).ToString("yyyy-MM-dd");
                }
            }
        }

        #endregion

        #region 设置SellerCids

        /// <summary>
        /// 设置卖家自定义分类
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSellerCids(Sp_item spItem, ItemUpdateRequest request)
        {
            var cids = new List<string>();

            var shopSort = new Sys_shopSort();

            // Shopsortids is a comma list of local shop sort ids; each is looked up and its
            // non-empty Keyinshop collected. Example: "3,,7" where sort 3 has key "a" and sort 7
            // has none gives SellerCids "a".
            if (!String.IsNullOrEmpty(spItem.Shopsortids))
            {
                var shopSortIDString = spItem.Shopsortids.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
                if (shopSortIDString != null)
                {
                    for (int i = 0; i < shopSortIDString.Length; i++)
                    {
                        var keys = DataConvert.ToInt(shopSortIDString[i]);
                        shopSort = ToolServer.ShopData.GetShopSortById(keys);
                        if (shopSort != null)
                        {
                            if (!String.IsNullOrEmpty(shopSort.Keyinshop))
                            {
                                cids.Add(shopSort.Keyinshop);
                            }
                        }
                    }
                }
            }
            // With no ids or no usable keys the result is an empty string, which is still
            // assigned.
            request.SellerCids = string.Join(",", cids.ToArray());
        }

        #endregion

        #region 设置HasWarranty

        /// <summary>
        /// 设置HasWarranty,是否参加天天增重
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasWarranty(Sp_item spItem, ItemUpdateRequest request)
        {
            // Isrepair "1" gives true; "0", null, blank or anything else gives false; null is
            // replaced by "" on the entity.
            if (spItem.Isrepair == null)
                spItem.Isrepair = "";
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

        #region 设置HasInvoice

        /// <summary>
        /// 设置HasInvoice,是否参加假一赔四
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetHasInvoice(Sp_item spItem, ItemUpdateRequest request)
        {
            // Isticket follows the same rule: only "1" gives true, and null is stored back as "".
            if (spItem.Isticket == null)
                spItem.Isticket = "";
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

        #region 设置StuffStatus

        /// <summary>
        /// 设置StuffStatus,新旧程度:新品、二手 (二手标签必须设置)
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetStuffStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            // Neworold codes map as 5 -> "new", 6 -> "second", 8 -> "unused"; any other code, null
            // or blank sets StuffStatus to null.
            if (spItem.Neworold == null)
                spItem.Neworold = "";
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
        #endregion

        #region DarwinSku
        /// <summary>
        /// 处理SKU，主要是将其中的大小主图也赋值
        /// </summary>
        /// <param name="addItemId2Field"></param>
        /// <param name="request"></param>
        /// <param name="itemaddFields"></param>
        /// <param name="hasDealFieldIds"></param>
        /// <param name="dicProValueAndUrl">属值和图片Url键值对</param>
        private void DoDarwinSku(IDictionary<string, Field> addItemId2Field, ItemUpdateRequest request, List<Field> itemaddFields, List<string> hasDealFieldIds, Dictionary<string,string> dicProValueAndUrl,Sp_item spItem)
        {
            #region 设置规格属性
            //size_mapping_jiaochang不为null时size_mapping和size_mapping_jiaochang冲突，不能同时设置，而且size_mapping_jiaochang必须件值对出现且额外单独设置，否则size_mapping_jiaochang会死掉
            hasDealFieldIds.Add("darwin_sku");
            // These three ids are recorded as handled whether or not they occur in
            // addItemId2Field.
            hasDealFieldIds.Add("size_mapping_jiaochang");
            hasDealFieldIds.Add("size_mapping_template_id");
            if (addItemId2Field.ContainsKey("darwin_sku"))
            {
                // The new copy is added to itemaddFields before its values are set; when
                // SkuProperties is empty it stays there with no values.
                var field = addItemId2Field["darwin_sku"] as MultiComplexField;
                //设置顶级复杂，如果不这么处理会导致已存在的项在处理的时候直接引用而不是复制，最终打乱顺序
                MultiComplexField topMulti = new RENRAFEN.Schema.Fields.MultiComplexField();
                topMulti.Id = field.Id;
                topMulti.Name = field.Name;
                MultiComplexField itemaddCopy = topMulti;
                itemaddFields.Add(itemaddCopy);
                //求出已经保持的Sku列表
                var fieldList = field.GetFieldList();
                // Subfields are looked up by fixed ids; any that is missing comes back null and
                // its value is simply not set for the SKUs.
                var singleCheck_Colors = (fieldList.Find(p => p.Id == "cspuId")) as SingleCheckField;
                var inputField_Price = (fieldList.Find(p => p.Id == "sku_price")) as InputField;
                var inputField_Quantity = (fieldList.Find(p => p.Id == "sku_quantity")) as InputField;
                var inputField_OuterId = (fieldList.Find(p => p.Id == "sku_outerId")) as InputField;
                var inputField_Image = (fieldList.Find(p => p.Id == "prop_image")) as InputField;
                //根据之前的几个field获取ComplexValues
                List<ComplexValue> comValues = new List<ComplexValue>();
                var options = singleCheck_Colors != null ? singleCheck_Colors.GetOptions() : new List<Option>();
                // Index i across the comma lists forms one SKU, so each list needs at least as
                // many entries as SkuProperties. Example: SkuProperties "Red,Blue", SkuPrices
                // "10,12", SkuQuantities "5,0" give two values: Red at 10 with 5, Blue at 12 with
                // 0.
                if (!string.IsNullOrEmpty(request.SkuProperties))
                {
                    var sellPros = request.SkuProperties.Split(',');
                    var prices = request.SkuPrices.Split(',');
                    var Quantities = request.SkuQuantities.Split(',');
                    var outIds = request.SkuOuterIds.Split(',');
                    var barcodeIds = request.SkuBarcode.Split(',');

                    for (int i = 0; i < sellPros.Length; i++)
                    {
                        var subCom = new ComplexValue();
                        // The option is matched by its display Text equal to the SKU entry;
                        // without a match the SKU gets no option value but its other fields are
                        // still set.
                        var proValue = options.Find(p => p.Text == sellPros[i]);
                        if (singleCheck_Colors != null && proValue != null)
                        {
                            //设置颜色分类
                            subCom.SetSingleCheckFieldValue(singleCheck_Colors.Id, new Value(proValue.Value));
                        }
                        if (inputField_Quantity != null)
                        {
                            //设置数量
                            subCom.SetInputFieldValue(inputField_Quantity.Id, Quantities[i]);
                        }
                        if (inputField_Price != null)
                        {
                            //设置价格
                            subCom.SetInputFieldValue(inputField_Price.Id, prices[i]);
                        }
                        if (inputField_OuterId != null)
                        {
                            //设置商家编码
                            subCom.SetInputFieldValue(inputField_OuterId.Id, outIds[i]);
                        }

                        if (inputField_Image != null)
                        {
                            //设置属性图片
                            if (!string.IsNullOrEmpty(sellPros[i]))
                            {
                                // For each SKU text that is a key in dicProValueAndUrl, the image
                                // is uploaded on every call and the returned URL is stored in the
                                // image subfield.
                                if (dicProValueAndUrl.ContainsKey(sellPros[i]))
                                {
                                    var colorImage = MovePictureToTaobao.Move(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + dicProValueAndUrl[sellPros[i]], 262144, spItem.Shopid);
                                    subCom.SetInputFieldValue(inputField_Image.Id, colorImage);
                                }
                            }

                        }
                        //添加到ValueList中
                        comValues.Add(subCom);
                    }

                    itemaddCopy.SetComplexValues(comValues);
                }


            }

            #endregion
            #region 设置尺码对照
            if (addItemId2Field.ContainsKey("darwin_size_mapping"))
            {
                // Builds value -> size mapping from the item's Sp_property rows, skipping empty
                // mappings and keeping the first row for each Value; the field is only added when
                // at least one mapping exists.
                IList<Sp_property> sizeMappingList = _spPropertyDao.GetList(spItem.Id);
                Dictionary<string, string> dicMapping = new Dictionary<string, string>();
                if (sizeMappingList != null)
                {
                    foreach (Sp_property spProperty in sizeMappingList)
                    {
                        if (!string.IsNullOrEmpty(spProperty.SizeMapping))
                        {
                            if (!dicMapping.ContainsKey(spProperty.Value))
                            {
                                dicMapping.Add(spProperty.Value, spProperty.SizeMapping);
                            }
                        }
                    }
                }

                if (dicMapping.Count > 0)
                {
                    var field = addItemId2Field["darwin_size_mapping"] as MultiComplexField;
                    //设置顶级复杂，如果不这么处理会导致已存在的项在处理的时候直接引用而不是复制，最终打乱顺序
                    MultiComplexField topMulti = new RENRAFEN.Schema.Fields.MultiComplexField();
                    topMulti.Id = field.Id;
                    topMulti.Name = field.Name;
                    MultiComplexField itemaddCopy = topMulti;
                    itemaddFields.Add(itemaddCopy);
                    //求出已经保持的属性
                    var fieldList = field.GetFieldList();
                    // The first subfield whose id contains "prop_" is the selector; if there is
                    // none, the copy is still added but gets no values.
                    var singleCheck_Colors = (fieldList.Find(p => p.Id.Contains("prop_"))) as SingleCheckField;
                    //根据之前的几个field获取ComplexValues
                    if (singleCheck_Colors != null)
                    {
                        List<ComplexValue> comValues = new List<ComplexValue>();

                        foreach (string value in dicMapping.Keys)
                        {
                            var subCom = new ComplexValue();
                            var options = singleCheck_Colors.GetOptions();
                            var proValue = options.Find(p => p.Text == value);
                            if (singleCheck_Colors != null && proValue != null)
                            {
                                //设置颜色属性值
                                subCom.SetSingleCheckFieldValue(singleCheck_Colors.Id, new Value(proValue.Value));
                            }
                            string sizeMappingStr = dicMapping[value];
                            // SizeMapping holds ';'-separated entries of three ':'-parts; part 0
                            // names the subfield and part 2 is the value. Example "s1:a:80;bad"
                            // sets subfield s1 to "80" and ignores "bad".
                            string[] arrSizeMapping = sizeMappingStr.Split(new Char[] { ';' });
                            foreach (var s in arrSizeMapping)
                            {
                                if (s.Split(new Char[] { ':' }).Length == 3)
                                {
                                    string sizePid = s.Split(new Char[] { ':' })[0];
                                    string sizeValue = s.Split(new Char[] { ':' })[2];
                                    var inputField = (fieldList.Find(p => p.Id == sizePid)) as InputField;
                                    if (inputField != null)
                                    {
                                        //设置尺寸
                                        subCom.SetInputFieldValue(inputField.Id, sizeValue);                                    
                                    }
                                }
                                
                            }


                            //添加到ValueList中
                            comValues.Add(subCom);
                        }

                        topMulti.SetComplexValues(comValues);
                    }


                }


            }
            #endregion

            #region jiaochang_template_id
            // When the schema has this field an empty copy is always added; its Value is set only
            // when SizeMappingTemplateId converts to a positive long.
            if (addItemId2Field.ContainsKey("size_mapping_template_id"))
            {
                var itemA = (addItemId2Field["size_mapping_template_id"] as InputField);
                InputField newF = new InputField();
                newF.Id = itemA.Id;
                newF.Name = itemA.Name;
                var newAdd = newF;
                itemaddFields.Add(newAdd);
                if (DataConvert.ToLong(spItem.SizeMappingTemplateId) > 0)
                    newAdd.Value = spItem.SizeMappingTemplateId;
            }
            #endregion
        }
        #endregion 
    }
}
