/*
 * Publishes one locally stored item to the remote shop platform and then attaches its pictures.
 * Upload runs a pre-check, loads the item, and fills an AddItemInfoDTO through the Set* helpers
 * (attributes, category, state, duration, freight, stock, description). It sends the DTO through
 * the new-item DAO and, on success, writes the returned item code back to the local item. With
 * that code it uploads up to five main pictures and the per-property stock images, retrying a
 * request up to two more times when the error text mentions SocketTimeout. The helpers read the
 * DAOs injected in the constructor and replace null string fields on the loaded item with empty
 * strings; picture bytes come from GetImageToByteArray, which compresses files of 512 KB or more.
 */
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.CommonUtil;
using System.IO;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Open.Paipai.Request;
using Open.Paipai.Request.DTO;
using Open.Paipai.Response;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// Uses members inherited from PaipaiService that are not declared here: ToolCode,
    /// _uploadPictureDao, RegisterDao, GetContent and both GetUploadMessage overloads.
    /// </summary>
    class NewItemPaipaiService : PaipaiService, IUploadBaseService
    {
        #region IUploadBaseService 成员
        /// <summary>
        /// Settable from outside; FormatHtml passes description HTML through it, and while it is
        /// null descriptions are sent exactly as stored.
        /// </summary>
        public HtmlElement HE { get; set; }  
        #endregion

        private ISpItemDao _spItemDao = null;
        private ISpItemContentDao _spItemContentDao = null;
        private ISpSysSortDao _spSysSortDao = null;
        private ISpPropertyDao _spPropertyDao = null;
        private ISpPicturesDao _spPicturesDao = null;
        /// <summary>
        /// Every remote call goes through this DAO (AddItem, AddPicture, AddItemStockImage,
        /// AddItemCategory), and each call is given the item's Shopid.
        /// </summary>
        private INewItemPaipaiDao _newItemPaiPaiDao = null;
        private ISpSellPropertyDao _spSellPropertyDao = null;
        private ISpCustomPropertyValueDao _spCustomPropertyValueDao = null;
        /// <summary>
        /// Stores each DAO and passes seven of them to the inherited RegisterDao; _newItemPaiPaiDao
        /// and the uploadPictureDao (kept in an inherited field) are stored but not registered.
        /// </summary>
        public NewItemPaipaiService(ISpItemDao spItemDao, ISpItemContentDao spItemContentDao, IUploadPictureDao uploadPictureDao, ISpSysSortDao spSysSortDao, ISpPropertyDao spPropertyDao, ISpPicturesDao spPictureDao, INewItemPaipaiDao newItemPaiPaiDao, ISpSellPropertyDao spSellPropertyDao, ISpCustomPropertyValueDao spCustomPropertyValueDao)
        {
            _spItemDao = spItemDao;
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = spSysSortDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPictureDao;
            _newItemPaiPaiDao = newItemPaiPaiDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spCustomPropertyValueDao = spCustomPropertyValueDao;
            RegisterDao(_spItemDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spCustomPropertyValueDao);
        }

        #region IUploadBaseSerive 成员

        /// <summary>
        /// 是否需要提示拍拍限制提醒
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            // Returns true unconditionally.
            return true;
        }

        #endregion

        /// <summary>
        /// Returns a message whose ErrorMessage carries any problem. A failed pre-check or a failed
        /// add returns early, while picture failures after a successful add are merged into one
        /// final message. Any exception becomes a message via GetUploadMessage(ex), with OnlineKey
        /// attached.
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Stays empty until the remote add returns an item code, so early-failure and
            // exception results carry a code only when the item was already created remotely.
            string OnlineKey = string.Empty;
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                #region 上传前的检查
                // The check service is looked up by the name "2" and given this tool's ToolCode. A
                // non-empty string from CheckItem is used as the error text and stops the upload
                // before anything is sent.
                ItemCheck.IService.IItemCheckService service = ObjectGetter.GetServiceByName<ItemCheck.IService.IItemCheckService>("2");
                service.ToolCode = ToolCode;
                string ret = service.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(ret))
                {
                    uploadMessage.ErrorMessage = ret;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }
                #endregion

                #region 准备待上传商品

                UploadAddItemRequest req = null;
                UploadAddItemResponse newItem = null;

                // The helpers below modify this entity in place, turning null strings into empty
                // ones. On success the same entity is saved back with its new online key.
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
                AddItemInfoDTO oapiItem = new AddItemInfoDTO();

                #region 商品属性

                // Only SetAttr2 runs on this path, so Attr2 is filled and Attr is left unset.
                SetAttr2(spItem, oapiItem);

                #endregion
                #region 商品类目
                SetClassId(spItem, oapiItem);
                #endregion

                #region 店铺基本信息
                Sys_shop shop = ShopData.GetShopById(spItem.Shopid);
                // The seller number is the shop's Username converted to a number; SetStockInfo
                // reuses it for every stock entry.
                long sellerUin = DataConvert.ToLong(shop.Username);
                oapiItem.SellerUin = sellerUin;
                #endregion

                #region 商品名称
                oapiItem.ItemName = spItem.Name;
                #endregion

                #region 商品的销售方式
                if (spItem.Selltype == null) { spItem.Selltype = ""; }
                // Only "1" maps to a fixed price. Null (already turned into ""), empty and every
                // other code fall through to auction.
                switch (spItem.Selltype.Trim())
                {
                    case "1": // 一口价
                        oapiItem.SellType = "ST_FIXED";
                        break;
                    default:
                        oapiItem.SellType = "ST_AUCTION";
                        break;
                }
                #endregion
               
                #region 省市

                // City and province codes are converted with DataConvert.ToLong, and the country
                // is explicitly cleared.
                oapiItem.CityId = DataConvert.ToLong(spItem.City);
                oapiItem.ProvinceId = DataConvert.ToLong(spItem.Province);

                oapiItem.CountryId = null;
                #endregion

                #region 主题（商品图片顶部） 现专门要求别的接口来实现商品图片上传
                // Theme stays null; main pictures are sent later by AddItemImages, once the item
                // exists and has a code.
                oapiItem.Theme = null;

                #endregion

                #region 有效期

                // See SetValidDuration: 7 days or 14 days, expressed in seconds.
                SetValidDuration(spItem, oapiItem);

                #endregion

                #region 自动上架

                SetAutoReload(spItem, oapiItem);
                
                #endregion

                #region 商品状态

                SetItemState(spItem, oapiItem);

                #endregion

                #region 本地代码
                // ItemLocalCode is set only when the item has a code; otherwise the DTO default
                // remains.
                if (!string.IsNullOrEmpty(spItem.Code))
                {
                    oapiItem.ItemLocalCode = spItem.Code;
                }
                #endregion

                #region 是否提供保修与发票
                // Warranty and invoice flags expect "1", while window recommendation and 7-day
                // return below expect "true". An empty field leaves the DTO property at its
                // default rather than 0.
                if (!string.IsNullOrEmpty(spItem.Isrepair))
                {
                    if (spItem.Isrepair.ToLower().Trim() == "1")
                        oapiItem.WarrantyItem = 1;
                    else
                        oapiItem.WarrantyItem = 0;
                }
                if (!string.IsNullOrEmpty(spItem.Isticket))
                {
                    if (spItem.Isticket.ToLower().Trim() == "1")
                        oapiItem.InvoiceItem = 1;
                    else
                        oapiItem.InvoiceItem = 0;
                }
                #endregion

                #region 橱窗推荐
                if (!string.IsNullOrEmpty(spItem.Isrmd))
                {
                    if (spItem.Isrmd.ToLower().Trim() == "true")
                        oapiItem.WindowItem = 1;
                    else
                        oapiItem.WindowItem = 0;
                }
                #endregion

                #region 商品支持７天无条件退换货
                if (!string.IsNullOrEmpty(spItem.Isreturn))
                {
                    if (spItem.Isreturn.ToLower().Trim() == "true")
                        oapiItem.Guarantee7Days = 1;
                    else
                        oapiItem.Guarantee7Days = 0;
                }
                #endregion

                #region 买家购买件数限制
                // Copied as is; no range check is done here.
                oapiItem.BuyLimit = spItem.Limitnums;
                #endregion
                
                #region 商品描述
                // The description is fetched separately by item id; with no content record,
                // DetailInfo stays unset.
                SetDetailInfo(spItem, oapiItem);
                #endregion

                #region 是否虚拟项目
                SetVirtualItem(spItem, oapiItem);
                #endregion

                #region 是否二手商品
                SetSecondHandItem(spItem, oapiItem);
                #endregion

                #region 运费承担
                // Shipway "1" makes the seller pay freight here and also selects FreightId 1 in
                // SetShopCost; both read the same field.
                SetSellerPayFreight(spItem, oapiItem);
                #endregion

                #region 运费模板/物流方式
                SetShopCost(spItem, oapiItem);
                #endregion

                #region 库存
                // Fills either StockJsonList (one entry per sell property) or StockInfo (a single
                // price,count line), depending on whether sell properties exist.
                SetStockInfo(spItem, oapiItem, sellerUin);
                #endregion
             
                #region 自定义商品分类ID
                // CategoryId is the comma-joined list of shop-sort API keys, or "," when none of
                // the ids resolve.
                if (!string.IsNullOrEmpty(spItem.Shopsortids))
                {
                    oapiItem.CategoryId = this.GetCategoryId(spItem);
                }
                #endregion

                #region 发布商品
                // This add call is the only step whose failure aborts the upload; both picture
                // steps need the itemCode it returns.
                req = new UploadAddItemRequest(oapiItem);
                newItem = this._newItemPaiPaiDao.AddItem(req,spItem.Shopid);
                // The local item gets the returned code as Onlinekey and a Showurl built from it,
                // and is persisted before any picture is sent, so a later picture failure still
                // leaves it linked to the remote item.
                if (newItem != null && !newItem.IsError)
                {
                    //更新商品的上架CODE
                    spItem.Onlinekey = newItem.itemCode;
                    spItem.Showurl = "http://auction1.paipai.com/" + spItem.Onlinekey;
                    this._spItemDao.UpdateSpItem(spItem);
                    OnlineKey = newItem.itemCode;
                }
                // GetUploadMessage decides IsOk from the response; a null response is passed to it
                // as well.
                uploadMessage = GetUploadMessage(newItem);
                #endregion
                if (!uploadMessage.IsOk)
                {
                    uploadMessage.OnlineKey = OnlineKey;
                    return uploadMessage;
                }
                #region 图片单独上传

                #region 主图
                // Main-picture failures do not abort the upload; their text is kept for the final
                // message.
                uploadMessage = AddItemImages(spItem, OnlineKey, shop);
                string strMessage = "";
                if (!uploadMessage.IsOk)
                {
                    strMessage += "部分主图上传失败,"+uploadMessage.ErrorMessage;
                }
                #endregion
                #region 销售属性图
                // A failure here only adds a fixed note, because AddItemStockImage logs per-image
                // details rather than returning them.
                uploadMessage = this.AddItemStockImage(spItem, OnlineKey, shop);
                if (!uploadMessage.IsOk)
                {
                    if (!string.IsNullOrEmpty(strMessage))
                    {
                        strMessage += ";";
                    }
                    strMessage += "部分自定义颜色图片上传失败";
                }
                #endregion
                // A fresh message replaces the picture-step results and carries only the combined
                // text. For example, failed main pictures plus a failed stock image give
                // "部分主图上传失败,<details>;部分自定义颜色图片上传失败".
                uploadMessage = new UploadMessage();
                if (!string.IsNullOrEmpty(strMessage))
                {
                    uploadMessage.ErrorMessage = strMessage;
                }
                #endregion

                #endregion

                return uploadMessage;
                
            }
            catch (Exception ex)
            {
                // OnlineKey is attached so that an exception thrown after the add still reports
                // the created item's code.
                uploadMessage = GetUploadMessage(ex);
                uploadMessage.OnlineKey = OnlineKey;
                return uploadMessage;
            }            
        }
        /// <summary>
        /// 设置物流方式
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="addItem"></param>
        private void SetShopCost(Sp_item spItem, AddItemInfoDTO addItem)
        {
            // Null Shipway becomes "" on the entity, so any code other than "1" or "2" leaves
            // FreightId and all prices untouched.
            if (spItem.Shipway == null) { spItem.Shipway = ""; }
            switch (spItem.Shipway.Trim())
            {
                case "1": //使用物流宝
                    // Shipway "1" sets FreightId to 1 without any template or price lookup.
                    addItem.FreightId = 1;
                    break;
                case "2"://使用运费模板
                    if (spItem.Useshiptpl == null) { spItem.Useshiptpl = ""; }
                    switch (spItem.Useshiptpl.Trim())
                    {
                        case "1":
                            #region 使用运费模板
                            // FreightId starts at 0 and is replaced by the template's Keys only
                            // when Shiptplid resolves to a shop ship record.
                            addItem.FreightId = 0;
                            Sys_shopShip shopShip = ShopData.GetShopShipById(spItem.Shiptplid);
                            if (shopShip != null)
                            {
                                addItem.FreightId = DataConvert.ToLong(shopShip.Keys);
                            }
                            #endregion
                            break;
                        case "2":
                            #region 使用统一运费
                            addItem.FreightId = 0;
                            // Flat fees are converted to hundredths, e.g. Shipslow 8.5 becomes
                            // 850. A Useshiptpl other than "1" or "2" sets nothing.
                            addItem.MailPrice = DataConvert.ToLong(spItem.Shipslow * 100);
                            addItem.ExpressPrice = DataConvert.ToLong(spItem.Shipfast * 100);
                            addItem.EmsPrice = DataConvert.ToLong(spItem.Shipems * 100);
                            #endregion
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 上传销售属性图片
        /// </summary>
        /// <param name="sp_item"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        private UploadMessage AddItemStockImage(Sp_item sp_item, string itemCode, Sys_shop shop)
        {
            // Uploads one image per custom property value that has a name, a value and a readable
            // picture, labelled by StockStr "name:value". Failures that remain after retries are
            // logged and do not stop the loop.
            try
            {
                UploadItemStockImageRequest req = null;
                UploadItemStockImageResponse rep = null;
                UploadItemStockImageDTO uploadItemStockImageDTO = null;
                // A null or empty list returns success immediately, before any request is made.
                IList<Sp_customPropertyValue> customPropertyList = this._spCustomPropertyValueDao.GetEntityListByItemId(sp_item.Id);
                if (customPropertyList == null || customPropertyList.Count <=0)
                {
                    return new UploadMessage(true, string.Empty);
                }

                string customItem = string.Empty;
                foreach (Sp_customPropertyValue customProperty in customPropertyList)
                {
                    if (customProperty == null || string.IsNullOrEmpty(customProperty.Custompropertyname) || string.IsNullOrEmpty(customProperty.Custompropertyvalue))
                    {
                        continue;
                    }
                    // The name is trimmed but the value is not, e.g. " Color " and "Red" give
                    // "Color:Red".
                    customItem = customProperty.Custompropertyname.Trim() + ":" + customProperty.Custompropertyvalue;
                    uploadItemStockImageDTO = new UploadItemStockImageDTO();
                    uploadItemStockImageDTO.ItemCode = itemCode;
                    // A null byte array skips this property silently. This covers an empty PicFile
                    // and a read that failed before the buffer was allocated.
                    uploadItemStockImageDTO.Pic = GetImageToByteArray(customProperty.PicFile);
                    if (uploadItemStockImageDTO.Pic == null)
                    {
                        continue;
                    }
                    uploadItemStockImageDTO.StockStr = customItem;
                    req = new UploadItemStockImageRequest(uploadItemStockImageDTO);
                    rep = this._newItemPaiPaiDao.AddItemStockImage(req,sp_item.Shopid);
                    // Up to three attempts are made. A retry happens only when ErrMsg contains
                    // "SocketTimeout" (case-insensitive); any other error, or a third failure, is
                    // logged with the response Body and rep is set to null.
                    if (rep != null && rep.IsError)
                    {
                        if (!string.IsNullOrEmpty(rep.ErrMsg) && rep.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            req = new UploadItemStockImageRequest(uploadItemStockImageDTO);
                            rep = this._newItemPaiPaiDao.AddItemStockImage(req,sp_item.Shopid);
                            if (rep != null && rep.IsError)
                            {
                                if (!string.IsNullOrEmpty(rep.ErrMsg) && rep.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    req = new UploadItemStockImageRequest(uploadItemStockImageDTO);
                                    rep = this._newItemPaiPaiDao.AddItemStockImage(req,sp_item.Shopid);
                                    if (rep != null && rep.IsError)
                                    {
                                        CommonUtil.Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customProperty.PicFile + "失败,"+rep.Body);
                                        rep = null;
                                    }
                                }
                                else
                                {
                                    CommonUtil.Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customProperty.PicFile + "失败,"+rep.Body);
                                    rep = null;
                                }
                            }
                        }
                        else
                        {
                            CommonUtil.Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + customProperty.PicFile + "失败,"+rep.Body);
                            rep = null;
                        }
                    }
                }
                // rep reflects only the last property processed. A logged failure there returns
                // success, and earlier outcomes do not affect the result.
                if (rep == null)
                {
                    return new UploadMessage(true, string.Empty);
                }
                //返回响应
                return GetUploadMessage(rep);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        private UploadMessage AddItemImages(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            // Sends the item's stored pictures one by one as edit-picture requests, with Index
            // equal to the list position (0 being the main picture). Pictures that still fail
            // after the same SocketTimeout retries used for stock images are logged and collected
            // into picError.
            try
            {
                UploadEditItemPicRequest req = null;
                UploadEditItemPicResponse newItem = null;
                IList<Sp_pictures> pictures = this._spPicturesDao.GetList(spItem.Id);
                EditItemPicDTO item = new EditItemPicDTO();
                #region 主图

                // Only the first five pictures in list order are sent, e.g. 8 stored pictures
                // upload indexes 0 to 4. A null list throws and is reported through the catch.
                int length = pictures.Count;
                //只取５张
                if (length > 5)
                {
                    length = 5;
                }
                string picError = string.Empty;
                for (int i = 0; i < length; i++)
                {
                    // UploadPhoto builds a new DTO on every pass, replacing the one created before
                    // the loop.
                    item = UploadPhoto(spItem, pictures[i], itemCode, shop);
                    item.Index = i;//位置(0为默认为主图)
                    req = new UploadEditItemPicRequest(item);
                    newItem = this._newItemPaiPaiDao.AddPicture(req,spItem.Shopid);

                    if (newItem != null && newItem.IsError)
                    {
                        if (!string.IsNullOrEmpty(newItem.ErrMsg) && newItem.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            req = new UploadEditItemPicRequest(item);
                            newItem = this._newItemPaiPaiDao.AddPicture(req,spItem.Shopid);
                            if (newItem != null && newItem.IsError)
                            {
                                if (!string.IsNullOrEmpty(newItem.ErrMsg) && newItem.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    req = new UploadEditItemPicRequest(item);
                                    newItem = this._newItemPaiPaiDao.AddPicture(req,spItem.Shopid);
                                    if (newItem != null && newItem.IsError)
                                    {
                                        // Message segments are numbered from 1, e.g. a failure at
                                        // index 2 adds "第3张主图失败(<ErrMsg>);".
                                        picError += "第" + (i + 1) + "张主图失败(" + newItem.ErrMsg + ");";
                                        CommonUtil.Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + newItem.Body);
                                        newItem = null;
                                    }
                                }
                                else
                                {
                                    picError += "第" + (i + 1) + "张主图失败(" + newItem.ErrMsg + ");";
                                    CommonUtil.Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + newItem.Body);
                                    newItem = null;
                                }
                            }
                        }
                        else
                        {
                            picError += "第" + (i + 1) + "张主图失败(" + newItem.ErrMsg + ");";
                            CommonUtil.Log.WriteLog("上传商品" + itemCode + "第" + (i + 1) + "张主图失败," + newItem.Body);
                            newItem = null;
                        }
                    }
                }

                #endregion
                // Any collected error takes priority over the last response. Otherwise a null last
                // response (no pictures, or the DAO returning null) counts as success.
                if (!string.IsNullOrEmpty(picError))
                {
                    return new UploadMessage(false, picError);
                }
                if (newItem == null)
                {
                    return new UploadMessage(true, string.Empty);
                }
                //返回响应
                return GetUploadMessage(newItem);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }

        /// <summary>
        /// 分类ID
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private string GetCategoryId(Sp_item spItem)
        {
            // Splits Shopsortids on commas, resolves each id to a shop sort and joins their Apikey
            // values in order, e.g. "3,7" resolving to Apikeys k3 and k7 gives "k3,k7". Ids that
            // do not resolve are dropped, and "," is returned when nothing resolves.
            string shopSortIds = spItem.Shopsortids;
            string[] shopSortIdArr = shopSortIds.Split(',');
            string keys = null;
            foreach (string s in shopSortIdArr)
            {
                if (!string.IsNullOrEmpty(s) || s != "0")
                {
                    Sys_shopSort sss = ShopData.GetShopSortById(DataConvert.ToInt(s));
                    if (sss != null)
                    {
                        if (string.IsNullOrEmpty(keys))
                        {
                            keys = sss.Apikey;
                        }
                        else
                        {
                            keys = keys + "," + sss.Apikey;
                        }
                    }

                }
            }
            if (string.IsNullOrEmpty(keys))
            {
                keys = ",";
            }
            return keys;
        }

        /// <summary>
        /// Sends an edit request that sets only the shop categories of an existing item, identified
        /// by itemCode and the shop's seller number. The category string is built the same way as
        /// in GetCategoryId.
        /// </summary>
        private UploadMessage AddItemCategory(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {

                UploadEditItemRequest req = null;
                UploadEditItemResponse newItem = null;
                EditItemInfoDTO item = new EditItemInfoDTO();
                item.ItemCode = itemCode;
                item.SellerUin = DataConvert.ToLong(shop.Username);
                #region 店铺商品分类
                string shopSortIds = spItem.Shopsortids;
                string[] shopSortIdArr = shopSortIds.Split(',');
                string keys = null;
                foreach (string s in shopSortIdArr)
                {
                    if (!string.IsNullOrEmpty(s) || s != "0")
                    {
                        Sys_shopSort sss = ShopData.GetShopSortById(DataConvert.ToInt(s));
                        if (sss != null)
                        {
                            if (string.IsNullOrEmpty(keys))
                            {
                                keys = sss.Apikey;
                            }
                            else
                            {
                                keys = keys + "," + sss.Apikey;
                            }
                        }

                    }
                }
                if (string.IsNullOrEmpty(keys))
                {
                    keys = ",";
                }
                // As in GetCategoryId, a list where nothing resolves is sent as ",".
                item.CategoryId = keys;
                #endregion
                req = new UploadEditItemRequest(item);
                newItem = this._newItemPaiPaiDao.AddItemCategory(req,spItem.Shopid);

                //返回响应
                return GetUploadMessage(newItem);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }

        /// <summary>
        /// 处理店铺图片
        /// </summary>
        /// <param name="sp_picture"></param>
        private EditItemPicDTO UploadPhoto(Sp_item spItem, Sp_pictures sp_picture, string itemCode, Sys_shop shop)
        {
            // Builds the edit-picture DTO for one stored picture; the path is the application
            // directory plus Localpath. The item code comes from itemCode, else from the item's
            // Onlinekey, and throws when both are empty. Pic may be null if the file cannot be
            // read, and the DTO is still returned.
            string fileName = CommonUtil.AppConfig.CurrentDomainDirectory + sp_picture.Localpath;
            EditItemPicDTO item = new EditItemPicDTO();
            int id = spItem.Id;

            #region 卖家昵称
            item.SellerUin = DataConvert.ToLong(shop.Username);
            #endregion
            #region 商品唯一编码
            if (!string.IsNullOrEmpty(itemCode))
            {
                item.ItemCode = itemCode;
            }
            else if (string.IsNullOrEmpty(spItem.Onlinekey))
            {
                throw new Exception("商品关键字为空，不能识别商品");
            }
            else
            {
                item.ItemCode = spItem.Onlinekey;
            }
            #endregion
            #region 上传文件的二进制编码
            item.Pic = GetImageToByteArray(fileName);
            #endregion
            #region 上传文件的文件名
            // PicName is the text after the last backslash, e.g. pics\12\a.jpg gives "a.jpg"; a
            // path without backslashes is used whole.
            string[] fileNames = fileName.Split('\\');
            if (fileNames.Length > 0)
            {
                item.PicName = fileNames[fileNames.Length - 1];
            }
            else
            {
                item.PicName = "new.jpg";
            }
            #endregion

            return item;
        }

        #region 图片相关调用方法
        /// <summary>
        /// 设置文件为可写
        /// </summary>
        /// <param name="fullFileName"></param>
        private static void SetFileAttribute(string fullFileName)
        {

            // Removes a read-only flag by setting the attributes to Normal, which also clears any
            // other attribute flags; a missing file is ignored.
            if (File.Exists(fullFileName))
            {
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") > -1)
                    fileInfo.Attributes = FileAttributes.Normal;
            }

        }

        /// <summary>
        /// Image转换成Byte[]
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private byte[] GetImageToByteArray(string fileName)
        {
            // Reads a whole image file into memory, returning null for an empty name. A name that
            // does not exist as given is retried relative to AppConfig.CurrentDomainDirectory.
            // Exceptions are logged and not rethrown, so the caller gets null if the failure came
            // before the buffer was allocated.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            fileName = File.Exists(fileName) ? fileName : AppConfig.CurrentDomainDirectory + fileName;
            FileStream fs = null;
            byte[] imageByte = null;
            try
            {
                // The read-only flag is cleared before the stream is opened.
                SetFileAttribute(fileName);
                fs = new FileStream(fileName, FileMode.Open);
                int len = (int)fs.Length;
                imageByte = new byte[len];
                fs.Read(imageByte, 0, len);
                // Files of 524288 bytes (512 × 1024) or more are passed to ImageCompress with that
                // same size as the target.
                if (imageByte.Length >= 512 * 1024)
                {
                    imageByte = ImageCompress.CompressImageByData(imageByte, 512 * 1024, fileName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

            }
            finally
            {
                // The stream is closed in finally, so a failed read or compression does not keep
                // the file open.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return imageByte;
        }

        #endregion


        /// <summary>
        /// 设置虚拟项目
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="addItem"></param>
        private void SetVirtualItem(Sp_item spItem, AddItemInfoDTO addItem)
        {
            // A trimmed, case-insensitive "true" gives 1; anything else, including null (turned
            // into ""), gives 0.
            if (spItem.Isvirtual == null) { spItem.Isvirtual = ""; }
            if (spItem.Isvirtual.ToLower().Trim() == "true")
                addItem.VirtualItem = 1;
            else
                addItem.VirtualItem = 0;
        }

        /// <summary>
        /// 设置运费承担
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetSellerPayFreight(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // Only Shipway "1" makes the seller pay (1); "2", empty and unknown codes all give 0.
            if (sp_Item.Shipway == null) { sp_Item.Shipway = ""; }
            switch (sp_Item.Shipway.Trim())
            {
                case "1":
                    addItem.SellerPayFreight = 1;
                    break;
                case "2":
                    addItem.SellerPayFreight = 0;
                    break;
                default:
                    addItem.SellerPayFreight = 0;
                    break;
            }
        }

        /// <summary>
        /// 设置是否二手商品
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetSecondHandItem(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // Neworold "2" marks the item as second-hand (1); "1", empty and unknown codes give 0.
            if (sp_Item.Neworold == null) { sp_Item.Neworold = ""; }
            switch (sp_Item.Neworold.Trim())
            {
                case "1":
                    addItem.SecondHandItem = 0;
                    break;
                case "2":
                    addItem.SecondHandItem = 1;
                    break;
                default:
                    addItem.SecondHandItem = 0;
                    break;
            }
        }

        /// <summary>
        /// 设置商品描述
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetDetailInfo(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // The stored content goes through the inherited GetContent with the shop id, then
            // through FormatHtml; with no content record, DetailInfo stays unset.
            Sp_itemContent itemContent = this._spItemContentDao.GetEntityByItemId(sp_Item.Id);
            if (itemContent != null)
            {
                addItem.DetailInfo =FormatHtml(this.GetContent(itemContent.Content,sp_Item.Shopid));
            }
        }

        /// <summary>
        /// 通过HTML元素格式化描述内容
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string FormatHtml(string html)
        {
            // The HtmlElement round trip happens only when HE is set and the html is not empty;
            // empty descriptions are returned unchanged.
            if (this.HE != null && !string.IsNullOrEmpty(html))
            {
                // Assigning InnerHtml and reading it back sends whatever the element reports for
                // the markup, which may differ from the input string.
                this.HE.InnerHtml = html;
                return HE.InnerHtml;
            }
            else
            {
                return html;
            }
        }

        /// <summary>
        /// 设置状态描述 是否出售、商品状态
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetItemState(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // Onsell "1" means for sale and "3" means scheduled; "2", empty and unknown codes keep
            // the item in store.
            if (sp_Item.Onsell == null) { sp_Item.Onsell = ""; }
            string tempTime = string.Empty;
            DateTime onselldate;
            int hour, m;
            switch (sp_Item.Onsell.Trim())
            {
                case "1":
                    addItem.ItemState = "IS_FOR_SALE";
                    break;
                case "2":
                    addItem.ItemState = "IS_IN_STORE";
                    break;
                case "3":
                    addItem.ItemState = "IS_SALE_ON_TIME";
                    tempTime = string.Empty;
                    // SaleTime is the date part of Onselldate plus the hour and minute fields,
                    // e.g. hour "9" and minute "30" give that day at 09:30:00.
                    onselldate = sp_Item.Onselldate.Date;
                    hour = DataConvert.ToInt(sp_Item.Onsellhour);
                    m = DataConvert.ToInt(sp_Item.Onsellmin);
                    // Values are added rather than set, so an hour above 23 rolls over into the
                    // next day.
                    onselldate = onselldate.AddHours(hour).AddMinutes(m);
                    addItem.SaleTime = onselldate.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                default:
                    addItem.ItemState = "IS_IN_STORE";
                    break;
            }
        }

        /// <summary>
        /// 设置重发
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetAutoReload(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            if (sp_Item.Isautopub == null) { sp_Item.Isautopub = ""; }
            if (sp_Item.Isautopub.ToLower().Trim() == "true")
                addItem.AutoReload = 1;
            else
                addItem.AutoReload = 0;
        }

        /// <summary>
        /// 设置出售周期
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetValidDuration(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // A null Validdate is treated as empty and gets the default duration.
            switch ((sp_Item.Validdate ?? "").Trim())
            {
                // Durations are in seconds: "7" gives 604800, and "14" or any other value gives
                // 1209600 (14 days).
                case "7":
                    addItem.ValidDuration = 7 * 24 * 60 * 60;
                    break;
                case "14":
                    addItem.ValidDuration = 14 * 24 * 60 * 60;
                    break;
                default:
                    addItem.ValidDuration = 14 * 24 * 60 * 60;
                    break;
            }
        }

        /// <summary>
        /// 设置类目
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetClassId(Sp_item sp_Item, AddItemInfoDTO addItem)
        {
            // ClassId is cleared first and set only when the item has a system sort record whose
            // sort has non-empty Keys; those Keys are converted to a number.
            addItem.ClassId = null;
            Sp_sysSort sysSort = this._spSysSortDao.GetEntityByItemId(sp_Item.Id);
            if (sysSort != null)
            {
                Sys_sysSort sys_SysSort = ProductData.GetSortById(sysSort.Syssortid);
                if (sys_SysSort != null && !string.IsNullOrEmpty(sys_SysSort.Keys))
                {
                    addItem.ClassId = DataConvert.ToLong(sys_SysSort.Keys);
                }
            }
        }


        //商品属性
        private void SetAttrbute(Sp_item spItem, AddItemInfoDTO addItem)
        {
            // Groups the item's properties by SysProperty.Id. The first property of each group
            // becomes the dictionary value, and every property, that first one included, is added
            // to its ChildSpPorpertyList, which must therefore be non-null. Properties without
            // SysProperty are skipped, and Valuetypes other than 0, 1 and 2 add nothing.
            List<string> attrList = new List<string>();
            List<string> attr2List = new List<string>();
            IList<Sp_property> pptyList = this._spPropertyDao.GetList(spItem.Id);
            Dictionary<int, Sp_property> dic = new Dictionary<int, Sp_property>();
            foreach (Sp_property ppty in pptyList)
            {
                if (ppty.SysProperty == null)
                {
                    continue;
                }
                if (!dic.ContainsKey(ppty.SysProperty.Id))
                {
                    dic.Add(ppty.SysProperty.Id, ppty);
                }
                dic[ppty.SysProperty.Id].ChildSpPorpertyList.Add(ppty);
            }

            long keys;
            long value;
            foreach (KeyValuePair<int, Sp_property> keyValuePair in dic)
            {
                switch (keyValuePair.Value.SysProperty.Valuetype)
                {
                    case 0:
                        // Type 0 writes key and value in lowercase hex, e.g. key 100 and value 26
                        // give "64:1a".
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        value = DataConvert.ToLong(keyValuePair.Value.Value);
                        attr2List.Add(string.Format("{0}:{1}", keys.ToString("x"), value.ToString("x")));
                        break;
                    case 1:
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        // Type 1 combines every value in the group into one bit mask; see
                        // GetCheckboxAttrValue.
                        value = GetCheckboxAttrValue(keyValuePair.Value);
                        attr2List.Add(string.Format("{0}:{1}", keys.ToString("x"), value.ToString("x")));
                        break;
                    case 2:
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        // Type 2 writes "key:1" to the first list and the raw value to the second,
                        // e.g. "c8:1" and "c8:Blue".
                        value = 1;
                        attr2List.Add(string.Format("{0}:{1}", keys.ToString("x"), value.ToString("x")));
                        attrList.Add(string.Format("{0}:{1}", keys.ToString("x"), keyValuePair.Value.Value));
                        break;
                }
            }
            // For example, one type 0 group and one type 2 group give "64:1a|c8:1^c8:Blue".
            addItem.Attr = string.Format("{0}^{1}", string.Join("|", attr2List.ToArray()), string.Join("|", attrList.ToArray()));
        }

        /// <summary>
        /// 获取多选的属性值的和
        /// </summary>
        /// <param name="spProperty"></param>
        /// <returns></returns>
        private long GetCheckboxAttrValue(Sp_property spProperty)
        {
            // Each child value n contributes 2^(n-1), e.g. values 1 and 3 give 1 + 4 = 5. The sum
            // is accumulated as a double and converted with DataConvert.ToLong, and a repeated
            // value is counted twice.
            long temp = 0;
            double result = 0;
            if (spProperty != null && spProperty.ChildSpPorpertyList != null)
            {
                foreach (Sp_property sp in spProperty.ChildSpPorpertyList)
                {
                    temp = DataConvert.ToLong(sp.Value);
                    result += Math.Pow(2, (temp - 1));
                }
            }
            return DataConvert.ToLong(result);
        }

        //商品属性2
        private void SetAttr2(Sp_item spItem, AddItemInfoDTO addItem)
        {
            // Builds Attr2 as "version=1," plus a '|'-separated main list and, when non-empty, "^"
            // and a secondary list. Values go to the secondary list when the SysProperty has a
            // Parentname and the property's Name is blank or the SysProperty name is 其他/其它, or
            // when the SysProperty name contains 其他. Checkbox (type 2) values feed both lists;
            // select (type 1) and all other values go to the main list.
            string oapiAttribute = "";
            string oapiAttribute2 = "";
            IList<Sp_property> pptyList = this._spPropertyDao.GetList(spItem.Id);
            //定义FirstKey list集合用于判定FirstKey是否重复出现，若属性类型不为select则此FirstKey记入list集合，之后判定若FirstKey已记入list,则不再做任何处理
            List<int> pidlist = new List<int>();
            StringBuilder sb1 = null;
            foreach (Sp_property Property in pptyList)
            {
                bool rtn = false;
                foreach (int p in pidlist)
                {
                    // Only select properties are added to pidlist, so each select Propertyid is
                    // emitted once, carrying all of its values.
                    if (pidlist.Contains(Property.Propertyid))
                    {
                        rtn = true;
                        break;
                    }
                }
                if (rtn) continue;

                var pptyName = DataConvert.ToString(Property.SysProperty.Name).Trim();
                var propValue = Property.Value.ToString();
                if (Property.SysProperty == null)
                {
                    continue;
                }
                var Keys = Property.SysProperty.Keys;
                var type = Property.SysProperty.Valuetype.ToString();
                var rtn1 = false;
                rtn1 = !string.IsNullOrEmpty(Property.SysProperty.Parentname);

                string firstKey = "";
                if (!string.IsNullOrEmpty(Keys))
                    firstKey = Convert.ToString(DataConvert.ToLong(Keys), 16);
                string secondKey = "";
                if (
                    (rtn1
                     &&
                     (DataConvert.ToString(Property.Name).Trim() == ""
                      || pptyName == "其他"
                      || pptyName == "其它"))
                    || pptyName.IndexOf("其他") > -1)
                {
                    if (type == 0.ToString())
                    {
                        #region
                        // A text value is replaced by its first digit run in hex, provided the
                        // value has some character outside U+FF00–U+FFFF, e.g. "128GB" gives "80".
                        // It is sent unchanged if it has no digits, uses only that range, or its
                        // digits overflow a long.
                        Match numberMatch = Regex.Match(propValue, @"\d+", RegexOptions.None);
                        if (numberMatch.Length > 0 && Regex.IsMatch(propValue, @"[^\uff00-\uffff]", RegexOptions.None))
                        {
                            secondKey = numberMatch.Groups[0].ToString();
                            long lng = 0;
                            if (long.TryParse(secondKey, out lng))
                            {
                                secondKey = Convert.ToString(Convert.ToInt64(secondKey), 16);
                            }
                            else
                            {
                                secondKey = propValue;
                            }
                        }
                        else
                        {
                            secondKey = propValue;
                        }
                        #endregion
                        oapiAttribute2 += firstKey + ":" + secondKey + "|";

                    }
                    else
                    {
                        oapiAttribute2 += firstKey + ":" + propValue + "|";
                    }
                }
                else if (type == 2.ToString()) // checkbox
                {
                    // A checkbox puts "key:1" in the main list and "key:value" in the secondary
                    // list, e.g. "c8:1" and "c8:Blue".
                    oapiAttribute += firstKey + ":1|";
                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstKey);
                    sb.Append(":");
                    sb.Append(propValue);
                    sb.Append("|");
                    oapiAttribute2 += sb;
                }
                else
                {
                    if (type == 1.ToString()) //select多选类型
                    {
                        pidlist.Add(Property.Propertyid);
                        // All rows of this item sharing the Propertyid are fetched and their
                        // values joined in hex with commas, e.g. values 10 and 11 give "a,b".
                        IList<Sp_property> pptyList2 = this._spPropertyDao.GetList(spItem.Id, Property.Propertyid);
                        foreach (Sp_property Property1 in pptyList2)
                        {
                            secondKey = secondKey + Convert.ToString(DataConvert.ToInt(Property1.Value), 16) + ",";
                        }
                        secondKey = secondKey.TrimEnd(',');
                    }
                    else
                    {
                        #region 16进制值转换
                        Match numberMatch = Regex.Match(propValue, @"\d+", RegexOptions.None);
                        if (numberMatch.Length > 0 && Regex.IsMatch(propValue, @"[^\uff00-\uffff]", RegexOptions.None))
                        {
                            secondKey = numberMatch.Groups[0].ToString();
                            long lng = 0;
                            if (long.TryParse(secondKey, out lng))
                            {
                                secondKey = Convert.ToInt64(secondKey).ToString("x");
                            }
                            else
                            {
                                secondKey = propValue;
                            }
                        }
                        else
                        {
                            secondKey = propValue;
                        }
                        #endregion
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstKey);
                    sb.Append(":");
                    sb.Append(secondKey);
                    sb.Append("|");
                    oapiAttribute += sb;
                }
            }
            // Separators at both ends are trimmed, so main "64:80" and secondary "c8:Blue" end up
            // as "version=1,64:80^c8:Blue", after ’ is replaced by '.
            oapiAttribute = oapiAttribute.Trim('|');
            oapiAttribute2 = oapiAttribute2.Trim('|');

            if (oapiAttribute2.Length > 0)
            {
                sb1 = new StringBuilder();
                sb1.Append("^");
                sb1.Append(oapiAttribute2);
                oapiAttribute = oapiAttribute + sb1;
            }
            oapiAttribute = "version=1," + oapiAttribute.Replace("’", "'");

            addItem.Attr2 = oapiAttribute;
        }

        /// <summary>
        /// Classifies properties exactly as SetAttr2 does, but writes Attr without the version
        /// prefix. A select property becomes one hex bit mask instead of a value list. The
        /// secondary part always ends with 9999:9999, so "^" is always present.
        /// </summary>
        private void SetAttr(Sp_item spItem, AddItemInfoDTO addItem)
        {
            string oapiAttribute = "";
            string oapiAttribute2 = "";
            IList<Sp_property> pptyList = this._spPropertyDao.GetList(spItem.Id);
            List<int> pidlist = new List<int>();
            StringBuilder sb1 = null;
            foreach (Sp_property Property in pptyList)
            {
                bool rtn = false;
                foreach (int p in pidlist)
                {
                    if (pidlist.Contains(Property.Propertyid))
                    {
                        rtn = true;
                        break;
                    }
                }
                if (rtn) continue;

                var pptyName = DataConvert.ToString(Property.SysProperty.Name).Trim();
                var propValue = Property.Value.ToString();
                if (Property.SysProperty == null)
                {
                    continue;
                }
                var Keys = Property.SysProperty.Keys;
                var type = Property.SysProperty.Valuetype.ToString();
                var rtn1 = false;
                rtn1 = !string.IsNullOrEmpty(Property.SysProperty.Parentname);

                string firstKey = "";
                if (!string.IsNullOrEmpty(Keys))
                    firstKey = Convert.ToString(DataConvert.ToLong(Keys), 16);
                string secondKey = "";
                if (
                    (rtn1
                     &&
                     (DataConvert.ToString(Property.Name).Trim() == ""
                      || pptyName == "其他"
                      || pptyName == "其它"))
                    || pptyName.IndexOf("其他") > -1)
                {
                    if (type == 0.ToString())
                    {
                        #region
                        Match numberMatch = Regex.Match(propValue, @"\d+", RegexOptions.None);
                        if (numberMatch.Length > 0 && Regex.IsMatch(propValue, @"[^\uff00-\uffff]", RegexOptions.None))
                        {
                            secondKey = numberMatch.Groups[0].ToString();
                            long lng = 0;
                            if (long.TryParse(secondKey, out lng))
                            {
                                secondKey = Convert.ToString(Convert.ToInt64(secondKey), 16);
                            }
                            else
                            {
                                secondKey = propValue;
                            }
                        }
                        else
                        {
                            secondKey = propValue;
                        }
                        #endregion
                        oapiAttribute2 += firstKey + ":" + secondKey + "|";

                    }
                    else
                    {
                        oapiAttribute2 += firstKey + ":" + propValue + "|";
                    }
                }
                else if (type == 2.ToString()) // checkbox
                {
                    oapiAttribute += firstKey + ":1|";
                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstKey);
                    sb.Append(":");
                    sb.Append(propValue);
                    sb.Append("|");
                    oapiAttribute2 += sb;
                }
                else
                {
                    if (type == 1.ToString()) //select多选类型
                    {
                        pidlist.Add(Property.Propertyid);
                        long allValue = 0;
                        IList<Sp_property> pptyList2 = this._spPropertyDao.GetList(spItem.Id, Property.Propertyid);
                        foreach (Sp_property Property1 in pptyList2)
                        {
                            int current = DataConvert.ToInt(Property1.Value);
                            // Value n adds 2^(n-1), e.g. values 2 and 4 give 2 + 8 = 10, written
                            // as "a".
                            long enlarge = DataConvert.ToLong(Math.Pow(2, (current - 1)));
                            allValue += enlarge;
                        }
                        secondKey = Convert.ToString(allValue, 16);
                    }
                    else
                    {
                        #region 16进制值转换
                        Match numberMatch = Regex.Match(propValue, @"\d+", RegexOptions.None);
                        if (numberMatch.Length > 0 && Regex.IsMatch(propValue, @"[^\uff00-\uffff]", RegexOptions.None))
                        {
                            secondKey = numberMatch.Groups[0].ToString();
                            long lng = 0;
                            if (long.TryParse(secondKey, out lng))
                            {
                                secondKey = Convert.ToInt64(secondKey).ToString("x");
                            }
                            else
                            {
                                secondKey = propValue;
                            }
                        }
                        else
                        {
                            secondKey = propValue;
                        }
                        #endregion
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.Append(firstKey);
                    sb.Append(":");
                    sb.Append(secondKey);
                    sb.Append("|");
                    oapiAttribute += sb;
                }
            }
            oapiAttribute = oapiAttribute.Trim('|');
            StringBuilder sb3 = new StringBuilder();
            // The fixed pair follows all property pairs, e.g. secondary "c8:Blue" becomes
            // "c8:Blue|9999:9999".
            sb3.Append("9999:9999");
            sb3.Append("|");
            oapiAttribute2 += sb3;
            oapiAttribute2 = oapiAttribute2.Trim('|');

            if (oapiAttribute2.Length > 0)
            {
                sb1 = new StringBuilder();
                sb1.Append("^");
                sb1.Append(oapiAttribute2);
                oapiAttribute = oapiAttribute + sb1;
            }
            oapiAttribute = oapiAttribute.Replace("’", "'");
            addItem.Attr = oapiAttribute;
        }

        //商品库存
        private void SetStockInfo(Sp_item spItem, AddItemInfoDTO addItem,long sellerUin)
        {
            // With sell properties, each row becomes a StockInfoDTO holding the price in
            // hundredths, count, remark, Code as StockId, Status 2 and the seller number, and a
            // parallel "price,count,attrs,code,remark" string is built. Without sell properties,
            // one "price,count" line from the item itself goes into StockInfo.
            IList<Sp_sellProperty> sp_sellPropertyList = this._spSellPropertyDao.GetListByItemId(spItem.Id);
            IList<string> stockInfoList = new List<string>();
            IList<StockInfoDTO> stockInfoDTOList = new List<StockInfoDTO>();
            string itemStockInfo = string.Empty;
            if (sp_sellPropertyList != null && sp_sellPropertyList.Count > 0) //有销售属性
            {
                for (int i = 0; i < sp_sellPropertyList.Count; i++)
                {
                    Sp_sellProperty sp_sellProperty = sp_sellPropertyList[i];
                    StockInfoDTO stockInfoDTO = new StockInfoDTO();
                    // Only the third and fourth fields of each four-field segment are kept; see
                    // GetStockAttr.
                    stockInfoDTO.Attr = this.GetStockAttr(sp_sellProperty.Sellproinfos);
                    stockInfoDTO.Desc = sp_sellProperty.Remark;
                    stockInfoDTO.ItemId = spItem.Id;
                    stockInfoDTO.Num = sp_sellProperty.Nums;
                    // Prices are converted to hundredths, e.g. 12.5 becomes 1250.
                    stockInfoDTO.Price = DataConvert.ToLong(sp_sellProperty.Price * 100);
                    stockInfoDTO.SaleAttr = sp_sellProperty.Saleattr;
                    stockInfoDTO.StockId = sp_sellProperty.Code;
                    stockInfoDTO.SellerUin = sellerUin;
                    stockInfoDTO.Status = 2;
                    stockInfoDTOList.Add(stockInfoDTO);
                    string itemSaleAttr = sp_sellPropertyList[i].Sellproinfos;
                    int itemNum = sp_sellPropertyList[i].Nums;
                    string itemCode = sp_sellPropertyList[i].Code;
                    string itemDesc = sp_sellPropertyList[i].Remark;
                    string isSale = string.Empty;
                    if (!string.IsNullOrEmpty(itemSaleAttr))
                    {
                        // Applies the same field selection as GetStockAttr, this time for the
                        // string form.
                        string[] seeds = itemSaleAttr.Split('|');//105723954:0:残:全|100005014:0:全新:全新
                        for (int j = 0; j < seeds.Length; j++)
                        {
                            string[] temp = seeds[j].Split(':');
                            if (temp.Length == 4)
                            {
                                isSale += (temp[2] + ":" + temp[3] + "|");
                            }
                        }
                        isSale = isSale.Trim('|');
                    }
                    // For example, price 12.5, 3 in stock, attrs "Red:Red", code "C1" and remark
                    // "x" give "1250,3,Red:Red,C1,x".
                    itemStockInfo = DataConvert.ToInt(sp_sellPropertyList[i].Price * 100).ToString() + ","
                        + itemNum + "," + isSale + "," + itemCode + "," + itemDesc;
                    stockInfoList.Add(itemStockInfo);
                }
                // In this branch only StockJsonList is assigned to the DTO; StockInfo is left as
                // it was.
                addItem.StockJsonList = stockInfoDTOList;
            }
            else
            {
                //没有销售属性只有一条
                itemStockInfo = DataConvert.ToInt(spItem.Price * 100).ToString() + "," + spItem.Nums;
                // For example, item price 12.5 with Nums 3 gives the single line "1250,3".
                stockInfoList.Add(itemStockInfo);
                addItem.StockInfo = stockInfoList;
            }
        }

        /// <summary>
        /// Splits on '|' and then ':', keeping fields 3 and 4 of each segment that has exactly four
        /// fields, e.g. "11:0:Red:Red|12:0:L:XL" gives "Red:Red|L:XL". Other segments are dropped,
        /// and null or empty input returns "".
        /// </summary>
        private string GetStockAttr(string sellProInfos)
        {
            string isSale = "";
            if (!string.IsNullOrEmpty(sellProInfos))
            {
                string[] seeds = sellProInfos.Split('|');//105723954:0:残:全|100005014:0:全新:全新
                for (int j = 0; j < seeds.Length; j++)
                {
                    string[] temp = seeds[j].Split(':');
                    if (temp.Length == 4)
                    {
                        isSale += (temp[2] + ":" + temp[3] + "|");
                    }
                }
                isSale = isSale.Trim('|');
            }
            return isSale;
        }
    }
}
