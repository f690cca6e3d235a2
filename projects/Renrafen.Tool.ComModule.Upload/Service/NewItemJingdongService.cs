/*
 * Builds a ware-add request for one upload task from locally stored item data, sends it to the
 * remote shop API, stores the returned ware id and page address on the local item, and then
 * uploads the item's pictures and binds them to the new ware. Upload is the entry point. After an
 * item check passes, SetCid, SetDesc, SetSellerCids, SetPorperty and SetSku each fill part of the
 * request, and SetPorperty must run before SetSku so SKU aliases append to the aliases it set.
 * SetSku returns a map from local "propertyId:value" keys to remote attribute values, and
 * AddItemImagesNew uses it with the color property id from GetPropertiesInfo to tag each picture
 * group with its remote color value id. Per-sort property value tables are cached in
 * _dicPropertyValue for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Autofac;
using BeltaRel;
using BeltaRel.Domain.Category;
using BeltaRel.Domain.Ware;
using BeltaRel.Request.Category;
using BeltaRel.Request.Imgzone;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Category;
using BeltaRel.Response.Imgzone;
using BeltaRel.Response.Ware;
using BeltaRel.response.ware;
using BeltaRel.request.ware;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.Upload.Service
{

    /// <summary>
    /// 新的服务
    /// </summary>
    class NewItemJingdongService : JingdongService, IUploadBaseService
    {
        /// <summary>
        /// 商品内容dao
        /// </summary>
        private ISpItemContentDao _spItemContentDao;

        /// <summary>
        /// 商品类目dao
        /// </summary>
        private ISpSysSortDao _spSysSortDao;

        /// <summary>
        /// 商品销售属性dao
        /// </summary>
        private ISpSellPropertyDao _spSellPropertyDao;

        /// <summary>
        /// 商品属性dao
        /// </summary>
        private ISpPropertyDao _spPropertyDao;

        /// <summary>
        /// 商品图片dao
        /// </summary>
        private ISpPicturesDao _spPicturesDao;

        /// <summary>
        /// 商品dao
        /// </summary>
        private ISpItemDao _spItemDao;

        /// <summary>
        /// 食品安全dao
        /// </summary>
        private ISpFoodSecurityDao _spFoodSecurityDao;

        /// <summary>
        /// 上传dao
        /// </summary>
        private IUploadDao _uploadDao;

        /// <summary>
        /// 存放类目属性值
        /// </summary>
        private Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();

        /// <summary>
        /// Receives every data access object by injection. _uploadPictureDao is assigned here but
        /// not declared in this class, so it is a field of the base JingdongService.
        /// </summary>
        public NewItemJingdongService(ISpItemContentDao spItemContentDao, IUploadPictureDao uploadPictureDao, ISpSysSortDao sp_sysSortDao, 
            ISpSellPropertyDao spSellPropertyDao, ISpPropertyDao spPropertyDao, ISpPicturesDao spPicturesDao, 
            ISpFoodSecurityDao spFoodSecurityDao, ISpItemDao spItemDao, IUploadDao uploadDao)
        {
            _spItemContentDao = spItemContentDao;
            _uploadPictureDao = uploadPictureDao;
            _spSysSortDao = sp_sysSortDao;
            _spSellPropertyDao = spSellPropertyDao;
            _spPropertyDao = spPropertyDao;
            _spPicturesDao = spPicturesDao;
            _spFoodSecurityDao = spFoodSecurityDao;
            _spItemDao = spItemDao;
            _uploadDao = uploadDao;

            //注入dao，使日志能够识别managerId
            RegisterDao(_uploadDao);
            // RegisterDao gets eight of the daos; the upload picture dao is not passed to it.
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);
        }

        /// <summary>
        /// 商品上传
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // Filled by SetPorperty with the value-type-3 entries, keyed by parent property value.
            Dictionary<string, string> dicProValueAndUrl = null;
            UploadMessage result = new UploadMessage();
            try
            {
                // The same item id reads two rows: the general item row supplies category, main
                // photo, shop, description and shop sorts, while the marketplace row supplies
                // prices, sizes, stock and the texts copied into the request.
                Sp_item aTaoBao_Item = _spItemDao.Get(uploadTaskDetail.Itemid);
                Sp_jdItem taoBaoItem = _uploadDao.GetSpJdItemByItemId(uploadTaskDetail.Itemid);

                // The item check runs before any remote call; a non-empty message from it ends the
                // upload with IsOk false and nothing sent.
                IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>("9");
                itemCheckService.ToolCode = this.ToolCode;
                string checkResult = itemCheckService.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(checkResult))
                {
                    result.ErrorMessage = checkResult;
                    result.IsOk = false;
                    return result;
                }

                WareAddRequest request = new WareAddRequest();
                WareAddResponse response = null;


                #region
                // Most fields copy straight from the marketplace row, with numbers turned into
                // strings by DataConvert.ToString.
                request.AdContent = taoBaoItem.Adcontent;
                request.Cid = SetCid(aTaoBao_Item);

                // Cost price is set only when non-zero, so a zero cost leaves the request field
                // unset instead of sending a zero.
                if (taoBaoItem.Costprice != 0)
                {
                    request.CostPrice = DataConvert.ToString(taoBaoItem.Costprice);
                }

                request.High = DataConvert.ToString(taoBaoItem.High);
                // The VAT flag is sent as the lower-case text "true" or "false".
                request.IsCanVAT = taoBaoItem.Iscanvat ? "true" : "false";
                request.ItemNum = taoBaoItem.Itemnum;
                request.JdPrice = DataConvert.ToString(taoBaoItem.Jdprice);
                request.Length = DataConvert.ToString(taoBaoItem.Length);
                request.MarketPrice = DataConvert.ToString(taoBaoItem.Marketprice);
                request.Notes = SetDesc(aTaoBao_Item);
                // The listing state comes from a user config entry whose default is "true", so
                // without a saved setting the ware is created as onsale.
                bool ifSale = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JdDefaultOptionType", "OptionType", "true"));
                if (ifSale)
                {

                    request.OptionType = "onsale";
                }
                else
                {
                    request.OptionType = "offsale";
                }
                
                request.PackListing = taoBaoItem.Packlisting;
                request.Service = taoBaoItem.Service;
                request.StockNum = DataConvert.ToString(taoBaoItem.Stocknum);
                request.Title = taoBaoItem.Itemname;
                request.UpcCode = taoBaoItem.Upccode;

                
                // A shop whose remark contains "FBP" gets WareBigSmallModel "0" and WarePackType
                // "1"; other shops leave both unset. The IndexOf test is case-sensitive and needs
                // a non-null remark.
                Sys_shop shop = ToolServer.ShopData.GetShopById(uploadTaskDetail.Shopid);
                if (shop.Remark.IndexOf("FBP")>= 0)
                {
                    request.WareBigSmallModel = "0";
                }
                // The main image path is the application directory plus the item's stored relative
                // photo path, and the file's bytes travel inside the ware-add request itself.
                string imagePath = AppConfig.CurrentDomainDirectory + aTaoBao_Item.Photo;
                FileItem goodsImg = new FileItem(imagePath);//图片
                 byte[] bytes = goodsImg.GetContent();
                request.WareImage = bytes;

                if (shop.Remark.IndexOf("FBP") >= 0)
                {
                    request.WarePackType = "1";
                }


                request.Weight = DataConvert.ToString(taoBaoItem.Weight);
                request.Wide = DataConvert.ToString(taoBaoItem.Wide);

                #region 卖家自定义类目
                // Fills request.ShopCategory from the item's own shop sort ids.
                SetSellerCids(aTaoBao_Item, request);
                #endregion

                #region

                // propertyAlias receives the joined alias text from SetPorperty. colorPropertyId
                // stays 0 unless GetPropertiesInfo finds a sale property whose name contains the
                // color character; with 0, no picture gets a color value id.
                string propertyAlias = string.Empty;
                int colorPropertyId = 0;
                SetPorperty(aTaoBao_Item, request, out dicProValueAndUrl, out propertyAlias, ref colorPropertyId);

                #endregion

                // Must come after SetPorperty: SetSku appends its aliases to request.PropertyAlias
                // with "^", and the map it returns is how the picture step finds remote color
                // value ids.
                Dictionary<string, AttValue> dicLocalProAndOnlineAttValue = SetSku(aTaoBao_Item, request);


                // Brackets, angle brackets, exclamation marks, commas, slashes, dots, question
                // marks and full-width colons become spaces, and full-width parentheses become
                // ASCII ones. The ASCII colon and "^" are kept, as alias entries use ":" inside
                // and "^" between them.
                if (!string.IsNullOrEmpty(request.PropertyAlias))
                {
                    request.PropertyAlias = request.PropertyAlias.Replace('[', ' ').
                        Replace(']', ' ').
                        Replace('【', ' ').
                        Replace('】', ' ').
                        Replace('<', ' ').
                        Replace('＜', ' ').
                        Replace('>', ' ').
                        Replace('＞', ' ').
                        Replace('（', '(').
                        Replace('）', ')').
                        Replace('!', ' ').
                        Replace('！', ' ').
                        Replace(',', ' ').
                        Replace('，', ' ').
                        Replace('\\', ' ').
                        Replace('/', ' ').
                        Replace('。', ' ').
                        Replace('.', ' ').
                        Replace('?', ' ').
                        Replace('？', ' ').
                        Replace('：', ' ');

                }
                // Only a non-null, non-error response updates the local item: Onlinekey gets the
                // new ware id, and Showurl is built from the first returned sku id when there is
                // one.
                response = ToolServer.JD.Item.WareAdd(request, aTaoBao_Item.Shopid);
                if (response != null && !response.IsError)
                {
                    aTaoBao_Item.Onlinekey = response.WareId.ToString();
                    string skuid = string.Empty;
                    // With no sku info the item's Showurl keeps its previous value.
                    if (response.SkuInfo != null&& response.SkuInfo.Count > 0)
                    {
                        skuid = response.SkuInfo[0].SkuId.ToString();
                    }
                    if (!string.IsNullOrEmpty(skuid))
                    {
                        aTaoBao_Item.Showurl = string.Format("http://item.jd.com/{0}.html", skuid);
                    }
                    // Saved before the picture step, so the online key is stored even when
                    // pictures fail later.
                    _spItemDao.UpdateSpItem(aTaoBao_Item);
                    
                }

                // GetUploadMessage, from the base class, turns the response into the result. On
                // failure a ware id in the response is still returned as OnlineKey and the raw
                // body is logged.
                result = GetUploadMessage(response);
                if (result.IsOk == false)
                {
                    
                    if (response.WareId != null)
                    {
                        result.OnlineKey = DataConvert.ToString(response.WareId);
                        Log.WriteLog(response.Body);
                    }

                    return result;
                }


                // Pictures are added against the new ware id; if that fails the ware already
                // exists remotely, so its id is returned as OnlineKey along with the error.
                result = AddItemImagesNew(aTaoBao_Item, DataConvert.ToString(response.WareId), dicLocalProAndOnlineAttValue, colorPropertyId);

                if (!result.IsOk)
                {
                    if (response.WareId != null)
                    {
                        result.OnlineKey = DataConvert.ToString(response.WareId);
                    }

                    return result;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing item row or image file, is turned into the
                // result by GetUploadMessage instead of being rethrown.
                result = GetUploadMessage(ex);
            }



            // On full success this holds the message of the last picture-group write.
            return result;
        }



        /// <summary>
        /// 添加商品图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="numId"></param>
        /// <param name="dicLocalProAndOnlineAttValue"></param>
        /// <param name="colorPropertyId"></param>
        /// <returns></returns>
        private UploadMessage AddItemImages(Sp_item spItem, string numId, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue, int colorPropertyId)
        {

            // Uploads pictures one at a time in dao order, writing each to the ware with a color
            // value id.
            IList<Sp_jdSkuPic> sp_SkuPictures = _uploadDao.GetSpJdSkuPicByItemId(spItem.Id);

            UploadMessage result = new UploadMessage();
            // The id carries over between iterations: a picture with no color match reuses the id
            // of the last matched picture, or "0000000000" while none has matched.
            string attibuteValueId = "0000000000";
            bool ifMainPic = false;

            bool ifSetFirst = false;
            string firstAttibuteValueId = string.Empty;
            for (int i = 0; i < sp_SkuPictures.Count; i++)
            {
                Sp_jdSkuPic jdSkuPic = sp_SkuPictures[i];
                if (jdSkuPic.IsMainPic == 1)
                {
                    ifMainPic = true;
                }
                else
                {
                    ifMainPic = false;

                }

                
                // A color is looked up only when the picture has both a color id and name and a
                // color property exists. The key follows SetSku's "propertyId:value" form; for
                // example colorPropertyId 12 and Colorid "3" give "12:3".
                if (!string.IsNullOrEmpty(jdSkuPic.Colorid) && (!string.IsNullOrEmpty(jdSkuPic.Colorname))&&colorPropertyId!=0)
                {
                    string key = colorPropertyId + ":" + jdSkuPic.Colorid;
                    if (dicLocalProAndOnlineAttValue.ContainsKey(key))
                    {
                        attibuteValueId = dicLocalProAndOnlineAttValue[key].Vid.ToString();
                        if (!ifSetFirst)
                        {
                            firstAttibuteValueId = attibuteValueId;
                            ifSetFirst = true;
                        }
                    }
                }
                // Pictures of the first matched color that are neither index 1 nor main are
                // written once more under "0000000000" before the write under the color id. While
                // no color has matched, firstAttibuteValueId is empty and never equals the current
                // id, so this extra write does not happen.
                if (firstAttibuteValueId == attibuteValueId)
                {
                    if (jdSkuPic.Picindex!=1&&!ifMainPic)
                    {
                        result = UploadPhoto(spItem, numId, jdSkuPic, ifMainPic,0, "0000000000");
                    }
                   
                }
                
                // The loop stops at the first failed write and returns it; with no pictures a
                // fresh UploadMessage is returned.
                result = UploadPhoto(spItem, numId, jdSkuPic, ifMainPic,0, attibuteValueId);
                if (!result.IsOk)
                {
                    return result;
                }
            }


            return result;
        }

        /// <summary>
        /// 添加商品图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="numId"></param>
        /// <param name="dicLocalProAndOnlineAttValue"></param>
        /// <param name="colorPropertyId"></param>
        /// <returns></returns>
        private UploadMessage AddItemImagesNew(Sp_item spItem, string numId, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue, int colorPropertyId)
        {

            // Pictures are grouped by color name and each group is uploaded in one UploadPhotoNew
            // call, so each color costs one image-write request rather than one per picture.
            IList<Sp_jdSkuPic> sp_SkuPictures = _uploadDao.GetSpJdSkuPicByItemId(spItem.Id);

            UploadMessage result = new UploadMessage();
            string attibuteValueId = "0000000000";
            bool ifMainPic = false;

            bool ifSetFirst = false;
            string firstAttibuteValueId = string.Empty;
            Dictionary<string,List<Sp_jdSkuPic>> dicPics =new Dictionary<string, List<Sp_jdSkuPic>>();
            for (int i = 0; i < sp_SkuPictures.Count; i++)
            {
                Sp_jdSkuPic jdSkuPic = sp_SkuPictures[i];
                if (jdSkuPic.IsMainPic == 1)
                {
                    ifMainPic = true;
                }
                else
                {
                    ifMainPic = false;

                }


                if (!string.IsNullOrEmpty(jdSkuPic.Colorid) && (!string.IsNullOrEmpty(jdSkuPic.Colorname)) && colorPropertyId != 0)
                {
                    string key = colorPropertyId + ":" + jdSkuPic.Colorid;
                    if (dicLocalProAndOnlineAttValue.ContainsKey(key))
                    {
                        attibuteValueId = dicLocalProAndOnlineAttValue[key].Vid.ToString();
                        if (!ifSetFirst)
                        {
                            firstAttibuteValueId = attibuteValueId;
                            ifSetFirst = true;
                        }
                    }
                }
                // Pictures with no color name are grouped under an empty key.
                string colorKey = jdSkuPic.Colorname ?? string.Empty;
                // Each picture lands in exactly one group, and pictures keep their dao order
                // inside a group.
                if (dicPics.ContainsKey(colorKey))
                {
                    dicPics[colorKey].Add(jdSkuPic);
                }
                else
                {
                    dicPics[colorKey]=new List<Sp_jdSkuPic>();
                    dicPics[colorKey].Add(jdSkuPic);
                }

                if (!result.IsOk)
                {
                    return result;
                }
            }
            
            // Groups are visited in dictionary enumeration order. The color id is recomputed from
            // each group's first picture; a group with no mapped color, such as the empty-name
            // group, keeps the id last set, e.g. 102 if the group before it mapped to 102.
            foreach (string s in dicPics.Keys)
            {
                List<Sp_jdSkuPic> pic = dicPics[s];

                if (pic!=null&&pic.Count>0)
                {
                    if (!string.IsNullOrEmpty(pic[0].Colorid) && (!string.IsNullOrEmpty(pic[0].Colorname)) && colorPropertyId != 0)
                    {
                        string key = colorPropertyId + ":" + pic[0].Colorid;
                        if (dicLocalProAndOnlineAttValue.ContainsKey(key))
                        {
                            attibuteValueId = dicLocalProAndOnlineAttValue[key].Vid.ToString();
                            if (!ifSetFirst)
                            {
                                firstAttibuteValueId = attibuteValueId;
                                ifSetFirst = true;
                            }
                        }
                    }
                    // Stops at the first group that fails, returning that error. ifMainPic holds
                    // the flag of the last picture read in the first loop.
                    result = UploadPhotoNew(spItem, numId, pic, ifMainPic, 0, attibuteValueId);
                    if (!result.IsOk)
                    {
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 上传图片能力
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="numIid">商品id</param>
        /// <param name="jdSkuPicPropertyList">图片列表</param>
        /// <param name="isMainPic">是否主图</param>
        /// <param name="temp"></param>
        /// <param name="attributeValueId">颜色属性值id</param>
        /// <returns></returns>
        private UploadMessage UploadPhotoNew(Sp_item spItem, string numIid, List<Sp_jdSkuPic> jdSkuPicPropertyList, bool isMainPic, int temp, string attributeValueId)
        {
            // Only the shop's first picture category is used. If the shop has no categories,
            // nothing is uploaded and the result carries the album lookup error text.
            IList<Sys_pictureCategory> pictureCategoryList = ToolServer.ShopData.GetPictureCategoryList(spItem.Shopid);
            // Maps picture index to uploaded url; a later picture with the same Picindex replaces
            // the earlier url, so each index is written once.
            Dictionary<int, string> newDic = new Dictionary<int, string>();
            if (pictureCategoryList != null && pictureCategoryList.Count > 0)
            {
                Sys_pictureCategory sys_pictureCategory = pictureCategoryList[0];
  
                // Every picture of the group goes to the picture space first; the first failed
                // upload returns at once, and nothing is written to the ware for this group.
                foreach (Sp_jdSkuPic sp_picture in jdSkuPicPropertyList)
                {
                    ImgzonePictureUploadRequest request = new ImgzonePictureUploadRequest();
                    FileItem goodsImg = null;
                    string imagePath = string.Empty;
                    imagePath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;
                    goodsImg = new FileItem(imagePath);
                    request.ImageData = goodsImg.GetContent();

                    // The category id is set only when it converts to a non-zero integer;
                    // otherwise PictureCateId stays unset.
                    if (DataConvert.ToInt(sys_pictureCategory.Categoryid) != 0)
                    {
                        request.PictureCateId = DataConvert.ToInt(sys_pictureCategory.Categoryid);
                    }
                    // The name is the part from the last backslash on, backslash included, so
                    // "img\a\b.jpg" gives "\b.jpg". A path with no backslash, or one only at
                    // position 0, is sent whole.
                    if (sp_picture.Localpath.IndexOf("\\") > 0)
                    {
                        request.PictureName = sp_picture.Localpath.Substring(sp_picture.Localpath.LastIndexOf("\\"));
                    }
                    else
                    {
                        request.PictureName = sp_picture.Localpath;
                    }

                    ImgzonePictureUploadResponse response = ToolServer.JD.Picture.ImgzonePictureUpload(request, spItem.Shopid);
                    if (response != null && !response.IsError)
                    {

                        newDic[sp_picture.Picindex] = response.PictureUrl;

                    }
                    else
                    {
                        return GetUploadMessage(response);
                    }
                }


                // Three parallel lists get one entry per index, with the same color id repeated
                // for each. Indexes 1 and 3 with color id "101" give imgIndex "1,3", ColorId
                // "101,101" and imgUrl "u1,u3".
                string newIndex = "";
                string urlList = "";
                string addImageColorIDSum = "";
                foreach (int i in newDic.Keys)
                {
                    addImageColorIDSum = addImageColorIDSum + attributeValueId + ",";
                    newIndex = newIndex + i + ",";
                    urlList = urlList + newDic[i] + ",";


                }

                // The group is non-empty and every upload succeeded, so each list has at least one
                // entry; Trim only removes the trailing comma.
                newIndex = newIndex.Trim(',');
                urlList = urlList.Trim(',');
                addImageColorIDSum = addImageColorIDSum.Trim(',');
                ImageWriteUpdateResponse imageResponse = null;
                ImageWriteUpdateRequest imageRequest = new ImageWriteUpdateRequest();


                imageRequest.WareId = DataConvert.ToString(numIid);
                imageRequest.ColorId = addImageColorIDSum;
                imageRequest.imgIndex = newIndex;
                imageRequest.imgUrl = urlList;

                // One write binds all urls of the group to the ware, and its response becomes the
                // result without any retry.
                imageResponse = ToolServer.JD.Item.ImageWriteUpdate(imageRequest, spItem.Shopid);
                return GetUploadMessage(imageResponse);
            }
            return new UploadMessage() { ErrorMessage = "获取相册失败" };
        }

        /// <summary>
        /// 上传图片能力
        /// </summary>
        /// <param name="spItem">商品对象</param>
        /// <param name="numIid">商品id</param>
        /// <param name="sp_picture">图片对象</param>
        /// <param name="isMainPic">是否主图</param>
        /// <param name="temp"></param>
        /// <param name="attributeValueId">颜色属性值id</param>
        /// <returns></returns>
        private UploadMessage UploadPhoto(Sp_item spItem, string numIid, Sp_jdSkuPic sp_picture, bool isMainPic,int temp,string attributeValueId)
        {
            // Uploads a single picture and writes it to the ware under its own index and the given
            // color id.
            IList<Sys_pictureCategory> pictureCategoryList = ToolServer.ShopData.GetPictureCategoryList(spItem.Shopid);
            if (pictureCategoryList != null && pictureCategoryList.Count > 0)
            {
                Sys_pictureCategory sys_pictureCategory = pictureCategoryList[0];
                ImgzonePictureUploadRequest request = new ImgzonePictureUploadRequest();
                FileItem goodsImg = null;
                string imagePath = string.Empty;
                imagePath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;
                goodsImg = new FileItem(imagePath);
                request.ImageData = goodsImg.GetContent();

                if (DataConvert.ToInt(sys_pictureCategory.Categoryid) != 0)
                {
                    request.PictureCateId = DataConvert.ToInt(sys_pictureCategory.Categoryid);
                }
                if (sp_picture.Localpath.IndexOf("\\") > 0)
                {
                    request.PictureName = sp_picture.Localpath.Substring(sp_picture.Localpath.LastIndexOf("\\"));
                }
                else
                {
                    request.PictureName = sp_picture.Localpath;
                }

                ImgzonePictureUploadResponse response = ToolServer.JD.Picture.ImgzonePictureUpload(request, spItem.Shopid);
                ImageWriteUpdateResponse responseImageWriteUpdate = null;

                ImageWriteUpdateRequest imageWriteUpdateRequest = new ImageWriteUpdateRequest();
                imageWriteUpdateRequest.WareId = DataConvert.ToString(numIid);
                imageWriteUpdateRequest.ColorId = attributeValueId;

                imageWriteUpdateRequest.imgIndex = DataConvert.ToString(sp_picture.Picindex);
                imageWriteUpdateRequest.imgUrl = response.PictureUrl;

                responseImageWriteUpdate = ToolServer.JD.Item.ImageWriteUpdate(imageWriteUpdateRequest, spItem.Shopid);

                // A failed write logs, waits three seconds and calls this method again with temp
                // one higher, which uploads the image again too. Starting from temp 0 this gives
                // up to four attempts (temp 0 to 3); after the fourth failure its error is
                // returned.
                if (responseImageWriteUpdate.IsError)
                {
                    temp++;
                    if (temp <= 3)
                    {
                        Log.WriteLog(responseImageWriteUpdate.ErrMsg);
                        Thread.Sleep(3000);
                        return UploadPhoto(spItem, numIid, sp_picture, isMainPic, temp, attributeValueId);

                    }
                }
                return GetUploadMessage(responseImageWriteUpdate);
            }
            return new UploadMessage() { ErrorMessage = "获取相册失败" };
        }

        /// <summary>
        /// 设置sku，返回本地属性值和京东属性值对应关系
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private Dictionary<string,AttValue> SetSku(Sp_item spItem, WareAddRequest request)
        {
            List<string> lstSku_properties = new List<string>();
            List<string> lstSku_prices = new List<string>();
            List<string> lstSku_quantities = new List<string>();
            List<string> lstSku_outer_ids = new List<string>();
            List<string> lstInput_custom_cpv = new List<string>();
          
            //需要区分销售属性的属性
            Dictionary<int, List<Sp_property>> dicLocalSysProAndList = new Dictionary<int, List<Sp_property>>();
            // Keeps only sale properties (Issellpro equal to 1), grouped by property id, each
            // group holding that property's local value rows in dao order.
            IList<Sp_property> sp_properties = _spPropertyDao.GetList(spItem.Id);
            if (sp_properties != null && sp_properties.Count > 0)
            {
                foreach (Sp_property sp_property in sp_properties)
                {
                    if (sp_property.Issellpro != 1)
                    {
                        continue;
                    }
                    if (!dicLocalSysProAndList.ContainsKey(sp_property.Propertyid))
                    {
                        dicLocalSysProAndList[sp_property.Propertyid] = new List<Sp_property>();
                    }

                    dicLocalSysProAndList[sp_property.Propertyid].Add(sp_property);
                }
            }

            // Collects "aid:vid:name" entries for local values that found no remote value of the
            // same name and took a free remote value instead.
            List<string> propertyAlias = new List<string>();
            // The method's result: keys are local "propertyId:value", values are the remote
            // attribute values assigned to them.
            Dictionary<string, AttValue> dicLocalProAndAttValue = new Dictionary<string, AttValue>();
            //循环本地销售属性
            if (dicLocalSysProAndList != null && dicLocalSysProAndList.Count > 0)
            {
                

                //循环属性
                foreach (KeyValuePair<int, List<Sp_property>> pair in dicLocalSysProAndList)
                {
                    //根据属性id查询本地属性值

                    Sys_sysProperty sys_pro = ToolServer.ProductData.GetPropertyById(pair.Key);
                    // A missing property record or remote key makes break leave the loop, so the
                    // sale properties after it are not mapped either.
                    if (sys_pro == null||string.IsNullOrEmpty(sys_pro.Keys))
                    {
                        break;
                    }

                    // Fetches the remote values of this property by its remote key.
                    CategoryAttributeValueSearchResponse response = GetCategoryAttributeValueSearchResponse(sys_pro.Keys, spItem.Shopid);

                    if (response != null && !response.IsError&&response.AttValues!=null)
                    {
                        // maxSort becomes the highest IndexId among the remote values; ids 1, 4
                        // and 2 give 4, and new values are numbered after it.
                        long maxSort = 0;
                        for (int j = 0; j < response.AttValues.Count; j++)
                        {
                            AttValue value = response.AttValues[j];
                            if (value.IndexId > maxSort)
                            {
                                maxSort = DataConvert.ToInt(value.IndexId);
                            }
                        }


                        // When there are fewer remote values than local ones, the shortfall is
                        // created from the last local rows. With 5 local and 3 remote, c = 0 and 1
                        // pick local rows 4 and 3 (zero-based), created with IndexId 5 and 6 when
                        // maxSort was 4.
                        if (response.AttValues.Count < pair.Value.Count)
                        {
                            for (int c = 0; c < pair.Value.Count - response.AttValues.Count; c++)
                            {
                                Sp_property sp_Property = pair.Value[pair.Value.Count - 1 - c];
                                WareAddVenderSellSkuResponse skuResponse = null;
                                WareAddVenderSellSkuRequest skuRequest = new WareAddVenderSellSkuRequest();
                                skuRequest.CategoryId = request.Cid;
                                maxSort = maxSort + 1;
                                skuRequest.AttributeId = sys_pro.Keys;
                                // Cleans the name like the alias in Upload, but keeps full-width
                                // colons. The cleaned name is written back to the local row, so
                                // the name match below uses it.
                                if (!string.IsNullOrEmpty(sp_Property.Name))
                                {
                                    sp_Property.Name = sp_Property.Name.Replace('[', ' ').
                                    Replace(']', ' ').
                                    Replace('【', ' ').
                                    Replace('】', ' ').
                                    Replace('<', ' ').
                                    Replace('＜', ' ').
                                    Replace('>', ' ').
                                    Replace('＞', ' ').
                                    Replace('（', '(').
                                    Replace('）', ')').
                                    Replace('!', ' ').
                                    Replace('！', ' ').
                                    Replace(',', ' ').
                                    Replace('，', ' ').
                                    Replace('\\', ' ').
                                    Replace('/', ' ').
                                    Replace('。', ' ').
                                    Replace('.', ' ').
                                    Replace('?', ' ').
                                    Replace('？', ' '); ;

                                }
                                skuRequest.AttributeValue = sp_Property.Name;
                                // Each created value gets the fixed features "#FFFFFF" and status
                                // "1".
                                skuRequest.Features = "#FFFFFF";
                                skuRequest.IndexId = DataConvert.ToString(maxSort);
                                skuRequest.Status = "1";
                                skuResponse = ToolServer.JD.Category.WareAddVenderSellSku(skuRequest, spItem.Shopid);
                                // A failed creation is only logged; the loop continues and mapping
                                // uses whatever values exist.
                                if (skuResponse != null && !skuResponse.IsError)
                                {

                                }
                                else
                                {
                                    Log.WriteLog("添加销售属性WareAddVenderSellSkuRequest不成功");
                                }
                            }
                            // Fetches again so the newly created values take part in the mapping.
                            response = GetCategoryAttributeValueSearchResponse(sys_pro.Keys, spItem.Shopid);
                        }

                        Dictionary<string, AttValue> dicLocalAttValueAndOnlineAttValue = new Dictionary<string, AttValue>();
                        if (response != null && !response.IsError && response.AttValues != null)
                        {
                            // Sorted by IndexId ascending, then indexed by name; with duplicate
                            // names the value with the highest IndexId wins, as it is stored last.
                            response.AttValues.Sort(delegate(AttValue a, AttValue b)
                            {
                                if (DataConvert.ToInt(a.IndexId) > DataConvert.ToInt(b.IndexId))
                                {
                                    return 1;
                                }
                                else if (DataConvert.ToInt(a.IndexId) == DataConvert.ToInt(b.IndexId))
                                {
                                    return 0;
                                }
                                return -1;
                            });
                            for (int i = 0; i < response.AttValues.Count; i++)
                            {
                                AttValue value = response.AttValues[i];
                                dicLocalAttValueAndOnlineAttValue[value.Name] = value;
                            }
                        }

                        List<string> attributeValueIdList = new List<string>();
                        // First pass: each local value whose name equals a remote value name takes
                        // that value, and its "aid:vid" is marked as used.
                        for (int q = 0; q < pair.Value.Count; q++)
                        {
                            Sp_property sp_property = pair.Value[q];
                            
                            if (dicLocalAttValueAndOnlineAttValue.ContainsKey(sp_property.Name))
                            {
                                dicLocalProAndAttValue[sp_property.Propertyid + ":" + sp_property.Value] = dicLocalAttValueAndOnlineAttValue[sp_property.Name];
                                string attributeValue = dicLocalAttValueAndOnlineAttValue[sp_property.Name].Aid + ":" + dicLocalAttValueAndOnlineAttValue[sp_property.Name].Vid;
                                attributeValueIdList.Add(attributeValue);
                            }
                        }

                        // Second pass: each unmapped local value takes the first unused remote
                        // value in IndexId order and adds alias "aid:vid:localName". Local
                        // "red","navy" with remote "red"(1:10), "blue"(1:11) give red to 1:10,
                        // navy to 1:11 with alias "1:11:navy". When remote values run out, the
                        // local value stays unmapped.
                        for (int q = 0; q < pair.Value.Count; q++)
                        {
                            Sp_property sp_property = pair.Value[q];
                            if (!dicLocalProAndAttValue.ContainsKey(sp_property.Propertyid + ":" + sp_property.Value))
                            {
                                for (int h = 0; h < response.AttValues.Count; h++)
                                {
                                    AttValue value = response.AttValues[h];
                                    string attributeValue = value.Aid + ":"+ value.Vid;
                                    if (attributeValueIdList.Contains(attributeValue))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        dicLocalProAndAttValue[sp_property.Propertyid + ":" + sp_property.Value]=value;
                                        string property = attributeValue + ":" + sp_property.Name;
                                        propertyAlias.Add(property);
                                        attributeValueIdList.Add(attributeValue);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Aliases are joined with "^" and appended after any alias SetPorperty already put in
            // the request.
            if (propertyAlias != null && propertyAlias.Count > 0)
            {
                if (string.IsNullOrEmpty(request.PropertyAlias))
                {
                    request.PropertyAlias = string.Join("^", propertyAlias.ToArray());
                }
                else
                {
                    request.PropertyAlias = request.PropertyAlias + "^" + string.Join("^", propertyAlias.ToArray());
                }
            }

            // Each sell-property row becomes a SKU only when every part of its Sellproinfos maps;
            // dropped rows are left out of all four lists, keeping them aligned by position.
            IList<Sp_sellProperty> sp_sellPropertyList = _spSellPropertyDao.GetListByItemId(spItem.Id);
            if (sp_sellPropertyList!=null)
            {
                string skuProperties = string.Empty;
                foreach (Sp_sellProperty sellProperty in sp_sellPropertyList)
                {
                    string skuProperty = GetPropertiesBySellProInfos(sellProperty.Sellproinfos, dicLocalProAndAttValue);
                    if (!string.IsNullOrEmpty(skuProperty))
                    {
                        lstSku_properties.Add(skuProperty);
                        lstSku_quantities.Add(sellProperty.Nums.ToString());
                        lstSku_prices.Add(sellProperty.Price.ToString());
                        lstSku_outer_ids.Add(sellProperty.Code);
                    }

                }

                // Joined with "|", so the nth entry of each field belongs to the same SKU. With a
                // null sell-property list these fields stay unset.
                request.SkuProperties = string.Join("|", lstSku_properties.ToArray());
                request.SkuPrices = string.Join("|", lstSku_prices.ToArray());
                request.SkuStocks = string.Join("|", lstSku_quantities.ToArray());
                request.OuterId = string.Join("|", lstSku_outer_ids.ToArray());
            }

            return dicLocalProAndAttValue;
        }

        /// <summary>
        /// 查询属性值详情
        /// </summary>
        /// <param name="avs">属性值列表</param>
        /// <param name="shopid">店铺id</param>
        /// <returns></returns>
        private CategoryAttributeValueSearchResponse GetCategoryAttributeValueSearchResponse(string avs, int shopid)
        {
            // avs carries one property key here; the requested fields include the aid, vid, name
            // and index_id that SetSku reads.
            CategoryAttributeValueSearchRequest request = new CategoryAttributeValueSearchRequest();
            request.Avs = avs;
            request.Fields = "aid,vid,name,status,index_id";
            CategoryAttributeValueSearchResponse response = ToolServer.JD.Category.CategoryAttributeValueSearch(request, shopid);
            return response;
        }

        /// <summary>
        /// 通过销售属性和属性值对照表转换成京东属性id和属性值id
        /// </summary>
        /// <param name="sellProInfos">本地销售属性</param>
        /// <param name="dicLocalProAndOnlineAttValue"></param>
        /// <returns>返回京东属性id和属性值id</returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue)
        {
            // Sellproinfos holds local "propertyId:value" keys split by "|"; each becomes
            // "aid:vid" and the parts join with "^". "5:a|6:b" mapped to 1:10 and 2:20 gives
            // "1:10^2:20". One unmapped key makes the whole result empty, which SetSku takes as
            // skipping the SKU.
            string propertyString = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return propertyString;
            }

            List<string> lstProperty = new List<string>();
            string skuProperty = string.Empty;
            string[] temp = sellProInfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string propertyValueString in temp)
            {
                if (!dicLocalProAndOnlineAttValue.ContainsKey(propertyValueString))
                {
                    return string.Empty;
                }
                skuProperty = dicLocalProAndOnlineAttValue[propertyValueString].Aid + ":" + dicLocalProAndOnlineAttValue[propertyValueString].Vid;

                lstProperty.Add(skuProperty);
            }


            return string.Join("^", lstProperty.ToArray());
        }

        /// <summary>
        /// 设置卖家自定义类目
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSellerCids(Sp_item spItem, WareAddRequest request)
        {
            // Shopsortids is a comma list of local shop sort ids; each found sort with a shop key
            // becomes "parentKey-childKey". Entries join with ";", and with no ids ShopCategory
            // becomes an empty string.
            List<string> lstSellerCids = new List<string>();
            Sys_shopSort sys_shopSort = new Sys_shopSort();
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                string[] sortId = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (sortId != null)
                {
                    for (int i = 0; i < sortId.Length; i++)
                    {
                        sys_shopSort = ToolServer.ShopData.GetShopSortById(DataConvert.ToInt(sortId[i]));
                        if (sys_shopSort != null && !string.IsNullOrEmpty(sys_shopSort.Keyinshop))
                        {
                            // A top-level sort (Parentid 0) repeats its own key, so key "k1" gives
                            // "k1-k1". A sort whose parent is not found is skipped.
                            if (sys_shopSort.Parentid == 0)
                            {
                                lstSellerCids.Add(sys_shopSort.Keyinshop + "-" + sys_shopSort.Keyinshop);
                            }
                            else
                            {
                                Sys_shopSort parentSys_shopSort = ToolServer.ShopData.GetShopSortById(sys_shopSort.Parentid);
                                if (parentSys_shopSort != null)
                                {
                                    lstSellerCids.Add(parentSys_shopSort.Keyinshop + "-" + sys_shopSort.Keyinshop);
                                }
                            }
                        }
                    }
                }
            }

            request.ShopCategory = string.Join(";", lstSellerCids.ToArray());
        }

        /// <summary>
        /// 设置上传商品属性
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        /// <param name="dicProValueAndUrl">属性值与属性值对应的图片地址的字典，主要上传商品颜色属性的属性值图片用</param>
        /// <param name="propertyAlias"></param>
        /// <param name="colorId">颜色属性id</param>
        private void SetPorperty(Sp_item spItem, WareAddRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias, ref int colorId)
        {
            // Gathers the lists through GetPropertiesInfo and writes each as a request field,
            // using an empty string when a list is empty.
            List<string> lstProperties = new List<string>();
            List<string> lstPid = new List<string>();
            List<string> lstValue = new List<string>();
            List<string> lstPropertyAlias = new List<string>();
            dicProValueAndUrl = new Dictionary<string, string>();
            GetPropertiesInfo(spItem, ref lstProperties, ref lstPid, ref lstValue, ref lstPropertyAlias, ref dicProValueAndUrl, ref colorId);
            if (lstProperties.Count > 0)
            {
                request.Attributes = string.Join("|", lstProperties.ToArray());
            }
            else
            {
                request.Attributes = string.Empty;
            }

            if (lstPid.Count > 0)
            {
                request.InputPids = string.Join("|", lstPid.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }

            // Any "|" inside a value becomes "&" before joining with "|", so a value cannot split
            // the InputStrs list.
            if (lstValue.Count > 0)
            {
                for (int i = 0; i < lstValue.Count; i++)
                {
                    lstValue[i] = lstValue[i].Replace('|', '&');
                }
                request.InputStrs = string.Join("|", lstValue.ToArray());
            }
            else
            {
                request.InputStrs = string.Empty;
            }



            // Alias entries get "^" replaced by "&" before joining with "^". The joined alias
            // reaches the request only under 512 characters; a 600-character alias leaves
            // request.PropertyAlias unset, so only SetSku's aliases are sent.
            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {

                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace('^', '&');
                }
                propertyAlias = string.Join("^", lstPropertyAlias.ToArray());

                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }

        }

        /// <summary>
        /// 返回属性信息
        /// </summary>
        /// <param name="sp_Item">商品对象</param>
        /// <param name="lstProps">closeprops属性</param>
        /// <param name="lstInputPids">inputPids属性</param>
        /// <param name="lstInputStr">inputStr属性</param>
        /// <param name="lstPropertyAlias"></param>
        /// <param name="dicProValueAndUrl"></param>
        /// <param name="colorId">颜色属性id</param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl, ref int colorId)
        {
            // One pass sorts each local property by value type: sale properties record their ids
            // and the color id, types below 2 go to Attributes, type 2 becomes an input pair or an
            // alias, and type 3 goes to the value map. Type-2 children of the same parent value
            // merge in dicPropertyAlias and are resolved at the end.
            IList<Sp_property> sp_PropertyList = _spPropertyDao.GetList(sp_Item.Id);
            if (sp_PropertyList != null)
            {
                List<int> parentIdList = new List<int>();
                int isSellProPId = 0;
                int propId = 0;
                int parentId = 0;
                string propValue = string.Empty;
                string parentPropValue = string.Empty;
                string key = string.Empty;
                Dictionary<string, string> dicPropertyAlias = new Dictionary<string, string>();
                foreach (Sp_property sp_Property in sp_PropertyList)
                {

                    if (sp_Property == null || sp_Property.SysProperty == null)
                    {
                        continue;
                    }
                    // Sale property ids go to parentIdList, and a type-2 property whose parent is
                    // in that list becomes an alias. The check uses the list as filled so far, so
                    // it depends on the sale property coming earlier in dao order.
                    if (sp_Property.SysProperty.Issellpro)//当有销售属性时，直接带过去
                    {
                        // If several sale property names contain the color character, the last one
                        // sets colorId.
                        if (sp_Property.SysProperty.Name.Contains("颜"))
                        {
                            colorId = sp_Property.Propertyid;
                        }
                        isSellProPId = sp_Property.Propertyid;
                        if (!parentIdList.Contains(isSellProPId))
                        {
                            parentIdList.Add(isSellProPId);
                        }
                        continue;
                    }


                    propId = sp_Property.SysProperty.Valuetype;

                    propValue = sp_Property.Value;
                    // Types 0 and 1 are taken as they are.
                    if (sp_Property.SysProperty.Valuetype < 2)//当类型小于2时，直接添加属性
                    {
                        lstProps.Add(propValue);

                    }
                    else if (sp_Property.SysProperty.Valuetype == 2)//当类型等于2时，添加Pid和Value
                    {
                        parentId = sp_Property.SysProperty.Parentid;
                        parentPropValue = sp_Property.SysProperty.Parentpropertyvalue;

                        if (parentIdList.Contains(parentId))
                        {
                            lstPropertyAlias.Add(parentPropValue + ":" + propValue);
                        }
                        else
                        {
                            key = sp_Property.SysProperty.Keys;

                            // Without a parent value (empty or "0") the key and value go straight
                            // into the input lists, and only when the key is set.
                            if (string.IsNullOrEmpty(parentPropValue) || parentPropValue == "0")
                            {
                                if (!string.IsNullOrEmpty(key))
                                {
                                    lstInputPids.Add(key);
                                    lstInputStr.Add(propValue);
                                }
                            }
                            else//处理父子属性关系
                            {
                                // ifIn is true when the parent value text contains this property's
                                // key followed by ":".
                                bool ifIn = parentPropValue.IndexOf(key + ":") >= 0;

                                // Children of the same parent value merge into one ";"-split text:
                                // a child whose key is in the parent value goes in front, others
                                // append name and value. A child "W" with "300" gives "W;300",
                                // then a matching child "600" gives "600;W;300". Semicolons in
                                // values become full-width.
                                if (dicPropertyAlias.ContainsKey(parentPropValue))
                                {
                                    if (ifIn)
                                    {
                                        dicPropertyAlias[parentPropValue] = propValue.Replace(";", "；") + ";" + dicPropertyAlias[parentPropValue];
                                    }
                                    else
                                    {
                                        dicPropertyAlias[parentPropValue] = dicPropertyAlias[parentPropValue] + ";" + sp_Property.Name + ";" + propValue.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    //上一级属性是否已经包含下级属性，主要属性300/600g，300在600里面属性alias上传时，文件里是300/600;300. 正好与这个方法处理的300重合
                                    if (ifIn)
                                    {
                                        dicPropertyAlias[parentPropValue] = propValue;
                                    }
                                    else
                                    {
                                        dicPropertyAlias[parentPropValue] = sp_Property.Name + ";" + propValue;
                                    }

                                }
                            }
                        }













                    }
                    else if (sp_Property.SysProperty.Valuetype == 3)//当类型为3时，把Pid和Value存在图片图对应字典中
                    {
                        // The value is stored under its parent value; a later row with the same
                        // parent value replaces it.
                        parentPropValue = sp_Property.SysProperty.Parentpropertyvalue;
                        dicProValueAndUrl[parentPropValue] = propValue;
                    }

                }

                // Each merged entry becomes one input pair. The key starts as the parent value
                // before its first ":" ("12:5" gives "12"; no ":" or ":" first keeps it whole),
                // then GetKeyAndFullValue may replace it and prefix ancestor names to the value.
                foreach (KeyValuePair<string, string> pair in dicPropertyAlias)
                {
                    if (pair.Key.IndexOf(':') > 0)
                    {
                        key = pair.Key.Remove(pair.Key.IndexOf(':'));
                    }
                    else
                    {
                        key = pair.Key;
                    }

                    propValue = pair.Value;
                    GetKeyAndFullValue(sp_Item.Id, ref key, ref propValue, pair.Key);
                    lstInputPids.Add(key);
                    lstInputStr.Add(propValue);



                }

            }
        }

        /// <summary>
        /// 获取属性key和全称的属性值
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="parentPropertyValue"></param>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // Needs the item's sort row to exist; its system sort id bounds every lookup in the
            // walk, which starts with isFirst true.
            int sortId = _spSysSortDao.GetEntityByItemId(itemId).Syssortid;
            GetKeyAndFullValue(true, sortId, parentPropertyValue, ref key, ref value);

        }
        /// <summary>
        /// 获取属性key和全称的属性值
        /// </summary>
        /// <param name="isFirst"></param>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {
            // Each level finds the property owning parentPropertyValue in this sort and its
            // matching value row; if either is missing the walk stops and key and value keep what
            // earlier levels set.
            int id = ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);
            Sys_sysProperty sys_sysProperty = ToolServer.ProductData.GetPropertyById(id);
            if (sys_sysProperty == null)
            {
                return;
            }

            Sys_sysPropertyValue sys_sysPropertyValue = GetSys_sysPropertyValue(sortId, id, parentPropertyValue);
            if (sys_sysPropertyValue == null)
            {
                return;
            }

            // key is overwritten at every resolved level, so it ends as the key of the highest
            // property reached.
            key = sys_sysProperty.Keys;

            parentPropertyValue = sys_sysProperty.Parentpropertyvalue;
            // First level prefixes only the property name, and only when it has a parent, then
            // climbs. For property P whose parent value named "X" sits in root R: first level
            // gives "P;text", the next gives "X;P;text" and stops, with key from R.
            if (isFirst)
            {
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sys_sysProperty.Name + ";" + value;
                }
                GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref  value);

            }
            else
            {


                // Above the first level, a root property adds just its value name and stops;
                // otherwise property name and value name are added and the walk climbs again.
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = sys_sysPropertyValue.Name + ";" + value;
                }
                else
                {
                    value = sys_sysProperty.Name + ";" + sys_sysPropertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref  value);

                }
            }

        }

        /// <summary>
        /// 查询类目属性值对应的属性实体
        /// </summary>
        /// <param name="sortId">类目id</param>
        /// <param name="propertyId">属性id</param>
        /// <param name="propertyValue">属性值</param>
        /// <returns></returns>
        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            // Value tables are cached per sort id for the instance's life; a null table is cached
            // too, so that sort is not queried again.
            DataTable dtPropertyValue = null;
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dtPropertyValue = _dicPropertyValue[sortId];
            }
            else
            {
                //在数据库中所获取属性值实体
                dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dtPropertyValue;

            }
            if (dtPropertyValue == null)
            {
                return null;
            }

            // Filters by property id and value, the value passed through DbUtil.OerateSpecialChar
            // before quoting; only the first matching row becomes the entity.
            DataRow[] rows = dtPropertyValue.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (rows.Length>0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dtPropertyValue, rows[0])[0];
            }
            return null;
        }

        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private string SetDesc(Sp_item spItem)
        {
            // The item's content goes through GetContent with the shop id; without a content row
            // the description is empty.
            Sp_itemContent sp_content = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (sp_content != null)
            {
                return GetContent(sp_content.Content, spItem.Shopid);
            }
            return string.Empty;
        }

        /// <summary>
        /// 设置类目
        /// </summary>
        /// <param name="spItem"></param>
        /// <returns></returns>
        private string SetCid(Sp_item spItem)
        {
            // Needs the item's sort row to exist; its system sort's Keys becomes the category id,
            // or an empty string when that sort is not found.
            Sp_sysSort sp_sysSort = _spSysSortDao.GetEntityByItemId(spItem.Id);
            Sys_sysSort sys_sysSort = ToolServer.ProductData.GetSortById(sp_sysSort.Syssortid);
            if (sys_sysSort != null)
            {
                return sys_sysSort.Keys;
            }
            return string.Empty;
        }



        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            return true;
        }
    }
}
