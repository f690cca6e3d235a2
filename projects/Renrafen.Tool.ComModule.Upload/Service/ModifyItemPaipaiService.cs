/*
 * Publishes one stored product to Paipai, then sends its detail HTML, gallery pictures and
 * per-option stock pictures. Upload is the entry point. It runs the Paipai item check, loads the
 * item row, and fills an EditItemInfoDTO through a chain of Set* helpers. Those helpers read
 * related rows through the injected DAOs and the shared ShopData and ProductData lookups. The
 * Paipai DAO sends the item first, and the steps after it run in order (detail content,
 * AddItemImages, AddItemStockImage), each returning early with its own failure message. Several
 * helpers also write normalized values, such as empty strings in place of null, back onto the
 * Sp_item they receive; Upload saves that item through the item DAO right after the first send.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IDao;
using System.IO;
using Open.Paipai.Request.DTO;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Upload.IService;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 上传商品或声明，及更新或声明的处理 paipai
    /// </summary>
    internal class ModifyItemPaipaiService : PaipaiService, IUploadBaseService
    {
        private HtmlElement ir;
        /// <summary>
        /// Element through which FormatHtml passes the detail HTML. While it is null, the stored
        /// HTML is sent as it is.
        /// </summary>
        public System.Windows.Forms.HtmlElement HE
        {
            get { return ir; }
            set { ir = value; }
        }
        #region 变量


        /// <summary>
        /// 产品服务类
        /// </summary>
        private ISpItemDao _spItemDao = null;
        /// <summary>
        /// 上架商品的详细信息
        /// </summary>
        private ISpItemContentDao _spItemContentDao = null;
        /// <summary>
        /// 产品类别服务类
        /// </summary>
        private ISpSysSortDao _spSysSortDao = null;
        /// <summary>
        /// 产品属性服务类
        /// </summary>
        private ISpPropertyDao _spPropertyDao = null;
        /// <summary>
        /// 商品图片上传,注入的接口
        /// </summary>
        private ISpPicturesDao _spPicturesDao = null;
       
        /// <summary>
        /// 拍拍商品操作的Dao层接口
        /// </summary>
        private IModifyItemPaipaiDao _modiftItemPaiPaiDao = null;

        /// <summary>
        /// Source of the per-item sale-property rows that SetStockInfo turns into stock entries.
        /// </summary>
        private ISpSellPropertyDao _spSellPropertyDao = null;

        /// <summary>
        /// Source of the per-item custom property values that AddItemStockImage turns into
        /// stock-picture uploads.
        /// </summary>
        private ISpCustomPropertyValueDao _spCustomPropertyValueDao = null;
        #endregion

        #region 构造方法

        /// <summary>
        /// 注入操作图片服务器的接口
        /// </summary>
        /// <param name="spItemDao"></param>
        /// <param name="spItemContentDao"></param>
        /// <param name="uploadPictureDao"></param>
        /// <param name="spSysSortDao"></param>
        /// <param name="spPropertyDao"></param>
        /// <param name="spPictureDao"></param>
        /// <param name="modifyItemPaiPaiDao"></param>
        /// <param name="spSellPropertyDao"></param>
        /// <param name="spCustomPropertyValueDao"></param>
        public ModifyItemPaipaiService(ISpItemDao spItemDao,
            ISpItemContentDao spItemContentDao,
            IUploadPictureDao uploadPictureDao,
            ISpSysSortDao spSysSortDao,
            ISpPropertyDao spPropertyDao,
            ISpPicturesDao spPictureDao,
            IModifyItemPaipaiDao modifyItemPaiPaiDao,
            ISpSellPropertyDao spSellPropertyDao,
            ISpCustomPropertyValueDao spCustomPropertyValueDao)
        {
            _spItemDao = spItemDao;
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = spSysSortDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPictureDao;
            _modiftItemPaiPaiDao = modifyItemPaiPaiDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spCustomPropertyValueDao = spCustomPropertyValueDao;
            // Seven of the injected DAOs are passed to RegisterDao. The Paipai DAO and the
            // picture-upload DAO are only stored in fields.
            RegisterDao(_spItemDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spCustomPropertyValueDao);
        }
        #endregion

        //<>【IfNeedAlertMovePhoto方法】开始:2015/06/14 10:08
        //<>详细:拍拍上传，上传后需要移动图片
        #region IfNeedAlertMovePhoto 拍拍上传，上传后需要移动图片
        /// <summary>
        /// 拍拍上传，上传后需要移动图片
        /// </summary>
        /// <returns></returns>
        public bool IfNeedAlertMovePhoto()
        {
            // Always answers true; there is no input and no other branch.
            return true;
        }
        #endregion
        //<>-------------方法】结束:2015/06/14 10:08

        #region 上传商品或声明，及更新或声明的处理
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Declared outside the try so the catch block can still put the item's online key on
            // the error message. It stays empty if the failure happens before the item row is
            // loaded.
            string onlineKey = string.Empty;
            UploadMessage uploadMessage = new UploadMessage();
            try
            {
                // The item check runs before anything is sent. A non-empty message from CheckItem
                // means the item failed, and Upload returns that message without calling Paipai.
                IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>(Item.IService.ItemCheckServiceEnum.PAIPAI);
                itemCheckService.ToolCode = ToolCode;
                string checkItemMsg=  itemCheckService.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(checkItemMsg))
                {
                    uploadMessage.ErrorMessage = checkItemMsg;
                    uploadMessage.IsOk = false;
                    return uploadMessage;
                }
                UploadEditItemRequest uploadEditItemRequest = null;
                UploadEditItemResponse uploadEditItemResponse = null;
                //获取商品信息
                Sp_item spItem = _spItemDao.Get(uploadTaskDetail.Itemid);
                // The online key serves two purposes: it is the Paipai item code on the DTO, and
                // it is the OnlineKey stamped on every failure message returned below.
                onlineKey = spItem.Onlinekey;   
                EditItemInfoDTO item = new EditItemInfoDTO();
                // Property attributes and the system class id are filled first. SetAttr2 and
                // SetClassId read the property and system-sort rows through their DAOs.
                SetAttr2(spItem, item);
                SetClassId(spItem, item);
                Sys_shop shopp = ShopData.GetShopById(spItem.Shopid);
                // The seller number is the shop's user name converted to a long. It is reused for
                // the content DTO and for every stock entry.
                long sellerUin = DataConvert.ToLong(shopp.Username);
                item.SellerUin = sellerUin; //拍拍qq号码
                item.ItemName = spItem.Name; //商品名称 30个字符
                item.ItemCode = spItem.Onlinekey; //平台商品编号
                if (spItem.Selltype == null) spItem.Selltype = "";
                string sellType = spItem.Selltype; //销售方式

                item.CityId = DataConvert.ToLong(spItem.City);//城市id
                item.ProvinceId = DataConvert.ToLong(spItem.Province);//省份id
                // Country and description theme are sent explicitly as null.
                item.CountryId = null;//国家id
                item.Theme = null;//商品描述主题 100个字
                // Duration, auto reload and state are set before the flag fields. SetItemState and
                // the null checks here also write empty strings back onto spItem.
                SetValidDuration(spItem, item);//有效期
                SetAutoReload(spItem, item);//自动发布
                SetItemState(spItem, item);//设置状态
                if (!string.IsNullOrEmpty(spItem.Code))
                {
                    item.ItemLocalCode = spItem.Code;//商家编码
                }
                // Each of the four flags below is left unset on the DTO when its stored text is
                // null or empty. Warranty and invoice count as on only for "1". Window and
                // seven-day guarantee count as on only for "true" in any case. Every other
                // non-empty text gives 0.
                if (!string.IsNullOrEmpty(spItem.Isrepair))
                {
                    if (spItem.Isrepair.ToLower().Trim() == "1")
                    {
                        item.WarrantyItem = 1;
                    }
                    else
                    {
                        item.WarrantyItem = 0;
                    }
                }
                if (!string.IsNullOrEmpty(spItem.Isticket))
                {
                    if (spItem.Isticket.ToLower().Trim() == "1")
                    {
                        item.InvoiceItem = 1;
                    }
                    else
                    {
                        item.InvoiceItem = 0;
                    }
                }
                if (!string.IsNullOrEmpty(spItem.Isrmd))
                {
                    if (spItem.Isrmd.ToLower().Trim() == "true")
                    {
                        item.WindowItem = 1;
                    }
                    else
                    {
                        item.WindowItem = 0;
                    }
                }
                if (!string.IsNullOrEmpty(spItem.Isreturn))
                {
                    if (spItem.Isreturn.ToLower().Trim() == "true")
                    {
                        item.Guarantee7Days = 1;
                    }
                    else
                    {
                        item.Guarantee7Days = 0;
                    }
                }

                item.BuyLimit = spItem.Limitnums;//购买限制
                SetVirtualItem(spItem, item);//虚拟货品
                SetSellerPayFreight(spItem, item);//是否卖家全包邮
                SetSecondHandItem(spItem, item);//设置是否二手物品
                SetShopCost(spItem, item);//邮费相关的
                // Runs once the seller number is known, because every stock entry built there
                // carries it.
                SetStockInfo(spItem, item, sellerUin);//销售规格 
                // The shop category is sent only when the item lists shop sort ids. Otherwise
                // CategoryId is not set here.
                if (!string.IsNullOrEmpty(spItem.Shopsortids))
                {
                    item.CategoryId = GetCategoryId(spItem);
                }
                uploadEditItemRequest = new UploadEditItemRequest(item);
                // The item itself is sent first. Content, pictures and stock pictures all refer to
                // it by the online key, so they are only attempted afterwards.
                uploadEditItemResponse = _modiftItemPaiPaiDao.AddItem(uploadEditItemRequest, spItem.Shopid);
                //s//更新商品信息的表示地址信息
                //先把地址写入数据库，方置产生了商品后还没有存入数据库由于其它异常导至没有写入，
                spItem.Showurl = "http://auction1.paipai.com/" + spItem.Onlinekey;
                // The display address is built from the online key and saved right after the send,
                // before the response is checked, so the row holds the address even if a later
                // step throws.
                _spItemDao.UpdateSpItem(spItem);

                //e//更新商品信息的表示地址信息

                if (uploadEditItemResponse != null && !uploadEditItemResponse.IsError)
                {
                    //s//如果有详细信息，先上传详细信息
                    EditItemContentDTO editItemContentDto = new EditItemContentDTO();
                    // Reached only when the item send gave a non-error response. SetDetailInfo
                    // sets ItemCode only when a content row exists, so a content-call error is
                    // returned only in that case. Otherwise control falls through to the item
                    // result.
                    SetDetailInfo(spItem, editItemContentDto);
                    editItemContentDto.SellerUin = sellerUin;
                    UploadEditItemContentRequest uploadEditItemContentRequest = new UploadEditItemContentRequest(editItemContentDto);
                    UploadEditItemContentResponse uploadEditItemcontentResponse = _modiftItemPaiPaiDao.AddItemContent(uploadEditItemContentRequest, spItem.Shopid);
                    if (!string.IsNullOrEmpty(editItemContentDto.ItemCode) && uploadEditItemcontentResponse != null && uploadEditItemcontentResponse.IsError)
                    {
                        UploadMessage contentMessage = GetUploadMessage(uploadEditItemcontentResponse);
                        contentMessage.OnlineKey = onlineKey;
                        return contentMessage;
                    }

                    //e//如果有详细信息，先上传详细信息
                }
                // The item response becomes a message here. When that message is not OK, Upload
                // returns it and skips both picture steps.
                UploadMessage itemMessage = GetUploadMessage(uploadEditItemResponse);
                if (!itemMessage.IsOk)
                {
                    itemMessage.OnlineKey = onlineKey;
                    return itemMessage;
                }
                //增加图片
                itemMessage = AddItemImages(spItem, onlineKey, shopp);
                if (!itemMessage.IsOk)
                {
                    itemMessage.OnlineKey = onlineKey;
                    return itemMessage;
                }
                //增加颜色尺寸图片
                itemMessage = AddItemStockImage(spItem, onlineKey, shopp);
                if (!itemMessage.IsOk)
                {
                    itemMessage.OnlineKey = onlineKey;
                    return itemMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check, the lookups or the DAO calls ends here. It is
                // reported as a failed message carrying whatever online key had been read.
                uploadMessage = GetUploadMessage(ex);
                uploadMessage.OnlineKey = onlineKey;
                return uploadMessage;
            }
            // Every step passed, so a fresh default message is returned rather than the last
            // step's message.
            return new UploadMessage();
        }
        #endregion

        //<>【SetShopCost方法】开始:2015/06/03 05:14
        //<>详细:拍拍的邮费相关设置
        #region SetShopCost 拍拍的邮费相关设置
        /// <summary>
        /// 拍拍的邮费相关设置
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="editItem"></param>
        private void SetShopCost(Sp_item spItem, EditItemInfoDTO editItem)
        {
            // Shipway selects the freight mode. "1" sets FreightId to 1, "2" looks further at
            // Useshiptpl, and any other value leaves all freight fields untouched. The null check
            // also writes an empty string back onto the item.
            if (spItem.Shipway == null) spItem.Shipway = "";
            switch (spItem.Shipway.Trim())
            {
                case "1": //运费说明 1包邮 2使用运费模板 3设置相应的运费金额
                    editItem.FreightId = 1;
                    break;
                case "2":
                    if (spItem.Useshiptpl == null) spItem.Useshiptpl = "";
                    switch (spItem.Useshiptpl.Trim())
                    {
                        case "1": //运费模板 1 使用系统管理的运费 2 使用运费明细（字段需要自己对应一下）
                            // Uses the shop's shipping template. FreightId starts at 0 and is
                            // replaced by the template's Keys only when the template id resolves
                            // to a record.
                            Sys_shopShip shopShip = ShopData.GetShopShipById(spItem.Shiptplid); //取出运费模板的key
                            editItem.FreightId = 0;
                            if (shopShip != null)
                            {
                                editItem.FreightId = DataConvert.ToLong(shopShip.Keys);
                            }
                            break;
                        case "2":
                            // Explicit prices per delivery method, each multiplied by 100 before
                            // conversion. For example, a slow-mail fee of 12.5 becomes 1250. A
                            // Useshiptpl other than "1" or "2" sets nothing.
                            editItem.FreightId = 0;
                            editItem.MailPrice = DataConvert.ToLong(spItem.Shipslow * 100);
                            editItem.ExpressPrice = DataConvert.ToLong(spItem.Shipfast * 100);
                            editItem.EmsPrice = DataConvert.ToLong(spItem.Shipems * 100);
                            break;
                    }
                    break;
            }           
        }

        #endregion
        //<>-------------方法】结束:2015/06/11 14:56

        //<>【AddItemStockImage方法】开始:2015/06/02 03:34
        //<>详细:上传图片
        #region AddItemStockImage 上传图片
        /// <summary>
        /// 增加图片
        /// </summary>
        /// <param name="sp_item"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private UploadMessage AddItemStockImage(Sp_item sp_item, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadItemStockImageRequest uploadEditPostItemPicRequest = null;
                UploadItemStockImageResponse uploadItemStockImageResponse = null;
                UploadItemStockImageDTO item = null;
                //读商品用户自定义的属性
                IList<Sp_customPropertyValue> list = _spCustomPropertyValueDao.GetEntityListByItemId(sp_item.Id);
                if (list == null || list.Count <= 0)
                {
                    return new UploadMessage(true, string.Empty);
                }
                else
                {
                    string result = string.Empty;
                    string stockStr;
                    foreach (Sp_customPropertyValue custom in list)
                    {
                        // Rows missing a name or a value are skipped. The name is trimmed but the
                        // value is sent as stored, joined by a colon, so name "A " with value "B"
                        // gives "A:B".
                        if (custom == null || string.IsNullOrEmpty(custom.Custompropertyname) || string.IsNullOrEmpty(custom.Custompropertyvalue)) continue;
                        stockStr = custom.Custompropertyname.Trim() + ":" + custom.Custompropertyvalue; //原来的写法frmUploadItem已有，
                        item = new UploadItemStockImageDTO();
                        item.ItemCode = itemCode;
                        item.Pic = GetImageToByteArray(custom.PicFile);
                        // No upload is made when the picture path is empty or the file could not
                        // be opened, since GetImageToByteArray then returns null.
                        if (item.Pic != null)
                        {
                            item.StockStr = stockStr;
                            uploadEditPostItemPicRequest = new UploadItemStockImageRequest(item);
                            uploadItemStockImageResponse = _modiftItemPaiPaiDao.AddItemStockImage(uploadEditPostItemPicRequest, sp_item.Shopid);
                            if (uploadItemStockImageResponse != null && uploadItemStockImageResponse.IsError)
                            {
                                // An error response is logged with the item code and picture path,
                                // then cleared, and the loop moves on to the next row. One failed
                                // picture does not stop the rest.
                                Log.WriteLog("上传商品" + itemCode + "的销售属性图片" + custom.PicFile + "失败," + uploadItemStockImageResponse.Body);

                                uploadItemStockImageResponse = null;
                            }
                        }
                    }
                }

                // Because error responses are cleared, the result comes from the response kept
                // after the last upload. It is plain success when that upload failed or nothing
                // was sent, so only an exception yields a failure from this method.
                if (uploadItemStockImageResponse == null)
                {
                    return new UploadMessage(true, string.Empty);
                }

                return GetUploadMessage(uploadItemStockImageResponse);
            }
            catch (Exception e)
            {
                // Exceptions, including those from the DAO, are returned as a failed message
                // instead of reaching Upload's catch.
                return GetUploadMessage(e);
            }
        }
        #endregion
        //<>-------------方法】结束:2015/06/02 03:34

        //<>【AddItemImages方法】开始:2015/06/02 03:34
        //<>详细:上传图片
        #region AddItemImages 上传图片
        /// <summary>
        /// 增加图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private UploadMessage AddItemImages(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {
                UploadEditItemPicRequest uploadEditPostItemPicRequest = null;
                UploadEditItemPicResponse uploadEditItemPicResponse = null;
                // Pictures are taken in the order the DAO returns them. A null list throws, and
                // the catch below reports it.
                IList<Sp_pictures> list = _spPicturesDao.GetList(spItem.Id); //日志添加图片ok,在此ok
                EditItemPicDTO item = new EditItemPicDTO();
                int count = list.Count;
                // Only the first five pictures are sent. With eight stored pictures, indexes 0 to
                // 4 go out and the rest are ignored.
                if (count > 5)
                {
                    count = 5; // 上传图片拍拍最多5个！
                }
                for (int i = 0; i < count; i++)
                {
                    // Index is the picture's position in the list, so the first stored picture
                    // goes out with index 0.
                    item = UploadPhoto(spItem, list[i], itemCode, shop);
                    item.Index = i;
                    uploadEditPostItemPicRequest = new UploadEditItemPicRequest(item);
                    uploadEditItemPicResponse = _modiftItemPaiPaiDao.AddPicture(uploadEditPostItemPicRequest, spItem.Shopid);
                    // The first error response stops the loop, and that response becomes the
                    // result below.
                    if (uploadEditItemPicResponse != null && uploadEditItemPicResponse.IsError)
                    {
                        break;
                    }
                }

                // A null response means no picture was sent, or the DAO returned nothing; both
                // count as success.
                if (uploadEditItemPicResponse == null)
                {
                    return new UploadMessage(true, string.Empty);
                }

                return GetUploadMessage(uploadEditItemPicResponse);
            }
            catch (Exception e)
            {
                return GetUploadMessage(e);
            }
        }
        #endregion
        //<>-------------方法】结束:2015/06/02 03:34

        //<>【GetCategoryId方法】开始:2015/06/03 11:55
        //<>详细:根据类别取用于拍拍上传的字符串
        #region GetCategoryId 根据类别取用于拍拍上传的字符串
        /// <param name="spItem"></param>
        /// <returns></returns>
        private string GetCategoryId(Sp_item spItem)
        {
            // Turns the comma-separated local shop sort ids into the comma-separated Apikey values
            // of the sorts that ShopData can find. For example, ids "3,7" where only sort 3
            // resolves, with Apikey "k3", give "k3".
            string shopSortIds = spItem.Shopsortids;
            string[] shopSortIdsList = shopSortIds.Split(',');
            string valueId = null;

            foreach (string shopSortId in shopSortIdsList)
            {
                if (!string.IsNullOrEmpty(shopSortId) || shopSortId != "0")
                {
                    Sys_shopSort sys_shopSort = ShopData.GetShopSortById(DataConvert.ToInt(shopSortId));
                    if (sys_shopSort != null)
                    {
                        // The first key found starts the text and later ones are appended after a
                        // comma, so no leading or trailing comma appears.
                        if (string.IsNullOrEmpty(valueId))
                        {
                            valueId = sys_shopSort.Apikey;
                        }
                        else
                        {
                            valueId = valueId + "," + sys_shopSort.Apikey;
                        }
                    }
                }
            }
            // When no sort resolves, a lone comma is returned instead of null or an empty string.
            if (string.IsNullOrEmpty(valueId)) valueId = ",";
            return valueId;
        }
        #endregion
        //<>-------------方法】结束:2015/06/03 11:55

        //<>【AddItemCategory方法】开始:2015/06/02 03:34
        //<>详细:上传类别
        #region AddItemCategory 上传类别
        /// <summary>
        /// 增加商品类别
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private UploadMessage AddItemCategory(Sp_item spItem, string itemCode, Sys_shop shop)
        {
            try
            {
                // Sends only the item code, seller number and category list through a separate
                // category call. The category text is built the same way as in GetCategoryId,
                // including the lone-comma fallback.
                UploadEditItemRequest uploadEditItemRequest = null;
                UploadEditItemResponse uploadEditItemResponse = null;
                EditItemInfoDTO item = new EditItemInfoDTO();
                item.ItemCode = itemCode;
                item.SellerUin = DataConvert.ToLong(shop.Username);


                string shopSortIds = spItem.Shopsortids;
                string[] shopSortIdsList = shopSortIds.Split(',');
                string valueId = null;
 
                foreach (string shopSortId in shopSortIdsList)
                {
                    if (!string.IsNullOrEmpty(shopSortId) || shopSortId != "0")
                    {
                        Sys_shopSort sys_shopSort = ShopData.GetShopSortById(DataConvert.ToInt(shopSortId));
                        if (sys_shopSort != null)
                        {
                            if (string.IsNullOrEmpty(valueId))
                            {
                                valueId = sys_shopSort.Apikey;
                            }
                            else
                            {
                                valueId = valueId + "," + sys_shopSort.Apikey;
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(valueId)) valueId = ",";
                item.CategoryId = valueId;

                uploadEditItemRequest = new UploadEditItemRequest(item);
                uploadEditItemResponse = _modiftItemPaiPaiDao.AddItemCategory(uploadEditItemRequest, spItem.Shopid);
                // The response is turned into a message directly. Exceptions, including a null
                // Shopsortids failing on Split, are returned as a failed message by the catch.
                return GetUploadMessage(uploadEditItemResponse);
            }
            catch (Exception e)
            {
                return GetUploadMessage(e);
            }
        }
        #endregion
        //<>-------------方法】结束:2015/06/02 03:34

        #region UploadPhoto 上传图片
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="sp_picture"></param>
        /// <param name="itemCode"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private EditItemPicDTO UploadPhoto(Sp_item spItem, Sp_pictures sp_picture, string itemCode, Sys_shop shop)
        {
            // The stored picture path is joined to the application directory before it is read.
            string localPath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath; //20141213 更改图片路径存储格式
            EditItemPicDTO item = new EditItemPicDTO();
            int id = spItem.Id;
            item.SellerUin = DataConvert.ToLong(shop.Username);
            // An explicit item code wins; otherwise the item's online key is used. With neither,
            // the method throws, and AddItemImages reports that as a failed message.
            if (string.IsNullOrEmpty(itemCode))
            {
                string key = spItem.Onlinekey;
                if (!string.IsNullOrEmpty(key))
                {
                    item.ItemCode = key;
                }
                else
                {
                    throw new Exception("商品关键字为空，不能识别商品");
                }
            }
            else
            {
                item.ItemCode = itemCode;
            }

            // Pic is null when the file cannot be opened; the DTO is still returned and sent.
            item.Pic = GetImageToByteArray(localPath);
            // The picture name is the last backslash-separated segment of the path, so a path
            // ending in "\pics\a.jpg" gives "a.jpg".
            string[] names = localPath.Split('\\');
            if (names.Length > 0)
            {
                item.PicName = names[names.Length - 1];
            }
            else
            {
                item.PicName = "new.jpg";
            }
            return item;
        }
        #endregion

        //<>【SetFileAttribute方法】开始:2015/06/18 12:25
        //<>详细:传统方法的备份
        #region SetFileAttribute 改变文件的属性 20150618
        static void SetFileAttribute(string fullFileName)
        {
            // Missing files are left alone. For an existing read-only file, the attributes are
            // reset to Normal, which also clears every other attribute flag on it.
            if (System.IO.File.Exists(fullFileName))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(fullFileName);
                if (file.Attributes.ToString().IndexOf("ReadOnly") > -1) file.Attributes = FileAttributes.Normal;
            }
        }
        #endregion
        //<>-------------方法】结束:2015/06/18 12:25

        #region GetImageToByteArray 获取图片流
        //<>【GetImageToByteArray方法】开始:2015/06/12 03:08
        //<>详细:20150618改变方法
        /// <summary>
        /// 获取图片流
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private byte[] GetImageToByteArray(string fileName)
        {
            // Null or empty names yield null, which the callers treat as no picture.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            // A name that does not exist as given is tried again under the application directory,
            // so both full and relative paths are accepted.
            fileName = (System.IO.File.Exists(fileName)) ? fileName : AppConfig.CurrentDomainDirectory + fileName;
            FileStream fileIn = null;
            byte[] myByteArray = null;
            try
            {
                // The read-only flag is cleared before the file is opened.
                SetFileAttribute(fileName);
                fileIn = new FileStream(fileName, FileMode.Open);
                // The whole file is read into one array sized from the stream length, cast to int.
                int intLength = (int)fileIn.Length;
                myByteArray = new byte[intLength];
                fileIn.Read(myByteArray, 0, intLength);
            }
            catch (Exception ex)
            {
                // Open or read failures are only logged. When opening fails, nothing was allocated
                // and the method returns null.
                Log.WriteLog(ex);
            }
            finally
            {
                // The stream is closed whenever it was opened, including after a failed read.
                if (fileIn != null)
                {
                    fileIn.Close();
                    fileIn.Dispose();
                }
            }
            return myByteArray;
        }
        #endregion
        //<>-------------方法】结束:2015/06/18 03:19
       
        #region SetVirtualItem 虚拟商品（没有实际的物流）
        /// <summary>
        /// 虚拟商品（没有实际的物流）
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="editsItem"></param>
        private void SetVirtualItem(Sp_item spItem, EditItemInfoDTO editsItem)
        {
            // Only replaces a null Isvirtual on the item with an empty string; no DTO field is set
            // here.
            if (spItem.Isvirtual == null) spItem.Isvirtual = "";
        }
        #endregion

        #region SetSellerPayFreight 是否卖家全包邮
        /// <summary>
        /// 是否卖家全包邮
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        private void SetSellerPayFreight(Sp_item sp_Item, EditItemInfoDTO editItem)
        {

            // Follows the Shipway values of SetShopCost. "1" sets SellerPayFreight to 1, while
            // "2", empty or any other value sets 0.
            if (sp_Item.Shipway == null) sp_Item.Shipway = "";//20150617 把邮费的设定归并到《SetShopCost 拍拍的邮费相关设置》中了。
            switch (sp_Item.Shipway.Trim()) //厂商包邮
            {
                case "1":
                    editItem.SellerPayFreight = 1;
                    break;
                case "2":
                    editItem.SellerPayFreight = 0;
                    break;
                default:
                    editItem.SellerPayFreight = 0;
                    break;

            }
        }
        #endregion

        #region SetSecondHandItem 是否二手物品
        /// <summary>
        /// 是否二手物品
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        private void SetSecondHandItem(Sp_item sp_Item, EditItemInfoDTO editItem)
        {
            // "2" marks the item as second-hand. "1", empty and every other value set 0. A null
            // Neworold is also written back as an empty string.
            if (sp_Item.Neworold == null) sp_Item.Neworold = "";
            switch (sp_Item.Neworold.Trim()) //物品描述
            {
                case "1": //1表示全新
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
        #endregion

        #region SetDetailInfo 设置商品详细信息
        /// <summary>
        /// 拍拍详细信息
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItemContentDto"></param>
        private void SetDetailInfo(Sp_item sp_Item, EditItemContentDTO editItemContentDto)
        {
            // Without a content row, neither DetailInfo nor ItemCode is set. Upload relies on the
            // empty ItemCode to ignore a content-call error.
            Sp_itemContent sp_itemContent = _spItemContentDao.GetEntityByItemId(sp_Item.Id);
            if (sp_itemContent != null)
            {
                // The stored content is passed through GetContent with the shop id, then through
                // FormatHtml, before it goes on the DTO.
                editItemContentDto.DetailInfo = FormatHtml(GetContent(sp_itemContent.Content, sp_Item.Shopid));
                editItemContentDto.ItemCode = sp_Item.Onlinekey;
            }
        }

        private string FormatHtml(string html)
        {
            // The HTML is put through the element only when an element is set and the HTML is
            // not empty; otherwise it is returned unchanged.
            if (HE != null && !string.IsNullOrEmpty(html))
            {
                // Assigning and reading back InnerHtml returns the element's own serialization of
                // the HTML, so the text sent can differ in form from the stored text.
                HE.InnerHtml = html;
                return HE.InnerHtml;
            }
            return html;
        }

        #endregion

        #region SetItemState 设置商品状态
        /// <summary>
        /// 设置商品状态
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        private void SetItemState(Sp_item sp_Item, EditItemInfoDTO editItem)
        {
            // Only replaces a null Onsell with an empty string; the DTO is not changed.
            if (sp_Item.Onsell == null) sp_Item.Onsell = "";
        }
        #endregion

        #region SetAutoReload 设置商品是否自动上架
        /// <summary>
        /// 设置是否自动上架
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetAutoReload(Sp_item sp_Item, EditItemInfoDTO addItem)
        {
            // Auto reload is 1 only for "true" in any case, with surrounding spaces ignored. Null,
            // empty and any other text give 0.
            if (sp_Item.Isautopub == null) sp_Item.Isautopub = "";
            if (sp_Item.Isautopub.ToLower().Trim() == "true")
            {
                addItem.AutoReload = 1;
            }
            else
            {
                addItem.AutoReload = 0;
            }
        }
        #endregion

        #region SetValidDuration 设置有效期
        /// <summary>
        /// 设置有效期
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="addItem"></param>
        private void SetValidDuration(Sp_item sp_Item, EditItemInfoDTO addItem)
        {
            // A null Validdate is treated as empty and gets the default duration.
            switch ((sp_Item.Validdate ?? "").Trim())
            {
                // "7" maps to 604800, which is 7 × 86400. "14" and every other value, including
                // empty, map to 1209600, which is 14 × 86400.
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
        #endregion

        #region SetClassId 设置商品类别
        /// <summary>
        /// 设置商品类别
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="editItem"></param>
        private void SetClassId(Sp_item sp_Item, EditItemInfoDTO editItem)
        {
            // ClassId is reset first, so an item with no system sort, or a sort without Keys, is
            // sent with a null class.
            editItem.ClassId = null;
            Sp_sysSort sp_sysSort = _spSysSortDao.GetEntityByItemId(sp_Item.Id);
            if (sp_sysSort != null)
            {
                // The item's system-sort link gives a global sort id, whose Keys text is converted
                // to the numeric class id.
                Sys_sysSort sysSort = ProductData.GetSortById(sp_sysSort.Syssortid);
                if (sysSort != null && !string.IsNullOrEmpty(sysSort.Keys))
                {
                    editItem.ClassId = DataConvert.ToLong(sysSort.Keys);
                }
            }
        }
        #endregion

        #region setAttrbute 设置商品属性
        /// <summary>
        /// 设置商品属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="addItem"></param>
        private void SetAttrbute(Sp_item spItem, AddItemInfoDTO addItem)
        {
            List<string> attr = new List<string>();
            List<string> attr2 = new List<string>();
            IList<Sp_property> splist = _spPropertyDao.GetList(spItem.Id);
            // Groups property rows by their system property id. The first row of each group
            // becomes the dictionary value, and every row, the first included, is appended to that
            // value's ChildSpPorpertyList, which must already be a list.
            Dictionary<int, Sp_property> dicSpProperty = new Dictionary<int, Sp_property>();
            foreach (Sp_property item in splist)
            {
                if (item.SysProperty != null)
                {
                    if (!dicSpProperty.ContainsKey(item.SysProperty.Id))
                    {
                        dicSpProperty.Add(item.SysProperty.Id, item);
                    }
                    dicSpProperty[item.SysProperty.Id].ChildSpPorpertyList.Add(item);
                }
            }

            foreach (KeyValuePair<int, Sp_property> keyValuePair in dicSpProperty)
            {
                long keys;
                long value;
                switch (keyValuePair.Value.SysProperty.Valuetype)
                {
                    // For text, key and value are both written in lower-case hex, so key 255 with
                    // value 16 gives "ff:10". Value types other than 0, 1 and 2 add nothing.
                    case 0: //文本
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        value = DataConvert.ToLong(keyValuePair.Value.Value);
                        attr2.Add(string.Format("{0}:{1}",
                            keys.ToString("x"),
                            value.ToString("x")));
                        break;
                    case 1: //多选框
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        // The group's selected options are folded into one bitmask before
                        // formatting.
                        value = GetCheckboxAttrValue(keyValuePair.Value);
                        attr2.Add(string.Format("{0}:{1}",
                            keys.ToString("x"),
                            value.ToString("x")));
                        break;
                    case 2: //单选框
                        keys = DataConvert.ToLong(keyValuePair.Value.SysProperty.Keys);
                        // A radio property adds key:1 to the first list and the key with its raw,
                        // unconverted value to the second.
                        value = 1;
                        attr2.Add(string.Format("{0}:{1}",
                            keys.ToString("x"),
                            value.ToString("x")));
                        attr.Add(string.Format("{0}:{1}",
                           keys.ToString("x"),
                           keyValuePair.Value.Value));
                        break;
                }

            }
            // The result is the first list and the second list, each joined by "|", separated by
            // "^". With no properties it is just "^".
            addItem.Attr = string.Format("{0}^{1}",
                string.Join("|", attr2.ToArray()),
                string.Join("|", attr.ToArray()));
        }
        #endregion

        #region GetCheckboxAttrValue 获取相应复选框属性的值
        /// <summary>
        /// 获取相应复选框属性的值
        /// </summary>
        /// <param name="spProperty"></param>
        /// <returns></returns>
        private long GetCheckboxAttrValue(Sp_property spProperty)
        {
            long intValue;
            double dObj = 0;
            if (spProperty != null && spProperty.ChildSpPorpertyList != null)
            {
                // Each option number n sets bit n-1, so options 1, 3 and 4 give 1 + 4 + 8 = 13,
                // which SetAttrbute writes as "d". Repeating an option adds its bit twice.
                foreach (Sp_property item in spProperty.ChildSpPorpertyList)
                {
                    intValue = DataConvert.ToLong(item.Value);
                    dObj += Math.Pow(2, intValue - 1);
                }
            }


            // The sum is built as a double and converted back to a long. A null property or a null
            // child list yields 0.
            return DataConvert.ToLong(dObj);
        }
        #endregion

        /// <summary>
        /// Builds Attr2 as "version=1," followed by a first list and, when it is not empty, "^" and
        /// a second list. Each list is made of hex key:value pairs joined by "|".
        /// </summary>
        private void SetAttr2(Sp_item spItem, EditItemInfoDTO addItem)
        {
            string sTemp1 = "";
            string sTemp2 = "";
            IList<Sp_property> splist = _spPropertyDao.GetList(spItem.Id); //属性
            List<int> lstPropertyId = new List<int>();
            //整理汇总相同属性(象颜色,尺码)的名称和PARENTNAME属性到PPValue格式
            StringBuilder sb = null;
            foreach (Sp_property item in splist)
            {
                bool blnExistPropertyId = false;
                foreach (int lngPropertyId in lstPropertyId)
                {
                    if (lstPropertyId.Contains(item.Propertyid))
                    {
                        blnExistPropertyId = true;
                        break;
                    }
                }
                // Checkbox property ids are recorded once handled, so later rows of the same
                // checkbox property are skipped. Other value types are never recorded, and every
                // row of them is processed.
                if (blnExistPropertyId) continue; //在lstPropertyId中已存在，跳过
                #region 属性和值
                // Rows without a system property are skipped, because name, keys and value type
                // all come from it.
                if (item.SysProperty == null) continue;
                string strName = DataConvert.ToString(item.SysProperty.Name).Trim(); //属性名称
                string strValue = item.Value.ToString(); //属性值（所有属性均是ChildSpProperty集合）
                string strKeys = item.SysProperty.Keys;
                string strValueType = item.SysProperty.Valuetype.ToString(); //0-文本 1-多选框 2-单选框
                bool blnExistParentName = false;
                blnExistParentName = !string.IsNullOrEmpty(item.SysProperty.Parentname); //字段不为空
                string strKeysHex = "";
                // Keys are sent in lower-case hex, so keys "100" becomes "64". An empty key leaves
                // nothing before the colon.
                if (!string.IsNullOrEmpty(strKeys)) strKeysHex = Convert.ToString(DataConvert.ToLong(strKeys), 16);
                string strValueHex = ""; //值的16进处制值
                // A row is special when its system property has a parent name and either the row
                // name is empty or the property name is exactly "其他" or "其它". A property name
                // containing "其他" also makes a row special, with or without a parent name. Special
                // rows go only to the second list.
                if (blnExistParentName && (DataConvert.ToString(item.Name).Trim() == "" || strName == "其他" || strName == "其它") || strName.IndexOf("其他") > -1)  //说明是特殊类型
                {
                    //特殊类型 13244:3038或14764:轻薄|2543:偏高腰|3481:裙裤|4225:2015春|14944:9900来设定如下
                    //Parentname：值(ARGB16进制数，<13244>-15088，<15088>--轻薄较粗厚-15088;轻薄常规-15089;轻薄比较薄-15090;特薄-15091;偏厚-15092;常厚-15093;较厚-15094;稍厚-15095;偏薄-15096;常规-15097;较薄-15098;较粗厚-15099;绒9号线-15100),<2543>-9482,<3481>-12585,<4225>-16417,<14944>=26472
                    //0、1、2分别代表文本框、多选框、单选框
                    //若Name不为空，则是按文本框输入的
                    if (strValueType == "0")  //文本框
                    {
                        // For text, the first run of digits becomes hex when the value also has
                        // any character outside U+FF00 to U+FFFF, so "123abc" yields "7b". A value
                        // with no digits, or a digit run too long for a long, is kept whole.
                        Regex reg = new Regex(@"\d+");
                        Match m = reg.Match(strValue);
                        if (m.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(strValue, @"[^\uff00-\uffff]"))//包含汉字
                        {
                            strValueHex = m.Groups[0].ToString(); //1-3位的123等是条码一定为数字
                            long areaCode = 0;
                            bool isSuc = long.TryParse(strValueHex, out areaCode);
                            if (isSuc)
                            {
                                strValueHex = Convert.ToString(Convert.ToInt64(strValueHex), 16); //前面123或123abc
                            }
                            else
                            {
                                strValueHex = strValue;
                            }


                        }
                        else
                        {
                            strValueHex = strValue;
                        }

                        sTemp2 = sTemp2 + strKeysHex + ":" + strValueHex + "|";
                    }
                    else
                    {
                        // Special rows of other value types carry the raw value without
                        // conversion.
                        sTemp2 = sTemp2 + strKeysHex + ":" + strValue + "|";
                    }
                }
                else if (strValueType == "2") //单选框
                {
                    // A radio row puts key:1 into the first list and the key with its raw value
                    // into the second, so key "100" with value "5" gives "64:1" and "64:5".
                    sTemp1 = sTemp1 + strKeysHex + ":1|";
                    sb = new StringBuilder();
                    sb.Append(strKeysHex);
                    sb.Append(":");
                    sb.Append(strValue);
                    sb.Append("|");
                    sTemp2 = sTemp2 + sb;
                }
                else
                {
                    if (strValueType == "1")
                    {
                        // A checkbox property is recorded so its other rows are skipped. All of
                        // its rows for this item are read back and listed as comma-separated hex
                        // values, so 3, 10 and 16 give "3,a,10".
                        lstPropertyId.Add(item.Propertyid);
                        IList<Sp_property> lstProperty = _spPropertyDao.GetList(spItem.Id, item.Propertyid);
                        foreach (Sp_property property in lstProperty)
                        {
                            strValueHex = strValueHex + Convert.ToString(DataConvert.ToInt(property.Value), 16) + ",";
                        }
                        strValueHex = strValueHex.TrimEnd(',');
                    }
                    else
                    {
                        // Plain text and any other value type use the same first-digit-run hex
                        // rule as the special text case, but the pair goes into the first list.
                        Regex reg = new Regex(@"\d+");
                        Match m = reg.Match(strValue);
                        if (m.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(strValue, @"[^\uff00-\uffff]"))//包含汉字
                        {
                            strValueHex = m.Groups[0].ToString(); //1-3位的123等是条码一定为数字
                            long areaCode = 0;
                            bool isSuc = long.TryParse(strValueHex, out areaCode);
                            if (isSuc)
                            {
                                strValueHex = Convert.ToInt64(strValueHex).ToString("x"); //前面123或123abc
                            }
                            else
                            {
                                strValueHex = strValue;
                            }


                        }
                        else
                        {
                            strValueHex = strValue;
                        }
                    }

                    sb = new StringBuilder();
                    sb.Append(strKeysHex);
                    sb.Append(":");
                    sb.Append(strValueHex);
                    sb.Append("|");
                    sTemp1 = sTemp1 + sb;
                }
            }
            // Stray separators are trimmed, and the second list is appended after "^" only when it
            // has content. The radio example above ends as "version=1,64:1^64:5".
            sTemp1 = sTemp1.Trim('|');
            sTemp2 = sTemp2.Trim('|');
            if (sTemp2.Length > 0)
            {
                sb = new StringBuilder();
                sb.Append("^");
                sb.Append(sTemp2);
                sTemp1 = sTemp1 + sb;
            }
            // The typographic right single quote is replaced with a plain apostrophe in the body,
            // and the version prefix is put in front.
            sTemp1 = "version=1," + sTemp1.Replace("’", "'");
            addItem.Attr2 = sTemp1;
        }

        /// <summary>
        /// Builds Attr with the same row rules as SetAttr2, with three differences: a checkbox
        /// property becomes one hex bitmask, the second list always ends with the fixed pair
        /// "9999:9999", and no "version=1," prefix is added.
        /// </summary>
        private void SetAttr(Sp_item spItem, AddItemInfoDTO addItem)
        {
            string sTemp1 = "";
            string sTemp2 = "";
            IList<Sp_property> splist = _spPropertyDao.GetList(spItem.Id); //属性
            List<int> lstPropertyId = new List<int>();
            //整理汇总相同属性(象颜色,尺码)的名称和PARENTNAME属性到PPValue格式
            StringBuilder sb = null;
            foreach (Sp_property item in splist)
            {
                bool blnExistPropertyId = false;
                foreach (int lngPropertyId in lstPropertyId)
                {
                    if (lstPropertyId.Contains(item.Propertyid))
                    {
                        blnExistPropertyId = true;
                        break;
                    }
                }
                if (blnExistPropertyId) continue; //在lstPropertyId中已存在，跳过


                string strName = DataConvert.ToString(item.SysProperty.Name).Trim(); //属性名称
                string strValue = item.Value.ToString(); //属性值（所有属性均是ChildSpProperty集合）
                if (item.SysProperty == null) continue;
                string strKeys = item.SysProperty.Keys;
                string strValueType = item.SysProperty.Valuetype.ToString(); //0-文本 1-多选框 2-单选框
                bool blnExistParentName = false;
                blnExistParentName = !string.IsNullOrEmpty(item.SysProperty.Parentname); //字段不为空
                string strKeysHex = "";
                if (!string.IsNullOrEmpty(strKeys)) strKeysHex = Convert.ToString(DataConvert.ToLong(strKeys), 16);
                string strValueHex = ""; //值的16进处制值
                if (blnExistParentName && (DataConvert.ToString(item.Name).Trim() == "" || strName == "其他" || strName == "其它") || strName.IndexOf("其他") > -1)  //说明是特殊类型
                {
                    //特殊类型 13244:3038或14764:轻薄|2543:偏高腰|3481:裙裤|4225:2015春|14944:9900来设定如下
                    //Parentname：值(ARGB16进制数，<13244>-15088，<15088>--轻薄较粗厚-15088;轻薄常规-15089;轻薄比较薄-15090;特薄-15091;偏厚-15092;常厚-15093;较厚-15094;稍厚-15095;偏薄-15096;常规-15097;较薄-15098;较粗厚-15099;绒9号线-15100),<2543>-9482,<3481>-12585,<4225>-16417,<14944>=26472
                    //0、1、2分别代表文本框、多选框、单选框
                    //若Name不为空，则是按文本框输入的
                    if (strValueType == "0")
                    {
                        Regex reg = new Regex(@"\d+");
                        Match m = reg.Match(strValue);
                        if (m.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(strValue, @"[^\uff00-\uffff]"))//包含汉字
                        {
                            strValueHex = m.Groups[0].ToString(); //1-3位的123等是条码一定为数字
                            long areaCode = 0;
                            bool isSuc = long.TryParse(strValueHex, out areaCode);
                            if (isSuc)
                            {
                                strValueHex = Convert.ToString(Convert.ToInt64(strValueHex), 16); //前面123或123abc
                            }
                            else
                            {
                                strValueHex = strValue;
                            }


                        }
                        else
                        {
                            strValueHex = strValue;
                        }

                        sTemp2 = sTemp2 + strKeysHex + ":" + strValueHex + "|";
                    }
                    else
                    {
                        sTemp2 = sTemp2 + strKeysHex + ":" + strValue + "|";
                    }
                }

                else if (strValueType == "2") //单选框
                {
                    sTemp1 = sTemp1 + strKeysHex + ":1|";
                    sb = new StringBuilder();
                    sb.Append(strKeysHex);
                    sb.Append(":");
                    sb.Append(strValue);
                    sb.Append("|");
                    sTemp2 = sTemp2 + sb;
                }
                else
                {
                    //先判断是否多选框
                    if (strValueType == "1")
                    {
                        // Option n sets bit n-1 of the mask, so options 1 and 2 give 3 and the
                        // pair is written with value "3"; option 5 alone gives 16, written as
                        // "10".
                        lstPropertyId.Add(item.Propertyid);
                        long iCustomerDefined = 0;
                        IList<Sp_property> lstProperty = _spPropertyDao.GetList(spItem.Id, item.Propertyid);
                        foreach (Sp_property property in lstProperty)
                        {
                            int intValue = DataConvert.ToInt(property.Value);
                            long intValue2 = DataConvert.ToLong(Math.Pow(2, intValue - 1));
                            iCustomerDefined += intValue2;
                        }
                        strValueHex = Convert.ToString(iCustomerDefined, 16);
                    }
                    else
                    {
                        Regex reg = new Regex(@"\d+");
                        Match m = reg.Match(strValue);
                        if (m.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(strValue, @"[^\uff00-\uffff]"))//包含汉字
                        {
                            strValueHex = m.Groups[0].ToString(); //1-3位的123等是条码一定为数字
                            long areaCode = 0;
                            bool isSuc = long.TryParse(strValueHex, out areaCode);
                            if (isSuc)
                            {
                                strValueHex = Convert.ToInt64(strValueHex).ToString("x"); //前面123或123abc
                            }
                            else
                            {
                                strValueHex = strValue;
                            }


                        }
                        else
                        {
                            strValueHex = strValue;
                        }
                    }

                    sb = new StringBuilder();
                    sb.Append(strKeysHex);
                    sb.Append(":");
                    sb.Append(strValueHex);
                    sb.Append("|");
                    sTemp1 = sTemp1 + sb;
                }
            }

            sTemp1 = sTemp1.Trim('|');

            // Because this pair is always appended, the "^" section is never empty, so an item
            // with no properties yields "^9999:9999".
            sb = new StringBuilder();
            sb.Append("9999:9999");
            sb.Append("|");
            sTemp2 = sTemp2 + sb;

            sTemp2 = sTemp2.Trim('|');
            if (sTemp2.Length > 0)
            {
                sb = new StringBuilder();
                sb.Append("^");
                sb.Append(sTemp2);
                sTemp1 = sTemp1 + sb;
            }
            // Typographic right single quotes become plain apostrophes, as in SetAttr2.
            sTemp1 = sTemp1.Replace("’", "'");
            addItem.Attr = sTemp1;
        }
        #endregion

        #region SetStockInfo 销售规格
        /// <summary>
        /// 销售规格
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="editItem"></param>
        /// <param name="sellerUin"></param>
        private void SetStockInfo(Sp_item spItem, EditItemInfoDTO editItem, long sellerUin)
        {
            // With sale-property rows, each row becomes a StockInfoDTO in StockJsonList. Without
            // any, a single price-and-quantity entry goes into StockInfo instead, so only one of
            // the two fields is set.
            IList<Sp_sellProperty> list = _spSellPropertyDao.GetListByItemId(spItem.Id); //销售属性
            IList<string> stock = new List<string>();
            IList<StockInfoDTO> stockInfoDtos = new List<StockInfoDTO>();
            string str = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Sp_sellProperty sell = list[i];
                    StockInfoDTO dto = new StockInfoDTO();
                    // Attr keeps only the last two parts of each four-part entry, as worked out in
                    // GetStockAttr.
                    dto.Attr = GetStockAttr(sell.Sellproinfos);
                    dto.Desc = sell.Remark;
                    dto.ItemId = spItem.Id;
                    dto.Num = sell.Nums;
                    // Prices are multiplied by 100 before conversion, so 20.5 becomes 2050. The
                    // row's Code becomes the stock id and its Remark the description.
                    dto.Price = DataConvert.ToLong(sell.Price * 100);
                    dto.SaleAttr = sell.Saleattr;
                    dto.StockId = sell.Code;
                    dto.SellerUin = sellerUin;
                    // Every stock entry built here is sent with status 2.
                    dto.Status = 2;
                    stockInfoDtos.Add(dto);


                    string SellProInfos = list[i].Sellproinfos;
                    int num = list[i].Nums;
                    string code = list[i].Code;
                    string barCode = list[i].Remark;
                    string strColors = string.Empty;
                    if (!string.IsNullOrEmpty(SellProInfos))
                    {
                        //9:13:12:15|9:15:16:97 分解为9:13:12:15,9:15:16:97
                        string[] names = SellProInfos.Split('|');
                        for (int j = 0; j < names.Length; j++)
                        {
                            //12:15，12代表属性为颜色，12:15(5)代表颜色的值为5（颜色可以是多值在属性中设定）
                            string[] strProperty = names[j].Split(':');
                            if (strProperty.Length == 4)
                            {
                                strColors = strColors + strProperty[2] + ":" + strProperty[3] + "|"; //转成
                            }
                        }
                        strColors = strColors.Trim('|');
                    }

                    str = DataConvert.ToInt(list[i].Price * 100) + "," + num + "," + strColors + "," + code + "," + barCode;
                    stock.Add(str);
                }
                editItem.StockJsonList = stockInfoDtos;
            }
            else
            {
                // The single entry is price times 100 and quantity, joined by a comma, so a price
                // of 20.5 with 5 in stock gives "2050,5".
                str = DataConvert.ToInt(spItem.Price * 100) + "," + spItem.Nums; //参加过adds中的stock值（20130903）
                stock.Add(str);
                editItem.StockInfo = stock;
            }

        }
        #endregion

        #region GetStockAttr 销售规格ATTR
        /// <summary>
        /// 销售规格ATTR
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <returns></returns>
        private string GetStockAttr(string sellProInfos)
        {
            string strAttr = "";
            if (!string.IsNullOrEmpty(sellProInfos))
            {
                //格式：12:15,12为销售属性的主键,15为销售属性的值如：颜色,属性可以多值
                string[] names = sellProInfos.Split('|');
                // Entries are separated by "|", and each must have exactly four colon-separated
                // parts, of which the last two are kept. So "9:13:12:15|9:15:16:97" becomes
                // "12:15|16:97", and entries with any other part count are dropped.
                for (int j = 0; j < names.Length; j++)
                {
                    string[] strProperty = names[j].Split(':');
                    if (strProperty.Length == 4)
                    {
                        strAttr = strAttr + strProperty[2] + ":" + strProperty[3] + "|"; //转成
                    }
                }
                // The trailing separator is trimmed. Null or empty input, or input where no entry
                // qualifies, yields an empty string.
                strAttr = strAttr.Trim('|');
            }
            return strAttr;
        }
        #endregion
    }
}
