/*
 * Compares an item with the copy of the same item, matched by Onlinekey, from the task that
 * GetOldSpTask returns, and sends an edit request to the remote item API through
 * ToolServer.Paipai.Item for the changed fields only. Upload runs a compliance check and builds an
 * EditItemInfoDTO field by field, each guarded by IsUpdate or a related detector. It sends the
 * edit, and on success saves the local item and sends the detail content. It then uploads the main
 * pictures and the stock images, each only when its detector finds a change. Every detector clears
 * the shared isNotUpdateBase flag, which Upload resets first and reads last to report an item with
 * no changes. The attribute builders encode property keys and numeric values as lowercase
 * hexadecimal, separated by "|" and "^".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.BatchEdit.DbEntity;
using jalrero.BatchEdit.Common;
using Open.Paipai.Request;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Open.Paipai.Request.DTO;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using jalrero.BatchEdit.IDao;
using System.IO;
using System.Windows.Forms;
using jalrero.BatchEdit.IService;
using System.Text.RegularExpressions;
using System.Web;

namespace jalrero.BatchEdit.Service
{

    /// <summary>
    /// Edits an item that is already online: every request this class sends carries the item's
    /// Onlinekey (or the online key passed along) as ItemCode, so the remote side updates that item
    /// in place.
    /// </summary>
    public class ItemUpdatePaipaiService : PaipaiService, IUploadBaseService, IServiceBase
    {
        /// <summary>
        /// Hosted browser element that FormatHtml uses to reformat detail HTML by writing and
        /// reading InnerHtml; while it is null, detail HTML is sent exactly as GetContent returns
        /// it.
        /// </summary>
        public HtmlElement HE { get; set; }
        private ISpItemUploadDao _spItemUploadDao;
        private ISpTaskDao _spTaskDao;
        /// <summary>
        /// True until some comparison finds a difference. IsUpdate, IsUpdatePic, IsUpdateSellPic,
        /// IsUpdateShipWay, SetClassId and SetStockInfo set it to false. Upload reads it after all
        /// steps succeed to add the "no changes" message. Because it lives on the instance, its
        /// value covers one Upload call only if Upload resets it first.
        /// </summary>
        private bool isNotUpdateBase = true;
        /// <summary>
        /// Both data-access objects are held for the life of the service; item, picture, property,
        /// content and sort lookups go through _spItemUploadDao, and only the previous-task lookup
        /// uses _spTaskDao.
        /// </summary>
        public ItemUpdatePaipaiService(ISpItemUploadDao SpItemUploadDao, ISpTaskDao SpTaskDao)
        {
            _spItemUploadDao = SpItemUploadDao;
            _spTaskDao = SpTaskDao;
        }
        /// <summary>
        /// Returns as soon as one stage fails: the compliance check, the item edit, the picture
        /// upload or the stock-image upload. Each failure after the compliance check carries
        /// OnlineKey. Any exception is turned into a message by GetUploadMessage instead of
        /// reaching the caller. A call that passes every stage returns the message of the last
        /// stage that ran.
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Must happen before any detector runs, or a difference found in an earlier call on
            // this instance would suppress the "no changes" note for an item that really is
            // unchanged.
            isNotUpdateBase = true;
            // Kept outside the try so the catch block can attach it; if the failure comes before
            // the item is loaded, it is still empty there.
            string OnlineKey = string.Empty;
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                #region 合规性检查
                // The check service is resolved by the key "2" and given the tool code before use.
                // A non-empty error text stops the upload before any data is loaded or any remote
                // call is made.
                IItemCheckService sv = ObjectGetter.GetServiceByName<IItemCheckService>("2");
                sv.ToolCode = CommonData.ToolCode;
                string errMessage = sv.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    uploadMessage.ErrorMessage = errMessage;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }
                #endregion 合规性检查
                UploadEditItemRequest uploadItem = null;
                UploadEditItemResponse rspUploadItem = null;
                // The new item is read by its local id. The baseline is read by the same Onlinekey
                // within the previous task, so the two rows describe the same online item at two
                // points in time.
                var item = _spItemUploadDao.GetSpItemById(uploadTaskDetail.Itemid);
                OnlineKey = item.Onlinekey;
                var oldTask = _spTaskDao.GetOldSpTask();
                Sp_item oldItem = null;
                if (oldTask != null)
                {
                    oldItem = _spItemUploadDao.GetSpItemByOnlineKey(item.Onlinekey, oldTask.Id);
                }
                // Only ItemCode and SellerUin are always filled. The other fields are filled only
                // when they differ from the baseline, except ClassId (reset first), SecondHandItem
                // and the stock fields, which the helpers always set. CountryId and Theme are
                // explicitly nulled.
                var editItem = new EditItemInfoDTO();
                //Attr2

                var newAttr2 = GetAttr2(item);
                // Both attribute strings are built by the same encoder, so a plain string
                // comparison is enough to tell whether any property value changed.
                var oldAttr2 = GetAttr2(oldItem);

                if (IsUpdate(oldAttr2, newAttr2))
                    editItem.Attr2 = newAttr2;

                //ClassId
                SetClassId(item, editItem, oldItem);


                // The shop's Username is converted to a number and used as SellerUin both here and
                // in the content request sent after a successful edit.
                var shop = ToolServer.ShopData.GetShopById(item.Shopid);
                long sellerUin = DataConvert.ToLong(shop.Username);
                editItem.SellerUin = sellerUin;
                if (IsUpdate(oldItem.Name, item.Name))
                    editItem.ItemName = item.Name;
                // The online key is what identifies the remote item; it is sent even when nothing
                // else changed.
                editItem.ItemCode = item.Onlinekey;
                // Null is replaced by an empty string on the item object itself, and that object
                // is later saved by UpdateSpItem, so the normalised value is what gets stored.
                if (item.Selltype == null)
                    item.Selltype = string.Empty;
                // City and Province are compared as stored values and converted to numbers only
                // when they changed; a value that DataConvert.ToLong cannot read still counts as a
                // change.
                if (IsUpdate(oldItem.City, item.City))
                    editItem.CityId = DataConvert.ToLong(item.City);
                if (IsUpdate(oldItem.Province, item.Province))
                    editItem.ProvinceId = DataConvert.ToLong(item.Province);
                editItem.CountryId = null;
                editItem.Theme = null;

                // SetValidDuration maps "7" and "14" to seconds and anything else to the 14-day
                // value.
                if (IsUpdate(oldItem.Validdate, item.Validdate))
                    SetValidDuration(item, editItem);
                if (IsUpdate(oldItem.Isautopub, item.Isautopub))
                    SetAutoReload(item, editItem);

                // Only normalises Onsell to an empty string; no listing state is put on the
                // request.
                SetItemState(item, editItem);

                // IsUpdate runs first, so clearing Code still marks the item as changed even
                // though nothing is sent for an empty Code.
                if (IsUpdate(oldItem.Code, item.Code) && !string.IsNullOrEmpty(item.Code))
                    editItem.ItemLocalCode = item.Code;

                // Isrepair and Isticket use "1" for yes, while Isrmd and Isreturn use "true"; each
                // is trimmed and lower-cased first, so " TRUE " gives 1 and "yes" gives 0.
                if (IsUpdate(oldItem.Isrepair, item.Isrepair) && !string.IsNullOrEmpty(item.Isrepair))
                {
                    if (item.Isrepair.ToLower().Trim() == "1")
                        editItem.WarrantyItem = 1;
                    else
                        editItem.WarrantyItem = 0;
                }

                if (IsUpdate(oldItem.Isticket, item.Isticket) && !string.IsNullOrEmpty(item.Isticket))
                {

                    if (item.Isticket.ToLower().Trim() == "1")
                        editItem.InvoiceItem = 1;
                    else
                        editItem.InvoiceItem = 0;
                }

                if (IsUpdate(oldItem.Isrmd, item.Isrmd) && !string.IsNullOrEmpty(item.Isrmd))
                {
                    if (item.Isrmd.ToLower().Trim() == "true")
                        editItem.WindowItem = 1;
                    else
                        editItem.WindowItem = 0;
                }
                if (IsUpdate(oldItem.Isreturn, item.Isreturn) && !string.IsNullOrEmpty(item.Isreturn))
                {
                    if (item.Isreturn.ToLower().Trim() == "true")
                        editItem.Guarantee7Days = 1;
                    else
                        editItem.Guarantee7Days = 0;
                }

                // Limitnums is passed through unchanged whenever it differs from the baseline,
                // including a change to null.
                if (IsUpdate(oldItem.Limitnums, item.Limitnums))
                    editItem.BuyLimit = item.Limitnums;
                // These two run on every upload: SetVirtualItem only normalises Isvirtual, and
                // SetSecondHandItem always sets SecondHandItem.
                SetVirtualItem(item, editItem);
                SetSecondHandItem(item, editItem);
                // The arguments are in the reverse order from the other calls; this has no effect
                // because the static Equals used by IsUpdate is symmetric.
                if (IsUpdate(item.Shipway, oldItem.Shipway))
                    SetSellerPayFreight(item, editItem);
                // IsUpdateShipWay also looks at the template flag, the template id and the three
                // fees, so a fee change alone still resends the freight settings.
                if (IsUpdateShipWay(item, oldItem))
                    SetShopCost(item, editItem);
                // Always runs. It sets StockJsonList when the item has sell-property rows, and
                // StockInfo otherwise.
                SetStockInfo(item, editItem, sellerUin, oldItem);
                // An empty Shopsortids is never sent, but the comparison still counts a change to
                // empty.
                if (IsUpdate(oldItem.Shopsortids, item.Shopsortids) && !string.IsNullOrEmpty(item.Shopsortids))
                    editItem.CategoryId = GetCategoryId(item);

                uploadItem = new UploadEditItemRequest(editItem);
                // The shop id selects which shop's connection the request goes through.
                rspUploadItem = ToolServer.Paipai.Item.UploadEditItem(uploadItem, item.Shopid);
                
                // Only after a successful edit is the local item saved and the detail content
                // sent. The content response is discarded, so it has no effect on the returned
                // message.
                if (rspUploadItem != null && !rspUploadItem.IsError)
                {
                    // Showurl is the fixed auction URL prefix followed by the online key, stored
                    // locally with the rest of the item.
                    item.Showurl = "http://auction1.paipai.com/" + item.Onlinekey;
                    _spItemUploadDao.UpdateSpItem(item);
                    //更新商品详细
                    var editItemContentDTO = new EditItemContentDTO();
                    SetDetailInfo(item, editItemContentDTO);
                    editItemContentDTO.SellerUin = sellerUin;

                    var uploadItemContentRequest = new UploadEditItemContentRequest(editItemContentDTO);
                    ToolServer.Paipai.Item.UploadEditItemContent(uploadItemContentRequest, item.Shopid);
                }
                // From here the result of the item edit alone decides whether pictures are
                // attempted; the content upload above has no say.
                uploadMessage = GetUploadMessage(rspUploadItem);
                if (!uploadMessage.IsOk)
                {
                    uploadMessage.OnlineKey = OnlineKey;
                    return uploadMessage;
                }

                // Pictures are checked only after a successful edit, and a picture failure is
                // returned even though the item fields were already updated remotely.
                if (IsUpdatePic(item, oldItem))
                {
                    uploadMessage = AddItemImages(item, OnlineKey, shop);
                    if (!uploadMessage.IsOk)
                    {
                        uploadMessage.OnlineKey = OnlineKey;
                        return uploadMessage;
                    }
                }
                
                // Stock images are uploaded whenever any custom property points at a local file;
                // the baseline item plays no part in this check.
                if (IsUpdateSellPic(item))
                {
                    uploadMessage = AddItemStockImage(item, OnlineKey, shop);
                    if (!uploadMessage.IsOk)
                    {
                        uploadMessage.OnlineKey = OnlineKey;
                        return uploadMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookups, detectors or remote calls all end here.
                // GetUploadMessage builds the failure message and the online key is attached.
                uploadMessage = GetUploadMessage(ex);
                uploadMessage.OnlineKey = OnlineKey;
                return uploadMessage;
            }
            // Reached only after every stage that ran reported IsOk, so the "no changes" text is
            // added to a successful message rather than a failed one.
            if (isNotUpdateBase)
                uploadMessage.ErrorMessage="该商品未发生任何变更";
            return uploadMessage;
        }

        /// <summary>
        /// Uses the static object.Equals, so two nulls are equal, null against "" is a change, and
        /// boxed values must match in type as well as value: int 5 and long 5 differ. A difference
        /// also clears isNotUpdateBase, so calling this only for its result still marks the item as
        /// changed.
        /// </summary>
        private bool IsUpdate(object oldValue, object newValue)
        {
            if (!Equals(oldValue, newValue))
                isNotUpdateBase = false;
            return !Equals(oldValue, newValue);
        }
        /// <summary>
        /// Looks at the first five pictures of the new item at most. A picture with a Localpath
        /// counts as changed whatever its URL. Otherwise the URLs are compared at the same index in
        /// both lists. Example: three new pictures with the second having a local path returns true
        /// at index 1 without looking at the third.
        /// </summary>
        private bool IsUpdatePic(Sp_item spItem, Sp_item oldSpItem)
        {
            IList<Sp_pictures> picListNew = _spItemUploadDao.GetSpPicListByItemId(spItem.Id);
            IList<Sp_pictures> oldPicList = _spItemUploadDao.GetSpPicListByItemId(oldSpItem.Id);
            int picNums = picListNew.Count;
            if (picNums > 5)
                picNums = 5;
            for (int i = 0; i < picNums; i++)
            {
                if (!string.IsNullOrEmpty(picListNew[i].Localpath) || !picListNew[i].Url.Equals(oldPicList[i].Url))
                {
                    isNotUpdateBase = false;
                    return true;
                }
            }
            return false;
        }
        private bool IsUpdateSellPic(Sp_item spItem)
        {
            IList<Sp_customPropertyValue> customProList = _spItemUploadDao.GetCustomProListByItemId(spItem.Id);
            if (customProList != null && customProList.Count > 0)
                foreach (var cusPro in customProList)
                {
                    if (!string.IsNullOrEmpty(cusPro.PicFile) && cusPro.PicFile.IndexOf("http://", StringComparison.OrdinalIgnoreCase) <0)
                    {
                        isNotUpdateBase = false;
                        return true;
                    }
                }
            return false;
        }
        /// <summary>
        /// A different Shipway always counts as a change. When both items have Shipway "2", a
        /// different Useshiptpl counts; when both use template "1", a different Shiptplid counts;
        /// and a different slow, fast or EMS fee counts too. Any other matching Shipway, such as
        /// "1" on both, returns false.
        /// </summary>
        private bool IsUpdateShipWay(Sp_item newItem, Sp_item oldItem)
        {
            if (newItem.Shipway != oldItem.Shipway)
            {
                isNotUpdateBase = false;
                return true;
            }
            if (newItem.Shipway == oldItem.Shipway && newItem.Shipway.Trim() == "2")
            {
                if (newItem.Useshiptpl != oldItem.Useshiptpl)
                {
                    isNotUpdateBase = false;
                    return true;
                }
                if (newItem.Useshiptpl == oldItem.Useshiptpl && oldItem.Useshiptpl.Trim().ToLower() == "1" && newItem.Shiptplid != oldItem.Shiptplid)
                {
                    isNotUpdateBase = false;
                    return true;
                }
                if (newItem.Shipslow != oldItem.Shipslow || newItem.Shipfast != oldItem.Shipfast || newItem.Shipems != oldItem.Shipems)
                {
                    isNotUpdateBase = false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Always answers no for this service.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        /// <summary>
        /// Shipway "1" gives FreightId 1. Shipway "2" with Useshiptpl "2" gives FreightId 0 and the
        /// three fees times 100, so 12.5 becomes 1250. With Useshiptpl "1", the shop's shipping
        /// template supplies FreightId from its Keys, and FreightId stays 0 if the template is not
        /// found. Any other combination leaves FreightId unset. Nulls are replaced on the item
        /// itself.
        /// </summary>
        private void SetShopCost(Sp_item spItem, EditItemInfoDTO editItem)
        {
            if (spItem.Shipway == null)
                spItem.Shipway = string.Empty;
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    editItem.FreightId = 1;
                    break;
                case "2":
                    if (spItem.Useshiptpl == null)
                        spItem.Useshiptpl = string.Empty;
                    switch (spItem.Useshiptpl.Trim())
                    {
                        case "2":
                            editItem.FreightId = 0;
                            editItem.MailPrice = DataConvert.ToLong(spItem.Shipslow * 100);
                            editItem.ExpressPrice = DataConvert.ToLong(spItem.Shipfast * 100);
                            editItem.EmsPrice = DataConvert.ToLong(spItem.Shipems * 100);
                            break;
                        case "1":
                            editItem.FreightId = 0;
                            var shipShop = ToolServer.ShopData.GetShopShipById(spItem.Shiptplid);
                            if (shipShop == null)
                                break;
                            editItem.FreightId = DataConvert.ToLong(shipShop.Keys);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends one request per custom property that has both a name and a value and whose picture
        /// is a local file, using "name:value" as StockStr. Properties whose file cannot be read
        /// are skipped. The loop stops at the first error response. If nothing was sent the result
        /// is success, otherwise it is built from the last response.
        /// </summary>
        private UploadMessage AddItemStockImage(Sp_item sp_item, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadItemStockImageRequest uploadItem = null;
                UploadItemStockImageResponse rspUploadItem = null;
                Open.Paipai.Request.DTO.UploadItemStockImageDTO uploadItemImage = null;
                IList<Sp_customPropertyValue> customProList = _spItemUploadDao.GetCustomProListByItemId(sp_item.Id);
                if (customProList == null || customProList.Count <= 0)
                    return new UploadMessage(true, string.Empty);

                string stockStr = string.Empty;
                foreach (var cusPro in customProList)
                {
                    if (cusPro != null)
                        if (!string.IsNullOrEmpty(cusPro.Custompropertyname) && !string.IsNullOrEmpty(cusPro.Custompropertyvalue))
                        {
                            if (cusPro.PicFile.IndexOf("http://", StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                continue;
                            }
                            // Only the name is trimmed: name " Color " and value "Red " give
                            // "Color:Red ".
                            var stockInfo = cusPro.Custompropertyname.Trim() + ":" + cusPro.Custompropertyvalue;
                            uploadItemImage = new Open.Paipai.Request.DTO.UploadItemStockImageDTO();
                            uploadItemImage.ItemCode = itemCode;
                            uploadItemImage.Pic = GetImageToByteArray(cusPro.PicFile);
                            // GetImageToByteArray returns null when the file cannot be opened;
                            // that property is skipped without affecting the result.
                            if (uploadItemImage.Pic == null)
                                continue;
                            uploadItemImage.StockStr = stockInfo;
                            uploadItem = new UploadItemStockImageRequest(uploadItemImage);
                            rspUploadItem = ToolServer.Paipai.Item.UploadItemStockImage(uploadItem, sp_item.Shopid);
                            if (rspUploadItem != null && rspUploadItem.IsError)
                                break;
                        }
                }
                // Still null here means no request was sent, for example when every picture
                // already has a remote URL.
                if (rspUploadItem == null)
                    return new UploadMessage(true, string.Empty);
                return GetUploadMessage(rspUploadItem);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }
        /// <summary>
        /// Uploads at most the first five pictures, each with its zero-based position as Index, and
        /// stops at the first error response. If a picture file is missing, a failure naming its
        /// zero-based index is returned, so the first picture reads as number 0. If no request was
        /// sent the result is success.
        /// </summary>
        private UploadMessage AddItemImages(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadEditItemPicRequest uploadItem = null;
                UploadEditItemPicResponse rspUploadItem = null;
                IList<Sp_pictures> picList = _spItemUploadDao.GetSpPicListByItemId(spItem.Id);
                EditItemPicDTO addItemImage = new EditItemPicDTO();
                int picNums = picList.Count;
                if (picNums > 5)
                    picNums = 5;
                for (int i = 0; i < picNums; i++)
                {
                    addItemImage = UploadPhoto(spItem, picList[i], itemCode, shop);
                    if (addItemImage == null)
                    {
                        var um = new UploadMessage();
                        um.IsOk = false;
                        um.ErrorMessage = "第" + i + "张主图下载到本地失败";
                        um.OnlineKey = itemCode;
                        return um;
                    }
                    addItemImage.Index = i;
                    uploadItem = new UploadEditItemPicRequest(addItemImage);
                    rspUploadItem = ToolServer.Paipai.Item.UploadEditItemPic(uploadItem, spItem.Shopid);
                    if (rspUploadItem != null && rspUploadItem.IsError)
                        break;
                }
                if (rspUploadItem == null)
                    return new UploadMessage(true, string.Empty);
                return GetUploadMessage(rspUploadItem);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }
        /// <summary>
        /// Splits Shopsortids on commas and looks each piece up as a shop sort id, keeping the
        /// Apikey of every sort found in input order. Unknown ids are dropped. If nothing is found
        /// the result is a single ",". Example: "3,7" where only sort 3 exists, with Apikey "a",
        /// gives "a".
        /// </summary>
        private string GetCategoryId(Sp_item spItem)
        {
            var categoryStr = spItem.Shopsortids;
            var categoryIds = categoryStr.Split(',');
            string cateIds = null;
            foreach (var categoryId in categoryIds)
            {
                if (!string.IsNullOrEmpty(categoryId) || categoryId != "0")
                {
                    var shopsort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(categoryId));
                    if (shopsort == null)
                        continue;
                    if (string.IsNullOrEmpty(cateIds))
                        cateIds = shopsort.Apikey;
                    else
                        cateIds = cateIds + "," + shopsort.Apikey;
                }
            }
            if (string.IsNullOrEmpty(cateIds))
                cateIds = ",";
            return cateIds;
        }
        /// <summary>
        /// Performs the same comma-separated sort-to-Apikey mapping as GetCategoryId, but sends it
        /// as a separate edit request that carries only ItemCode, SellerUin and CategoryId.
        /// </summary>
        private UploadMessage AddItemCategory(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadEditItemRequest uploadItem = null;
                UploadEditItemResponse rspUploadItem = null;
                EditItemInfoDTO editItem = new EditItemInfoDTO();


                editItem.ItemCode = itemCode;
                editItem.SellerUin = DataConvert.ToLong(shop.Username);
                var categoryStr = spItem.Shopsortids;
                var categoryIds = categoryStr.Split(',');
                string cateIds = null;
                foreach (var categoryId in categoryIds)
                {
                    if (!string.IsNullOrEmpty(categoryId) || categoryId != "0")
                    {
                        var shopsort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(categoryId));
                        if (shopsort == null)
                            continue;
                        if (string.IsNullOrEmpty(cateIds))
                            cateIds = shopsort.Apikey;
                        else
                            cateIds = cateIds + "," + shopsort.Apikey;
                    }
                }
                if (string.IsNullOrEmpty(cateIds))
                    cateIds = ",";
                editItem.CategoryId = cateIds;
                uploadItem = new UploadEditItemRequest(editItem);
                rspUploadItem = ToolServer.Paipai.Item.UploadEditItem(uploadItem, spItem.Shopid);

                return GetUploadMessage(rspUploadItem);
            }
            catch (Exception ex)
            {
                return GetUploadMessage(ex);
            }
        }
        /// <summary>
        /// Builds the request for one main picture from the file at the application directory plus
        /// Localpath, and returns null when that file does not exist. ItemCode comes from the
        /// argument, or from the item's Onlinekey when the argument is empty; if both are empty it
        /// throws. PicName is the part after the last backslash, so "img\a\1.jpg" gives "1.jpg".
        /// </summary>
        private EditItemPicDTO UploadPhoto(Sp_item spItem, Sp_pictures sp_picture, string itemCode, Sys_shop shop)
        {
            //上传主图
            string fileName = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;

            if (!File.Exists(fileName))
                return null;

            EditItemPicDTO addItemPic = new EditItemPicDTO();
            addItemPic.SellerUin = DataConvert.ToLong(shop.Username);
            var itemId = spItem.Id;
            if (string.IsNullOrEmpty(itemCode))
            {
                var itemCd = spItem.Onlinekey;
                if (!string.IsNullOrEmpty(itemCd))
                    addItemPic.ItemCode = itemCd;
                else
                    throw new Exception("商品关键字为空，不能识别商品");
            }
            else
                addItemPic.ItemCode = itemCode;
            // Pic is null if the file exists but cannot be opened; the request is still returned
            // and sent.
            addItemPic.Pic = GetImageToByteArray(fileName);
            var Names = fileName.Split('\\');
            if (Names.Length > 0)
                addItemPic.PicName = Names[Names.Length - 1];
            else
                addItemPic.PicName = "new.jpg";
            return addItemPic;
        }

        /// <summary>
        /// 设置文件为非只读
        /// </summary>
        /// <param name="fullFileName">文件全名称</param>
        private static void SetFileAttribute(string fullFileName)
        {
            // Reads the attributes as text and looks for "ReadOnly". When found, all attributes
            // are replaced with Normal, which also clears flags such as Hidden or Archive.
            if (File.Exists(fullFileName))
            {
                FileInfo fi = new FileInfo(fullFileName);
                if (fi.Attributes.ToString().IndexOf("ReadOnly") > -1)
                    fi.Attributes = FileAttributes.Normal;
            }
        }

        /// <summary>
        /// A path that exists is used as given; otherwise it is taken as relative to the
        /// application directory. The read-only flag is cleared before the file is opened, and the
        /// whole file is read into an array sized from its length. Errors are logged rather than
        /// thrown, so a file that cannot be opened gives null.
        /// </summary>
        private byte[] GetImageToByteArray(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            fileName = File.Exists(fileName) ? fileName : AppConfig.CurrentDomainDirectory + fileName;
            FileStream fs = null;
            byte[] imageData = null;
            try
            {
                SetFileAttribute(fileName);
                fs = new FileStream(fileName, FileMode.Open);
                int byteLength = (int)fs.Length;
                imageData = new byte[byteLength];
                fs.Read(imageData, 0, byteLength);
            }
            catch (Exception ex)
            {
                // Logging is the only trace of a failed read; callers just see null.
                Log.WriteLog(ex);
            }
            finally
            {
                // The stream is closed in finally so a read error still releases the file.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return imageData;
        }

        /// <summary>
        /// Only normalises Isvirtual on the item; no field of the edit request is set.
        /// </summary>
        private void SetVirtualItem(Sp_item spItem, EditItemInfoDTO editsItem)
        {
            if (spItem.Isvirtual == null)
                spItem.Isvirtual = string.Empty;
        }
        /// <summary>
        /// Neworold "2" marks the item as second-hand (1); "1", empty and every other value give 0.
        /// </summary>
        private void SetSecondHandItem(Sp_item sp_Item, EditItemInfoDTO editItem)
        {
            if (sp_Item.Neworold == null)
                sp_Item.Neworold = string.Empty;
            switch (sp_Item.Neworold.Trim())
            {
                case "1":
                    editItem.SecondHandItem = 0;
                    break;
                case "2":
                    editItem.SecondHandItem = 1;
                    break;
                default:
                    editItem.SecondHandItem = 0;
                    break;
            }
        }
        /// <summary>
        /// Shipway "2" means the buyer pays (0); "1", empty and any other value mean the seller
        /// pays (1).
        /// </summary>
        private void SetSellerPayFreight(Sp_item spItem, EditItemInfoDTO editItem)
        {
            if (spItem.Shipway == null)
                spItem.Shipway = string.Empty;
            switch (spItem.Shipway.Trim())
            {
                case "1":
                    //1:卖家承担运费
                    editItem.SellerPayFreight = 1;
                    break;
                case "2":
                    editItem.SellerPayFreight = 0;
                    break;
                default:
                    editItem.SellerPayFreight = 1;
                    break;
            }
        }
        /// <summary>
        /// 获取详细描述信息
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItemContentDto"></param>
        private void SetDetailInfo(Sp_item sp_Item, EditItemContentDTO editItemContentDto)
        {
            Sp_itemContent itemContent = _spItemUploadDao.GetItemContentByItemId(sp_Item.Id);
            if (itemContent != null)
            {
                editItemContentDto.DetailInfo = FormatHtml(GetContent(itemContent.Content, sp_Item.Shopid));
                editItemContentDto.ItemCode = sp_Item.Onlinekey;
            }
        }
        /// <summary>
        /// 使用拍拍编辑器JS脚本规整HTML内容，以便生成拍拍网支持的内容格式
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string FormatHtml(string html)
        {
            // The HTML goes through the hosted editor element only when HE is set and html is
            // not empty; every other input is returned unchanged.
            if (HE != null && !string.IsNullOrEmpty(html))
            {
                // Assigning InnerHtml makes the hosted browser parse the markup. Reading it back
                // returns the browser's own serialisation, and that is what goes into DetailInfo.
                HE.InnerHtml = html;
                return HE.InnerHtml;
            }
            return html;
        }

        /// <summary>
        /// 是否立即上架
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        private void SetItemState(Sp_item sp_Item, EditItemInfoDTO editItem)
        {
            if (sp_Item.Onsell == null)
                sp_Item.Onsell = string.Empty;
        }

        /// <summary>
        /// "true", in any case and with surrounding spaces, turns automatic relisting on (1);
        /// anything else, including null, turns it off (0).
        /// </summary>
        private void SetAutoReload(Sp_item sp_Item, EditItemInfoDTO addItem)
        {
            if (sp_Item.Isautopub == null)
                sp_Item.Isautopub = string.Empty;
            if (sp_Item.Isautopub.ToLower().Trim() == "true")
                addItem.AutoReload = 1;
            else
                addItem.AutoReload = 0;
        }
        /// <summary>
        /// Durations are in seconds: 7 days is 604800 and 14 days is 1209600. Any other value falls
        /// back to 14 days, and so does a null Validdate.
        /// </summary>
        private void SetValidDuration(Sp_item sp_Item, EditItemInfoDTO addItem)
        {
            switch ((sp_Item.Validdate ?? "").Trim())
            {
                case "7":
                    addItem.ValidDuration = 604800;
                    break;
                case "14":
                    addItem.ValidDuration = 1209600;
                    break;
                default:
                    addItem.ValidDuration = 1209600;
                    break;
            }
        }
        /// <summary>
        /// 获取商品分类ID
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        /// <param name="oldSpItem"></param>
        private void SetClassId(Sp_item sp_Item, EditItemInfoDTO editItem, Sp_item oldSpItem)
        {
            editItem.ClassId = null;
            var sysSort = _spItemUploadDao.GetSysSortByItemId(sp_Item.Id);
            var oldSysSort = _spItemUploadDao.GetSysSortByItemId(oldSpItem.Id);
            if (sysSort != null && oldSysSort != null)
            {
                var newSort = ToolServer.ProductData.GetSortById(sysSort.Syssortid);
                var oldSort = ToolServer.ProductData.GetSortById(oldSysSort.Syssortid);
                if (newSort != null && !string.IsNullOrEmpty(newSort.Keys))
                {
                    if (oldSort != null && !string.IsNullOrEmpty(oldSort.Keys))
                    {
                        if (IsUpdate(newSort.Keys,oldSort.Keys))
                            editItem.ClassId = DataConvert.ToLong(newSort.Keys);
                    }
                    else
                    {
                        isNotUpdateBase = false;
                        editItem.ClassId = DataConvert.ToLong(newSort.Keys);
                    }
                }
            }

        }
        /// <summary>
        /// Groups the item's properties by SysProperty.Id. The first property of each group becomes
        /// its entry, and every member, the entry included, is added to the entry's
        /// ChildSpPorpertyList. It then writes "ids^texts" with hexadecimal keys. A text box gives
        /// key:value in hex, a check box uses GetCheckboxAttrValue, and a combo box puts key:1 in
        /// the first part and key:raw value in the second.
        /// </summary>
        private void SetAttrbute(Sp_item spItem, AddItemInfoDTO addItem)
        {
            List<string> attrs2 = new List<string>();
            List<string> attrs = new List<string>();
            IList<Sp_property> spPorpertyList = _spItemUploadDao.GetPropertyListByItemId(spItem.Id);
            Dictionary<int, Sp_property> parentPropertyDic = new Dictionary<int, Sp_property>();
            foreach (var sp in spPorpertyList)
            {
                if (sp.SysProperty != null)
                {
                    if (!parentPropertyDic.ContainsKey(sp.SysProperty.Id))
                        parentPropertyDic.Add(sp.SysProperty.Id, sp);
                    parentPropertyDic[sp.SysProperty.Id].ChildSpPorpertyList.Add(sp);
                }
            }
            foreach (var dic in parentPropertyDic)
            {
                string key;
                string value;
                switch (dic.Value.SysProperty.Valuetype)
                {
                    case 0://TextBox
                        // Example: Keys "255" and value "16" give "ff:10".
                        key = DataConvert.ToLong(dic.Value.SysProperty.Keys).ToString("x");
                        value = DataConvert.ToLong(dic.Value.Value).ToString("x");
                        attrs.Add(string.Format("{0}:{1}", key, value));
                        break;
                    case 1://CheckBox
                        key = DataConvert.ToLong(dic.Value.SysProperty.Keys).ToString("x");
                        value = GetCheckboxAttrValue(dic.Value).ToString("x");
                        attrs.Add(string.Format("{0}:{1}", key, value));
                        break;
                    case 2://ComboBox
                        key = DataConvert.ToLong(dic.Value.SysProperty.Keys).ToString("x");
                        value = "1";
                        attrs.Add(string.Format("{0}:{1}", key, value));
                        attrs2.Add(string.Format("{0}:{1}", key, dic.Value.Value));
                        break;
                }
            }
            addItem.Attr = string.Format("{0}^{1}", string.Join("|", attrs.ToArray()), string.Join("|", attrs2.ToArray()));
        }
        /// <summary>
        /// Each child value v is turned into the bit 2^(v-1): a child value of 3 gives 4. With no
        /// children, or a null property, the result is 0.
        /// </summary>
        private long GetCheckboxAttrValue(Sp_property spProperty)
        {
            long tmp;
            double radix = 0;
            if (spProperty != null && spProperty.ChildSpPorpertyList != null)
            {
                foreach (var child in spProperty.ChildSpPorpertyList)
                {
                    tmp = DataConvert.ToLong(child.Value);
                    radix = Math.Pow(2, DataConvert.ToLong(tmp - 1));
                }
            }
            return DataConvert.ToLong(radix);
        }
        /// <summary>
        /// Returns "version=1," followed by the id pairs and, if any, "^" and the text pairs, each
        /// part joined with "|". Properties under an "other" parent go to the text part. A combo
        /// box adds key:1 to the ids and key:value to the texts. A check box adds all its values
        /// once. Other types add the first digit run in hex. Example: combo box Keys 31, value 3
        /// gives "version=1,1f:1^1f:3".
        /// </summary>
        private string GetAttr2(Sp_item spItem)
        {
            string attrIds = "";
            string attrTexts = "";
            IList<Sp_property> spPorpertyList = _spItemUploadDao.GetPropertyListByItemId(spItem.Id);
            List<int> checkedIds = new List<int>();
            StringBuilder sb = null;
            foreach (var tp in spPorpertyList)
            {
                bool skip = false;
                //检测复选框属性是否已出现
                foreach (var cid in checkedIds)
                {
                    // Skips a property whose Propertyid has already been written as a check box,
                    // so the several rows of one check box produce a single entry.
                    if (checkedIds.Contains(tp.Propertyid))
                    {
                        skip = true;
                        break;
                    }
                }
                if (skip)
                    continue;
                string ParentName = DataConvert.ToString(tp.SysProperty.Name).Trim();
                string proValue = tp.Value.ToString();
                if (tp.SysProperty == null)
                    continue;
                string key = tp.SysProperty.Keys;
                string valueType = tp.SysProperty.Valuetype.ToString();
                bool hasParent = false;
                hasParent = !string.IsNullOrEmpty(tp.SysProperty.Parentname);
                string attrId = "";
                if (!string.IsNullOrEmpty(key))
                {
                    // The attribute id is the property's Keys rendered in lowercase hexadecimal;
                    // an empty Keys leaves the id empty, giving entries like ":value".
                    attrId = Convert.ToString(DataConvert.ToLong(key), 16);
                }
                string custom = "";
                // A property is treated as free text when it has a parent name and either its own
                // name is blank or the parent is named "其他" or "其它", or whenever that name
                // contains "其他". Such properties go only to the text part after "^".
                bool Is = (hasParent && (DataConvert.ToString(tp.Name).Trim() == "" || ParentName == "其他" || ParentName == "其它")) || (ParentName.IndexOf("其他") > -1);
                if (Is)
                {
                    if (valueType == 0.ToString())//TextBox 文本框
                    {
                        // Takes the first run of digits. It is used only when the value also
                        // contains a character outside U+FF00–U+FFFF, where full-width forms live.
                        // For example "12 cm" gives "c". A digit run too long for a long, or a
                        // value made only of full-width characters, is kept unchanged.
                        Match m = Regex.Match(proValue, @"\d+", RegexOptions.None);
                        if (m.Length > 0
                            && System.Text.RegularExpressions.Regex.IsMatch(proValue, "[^\\uff00-\\uffff]", System.Text.RegularExpressions.RegexOptions.None))
                        {
                            custom = m.Groups[0].ToString();
                            long j = 0;
                            var isInt64 = long.TryParse(custom, out j);
                            if (isInt64)
                            {
                                custom = Convert.ToString(Convert.ToInt64(custom), 16);
                            }
                            else
                            {
                                custom = proValue;
                            }
                        }
                        else
                        {
                            custom = proValue;
                        }
                        attrTexts = attrTexts + attrId + ":" + custom + "|";
                    }
                    else
                    {
                        attrTexts = attrTexts + attrId + ":" + proValue + "|";
                    }
                }
                else if (valueType == 2.ToString())//ComboBox 下拉列表
                {
                    // A combo box is marked as present with ":1" in the id part, and its chosen
                    // value goes to the text part under the same key.
                    attrIds = attrIds + attrId + ":1" + "|";
                    sb = new StringBuilder();
                    sb.Append(attrId);
                    sb.Append(":");
                    sb.Append(proValue);
                    sb.Append("|");
                    attrTexts += sb;
                }
                else
                {
                    if (valueType == 1.ToString())//CheckBox 复选框
                    {
                        // All rows of this check box are fetched and written as comma-separated
                        // hexadecimal values, so values 1 and 10 give "1,a". The id is remembered
                        // so later rows of the same property are skipped.
                        checkedIds.Add(tp.Propertyid);
                        var sps = _spItemUploadDao.GetPropertyListByItemIdAndProId(spItem.Id, tp.Propertyid);
                        foreach (var sp in sps)
                        {
                            custom = custom + Convert.ToString(DataConvert.ToInt(sp.Value), 16) + ",";
                        }
                        custom = custom.TrimEnd(',');
                    }
                    else
                    {
                        Match m = Regex.Match(proValue, @"\d+", RegexOptions.None);
                        if (m.Length > 0
                            && System.Text.RegularExpressions.Regex.IsMatch(proValue, "[^\\uff00-\\uffff]", System.Text.RegularExpressions.RegexOptions.None))
                        {
                            custom = m.Groups[0].ToString();
                            long j = 0;
                            var isInt64 = long.TryParse(custom, out j);
                            if (isInt64)
                            {
                                custom = Convert.ToInt64(custom).ToString("x");
                            }
                            else
                            {
                                custom = proValue;
                            }
                        }
                        else
                        {
                            custom = proValue;
                        }
                    }
                    sb = new StringBuilder();
                    sb.Append(attrId);
                    sb.Append(":");
                    sb.Append(custom);
                    sb.Append("|");
                    attrIds = attrIds + sb;
                }
            }
            // Trailing separators are removed before joining; "^" is added only when there is
            // text, and curly apostrophes (’) are replaced with straight ones in the final string.
            attrIds = attrIds.Trim('|');
            attrTexts = attrTexts.Trim('|');
            if (attrTexts.Length > 0)
            {
                sb = new StringBuilder();
                sb.Append("^");
                sb.Append(attrTexts);
                attrIds = attrIds + sb;
            }
            attrIds = "version=1," + attrIds.Replace("’", "'");
            return attrIds;
        }
        /// <summary>
        /// Sorts properties the same way as GetAttr2 and writes the result to AddItemInfoDTO.Attr
        /// without the version prefix. The differences are that check box values are combined into
        /// one bitmask, and the fixed text pair 9999:9999 is always appended, so the "^" part is
        /// never empty. Example: check box values 1 and 3 give 1 + 4 = 5, written as "5".
        /// </summary>
        private void SetAttr(Sp_item spItem, AddItemInfoDTO addItem)
        {
            string attrIds = "";
            string attrTexts = "";
            IList<Sp_property> spPorpertyList = _spItemUploadDao.GetPropertyListByItemId(spItem.Id);
            List<int> checkedIds = new List<int>();
            StringBuilder sb = null;
            foreach (var tp in spPorpertyList)
            {
                bool skip = false;
                //检测复选框属性是否已出现
                foreach (var cid in checkedIds)
                {
                    if (checkedIds.Contains(tp.Propertyid))
                    {
                        skip = true;
                        break;
                    }
                }
                if (skip)
                    continue;
                string ParentName = DataConvert.ToString(tp.SysProperty.Name).Trim();
                string proValue = tp.Value.ToString();
                if (tp.SysProperty == null)
                    continue;
                string key = tp.SysProperty.Keys;
                string valueType = tp.SysProperty.Valuetype.ToString();
                bool hasParent = false;
                hasParent = !string.IsNullOrEmpty(tp.SysProperty.Parentname);
                string attrId = "";
                if (!string.IsNullOrEmpty(key))
                {
                    attrId = Convert.ToString(DataConvert.ToLong(key), 16);
                }
                string custom = "";

                bool Is = (hasParent && (DataConvert.ToString(tp.Name).Trim() == "" || ParentName == "其他" || ParentName == "其它")) || (ParentName.IndexOf("其他") > -1);
                if (Is)
                {
                    if (valueType == 0.ToString())//TextBox 文本框
                    {
                        Match m = Regex.Match(proValue, @"\d+", RegexOptions.None);
                        if (m.Length > 0
                            && System.Text.RegularExpressions.Regex.IsMatch(proValue, "[^\\uff00-\\uffff]", System.Text.RegularExpressions.RegexOptions.None))
                        {
                            custom = m.Groups[0].ToString();
                            long j = 0;
                            var isInt64 = long.TryParse(custom, out j);
                            if (isInt64)
                            {
                                custom = Convert.ToString(Convert.ToInt64(custom), 16);
                            }
                            else
                            {
                                custom = proValue;
                            }
                        }
                        else
                        {
                            custom = proValue;
                        }
                        attrTexts = attrTexts + attrId + ":" + custom + "|";
                    }
                    else
                    {
                        attrTexts = attrTexts + attrId + ":" + proValue + "|";
                    }
                }
                else if (valueType == 2.ToString())//ComboBox 下拉列表
                {
                    attrIds = attrIds + attrId + ":1" + "|";
                    sb = new StringBuilder();
                    sb.Append(attrId);
                    sb.Append(":");
                    sb.Append(proValue);
                    sb.Append("|");
                    attrTexts += sb;
                }
                else
                {
                    if (valueType == 1.ToString())//CheckBox 复选框
                    {
                        checkedIds.Add(tp.Propertyid);
                        long radix = 0;
                        var sps = _spItemUploadDao.GetPropertyListByItemIdAndProId(spItem.Id, tp.Propertyid);
                        foreach (var sp in sps)
                        {
                            var Int = DataConvert.ToInt(sp.Value);
                            // Each value v sets bit v-1: value 1 adds 1, value 3 adds 4, and the
                            // sum is written in hexadecimal.
                            var tmp = DataConvert.ToLong(Math.Pow(2, DataConvert.ToInt(Int - 1)));
                            radix += tmp;
                        }
                        custom = Convert.ToString(radix, 16);
                    }
                    else
                    {
                        Match m = Regex.Match(proValue, @"\d+", RegexOptions.None);
                        if (m.Length > 0
                            && System.Text.RegularExpressions.Regex.IsMatch(proValue, "[^\\uff00-\\uffff]", System.Text.RegularExpressions.RegexOptions.None))
                        {
                            custom = m.Groups[0].ToString();
                            long j = 0;
                            var isInt64 = long.TryParse(custom, out j);
                            if (isInt64)
                            {
                                custom = Convert.ToInt64(custom).ToString("x");
                            }
                            else
                            {
                                custom = proValue;
                            }
                        }
                        else
                        {
                            custom = proValue;
                        }
                    }
                    sb = new StringBuilder();
                    sb.Append(attrId);
                    sb.Append(":");
                    sb.Append(custom);
                    sb.Append("|");
                    attrIds = attrIds + sb;
                }
            }
            attrIds = attrIds.Trim('|');
            //需要添加固定属性: 9999: 9999
            sb = new StringBuilder();
            // The fixed pair is appended before trimming, so an item with no text properties still
            // ends with "^9999:9999".
            sb.Append("9999:9999");
            sb.Append("|");
            attrTexts = attrTexts + sb;
            attrTexts = attrTexts.Trim('|');

            if (attrTexts.Length > 0)
            {
                sb = new StringBuilder();
                sb.Append("^");
                sb.Append(attrTexts);
                attrIds = attrIds + sb;
            }
            attrIds = attrIds.Replace("’", "'");
            addItem.Attr = attrIds;
        }
        /// <summary>
        /// With sell-property rows, one StockInfoDTO per row is sent in StockJsonList: status 2,
        /// price times 100 (12.5 becomes 1250) and the attribute pairs from GetStockAttr. The flag
        /// is cleared only when the baseline has no rows or a different number of them; row
        /// contents are not compared. Without rows, StockInfo gets a single "price,count" line such
        /// as "1250,5".
        /// </summary>
        private void SetStockInfo(Sp_item spItem, EditItemInfoDTO editItem, long sellerUin, Sp_item oldSpItem)
        {

            var sells = _spItemUploadDao.GetSellProListByItemId(spItem.Id);
            var oldSells = _spItemUploadDao.GetSellProListByItemId(oldSpItem.Id);
            IList<string> proList = new List<string>();
            IList<StockInfoDTO> proJson = new List<StockInfoDTO>();
            string stockInfoStr = string.Empty;
            if (sells != null && sells.Count > 0)
            {
                if (oldSells == null || sells.Count != oldSells.Count)
                    isNotUpdateBase = false;

                for (int i = 0; i < sells.Count; i++)
                {
                    Sp_sellProperty sellPro = sells[i];
                    StockInfoDTO sji = new StockInfoDTO();
                    // Sellproinfos keeps only the last two parts of each four-part entry; see
                    // GetStockAttr.
                    sji.Attr = GetStockAttr(sellPro.Sellproinfos);
                    sji.Desc = sellPro.Remark;
                    sji.ItemId = spItem.Id;
                    sji.Num = sellPro.Nums;
                    sji.Price = DataConvert.ToLong(sellPro.Price * 100);
                    sji.SaleAttr = sellPro.Saleattr;
                    sji.StockId = sellPro.Code;
                    sji.SellerUin = sellerUin;
                    sji.Status = 2;
                    proJson.Add(sji);


                    var attr = sells[i].Sellproinfos;
                    var num = sells[i].Nums;
                    var code = sells[i].Code;
                    var remark = sells[i].Remark;
                    var janAttr = string.Empty;
                    if (!string.IsNullOrEmpty(attr))
                    {
                        var proInfos = attr.Split('|');
                        string[] info;
                        foreach (var pro in proInfos)
                        {
                            info = pro.Split(':');
                            if (info.Length == 4)
                                janAttr = janAttr + info[2] + ":" + info[3] + "|";
                        }
                        janAttr = janAttr.Trim('|');
                    }
                    stockInfoStr = DataConvert.ToInt(sells[i].Price * 100) + "," + num + "," + janAttr + "," + code + "," + remark;
                    proList.Add(stockInfoStr);
                }
                editItem.StockJsonList = proJson;
            }
            else
            {
                // This branch never clears the flag, so stock alone does not mark an item without
                // sell properties as changed, although the line is still sent.
                stockInfoStr = DataConvert.ToInt(spItem.Price * 100) + "," + spItem.Nums;
                proList.Add(stockInfoStr);
                editItem.StockInfo = proList;
            }
        }

        /// <summary>
        /// Splits on "|" and keeps the third and fourth ":" parts of each entry that has exactly
        /// four parts, joined by "|". Example: "a:b:31:5|x:y:32:6|bad" gives "31:5|32:6". Empty or
        /// null input gives an empty string.
        /// </summary>
        private string GetStockAttr(string sellProInfos)
        {
            var attr = "";
            if (!string.IsNullOrEmpty(sellProInfos))
            {
                var proInfos = sellProInfos.Split('|');
                string[] info;
                foreach (var pro in proInfos)
                {
                    info = pro.Split(':');
                    if (info.Length == 4)
                        attr = attr + info[2] + ":" + info[3] + "|";
                }
                attr = attr.Trim('|');
            }
            return attr;
        }
    }
}
