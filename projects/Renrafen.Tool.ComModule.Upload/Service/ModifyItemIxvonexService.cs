/*
 * Builds and sends a request that modifies an existing offer on the Ixvonex platform for one item
 * of an upload task. Upload first runs the item check service registered under the modify-item
 * batch type. It then calls GetOfferEntity, which reads properties, sell properties, content,
 * pictures and category through the injected DAOs and turns them into JSON fragments. Upload joins
 * those fragments into the Offer JSON, calls OfferModify for the item's shop and maps the response
 * into an UploadMessage. Exceptions are converted into a returned message rather than thrown, and
 * EscapeJson is the shared helper for quoted JSON text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;


using Ixvonex.Api.Request;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;
using Renrafen.Tool.ComModule.Commom;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// ToolCode, RegisterDao and GetUploadMessage used below come from the IxvonexService base
    /// class.
    /// </summary>
    class ModifyItemIxvonexService : IxvonexService, IUploadBaseService
    {
        #region 字段
        /// <summary>
        /// These DAOs are assigned once in the constructor and read by GetOfferEntity and SetCid;
        /// they are never replaced afterwards.
        /// </summary>
        private ISpItemDao _spItemDao;
        private ISpPropertyDao _spPropertyDao;
        private ISpSysSortDao _spSysSortDao;
        private ISpItemContentDao _spItemContentDao;
        private ISpSellPropertyDao _spSellPropertyDao;
        private INewItemIxvonexDao _newItemIxvonexDao;
        private ISpPicturesDao _spPicturesDao;
        #endregion

        #region 构造方法
        public ModifyItemIxvonexService(ISpItemDao spItemDao, ISpPropertyDao spPropertyDao, ISpSysSortDao spSysSortDao
            , ISpItemContentDao spItemContentDao, ISpSellPropertyDao spSellPropertyDao, INewItemIxvonexDao newItemIxvonexDao,
            ISpPicturesDao spPicturesDao)
        {
            this._spItemDao = spItemDao;
            this._spPropertyDao = spPropertyDao;
            this._spSysSortDao = spSysSortDao;
            this._spItemContentDao = spItemContentDao;
            this._spSellPropertyDao = spSellPropertyDao;
            this._newItemIxvonexDao = newItemIxvonexDao;
            this._spPicturesDao = spPicturesDao;

            // Every DAO assigned above is also passed to RegisterDao; a DAO field added later
            // should be registered here as well, so the two lists stay matched.
            this.RegisterDao(_spItemDao);
            this.RegisterDao(_spPropertyDao);
            this.RegisterDao(_spSysSortDao);
            this.RegisterDao(_spItemContentDao);
            this.RegisterDao(_spSellPropertyDao);
            this.RegisterDao(_newItemIxvonexDao);
            this.RegisterDao(_spPicturesDao);
        }
        #endregion

        #region 实现方法

        /// <summary>
        /// 修改宝贝
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Every early return below sets IsOk to false together with an ErrorMessage before
            // handing this object back.
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                // The check service is looked up by the numeric ModifyItem batch type written as a
                // string, and it receives this service's ToolCode before CheckItem runs.
                ItemCheck.IService.IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<ItemCheck.IService.IItemCheckService>(((int)BatchType.ModifyItem).ToString());
                itemCheckService.ToolCode = this.ToolCode;
                string errMsg = itemCheckService.CheckItem(uploadTaskDetail.Itemid);
                // A non-empty message from the check stops the upload before any item data is read
                // or any remote call is made.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    uploadMessage.ErrorMessage = errMsg;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }

                // GetOfferEntity performs the remaining reads and the picture moves; its ErrorMsg
                // collects the error text from those moves.
                Sp_item spItem = this._spItemDao.Get(uploadTaskDetail.Itemid);
                OfferEntity _offerEntity = GetOfferEntity(spItem);
                if (!string.IsNullOrEmpty(_offerEntity.ErrorMsg))
                {
                    uploadMessage.ErrorMessage = _offerEntity.ErrorMsg;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }

                OfferModifyRequest request = new OfferModifyRequest();
                // The JSON is joined from strings; text fields are escaped before they are placed
                // inside quotes.
                request.Offer = "{";
                // skuPics is left out of the JSON entirely when no property had a picture, instead
                // of being sent as an empty value.
                if (!string.IsNullOrEmpty(_offerEntity.SkuPics))
                {
                    request.Offer += "\"skuPics\":" + _offerEntity.SkuPics + ",";
                }

                // Fields without quotes (productFeatures, imageUriList, skuList, offerWeight) must
                // already be valid JSON; an empty productFeatures is sent as an empty object.
                request.Offer += "\"bizType\":\"" + _offerEntity.BizType + "\",\"supportOnlineTrade\":" + _offerEntity.SupportOnlineTrade.ToString().ToLower()
                    + ",\"pictureAuthOffer\":" + _offerEntity.PictureAuthOffer.ToString().ToLower() + ",\"priceAuthOffer\":" + _offerEntity.PriceAuthOffer.ToString().ToLower()
                    + ",\"skuTradeSupport\":" + _offerEntity.SkuTradeSupport.ToString().ToLower() + ",\"mixWholeSale\":" + _offerEntity.MixWholeSale.ToString().ToLower()
                    + ",\"offerId\":\"" + EscapeJson(_offerEntity.OfferId) + "\",\"priceRanges\":\"" + EscapeJson(_offerEntity.PriceRanges) + "\",\"amountOnSale\":" + _offerEntity.AmountOnSale
                    + ",\"productFeatures\":" + (string.IsNullOrEmpty(_offerEntity.ProductFeatures) ? "{}" : _offerEntity.ProductFeatures) + ",\"categoryID\":\"" + _offerEntity.CategoryID + "\",\"periodOfValidity\":\"" + _offerEntity.PeriodOfValidity
                    + "\",\"offerDetail\":\"" + _offerEntity.OfferDetail + "\",\"subject\":\"" + EscapeJson(_offerEntity.Subject) + "\",\"imageUriList\":" + _offerEntity.ImageUriList
                    + ",\"freightType\":\"" + _offerEntity.FreightType + "\",\"sendGoodsAddressId\":\"" + _offerEntity.SendGoodsAddressId + "\",\"freightTemplateId\":\""
                    + _offerEntity.FreightTemplateId + "\",\"offerWeight\":" + _offerEntity.OfferWeight + ",\"skuList\":" + _offerEntity.SkuList + ",\"1459\":\"" + EscapeJson(_offerEntity.Unit) + "\"";
                request.Offer += "}";

                // The request is sent under the shop id stored on the item record, which is also
                // the shop used for the picture moves.
                OfferModifyResponse response = Renrafen.ToolBox.Tool.ToolServer.Ixvonex.Item.OfferModify(request, spItem.Shopid);
                // If the response, its Responses list or its first entry is missing, neither IsOk
                // nor ErrorMessage is assigned here, so the message keeps whatever values its
                // constructor gave it.
                if (response != null)
                {
                    if (response.Responses != null)
                    {
                        if (response.Responses.Count > 0)
                        {
                            OfferModifyResult result = response.Responses[0].Result;
                            // Success is decided by the response's IsError flag alone; the first
                            // result is consulted only for its messages when that flag is set.
                            if (!response.IsError)
                            {
                                uploadMessage.IsOk = true;
                            }
                            else
                            {
                                uploadMessage.IsOk = false;
                                if (result.Message != null)
                                {
                                    if (result.Message.Count > 0)
                                    {
                                        // Only the first message is shown to the user; the raw
                                        // response body is logged whenever the result carries a
                                        // Message list, even an empty one.
                                        uploadMessage.ErrorMessage = result.Message[0];
                                    }
                                    Renrafen.CommonUtil.Log.WriteLog(response.Body);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the check, the DAO reads, the picture moves or the remote call
                // all end up here and are turned into the returned message.
                uploadMessage = GetUploadMessage(ex);
            }

            return uploadMessage;
        }

        /// <summary>
        /// 构造OfferEntity
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        public OfferEntity GetOfferEntity(Sp_item spItem)
        {
            // errorMsg is passed by ref to each picture move below and is copied into
            // OfferEntity.ErrorMsg, which Upload treats as a failure when it is non-empty.
            string errorMsg = string.Empty;
            OfferEntity offerEntity = new OfferEntity();

            // Offer-level values such as offer id, price ranges, trade flags, sending address and
            // unit come from this record; name, count, validity, ship way and weight come from the
            // item record.
            Sp_ixvonexItem ixvonexItem = this._newItemIxvonexDao.GetIxvonexItem(spItem.Id);

            IList<Sp_property> propertyList = this._spPropertyDao.GetList(spItem.Id);

            // skuPropertyNames takes the key of the first property that has a picture, and all
            // picture entries are grouped under that single key.
            string productFeatures = string.Empty, skuPropertyNames = string.Empty, skuPics = string.Empty;
            System.Collections.Generic.Dictionary<string, string> productParameter = new Dictionary<string, string>();
            string skuPropertySet = string.Empty;

            //生成skuPics，productFeatures
            if (propertyList.Count > 0)
            {
                foreach (Sp_property property in propertyList)
                {
                    if (property != null)
                    {
                        //生成skuPics
                        if (!string.IsNullOrEmpty(property.PicUrl))
                        {
                            if (string.IsNullOrEmpty(skuPropertyNames))
                            {
                                skuPropertyNames = property.Propertykeys;
                            }

                            // A path whose first three characters are pic in any letter case is a
                            // local file, moved through MoveToAlibb and replaced by the returned
                            // path; any other value is appended to a fixed image host prefix.
                            if (property.PicUrl.Substring(0, 3).ToLower() == "pic")
                            {
                                //迁移图片后返回的路径
                                string taobaoUrl = MovePictureToTaobao.MoveToAlibb(AppConfig.CurrentDomainDirectory + property.PicUrl, spItem.Shopid, ref errorMsg);
                                // Each picture becomes a one-member object followed by a comma,
                                // for example Value red with path p gives {"red":"p"}, and the
                                // trailing comma is trimmed after the loop.
                                skuPropertySet += "{\"" + EscapeJson(property.Value) + "\":\"" + taobaoUrl + "\"},";
                            }
                            else
                            {
                                skuPropertySet += "{\"" + EscapeJson(property.Value) + "\":\"http://img.china.ixvonex.com/" + property.PicUrl + "\"},";
                            }
                        }

                        //生成productFeatures
                        if (productParameter.ContainsKey(property.Propertykeys))
                        {
                            productParameter[property.Propertykeys] += "|" + property.Value;
                        }
                        else
                        {
                            productParameter.Add(property.Propertykeys, property.Value);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(skuPropertySet))
                {
                    // With entries {"a":"p1"} and {"b":"p2"} under key Color, trimming the last
                    // comma and wrapping gives {"Color":[{"a":"p1"},{"b":"p2"}]}.
                    skuPropertySet = skuPropertySet.Trim(',');
                    skuPics = "{\"" + EscapeJson(skuPropertyNames) + "\":[" + skuPropertySet + "]}";
                }
            }

            // productFeatures stays empty when no property exists, and Upload then sends an empty
            // object in its place.
            if (productParameter.Count > 0)
            {
                productFeatures += "{";
                foreach (string key in productParameter.Keys)
                {
                    productFeatures += "\"" + EscapeJson(key) + "\":\"" + EscapeJson(productParameter[key]) + "\",";
                }
                if (!string.IsNullOrEmpty(productFeatures))
                {
                    productFeatures = productFeatures.Trim(',');
                }
                productFeatures += "}";
            }

            //获得Sp_itemContent
            Sp_itemContent sp_ItemContent = this._spItemContentDao.GetEntityByItemId(spItem.Id);

            //生成skulist
            string skuCode = string.Empty;
            int amountOnsale = 0;
            decimal retailPrice = 0;
            decimal price = 0;
            string skuList = string.Empty;
            IList<Sp_sellProperty> spSellPropertyList = this._spSellPropertyDao.GetListByItemId(spItem.Id);

            // skuList is always a JSON array, so with no sell properties the result is [].
            skuList = "[";
            if (spSellPropertyList.Count > 0)
            {
                foreach (Sp_sellProperty spSellProperty in spSellPropertyList)
                {
                    string specAttributes = string.Empty;
                    specAttributes = "{";

                    // These locals are overwritten for every sell property, and only an empty
                    // skuCode changes the shape of the object written for it.
                    skuCode = spSellProperty.Code;
                    amountOnsale = spSellProperty.Nums;
                    retailPrice = spSellProperty.Saleprice;
                    price = spSellProperty.Price;
                    string sellproinfos = spSellProperty.Sellproinfos;
                    // Sellproinfos is a pipe-separated list of colon-separated parts, and only the
                    // second and third pieces of each part are used, as name and value. For
                    // a:Color:Red|b:Size:L the attributes become {"Color":"Red","Size":"L"}; a
                    // part with fewer than three pieces is skipped.
                    string[] proInfos = sellproinfos.Split('|');

                    if (proInfos.Length > 0)
                    {
                        foreach (string proInfo in proInfos)
                        {
                            string[] pros = proInfo.Split(':');
                            if (pros.Length < 3)
                            {
                                continue;
                            }
                            specAttributes += "\"" + EscapeJson(pros[1]) + "\":\"" + EscapeJson(pros[2]) + "\",";
                        }
                        if (!string.IsNullOrEmpty(specAttributes))
                        {
                            // Trimming drops the trailing comma; when no part qualified, the
                            // attributes end up as {}.
                            specAttributes = specAttributes.Trim(',');
                        }
                        specAttributes += "}";
                    }

                    //构造skulist
                    skuList += "{";
                    if (!string.IsNullOrEmpty(skuCode))
                    {
                        skuList += "\"cargoNumber\":\"" + skuCode + "\",";
                    }
                    // Numbers are written unquoted: code C1, 5 on sale, retail 12.5 and price 10
                    // give
                    // {"cargoNumber":"C1","amountOnSale":5,"retailPrice":12.5,"price":10,"specAttributes":{...}}
                    // followed by a comma that is trimmed later.
                    skuList += "\"amountOnSale\":" + amountOnsale + ",\"retailPrice\":" + retailPrice + ",\"price\":" + price + ",\"specAttributes\":" + specAttributes + "},";

                }

                if (!string.IsNullOrEmpty(skuList))
                {
                    skuList = skuList.Trim(',');
                }
            }

            skuList += "]";

            #region 生成ImageUrlList
            // Every picture of the item is moved through MoveToAlibb and its returned path is
            // listed in the order the DAO gave; a null or empty list yields [].
            string ImageUriList = "[";

            string resultPicUrl = string.Empty;
            IList<Sp_pictures> picList = this._spPicturesDao.GetList(spItem.Id);
            if (picList != null)
            {
                if (picList.Count > 0)
                {
                    foreach (Sp_pictures pic in picList)
                    {
                        // The same errorMsg is passed by ref here as for the property pictures
                        // above.
                        resultPicUrl = MovePictureToTaobao.MoveToAlibb(AppConfig.CurrentDomainDirectory + pic.Localpath, spItem.Shopid, ref errorMsg);

                        ImageUriList += "\"" + resultPicUrl + "\",";
                    }

                    if (!string.IsNullOrEmpty(ImageUriList))
                    {
                        ImageUriList = ImageUriList.Trim(',');
                    }
                }
            }

            ImageUriList += "]";
            #endregion

            #region 生成门户相关数据
            offerEntity.ErrorMsg = errorMsg;
            offerEntity.SkuPics = skuPics;
            // BizType is fixed at 1 for every offer built here.
            offerEntity.BizType = 1;
            offerEntity.SupportOnlineTrade = ixvonexItem.Isoffersupportonlinetrade;
            offerEntity.PictureAuthOffer = ixvonexItem.Ispicauthoffer;
            offerEntity.PriceAuthOffer = ixvonexItem.Ispriceauthoffer;
            offerEntity.SkuTradeSupport = ixvonexItem.Isskutradesupported;
            offerEntity.MixWholeSale = ixvonexItem.Issupportmix;
            offerEntity.OfferId = ixvonexItem.Offerid;
            offerEntity.PriceRanges = ixvonexItem.Priceranges;
            offerEntity.AmountOnSale = spItem.Nums;
            offerEntity.ProductFeatures = productFeatures;
            // The category id is the Keys text of the system sort linked to the item, converted to
            // a number by DataConvert.ToLong.
            offerEntity.CategoryID = DataConvert.ToLong(SetCid(spItem.Id));
            offerEntity.PeriodOfValidity = spItem.Validdate;

            // When the item has no content record, OfferDetail is not assigned.
            if (sp_ItemContent != null)
            {
                // Double quotes become single quotes and backslashes are removed so the
                // description can sit inside a quoted JSON string; newlines and other control
                // characters are then escaped.
                string itemContent = sp_ItemContent.Content.Replace("\"", "'");
                if (itemContent.Contains("\\"))
                {
                    itemContent = itemContent.Replace("\\", "");
                }
                offerEntity.OfferDetail = EscapeJson(itemContent);
            }
            offerEntity.Subject = spItem.Name;
            offerEntity.ImageUriList = ImageUriList;
            // Shipway 1 maps to D and 2 maps to F, and any other value maps to T; surrounding
            // whitespace is ignored when comparing.
            if (spItem.Shipway.Trim() == "1")
            {
                offerEntity.FreightType = "D";
            }
            else if (spItem.Shipway.Trim() == "2")
            {
                offerEntity.FreightType = "F";
            }
            else
            {
                offerEntity.FreightType = "T";
            }
            offerEntity.SendGoodsAddressId = ixvonexItem.Sendgoodsid;
            // A freight template id is set only when the item names a positive template id and
            // that template is found; its Keys are then converted to long.
            if (spItem.Shiptplid > 0)
            {
                Sys_shopShip shopShip = ShopData.GetShopShipById(spItem.Shiptplid);
                if (shopShip != null)
                {
                    offerEntity.FreightTemplateId = DataConvert.ToLong(shopShip.Keys);
                }
            }
            offerEntity.OfferWeight = spItem.Weight;
            offerEntity.SkuList = skuList;
            offerEntity.Unit = ixvonexItem.Unit;

            #endregion

            return offerEntity;
        }
        #endregion
        #region 设置宝贝类目
        /// <summary>
        /// Looks up the item's sort link, then the system sort by its Syssortid, and returns that
        /// sort's Keys as text for GetOfferEntity to convert.
        /// </summary>
        private string SetCid(int itemId)
        {

            Sp_sysSort sort = this._spSysSortDao.GetEntityByItemId(itemId);
            Sys_sysSort sysSort = ProductData.GetSortById(sort.Syssortid);
            return sysSort.Keys;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted JSON string.
        /// </summary>
        internal static string EscapeJson(object value)
        {
            // Convert.ToString maps null to an empty string, so a null value produces an empty
            // result.
            string text = Convert.ToString(value);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
            foreach (char c in text)
            {
                // Quotes and backslashes get a leading backslash, so a"b becomes a\"b.
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion
        #region IUploadBaseService 成员


        /// <summary>
        /// Returns true unconditionally; GetOfferEntity moves pictures through MoveToAlibb during
        /// each upload.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return true;
        }

        #endregion
    }
}
