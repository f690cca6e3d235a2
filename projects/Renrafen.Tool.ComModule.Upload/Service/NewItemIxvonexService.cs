/*
 * Publishes one local item as a new offer on the marketplace. Upload first runs the platform's
 * item check, then loads the item and has GetOfferEntity gather its properties, sell properties
 * (SKUs), pictures, description, category and shipping settings, moving images to marketplace
 * storage along the way. Upload then concatenates the offer JSON, sends it with the item's shop
 * id, and on a non-zero returned offer id stores the online key, the detail URL and the offer id.
 * Any failure, including exceptions, comes back in the returned UploadMessage, never as a throw.
 * ToolCode must be set before Upload because the check service and the DAOs depend on it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Ixvonex.Api;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

using Renrafen.CommonUtil;
using Renrafen.CommonUtil.ImageHelper;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.Common;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.ItemCheck.IService;


namespace Renrafen.Tool.ComModule.Upload.Service
{
    class NewItemIxvonexService : IxvonexService, IUploadBaseService
    {
        private ISpItemDao _spItemDao = null;
        private ISpPropertyDao _spPropertyDao = null;
        private ISpSysSortDao _spSysSortDao = null;
        private ISpItemContentDao _spItemContentDao = null;
        private ISpSellPropertyDao _spSellPropertyDao = null;
        private INewItemIxvonexDao _newItemIxvonexDao;
        private ISpPicturesDao _spPicturesDao;
        /// <summary>
        /// Every DAO is kept in a field and also passed to RegisterDao. The marketplace-item DAO
        /// opens its session from ToolCode and throws when ToolCode is empty.
        /// </summary>
        public NewItemIxvonexService(ISpItemDao spItemDao, ISpPropertyDao spPropertyDao, ISpSysSortDao spSysSortDao, ISpItemContentDao spItemContentDao, ISpSellPropertyDao spSellPropertyDao, INewItemIxvonexDao newItemIxvonexDao, ISpPicturesDao spPicturesDao)
        {
            _spItemDao = spItemDao;
            _spPropertyDao = spPropertyDao;
            _spSysSortDao = spSysSortDao;
            _spItemContentDao = spItemContentDao;
            _spSellPropertyDao = spSellPropertyDao;
            _newItemIxvonexDao = newItemIxvonexDao;
            _spPicturesDao = spPicturesDao;
            RegisterDao(_spItemDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_newItemIxvonexDao);
            RegisterDao(_spPicturesDao);
        }
        /// <summary>
        /// 上传商品
        /// </summary>
        /// <param name="uploadTaskDetail">上传商品的键</param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Each return path fills this message. It is replaced entirely when an exception is
            // caught.
            var message = new UploadMessage();

            try
            {
                //检查商品是否有错误
                IItemCheckService checkService = ObjectGetter.GetServiceByName<IItemCheckService>(YXPlatform.Ixvonex.ToString());
                // The check service is resolved by the platform name on every call, so the current
                // ToolCode has to be copied onto it each time.
                checkService.ToolCode = ToolCode;
                // A non-empty string means the item failed a check. The upload stops before any
                // item data is loaded.
                string err = checkService.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(err))
                {
                    message.ErrorMessage = err;
                    message.IsOk = false;
                    return message;
                }
                else
                {
                    //商品实体
                    Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
                    //拿到上传实体
                    OfferEntity offerEntity = GetOfferEntity(spItem);
                    // ErrorMsg holds a missing marketplace record or the last image transfer
                    // error; a non-empty value stops the upload before any request is sent.
                    if (!string.IsNullOrEmpty(offerEntity.ErrorMsg))
                    {
                        // Returning here leaves the item and the marketplace record unchanged.
                        message.ErrorMessage = offerEntity.ErrorMsg;
                        message.IsOk = false;
                        return message;
                    }
                    else
                    {
                        //调用API
                        OfferNewRequest api = new OfferNewRequest();
                        // The offer JSON is built by string concatenation. Text values are escaped
                        // before they are placed inside quotes.
                        api.Offer = "{";

                        // skuPics is added only when some property carries a picture. The value is
                        // already a JSON object and goes in unquoted.
                        if (!string.IsNullOrEmpty(offerEntity.SkuPics))
                        {
                            api.Offer = api.Offer + "\"skuPics\":" + offerEntity.SkuPics + ",";
                        }

                        // The shop sort id comes from the item's Shopsortids via UserCategorys.
                        // When no sort is found, userCategorys is left out. OfferDetail is not
                        // escaped again below because GetOfferEntity already escaped it.
                        Sys_shopSort shopsort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(offerEntity.UserCategorys));
                        // ProductFeatures, ImageUriList and SkuList are already JSON text and go
                        // in without quotes; an empty ProductFeatures is sent as an empty object.
                        // Booleans are lowercased because bool.ToString gives "True" or "False".
                        api.Offer = api.Offer+ "\"bizType\":\"" + offerEntity.BizType + "\",\"supportOnlineTrade\":" + offerEntity.SupportOnlineTrade.ToString().ToLower() + ",\"pictureAuthOffer\":" + offerEntity.PictureAuthOffer.ToString().ToLower() + ",\"priceAuthOffer\":" + offerEntity.PriceAuthOffer.ToString().ToLower() + ",\"skuTradeSupport\":" + offerEntity.SkuTradeSupport.ToString().ToLower() + ",\"mixWholeSale\":" + offerEntity.MixWholeSale.ToString().ToLower() + ",\"priceRanges\":\"" + ModifyItemIxvonexService.EscapeJson(offerEntity.PriceRanges) + "\",\"amountOnSale\":" + offerEntity.AmountOnSale + ",\"productFeatures\":" + (string.IsNullOrEmpty(offerEntity.ProductFeatures) ? "{}" : offerEntity.ProductFeatures) + ",\"categoryID\":\"" + offerEntity.CategoryID + "\",\"periodOfValidity\":\"" + offerEntity.PeriodOfValidity + "\",\"offerDetail\":\"" + offerEntity.OfferDetail + "\",\"subject\":\"" + ModifyItemIxvonexService.EscapeJson(offerEntity.Subject) + "\",\"imageUriList\":" + offerEntity.ImageUriList + ",\"freightType\":\"" + offerEntity.FreightType + "\",\"sendGoodsAddressId\":\"" + offerEntity.SendGoodsAddressId + "\",\"freightTemplateId\":\"" + offerEntity.FreightTemplateId + "\",\"offerWeight\":" + offerEntity.OfferWeight + ",\"skuList\":" + offerEntity.SkuList + ",\"1459\":\"" + ModifyItemIxvonexService.EscapeJson(offerEntity.Unit) + "\"";
                        if (shopsort != null)
                        {
                            // A top-level sort (Parentid 0) sends its own key. A child sends
                            // "parentKey:childKey": for example, a parent key A and a child key B
                            // give ["A:B"].
                            if (shopsort.Parentid == 0)
                            { 
                                api.Offer = api.Offer + ",\"userCategorys\":[\"" + shopsort.Keyinshop + "\"]";
                            }
                            else
                            {
                                // If the parent is not found, reading parent.Keyinshop throws and
                                // the catch block builds the returned message.
                                Sys_shopSort parent = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(shopsort.Parentid));
                                api.Offer = api.Offer + ",\"userCategorys\":[\"" + parent.Keyinshop + ":" + shopsort.Keyinshop + "\"]";
                            }
                            
                        }
                        // The last appended field has no trailing comma, so closing the brace
                        // completes the object.
                        api.Offer = api.Offer + "}";
                        // The request is sent for the item's own shop.
                        OfferNewResponse response = ToolServer.Ixvonex.Item.OfferNew(api, spItem.Shopid);
                        // IsOk starts false here, and only the innermost success branch sets it to
                        // true.
                        message.IsOk = false;
                        if (response != null)
                        {
                            List<OfferNewResponses> rps =response.Responses;
                            if(rps!=null)
                            {
                                if (rps.Count > 0)
                                {

                                    // Only the first entry of Responses is examined, and its
                                    // Result is read before the error flag is checked.
                                    OfferNewResult res = rps[0].Result;
                                    // On a non-error response, the path Result, then ResultChild,
                                    // then ToReturn is walked. The first ToReturn entry is the new
                                    // offer id.
                                    if (!response.IsError)
                                    {
                                        if (res != null)
                                        {
                                            OfferNewResultChild child = res.ResultChild;
                                            if (child != null)
                                            {
                                                List<string> arrrList = child.ToReturn;
                                                if (arrrList != null)
                                                {
                                                    if (arrrList.Count > 0)
                                                    {
                                                        if (!string.IsNullOrEmpty(arrrList[0]))
                                                        {
                                                            // An id of "0" after trimming means no offer was
                                                            // created. The first entry of res.Message becomes
                                                            // the error. If that list is null or empty,
                                                            // ErrorMessage keeps its default.
                                                            if (arrrList[0].Trim() != "0")
                                                            {
                                                                
                                                                message.IsOk = true;
                                                                // The online key and detail URL are saved on the
                                                                // item. For example, a returned id of 123 gives a
                                                                // Showurl ending in /offer/123.html.
                                                                spItem.Onlinekey = DataConvert.ToString(arrrList[0]);
                                                                spItem.Showurl = "http://detail.1688.com/offer/" + spItem.Onlinekey + ".html";
                                                                _spItemDao.UpdateSpItem(spItem);
                                                                
                                                                // A marketplace record exists for the item: without
                                                                // one GetOfferEntity's error stopped the upload.
                                                                Sp_ixvonexItem spIxvonexItem = _newItemIxvonexDao.GetIxvonexItem(spItem.Id);
                                                                // The same id is also stored on the marketplace
                                                                // record as a long.
                                                                spIxvonexItem.Offerid = DataConvert.ToLong(arrrList[0]);
                                                                spIxvonexItem.Id = spIxvonexItem.Id;
                                                                _newItemIxvonexDao.UpdateIxvonexItem(spIxvonexItem);

                                                            }
                                                            else
                                                            {
                                                                // This fallback repeats for a null or empty id and
                                                                // for an empty or missing ToReturn: it uses the
                                                                // first text in res.Message when one exists.
                                                                message.IsOk = false;
                                                                List<string> arrmessage = null;
                                                                arrmessage = res.Message;
                                                                if (arrmessage != null)
                                                                {
                                                                    if (arrmessage.Count > 0)
                                                                    {
                                                                        message.ErrorMessage = arrmessage[0];
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            message.IsOk = false;
                                                            List<string> arrmessage = null;
                                                            arrmessage = res.Message;
                                                            if (arrmessage != null)
                                                            {
                                                                if (arrmessage.Count > 0)
                                                                {
                                                                    message.ErrorMessage = arrmessage[0];
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        message.IsOk = false;
                                                        List<string> arrmessage = null;
                                                        arrmessage = res.Message;
                                                        if (arrmessage != null)
                                                        {
                                                            if (arrmessage.Count > 0)
                                                            {
                                                                message.ErrorMessage = arrmessage[0];
                                                            }
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    message.IsOk = false;
                                                    List<string> arrmessage = null;
                                                    arrmessage = res.Message;
                                                    if (arrmessage != null)
                                                    {
                                                        if (arrmessage.Count > 0)
                                                        {
                                                            message.ErrorMessage = arrmessage[0];
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without a ResultChild, the raw response body is
                                                // both logged and returned as the error.
                                                message.IsOk = false;
                                                message.ErrorMessage = response.Body;
                                                Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                            }
                                        }
                                        else
                                        {
                                            // Without a Result, the raw body is logged and
                                            // returned.
                                            message.IsOk = false;
                                            message.ErrorMessage = response.Body;
                                            Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                        }

                                    }
                                    else
                                    {
                                        // On an error response, the first Message entry is used.
                                        // The body is logged only when the Message list is not
                                        // null.
                                        message.IsOk = false;
                                        List<string> arrmessage = null;
                                        arrmessage = res.Message;
                                        if (arrmessage != null)
                                        {
                                            if (arrmessage.Count > 0)
                                            {
                                                message.ErrorMessage = arrmessage[0];
                                            }
                                            Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                        }
                                    }
                                }

                                else
                                {
                                    // An empty Responses list falls back to the raw body.
                                    message.IsOk = false;
                                    message.ErrorMessage = response.Body;
                                    Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                }
                            }
                            else
                            {
                                // A null Responses list falls back to the raw body.
                                message.IsOk = false;
                                message.ErrorMessage = response.Body;
                                Renrafen.CommonUtil.Log.WriteLog(response.Body);
                            }
                        }
                        else
                        {
                            // A null response gets a fixed text and is not logged.
                            message.IsOk = false;
                            message.ErrorMessage = "返回response为空";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check, the DAOs, image moves or the request becomes the
                // returned message, using the Exception overload of GetUploadMessage from the base
                // classes.
                message = GetUploadMessage(ex);

            }
            return message;
        }
        /// <summary>
        /// 上传Offer时所需的实体
        /// </summary>
        /// <param name="spItem">商品</param>
        /// <returns>Offer实体</returns>
        public OfferEntity GetOfferEntity(Sp_item spItem)
        {
            //错误信息
            string errortext = string.Empty;

            //Offer实体
            OfferEntity offerEntity = new OfferEntity();

            // A null item yields an entity with every field at its default and no ErrorMsg.
            if (spItem == null)
            {
                return offerEntity;
            }

            //阿里巴巴商品实体
            Sp_ixvonexItem ixvonexItem = _newItemIxvonexDao.GetIxvonexItem(spItem.Id);
            // Without a marketplace record no offer can be built. ErrorMsg is set so that Upload
            // stops.
            if (ixvonexItem == null)
            {
                offerEntity.ErrorMsg = "未找到该商品的阿里巴巴商品信息";
                return offerEntity;
            }
            else
            {
                //商品属性(二次加工)
                //商品属性（公共属性和自定义属性）
                IList<Sp_property> propertyList = _spPropertyDao.GetList(spItem.Id);

                //自定义商品属性
                string customProperty = string.Empty;
                
                //商品属性（公共属性）
                string property = string.Empty;
                
                //商品属性字典
                Dictionary<string, string> propertyDic = new Dictionary<string, string>();
                
                //图片属性
                string pic = string.Empty;
                
                // A single pass over the properties builds both the SKU picture list and the
                // product feature map.
                if (propertyList.Count > 0)
                {
                    foreach (Sp_property item in propertyList)
                    {
                        if (item != null)
                        {
                            // Only properties with a picture feed skuPics. customProperty takes
                            // the key of the first such property, so every picture is grouped
                            // under that single key.
                            if (!string.IsNullOrEmpty(item.PicUrl))
                            {
                                if (string.IsNullOrEmpty(customProperty))
                                {
                                    customProperty = item.Propertykeys;
                                }
                                // A path beginning with "pic" (case-insensitive) is a local file,
                                // moved to marketplace storage with the item's shop. A PicUrl
                                // shorter than three characters makes Substring throw.
                                if (item.PicUrl.Substring(0, 3).ToLower() == "pic")
                                {
                                    string imgUrl = MovePictureToTaobao.MoveToAlibb(AppConfig.CurrentDomainDirectory + item.PicUrl, spItem.Shopid, ref errortext);
                                    pic = pic + "{\"" + ModifyItemIxvonexService.EscapeJson(item.Value) + "\":\"" + imgUrl + "\"},";
                                }
                                else
                                {
                                    // Any other path is treated as relative to the marketplace
                                    // image host and prefixed with it.
                                    pic = pic + "{\"" + ModifyItemIxvonexService.EscapeJson(item.Value) + "\":\"http://img.china.ixvonex.com/" + item.PicUrl + "\"},";
                                }
                            }
                            // Values that share a key are joined with "|". For example, key k with
                            // values "red" then "blue" gives "red|blue".
                            if (propertyDic.ContainsKey(item.Propertykeys))
                            {
                                propertyDic[item.Propertykeys] = propertyDic[item.Propertykeys] + "|" + item.Value;
                            }
                            else
                            {
                                propertyDic.Add(item.Propertykeys, item.Value);
                            }
                        }
                    }

                    // After the trailing comma is trimmed, the result looks like
                    // {"k":[{"red":"url1"},{"blue":"url2"}]}. When no picture was found,
                    // customProperty stays a bare key or an empty string.
                    if (!string.IsNullOrEmpty(pic))
                    {
                        pic = pic.Trim(',');
                        customProperty = "{\"" + ModifyItemIxvonexService.EscapeJson(customProperty) + "\":[" + pic + "]}";
                    }
                }
                // Builds one JSON object from the map, for example {"k1":"a|b","k2":"c"}. Keys and
                // values are escaped. With no properties, property stays empty and Upload sends
                // {}.
                if (propertyDic.Count > 0)
                {
                    property += "{";
                    foreach (string id in propertyDic.Keys)
                    {
                        property = property + "\"" + ModifyItemIxvonexService.EscapeJson(id) + "\":\"" + ModifyItemIxvonexService.EscapeJson(propertyDic[id]) + "\",";
                    }
                    // The string always starts with "{" here, so the check always passes. Trim
                    // only removes the final comma.
                    if (!string.IsNullOrEmpty(property))
                    {
                        property = property.Trim(',');
                    }
                    property += "}";
                }
                //商品详情
                Sp_itemContent spItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);

                //商品编码
                string cargoNumber = string.Empty;
                
                //商品可销售数量
                int amountOnSale = 0;
                
                //商品价格
                decimal retailPrice = 0;

                // Together with the other per-SKU locals, this is overwritten on each sell
                // property, so after the loop it holds the last SKU's value.
                decimal price = 0;

                //商品属性组合
                string specAttributes = string.Empty;

                //自定义SKU属性
                string skuList = string.Empty;

                //获取已经添加的商品销售属性
                IList<Sp_sellProperty> sellPropertyList = _spSellPropertyDao.GetListByItemId(spItem.Id);

                // The bracket is opened unconditionally and closed after the if block, so an item
                // with no sell properties sends [].
                skuList = "[";
                if (sellPropertyList.Count > 0)
                {
                    // Each sell property becomes one SKU object with its own code, stock, prices
                    // and spec attributes.
                    foreach (Sp_sellProperty item in sellPropertyList)
                    {

                        //specAttributes 
                        specAttributes = string.Empty;
                        // Reset for each SKU so that attributes from the previous sell property do
                        // not carry over.
                        specAttributes = "{";
                        //属性值
                        cargoNumber = item.Code;
                        //属性数量
                        amountOnSale = item.Nums;
                        //属性价格
                        retailPrice = item.Saleprice;
                        price = item.Price;
                        //获得SKU商品属性
                        string sellProinfos = item.Sellproinfos;
                        // Sellproinfos holds "|"-separated entries of at least three ":"-separated
                        // parts. The second part is the attribute name and the third its value.
                        // For example, "x:color:red|y:size:M" gives {"color":"red","size":"M"}.
                        // Shorter entries are skipped, and a null Sellproinfos throws.
                        string[] sellArr = sellProinfos.Split('|');
                        if (sellArr.Length > 0)
                        {
                            foreach (string s in sellArr)
                            {
                                string[] sArr = s.Split(':');
                                if (sArr.Length < 3)
                                {
                                    continue;
                                }
                                specAttributes = specAttributes + "\"" + ModifyItemIxvonexService.EscapeJson(sArr[1]) + "\":\"" + ModifyItemIxvonexService.EscapeJson(sArr[2]) + "\",";
                            }
                            if (!string.IsNullOrEmpty(specAttributes))
                            {
                                // If every entry was skipped, only "{" remains and the closing
                                // brace below gives {}.
                                specAttributes = specAttributes.Trim(',');//去掉最后一个逗号
                            }
                            specAttributes = specAttributes + "}";
                        }
                        skuList = skuList + "{";
                        if (!string.IsNullOrEmpty(cargoNumber))
                        {
                            // The cargo number is inserted unescaped and is left out when empty.
                            skuList = skuList + "\"cargoNumber\":\"" + cargoNumber + "\",";
                        }
                        // Stock and both prices go in as unquoted numbers. specAttributes is
                        // already an object.
                        skuList = skuList + "\"amountOnSale\":" + amountOnSale + ",\"retailPrice\":" + retailPrice + ",\"price\":" + price + ",\"specAttributes\":" + specAttributes + "},";
                    }
                    if (!string.IsNullOrEmpty(skuList))
                    {
                        // Removes the comma after the last SKU object.
                        skuList = skuList.Trim(',');
                    }
                }
                skuList = skuList + "]";


                //商品主图片
                string imageUriList = "[";
                string imgPath = string.Empty;
                // Pictures are fetched by the item id cast to int.
                IList<Sp_pictures> piclist = _spPicturesDao.GetList((int)spItem.Id);
                if (piclist != null)
                {
                    if (piclist.Count > 0)
                    {
                        foreach (Sp_pictures item1 in piclist)
                        {
                            // Every picture is moved through the same ref errortext, so its value
                            // after the final call is what ErrorMsg reports.
                            imgPath = MovePictureToTaobao.MoveToAlibb(AppConfig.CurrentDomainDirectory + item1.Localpath, spItem.Shopid, ref errortext);
                            imageUriList = imageUriList + "\"" + imgPath + "\",";

                        }
                        // Trimming removes the trailing comma. A missing or empty list leaves only
                        // the brackets, giving [].
                        imageUriList = imageUriList.Trim(',');
                    }
                }
                imageUriList = imageUriList + "]";
                offerEntity.ErrorMsg = errortext;

                offerEntity.SkuPics = customProperty;
                // BizType is fixed at 1 for every offer.
                offerEntity.BizType = 1;
                offerEntity.SupportOnlineTrade = ixvonexItem.Isoffersupportonlinetrade;
                offerEntity.PictureAuthOffer = ixvonexItem.Ispicauthoffer;
                offerEntity.PriceAuthOffer = ixvonexItem.Ispriceauthoffer;
                offerEntity.SkuTradeSupport = ixvonexItem.Isskutradesupported;
                offerEntity.MixWholeSale = ixvonexItem.Issupportmix;
                offerEntity.PriceRanges = ixvonexItem.Priceranges;
                // The offer-level stock comes from the item total, not from summing the SKU
                // amounts.
                offerEntity.AmountOnSale = spItem.Nums;
                offerEntity.ProductFeatures = property;
                // SetCid turns the item's system sort into the marketplace category id.
                offerEntity.CategoryID = DataConvert.ToLong(SetCid(spItem.Id));
                offerEntity.PeriodOfValidity = spItem.Validdate;//这个地方一定要填，否则混批价格的设置不起效
                if (spItemContent != null) //商品描述
                {
                    // Double quotes become single quotes and backslashes are removed so that the
                    // description can sit inside a quoted JSON string; control characters are then
                    // escaped. Content must not be null.
                    string desc = spItemContent.Content.Replace("\"", "'"); ;
                    // The existing comment covers the quote and backslash handling; only the
                    // backslash replace is skipped when none is present.
                    if (desc.Contains("\\"))
                    {
                        desc = desc.Replace("\\", "");
                    }
                    offerEntity.OfferDetail = ModifyItemIxvonexService.EscapeJson(desc);
                }
                // The subject is stored raw and escaped when Upload builds the JSON.
                offerEntity.Subject = spItem.Name;
                offerEntity.ImageUriList = imageUriList;
                offerEntity.UserCategorys = spItem.Shopsortids;//该字段是临时存储
                // Shipway "1" maps to D, "2" to F, and any other value to T. A null Shipway makes
                // Trim throw.
                if (spItem.Shipway.Trim() == "1")
                {
                    offerEntity.FreightType = "D";
                }
                else if (spItem.Shipway.Trim() == "2")
                {
                    offerEntity.FreightType = "F";
                }
                else {
                    offerEntity.FreightType = "T";
                }
                offerEntity.SendGoodsAddressId = ixvonexItem.Sendgoodsid;
                // A freight template id is set only for a positive template id that is found in
                // shop data. Otherwise it keeps its default.
                if (spItem.Shiptplid > 0)
                {
                    Sys_shopShip shop_ship = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                    if (shop_ship != null)
                    {
                        offerEntity.FreightTemplateId = DataConvert.ToLong(shop_ship.Keys);
                    }
                }
                // Weight and the SKU JSON are copied as they are. Upload inserts both unquoted.
                offerEntity.OfferWeight = spItem.Weight;
                offerEntity.SkuList = skuList;
                offerEntity.Unit = ixvonexItem.Unit;
            }
            return offerEntity;

        }

        /// <summary>
        /// Follows the item's system sort to the shared sort table and returns its Keys. A missing
        /// sort at either step throws.
        /// </summary>
        private string SetCid(int itemId)
        {
            Sp_sysSort spSysSort = _spSysSortDao.GetEntityByItemId(itemId);
            Sys_sysSort sys_sysSort = ToolServer.ProductData.GetSortById(spSysSort.Syssortid);
            return sys_sysSort.Keys;
        }
        private bool IsWebImage(string url)
        {
            if ((!string.IsNullOrEmpty(url)) && (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0
                   || url.ToLower().IndexOf("https://") >= 0))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否需要提示迁移图片
        /// </summary>
        /// <returns></returns>
        public bool IfNeedAlertMovePhoto()
        {
            // Always reports that a photo-move prompt is needed.
            return true;
        }


    }
}
