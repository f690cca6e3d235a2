/*
 * Updates an existing JD listing from a locally stored item, then uploads the item's pictures to
 * it again. Upload runs an item check and reads the local item and its JD record. It fills a
 * WareUpdateRequest through SetCid, SetDesc, SetSellerCids, SetPorperty and SetSku, sends the
 * request, and saves the returned ware id and show URL before calling AddItemImagesNew. SetSku
 * maps each local sale-property value to a platform attribute value, creating values the platform
 * lacks. It returns a map keyed "propertyId:value" that picture upload uses to find each colour's
 * value id. SetPorperty must run before SetSku, because SetSku appends to the PropertyAlias that
 * SetPorperty may already have set.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using BeltaRel;
using BeltaRel.Domain.Category;
using BeltaRel.Domain.Ware;
using BeltaRel.Request.Imgzone;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using BeltaRel.request.ware;
using BeltaRel.response.ware;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.PicMove.Service;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using JdResponse = BeltaRel.JdResponse;

#endregion

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    ///     修改商品 京东
    /// </summary>
    internal class ModifyItemJingdongService : JingdongService, IUploadBaseService
    {
        /// <summary>
        /// Data sources for the item, its content, category, properties, sale SKUs, pictures and
        /// JD-specific rows; each one is also handed to RegisterDao in the constructor.
        /// </summary>
        private ISpItemContentDao _spItemContentDao;
        private ISpSysSortDao _spSysSortDao;
        private ISpSellPropertyDao _spSellPropertyDao;
        private ISpPropertyDao _spPropertyDao;
        private ISpPicturesDao _spPicturesDao;
        private ISpItemDao _spItemDao;
        private ISpFoodSecurityDao _spFoodSecurityDao;
        private IUploadDao _uploadDao;

        /// <summary>
        /// _uploadPictureDao is not declared in this class, so the assignment below stores it on
        /// the JingdongService base.
        /// </summary>
        public ModifyItemJingdongService(ISpItemContentDao spItemContentDao,
            IUploadPictureDao uploadPictureDao,
            ISpSysSortDao sp_sysSortDao,
            ISpSellPropertyDao spSellPropertyDao,
            ISpPropertyDao spPropertyDao,
            ISpPicturesDao spPicturesDao,
            ISpFoodSecurityDao spFoodSecurityDao,
            ISpItemDao spItemDao,
            IUploadDao uploadDao)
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

            // The base class's RegisterDao receives each DAO kept in the fields above.
            RegisterDao(_uploadDao);
            RegisterDao(_spItemContentDao);
            RegisterDao(_spSysSortDao);
            RegisterDao(_spSellPropertyDao);
            RegisterDao(_spPropertyDao);
            RegisterDao(_spPicturesDao);
            RegisterDao(_spFoodSecurityDao);
            RegisterDao(_spItemDao);
        }

        /// <summary>
        ///     上传宝贝  京东
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        /// <returns></returns>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            // SetPorperty fills this map from picture-type properties, keyed by parent property
            // value; Upload only passes it along.
            Dictionary<string, string> dicProValueAndUrl = null;
            UploadMessage uploadResponse = new UploadMessage();
            try
            {
                // The local item supplies the online key, shop id, category and properties, while
                // jdItem supplies the JD-only fields such as prices, sizes and texts.
                var spItem = _spItemDao.Get(uploadTaskDetail.Itemid);

                Sp_jdItem jdItem = _uploadDao.GetSpJdItemByItemId(uploadTaskDetail.Itemid);
                // The check service is resolved by name through ObjectGetter and must receive this
                // tool's ToolCode before CheckItem; a non-empty message ends the upload before any
                // platform call.
                IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>("9");
                itemCheckService.ToolCode = ToolCode;
                string errorMsgCheck = itemCheckService.CheckItem(uploadTaskDetail.Itemid);
                if (!string.IsNullOrEmpty(errorMsgCheck))
                {
                    uploadResponse.ErrorMessage = errorMsgCheck;
                    uploadResponse.IsOk = false;
                    return uploadResponse;
                }

                // This path only updates an existing ware, so a stored online key is required;
                // without one nothing is sent and the message says the key is empty.
                if (string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    uploadResponse.IsOk = false;
                    uploadResponse.ErrorMessage = "onlinekey 为空";
                    return uploadResponse;
                }

                var request = new WareUpdateRequest();

                WareUpdateResponse response = null;
                // The ware being updated is identified by the stored online key, and the
                // response's WareId later replaces that key.
                request.WareId = spItem.Onlinekey;

                request.AdContent = jdItem.Adcontent;

                // cid is the category's platform key; it is not put on the request itself but is
                // passed to SetSku, which needs it to create missing sale attribute values.
                string cid = this.SetCid(spItem);
                // Cost price is only sent when non-zero, so a zero cost leaves CostPrice unset
                // rather than sending "0".
                if (jdItem.Costprice != 0)
                {
                    request.CostPrice = DataConvert.ToString(jdItem.Costprice);
                }
                request.High = DataConvert.ToString(jdItem.High);
                // The VAT flag goes out as the lowercase text "true" or "false", not as a boolean.
                request.IsCanVAT = jdItem.Iscanvat ? "true" : "false";
                request.ItemNum = jdItem.Itemnum;
                request.JdPrice = DataConvert.ToString(jdItem.Jdprice);
                request.Length = DataConvert.ToString(jdItem.Length);
                request.MarketPrice = DataConvert.ToString(jdItem.Marketprice);
                // Notes comes from SetDesc, which returns an empty string when the item has no
                // content row.
                request.Notes = this.SetDesc(spItem);
                // The option type is always "onsale" for this update.
                request.OptionType = "onsale";
                request.PackListing = jdItem.Packlisting;
                request.Service = jdItem.Service;
                request.StockNum = DataConvert.ToString(jdItem.Stocknum);
                request.Title = jdItem.Itemname;
                request.UpcCode = jdItem.Upccode;

                ///set fbp
                Sys_shop sys_Shop = ShopData.GetShopById(uploadTaskDetail.Shopid);
                // Both packaging fields depend on the same test, whether the shop's Remark
                // contains "FBP"; IndexOf is called on Remark directly, so a shop row with a null
                // remark would raise here and be caught below.
                if (sys_Shop.Remark.IndexOf("FBP") >= 0)
                {
                    request.WareBigSmallModel = "0";
                }
                if (sys_Shop.Remark.IndexOf("FBP") >= 0)
                {
                    request.WarePackType = "1";
                }
                request.Weight = DataConvert.ToString(jdItem.Weight);
                request.Wide = DataConvert.ToString(jdItem.Wide);
                // SetSellerCids turns the item's local shop sort ids into ShopCategory text.
                this.SetSellerCids(spItem, request);

                string propertyAlias = string.Empty;
                int iColorpropertyId = 0;
                // SetPorperty fills Attributes, InputPids, InputStrs and, when short enough,
                // PropertyAlias, and sets iColorpropertyId to the colour sale property id; if no
                // such property exists it stays 0, which turns off colour matching for pictures.
                this.SetPorperty(spItem, request, out dicProValueAndUrl, out propertyAlias, ref iColorpropertyId);
                ///颜色属性ID

                Dictionary<string, AttValue> dicLocalProAndOnlineAttValue = this.SetSku(spItem, request, cid);

                // Alias text is cleaned just before sending: brackets, angle brackets, ! ? , \ / .
                // and the full-width colon become spaces, and full-width parentheses become ASCII
                // ones; the '^' and ':' separators are kept, so "11:22:红色[大]" keeps its structure
                // and becomes "11:22:红色 大 ".
                if (!string.IsNullOrEmpty(request.PropertyAlias))
                {
                    request.PropertyAlias = request.PropertyAlias.Replace('[', ' ').Replace(']', ' ').Replace('【', ' ')
                        .Replace('】', ' ').Replace('<', ' ').Replace('＜', ' ').Replace('>', ' ').Replace('＞', ' ').Replace(
                            '（', '(').Replace('）', ')').Replace('!', ' ').Replace('！', ' ').Replace(',', ' ')
                        .Replace('，', ' ').Replace('\\', ' ').Replace('/', ' ').Replace('。', ' ').Replace('.', ' ').Replace
                        ('?', ' ').Replace('？', ' ').Replace('：', ' ');
                }
                // The update goes through the ToolServer JD wrapper under the item's shop, which
                // selects the shop's platform session.
                response = Renrafen.ToolBox.Tool.ToolServer.JD.Item.WareUpdate(request, spItem.Shopid);
                // On success the local item is saved with the returned ware id and show URL before
                // pictures are handled, so the saved record is updated even if the picture step
                // fails afterwards.
                if (response != null && !response.IsError)
                {
                    spItem.Onlinekey = response.WareId.ToString();
                    string numId = string.Empty;
                    // The show URL is built from the first returned SKU id; with no SKU info numId
                    // stays empty and Showurl keeps its old value.
                    if (response.SkuInfo != null && response.SkuInfo.Count > 0)
                    {
                        numId = response.SkuInfo[0].SkuId.ToString();
                    }
                    if (!string.IsNullOrEmpty(numId))
                    {
                        spItem.Showurl = string.Format("http://item.jd.com/{0}.html", numId);
                    }

                    _spItemDao.UpdateSpItem(spItem);
                }

                // The base GetUploadMessage turns the platform response into IsOk and
                // ErrorMessage.
                uploadResponse = GetUploadMessage(response);
                if (!uploadResponse.IsOk)
                {
                    // On failure the returned ware id, if any, is kept in OnlineKey and the raw
                    // response body is logged for diagnosis.
                    if (response.WareId != null)
                    {
                        uploadResponse.OnlineKey = DataConvert.ToString(response.WareId);
                        Log.WriteLog(response.Body);
                    }
                    return uploadResponse;
                }

                // The ware id from the response, not the stored key, is used for the picture
                // calls, along with the value map from SetSku and the colour property id.
                uploadResponse = this.AddItemImagesNew(spItem, DataConvert.ToString(response.WareId), dicLocalProAndOnlineAttValue, iColorpropertyId);
                if (!uploadResponse.IsOk)
                {
                    // A picture failure also reports the ware id, so the caller can tell that the
                    // listing itself was updated.
                    if (response.WareId != null)
                    {
                        uploadResponse.OnlineKey = DataConvert.ToString(response.WareId);
                    }
                    return uploadResponse;
                }
            }
            catch (Exception e)
            {
                // Any exception anywhere in the flow becomes an error message through the base
                // GetUploadMessage overload, so Upload returns rather than throws.
                uploadResponse = GetUploadMessage(e);
            }

            return uploadResponse;
        }

        /// <summary>
        ///     上传图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="wareId"></param>
        /// <param name="dicLocalProAndOnlineAttValue"></param>
        /// <param name="colorPropertyId"></param>
        /// <returns></returns>
        private UploadMessage AddItemImages(Sp_item spItem, string wareId, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue, int colorPropertyId, bool isAddPic)
        {
            // Per-picture variant of AddItemImagesNew: when isAddPic is set it first removes
            // images already on the ware per colour, then adds each local picture separately
            // through UploadPhoto.
            var jdSkuPicPropertyList = _uploadDao.GetSpJdSkuPicByItemId(spItem.Id);
            UploadMessage uploadResponse = new UploadMessage();

            Dictionary<string, string> attributeValueIdAndImgId = new Dictionary<string, string>();

            if (isAddPic)
            {
                #region 清空已有图片

                // Holds the value ids already queried, so each colour's existing images are
                // fetched and cleared only once.
                var attributeValueIdList = new List<string>();

                for (int i = 0; i < jdSkuPicPropertyList.Count; i++)
                {
                    string attributeValueId = string.Empty;

                    var sp_pictures = jdSkuPicPropertyList[i];
                    if (!string.IsNullOrEmpty(sp_pictures.Colorid) && !string.IsNullOrEmpty(sp_pictures.Colorname) && colorPropertyId != 0)
                    {
                        // The key has the same "propertyId:value" form SetSku builds, for example
                        // colour property 1001 and local colour id 3 give "1001:3".
                        string storeKeyOfDictionary = string.Concat(colorPropertyId, ":", sp_pictures.Colorid);
                        if (dicLocalProAndOnlineAttValue.ContainsKey(storeKeyOfDictionary))
                        {
                            attributeValueId = dicLocalProAndOnlineAttValue[storeKeyOfDictionary].Vid.ToString();

                            // An id is added to the list only after a fetch that returned images,
                            // so a colour with no existing images may be queried again for a later
                            // picture.
                            if (!string.IsNullOrEmpty(attributeValueId) && !attributeValueIdList.Contains(attributeValueId))
                            {
                                var request = new WarePropimgsGetRequest();

                                request.WareId = wareId;
                                request.AttributeValueId = attributeValueId;
                                WarePropimgsGetResponse response = Renrafen.ToolBox.Tool.ToolServer.JD.Item.WarePropimgsGet(request, spItem.Shopid);
                                if (response != null && !response.IsError && response.WarePropimg != null && response.WarePropimg.Count > 0)
                                {
                                    foreach (var warePropimg in response.WarePropimg)
                                    {
                                        // Main images are not deleted here; their ids are recorded
                                        // by ColorId so UploadPhoto can delete the old main image
                                        // only after a new main one has been added.
                                        if (warePropimg.IsMain == "是")
                                        {
                                            attributeValueIdAndImgId[warePropimg.ColorId] = DataConvert.ToString(warePropimg.ImgId);
                                        }
                                        else
                                        {
                                            WarePropimgDeleteRequest warePropimgDeleteRequest = new WarePropimgDeleteRequest();
                                            warePropimgDeleteRequest.WareId = DataConvert.ToString(warePropimg.WareId);
                                            warePropimgDeleteRequest.ImageId = DataConvert.ToString(warePropimg.ImgId);
                                            warePropimgDeleteRequest.AttributeValueId = attributeValueId;

                                            WarePropimgDeleteResponse warePropimgDeleteResponse =
                                                Renrafen.ToolBox.Tool.ToolServer.JD.Item.WarePropimgDelete(warePropimgDeleteRequest, spItem.Shopid);
                                            // A failed delete is only logged, and the loop carries
                                            // on with the next image.
                                            if (warePropimgDeleteResponse == null || warePropimgDeleteResponse.IsError)
                                            {
                                                Log.WriteLog("WarePropimgDeleteResponse请求错误" +
                                                             (warePropimgDeleteResponse == null ? string.Empty : warePropimgDeleteResponse.ErrMsg));
                                            }
                                        }
                                    }
                                    attributeValueIdList.Add(attributeValueId);
                                }
                            }
                        }
                    }
                }

                #endregion
            }

            // The value id starts at this literal and carries over from the previous picture
            // whenever a picture's colour is not mapped.
            string attributeValueIdForFirstPic = "0000000000";
            bool isMainPic = false;
            bool fisrtIsFound = false;
            string firstAttribuValueId = string.Empty;
            for (int i = 0; i < jdSkuPicPropertyList.Count; i++)
            {
                var sp_pictures = jdSkuPicPropertyList[i];

                // The flag is reset for every picture from the stored IsMainPic value, where only
                // 1 counts as main.
                if (sp_pictures.IsMainPic == 1)
                {
                    isMainPic = true;
                }
                else
                {
                    isMainPic = false;
                }

                if (!string.IsNullOrEmpty(sp_pictures.Colorid) && !string.IsNullOrEmpty(sp_pictures.Colorname) && colorPropertyId != 0)
                {
                    string storeKeyOfDictionary = string.Concat(colorPropertyId, ":", sp_pictures.Colorid);
                    if (dicLocalProAndOnlineAttValue.ContainsKey(storeKeyOfDictionary))
                    {
                        attributeValueIdForFirstPic = dicLocalProAndOnlineAttValue[storeKeyOfDictionary].Vid.ToString();
                        if (!fisrtIsFound)
                        {
                            firstAttribuValueId = attributeValueIdForFirstPic;
                            fisrtIsFound = true;
                        }
                    }
                }
                // Pictures of the first matched colour that are neither at index 1 nor main get an
                // extra upload against the starting literal value id before the normal one; that
                // extra result is overwritten by the next call.
                if (firstAttribuValueId == attributeValueIdForFirstPic && sp_pictures.Picindex != 1 && !isMainPic)
                {
                    uploadResponse = this.UploadPhoto(spItem, wareId, sp_pictures, isMainPic, 0, "0000000000", attributeValueIdAndImgId);
                }
                // Uploads run in list order and stop at the first failure, returning its message.
                uploadResponse = this.UploadPhoto(spItem, wareId, sp_pictures, isMainPic, 0, attributeValueIdForFirstPic, attributeValueIdAndImgId);
                if (!uploadResponse.IsOk)
                {
                    return uploadResponse;
                }

            }

            return uploadResponse;
        }

        private UploadMessage AddItemImagesNew(Sp_item spItem, string numId, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue, int colorPropertyId)
        {
            // Pictures are read again from the JD picture table and grouped by colour name, so
            // each group is written to the ware with one ImageWriteUpdate call.
            var jdSkuPicPropertyList = _uploadDao.GetSpJdSkuPicByItemId(spItem.Id);
            UploadMessage uploadResponse = new UploadMessage();
            string attributeValueIdForFirstPic = "0000000000";
            bool isMainPic = false;
            bool fisrtIsFound = false;
            string firstAttribuValueId = string.Empty;
            // Groups are keyed by colour name, so pictures sharing a name share one upload batch
            // even if their colour ids differ.
            Dictionary<string, List<Sp_jdSkuPic>> dicJDSkuPicProperty = new Dictionary<string, List<Sp_jdSkuPic>>();
            for (int i = 0; i < jdSkuPicPropertyList.Count; i++)
            {
                var sp_pictures = jdSkuPicPropertyList[i];

                if (sp_pictures.IsMainPic == 1)
                {
                    isMainPic = true;
                }
                else
                {
                    isMainPic = false;
                }

                // This lookup leaves attributeValueIdForFirstPic at the value id of the last
                // mapped picture, and the first group below inherits it when its own colour is not
                // mapped.
                if (!string.IsNullOrEmpty(sp_pictures.Colorid) && !string.IsNullOrEmpty(sp_pictures.Colorname) && colorPropertyId != 0)
                {
                    string storeKeyOfDictionary = string.Concat(colorPropertyId, ":", sp_pictures.Colorid);
                    if (dicLocalProAndOnlineAttValue.ContainsKey(storeKeyOfDictionary))
                    {
                        attributeValueIdForFirstPic = dicLocalProAndOnlineAttValue[storeKeyOfDictionary].Vid.ToString();
                        if (!fisrtIsFound)
                        {
                            firstAttribuValueId = attributeValueIdForFirstPic;
                            fisrtIsFound = true;
                        }
                    }
                }

                #region 对SKU按颜色属性进行分组，上传图片备用


                // Pictures with no colour name all fall into the empty-string group.
                string colorNameKey = sp_pictures.Colorname ?? string.Empty;
                if (dicJDSkuPicProperty.ContainsKey(colorNameKey))
                {

                    dicJDSkuPicProperty[colorNameKey].Add(sp_pictures);
                }
                else
                {
                    dicJDSkuPicProperty[colorNameKey] = new List<Sp_jdSkuPic>();
                    dicJDSkuPicProperty[colorNameKey].Add(sp_pictures);
                }

                // uploadResponse is not reassigned inside this loop, so this check reads the
                // message created at the start of the method.
                if (!uploadResponse.IsOk)
                {

                    return uploadResponse;
                }

                #endregion
            }

            // Pictures are uploaded one colour group at a time. Each group is written against the
            // value id of its first picture's colour. If that colour is not mapped, the value id
            // from the previous group is used again. Stops at the first group that fails,
            // returning that error.
            foreach (var item in dicJDSkuPicProperty.Keys)
            {
                var sp_jdSkuPicList = dicJDSkuPicProperty[item];
                if (sp_jdSkuPicList != null && sp_jdSkuPicList.Count > 0)
                {
                    if (!String.IsNullOrEmpty(sp_jdSkuPicList[0].Colorid) && !String.IsNullOrEmpty(sp_jdSkuPicList[0].Colorname) && colorPropertyId != 0)
                    {
                        string storeKeyOfDictionary = string.Concat(colorPropertyId, ":", sp_jdSkuPicList[0].Colorid);
                        if (dicLocalProAndOnlineAttValue.ContainsKey(storeKeyOfDictionary))
                        {
                            attributeValueIdForFirstPic = dicLocalProAndOnlineAttValue[storeKeyOfDictionary].Vid.ToString();
                            if (!fisrtIsFound)
                            {
                                firstAttribuValueId = attributeValueIdForFirstPic;
                                fisrtIsFound = true;
                            }
                        }
                    }

                    // isMainPic still holds the flag of the last picture from the first loop and
                    // is passed for every group; UploadPhotoNew does not read it.
                    uploadResponse = this.UploadPhotoNew(spItem, numId, sp_jdSkuPicList, isMainPic, 0, attributeValueIdForFirstPic);
                    if (!uploadResponse.IsOk)
                    {
                        return uploadResponse;
                    }
                }

            }

            return uploadResponse;
        }

        private UploadMessage UploadPhotoNew(Sp_item spItem, string numIid, List<Sp_jdSkuPic> jdSkuPicPropertyList, bool isMainPic, int temp, string attributeValueId)
        {
            #region 上传到多个京东相册内

            // Only the shop's first picture category is used as the target album; when the shop
            // has none, no upload is made and the method returns "获取相册失败".
            var pictureCategoryList = ShopData.GetPictureCategoryList(spItem.Shopid);
            // Maps picture index to the uploaded image URL; a later picture with the same Picindex
            // replaces the earlier URL, so each index is written once.
            Dictionary<int, string> dicImgPositionAndImgIds = new Dictionary<int, string>();
            if (pictureCategoryList != null && pictureCategoryList.Count > 0)
            {
                Sys_pictureCategory spc = pictureCategoryList[0];
                foreach (var jdSkuPicProperty in jdSkuPicPropertyList)
                {
                    var request = new ImgzonePictureUploadRequest();
                    FileItem fileItem = null;
                    string picPath = string.Empty;
                    // The file path is the application directory joined with the stored relative
                    // path, and FileItem reads the bytes from there.
                    picPath = AppConfig.CurrentDomainDirectory + jdSkuPicProperty.Localpath;
                    fileItem = new FileItem(picPath);
                    request.ImageData = fileItem.GetContent();
                    // The album category is only set when it converts to a non-zero number;
                    // otherwise the request goes without one.
                    if (DataConvert.ToInt(spc.Categoryid) != 0)
                    {
                        request.PictureCateId = DataConvert.ToInt(spc.Categoryid);
                    }
                    // The name keeps the text from the last backslash onward, including the
                    // backslash, so "pic\\a.jpg" gives "\\a.jpg"; a path with no backslash, or
                    // only one at position 0, is used whole.
                    if (jdSkuPicProperty.Localpath.IndexOf(@"\") > 0)
                    {
                        request.PictureName = jdSkuPicProperty.Localpath.Substring(jdSkuPicProperty.Localpath.LastIndexOf(@"\"));
                    }
                    else
                    {
                        request.PictureName = jdSkuPicProperty.Localpath;
                    }

                    var response = Renrafen.ToolBox.Tool.ToolServer.JD.Picture.ImgzonePictureUpload(request, spItem.Shopid);
                    if (response != null && !response.IsError)
                    {
                        dicImgPositionAndImgIds[jdSkuPicProperty.Picindex] = response.PictureUrl;
                    }
                    else
                    {
                        // The first failed upload ends the group; images already uploaded in this
                        // group are not written to the ware.
                        return GetUploadMessage(response);
                    }
                }

                string imgIndex = "";
                string imgURLs = "";
                string colorIds = "";
                // Builds three comma lists of equal length, repeating the group's value id once
                // per image, so indexes 1 and 2 under value id 55 give ColorId "55,55", imgIndex
                // "1,2" and imgUrl "u1,u2".
                foreach (var imgPosition in dicImgPositionAndImgIds.Keys)
                {
                    colorIds = colorIds + attributeValueId + ",";
                    imgIndex = imgIndex + imgPosition + ",";
                    imgURLs = imgURLs + dicImgPositionAndImgIds[imgPosition] + ",";
                }

                // Trim removes the trailing comma each list gets from the loop.
                imgIndex = imgIndex.Trim(',');
                imgURLs = imgURLs.Trim(',');
                colorIds = colorIds.Trim(',');
                ImageWriteUpdateResponse imgResponse = null;
                ImageWriteUpdateRequest imgRequest = new ImageWriteUpdateRequest();
                imgRequest.WareId = DataConvert.ToString(numIid);
                imgRequest.ColorId = colorIds;
                imgRequest.imgIndex = imgIndex;
                imgRequest.imgUrl = imgURLs;
                // One write call per colour group places all its uploaded URLs on the ware at
                // their indexes, and its result is the group's result.
                imgResponse = Renrafen.ToolBox.Tool.ToolServer.JD.Item.ImageWriteUpdate(imgRequest, spItem.Shopid);
                return GetUploadMessage(imgResponse);

            }
            return new UploadMessage()
            {
                ErrorMessage  =  "获取相册失败"
            };
            #endregion
        }

        /// <summary>
        ///     上传图片
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="wareId"></param>
        /// <param name="sp_picture"></param>
        /// <param name="isMainPic"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        private UploadMessage UploadPhoto(Sp_item spItem, string wareId, Sp_jdSkuPic sp_picture, bool isMainPic, int temp, string attributeValueId, Dictionary<string, string> dicAttributeValueIdAndImgId)
        {
            // Adds one local picture to the ware under the given attribute value id, retrying on
            // error, and then removes the colour's previous main image when this one is main.
            WarePropimgAddResponse response = null;

            WarePropimgAddRequest request = new WarePropimgAddRequest();

            request.WareId = DataConvert.ToString(wareId);

            request.AttributeValueId = attributeValueId;

            request.IsMainPic = isMainPic;

            #region 上传到京东相册内

            {

                FileItem fileItem = null;
                string picPath = string.Empty;

                picPath = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;
                fileItem = new FileItem(picPath);
                request.Image = fileItem;
                response = Renrafen.ToolBox.Tool.ToolServer.JD.Item.WarePropimgAdd(request, spItem.Shopid);
                // temp counts attempts: callers pass 0, each error increments it, and while it is
                // at most 3 the error is logged and the call repeats after 3 seconds, giving up to
                // four attempts in total; after the fourth failure the error falls through and is
                // returned.
                if (response.IsError)
                {
                    temp++;
                    if (temp <= 3)
                    {
                        Log.WriteLog(response.ErrMsg);
                        Thread.Sleep(3000);

                        return UploadPhoto(spItem, wareId, sp_picture, isMainPic, temp, attributeValueId, dicAttributeValueIdAndImgId);
                    }
                }


                // Deleting the old main image after the add means the colour is not left without a
                // main picture between the two calls; a failed delete is only logged.
                if (isMainPic)
                {
                    // The map holds the main image ids recorded by AddItemImages; when none was
                    // recorded for this value id nothing is deleted.
                    if (dicAttributeValueIdAndImgId.ContainsKey(attributeValueId))
                    {
                        WarePropimgDeleteRequest warePropimgDeleteRequest = new WarePropimgDeleteRequest();
                        warePropimgDeleteRequest.WareId = wareId;
                        warePropimgDeleteRequest.ImageId = dicAttributeValueIdAndImgId[attributeValueId];
                        warePropimgDeleteRequest.AttributeValueId = attributeValueId;

                        WarePropimgDeleteResponse warePropimgDeleteResponse =
                            Renrafen.ToolBox.Tool.ToolServer.JD.Item.WarePropimgDelete(warePropimgDeleteRequest, spItem.Shopid);
                        if (warePropimgDeleteResponse == null || warePropimgDeleteResponse.IsError)
                        {
                            Log.WriteLog("WarePropimgDeleteResponse请求错误" + (warePropimgDeleteResponse == null ? string.Empty : warePropimgDeleteResponse.ErrMsg));
                        }
                    }
                }
            }

            #endregion

            // The add response decides the result; the delete outcome does not affect it.
            return GetUploadMessage(response);


        }

        /// <summary>
        ///     设置SKU
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        /// <param name="categoryId"></param>
        private Dictionary<string, AttValue> SetSku(Sp_item spItem, WareUpdateRequest request, string categoryId)
        {
            // The SKU lists are kept in step so each position across properties, prices, stocks
            // and outer ids describes the same SKU; lstAddPps collects alias entries for platform
            // values given local names.
            List<string> lstSKuProperties = new List<string>();
            List<string> lstSKuPrice = new List<string>();
            List<string> lstStocks = new List<string>();
            List<string> lstOuterId = new List<string>();
            List<string> lstAddPps = new List<string>();

            var dicProperty = new Dictionary<int, List<Sp_property>>();

            #region 本地颜色尺寸等对应SKU属性值

            // Groups the item's local sale properties (Issellpro == 1) by property id, keeping
            // stored order in each group; later steps depend on that order.
            var lstLocalProperty = _spPropertyDao.GetList(spItem.Id);
            if (lstLocalProperty != null && lstLocalProperty.Count > 0)
            {
                foreach (var pro in lstLocalProperty)
                {
                    if (pro.Issellpro == 1)
                    {
                        //销售属性
                        if (!dicProperty.ContainsKey(pro.Propertyid))
                        {
                            dicProperty[pro.Propertyid] = new List<Sp_property>();
                        }
                        dicProperty[pro.Propertyid].Add(pro);
                    }
                }
            }

            #endregion

            #region 匹配属性

            Dictionary<string, AttValue> dicLocalProAndOnlineAttValue = new Dictionary<string, AttValue>();
            if (dicProperty != null && dicProperty.Count > 0)
            {

                #region 获取京东对应的颜色尺寸属性的属性值

                // Each sale property group is matched against the platform values of its
                // attribute, found through the system property's Keys.
                foreach (var item in dicProperty)
                {
                    var sp_SysProperty = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetPropertyById(item.Key);

                    //获取平台属性的属性值，如果平台没有对应属性，会创建属性
                    if (sp_SysProperty == null || string.IsNullOrEmpty(sp_SysProperty.Keys))
                    {
                        // A property with no system record or no key ends the whole loop, so no
                        // group after it is matched either.
                        break;
                    }
                    var response = GetCategoryAttributeValueSearchResponse(sp_SysProperty.Keys, spItem.Shopid);
                    if (response != null && !response.IsError && response.AttValues != null)
                    {
                        // New values must get IndexId above the current maximum, so the highest
                        // existing IndexId is found first.
                        int maxIndexId = 0;
                        #region 获取attribute的最大Indexid，新添加属性时需要比最大索引大1

                        for (int i = 0; i < response.AttValues.Count; i++)
                        {
                            var av = response.AttValues[i];
                            if (av.IndexId > maxIndexId)
                            {
                                maxIndexId = DataConvert.ToInt(av.IndexId);
                            }
                        }

                        #endregion

                        ///创建销售属性
                        if (response.AttValues.Count < item.Value.Count)
                        {
                            ///创建属性
                            for (int i = 0; i < (item.Value.Count - response.AttValues.Count); i++)
                            {
                                var v_sp_property = item.Value[item.Value.Count - 1 - i];

                                WareAddVenderSellSkuResponse warePropertySkuResponse = null;
                                WareAddVenderSellSkuRequest warePropertySkuRequest = new WareAddVenderSellSkuRequest();
                                warePropertySkuRequest.CategoryId = categoryId;
                                maxIndexId++;
                                warePropertySkuRequest.AttributeId = sp_SysProperty.Keys;

                                if (!string.IsNullOrEmpty(v_sp_property.Name))
                                {
                                    //特殊符号加空格
                                    v_sp_property.Name = v_sp_property.Name.Replace('[', ' ').Replace(']', ' ').Replace('【', ' ')
                                       .Replace('】', ' ').Replace('<', ' ').Replace('＜', ' ').Replace('>', ' ').Replace('＞', ' ').Replace(
                                           '（', '(').Replace('）', ')').Replace('!', ' ').Replace('！', ' ').Replace(',', ' ')
                                       .Replace('，', ' ').Replace('\\', ' ').Replace('/', ' ').Replace('。', ' ').Replace('.', ' ').Replace
                                       ('?', ' ').Replace('？', ' ');
                                }
                                warePropertySkuRequest.AttributeValue = v_sp_property.Name;
                                // New values are sent with a fixed white feature code and status
                                // "1"; a failed creation is only logged and the loop goes on.
                                warePropertySkuRequest.Features = "#FFFFFF";
                                warePropertySkuRequest.IndexId = DataConvert.ToString(maxIndexId);
                                warePropertySkuRequest.Status = "1";
                                warePropertySkuResponse = Renrafen.ToolBox.Tool.ToolServer.JD.Category.WareAddVenderSellSku(warePropertySkuRequest, spItem.Shopid);

                                if (warePropertySkuResponse == null || warePropertySkuResponse.IsError)
                                {
                                    Log.WriteLog("添加销售属性WareAddVenderSellSkuRequest不成功");
                                }
                            }
                            response = GetCategoryAttributeValueSearchResponse(sp_SysProperty.Keys, spItem.Shopid);
                        }

                        ///获取平台属性值列表
                        Dictionary<string, AttValue> dictionaryOnlineAttValue = new Dictionary<string, AttValue>();
                        if (response != null && !response.IsError && response.AttValues != null)
                        {
                            // Sorting by numeric IndexId ascending means the second matching pass
                            // gives out unused platform values lowest index first.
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
                                else
                                {
                                    return -1;
                                }
                            });

                            for (int i = 0; i < response.AttValues.Count; i++)
                            {
                                AttValue attValue = response.AttValues[i];
                                // Keyed by name, so if two platform values share a name the one
                                // with the higher index wins.
                                dictionaryOnlineAttValue[attValue.Name] = attValue;
                            }
                        }

                        List<string> lstCheckIsExsist = new List<string>();

                        #region 匹配线上属性ID

                        // First pass: exact name matches map "Propertyid:Value" to the platform
                        // value, and the value's "Aid:Vid" is marked as taken.
                        for (int i = 0; i < item.Value.Count; i++)
                        {
                            Sp_property sp_property = item.Value[i];
                            //查找颜色匹配的值
                            if (dictionaryOnlineAttValue.ContainsKey(sp_property.Name))
                            {
                                dicLocalProAndOnlineAttValue[sp_property.Propertyid + ":" + sp_property.Value] =
                                    dictionaryOnlineAttValue[sp_property.Name];
                                string attAndVid = dictionaryOnlineAttValue[sp_property.Name].Aid + ":" +
                                                   dictionaryOnlineAttValue[sp_property.Name].Vid;
                                lstCheckIsExsist.Add(attAndVid);
                            }
                        }

                        // Second pass: each still-unmatched local value takes the first free
                        // platform value and adds an "Aid:Vid:Name" alias so it shows the local
                        // name; with no free value left it stays unmapped, and SKUs using it are
                        // dropped later.
                        for (int i = 0; i < item.Value.Count; i++)
                        {
                            Sp_property sp_property = item.Value[i];
                            if (!dicLocalProAndOnlineAttValue.ContainsKey(sp_property.Propertyid + ":" + sp_property.Value))
                            {
                                for (int j = 0; j < response.AttValues.Count; j++)
                                {
                                    AttValue attValue = response.AttValues[j];

                                    var attAndVid = attValue.Aid + ":" + attValue.Vid;
                                    if (lstCheckIsExsist.Contains(attAndVid))
                                    {
                                        continue;
                                    }


                                    dicLocalProAndOnlineAttValue[sp_property.Propertyid + ":" + sp_property.Value] =
                                       attValue;
                                    string attAndVidValue = attAndVid + ":" + sp_property.Name;

                                    lstAddPps.Add(attAndVidValue);
                                    lstCheckIsExsist.Add(attAndVid);
                                    break;
                                }
                            }
                        }

                        #endregion
                    }
                }

                #endregion

                // Aliases are joined with '^' and appended after any alias text SetPorperty placed
                // on the request.
                if (lstAddPps != null && lstAddPps.Count > 0)
                {
                    if (string.IsNullOrEmpty(request.PropertyAlias))
                    {
                        request.PropertyAlias = string.Join("^", lstAddPps.ToArray());
                    }
                    else
                    {
                        request.PropertyAlias = request.PropertyAlias + "^" + string.Join("^", lstAddPps.ToArray());
                    }
                }
            }

            #endregion

            #region  设置SKU

            // Each stored SKU row is kept only when every one of its local values maps to a
            // platform value; the four lists are filled together and joined with '|' so their
            // positions stay aligned.
            var sellPros = _spSellPropertyDao.GetListByItemId(spItem.Id);
            // When the DAO returns null the SKU fields on the request are left as they were.
            if (sellPros != null)
            {
                foreach (var sellPro in sellPros)
                {
                    string sellProp = GetPropertiesBySellProInfos(sellPro.Sellproinfos, dicLocalProAndOnlineAttValue);
                    if (!string.IsNullOrEmpty(sellProp))
                    {
                        lstSKuProperties.Add(sellProp);
                        lstStocks.Add(sellPro.Nums.ToString());
                        lstSKuPrice.Add(sellPro.Price.ToString());
                        lstOuterId.Add(sellPro.Code);
                    }
                }

                request.SkuProperties = string.Join("|", lstSKuProperties.ToArray());

                request.SkuPrices = string.Join("|", lstSKuPrice.ToArray());
                request.SkuStocks = string.Join("|", lstStocks.ToArray());

                request.OuterId = string.Join("|", lstOuterId.ToArray());
            }

            #endregion

            return dicLocalProAndOnlineAttValue;
        }
        /// <summary>
        /// 获取属性值（多个值用逗号隔开）
        /// </summary>
        /// <param name="avs"></param>
        /// <returns></returns>
        private BeltaRel.Response.Category.CategoryAttributeValueSearchResponse GetCategoryAttributeValueSearchResponse(string avs, int shopid)
        {
           

            // Asks the platform for the values of the given attribute key, with just the fields
            // the matching in SetSku reads: aid, vid, name, status and index_id.
            BeltaRel.Request.Category.CategoryAttributeValueSearchRequest request = new BeltaRel.Request.Category.CategoryAttributeValueSearchRequest();

            request.Avs = avs;
            request.Fields = "aid,vid,name,status,index_id";

            BeltaRel.Response.Category.CategoryAttributeValueSearchResponse response = Renrafen.ToolBox.Tool.ToolServer.JD.Category.CategoryAttributeValueSearch(request, shopid);
           
            return response;
        }
        /// <summary>
        /// 从本地存储获取京东的销售属性
        /// </summary>
        /// <param name="sellProInfos"></param>
        /// <param name="dicLocalProAndOnlineAttValue"></param>
        /// <returns></returns>
        private string GetPropertiesBySellProInfos(string sellProInfos, Dictionary<string, AttValue> dicLocalProAndOnlineAttValue)
        {
            // Converts one SKU's '|'-separated local keys into '^'-joined "Aid:Vid" pairs; empty
            // input gives an empty string.
            string onlineSellPro = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return onlineSellPro;
            }
            List<string> lstSellPro = new List<string>();
            string onLineKeyAndValue = string.Empty;
            string[] localPropertyIds = sellProInfos.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var property in localPropertyIds)
            {
                // All-or-nothing: any key without a mapping makes the whole SKU empty, so SetSku
                // skips it instead of sending a partial combination.
                if (!dicLocalProAndOnlineAttValue.ContainsKey(property))
                {
                    return string.Empty;
                }
                // For example, "1001:3|1002:7" mapped to (100,11) and (200,22) gives
                // "100:11^200:22".
                onLineKeyAndValue = string.Concat(dicLocalProAndOnlineAttValue[property].Aid, ":",
                    dicLocalProAndOnlineAttValue[property].Vid);
                lstSellPro.Add(onLineKeyAndValue);
            }


            return string.Join("^", lstSellPro.ToArray());
        }

        /// <summary>
        ///     设置SellCids
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="request"></param>
        private void SetSellerCids(Sp_item spItem, WareUpdateRequest request)
        {
            // Each comma-separated local shop sort id is resolved through ShopData; a top-level
            // sort gives "key-key" and a child gives "parentKey-childKey", so "5,9" where 5 is
            // top-level with key A and 9 is its child with key B gives "A-A;A-B".
            List<string> lstShopSortIds = new List<string>();
            Sys_shopSort shopSort = new Sys_shopSort();
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                string[] shopsortIds = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);


                if (shopsortIds != null)
                {
                    for (int i = 0; i < shopsortIds.Length; i++)
                    {
                        shopSort = ShopData.GetShopSortById(DataConvert.ToInt(shopsortIds[i]));
                        // Sorts that are missing or have no shop key are skipped, and so is a
                        // child whose parent cannot be found.
                        if (shopSort != null && !string.IsNullOrEmpty(shopSort.Keyinshop))
                        {
                            if (shopSort.Parentid == 0)
                            {
                                lstShopSortIds.Add(shopSort.Keyinshop + "-" + shopSort.Keyinshop);
                            }
                            else
                            {
                                var shop_sortParent = ShopData.GetShopSortById(shopSort.Parentid);
                                if (shop_sortParent != null)
                                {
                                    lstShopSortIds.Add(shop_sortParent.Keyinshop + "-" + shopSort.Keyinshop);
                                }
                            }
                        }
                    }
                }
            }

            // With no usable sorts ShopCategory becomes an empty string rather than staying unset.
            request.ShopCategory = string.Join(";", lstShopSortIds.ToArray());
        }

        /// <summary>
        ///     设置属性值
        /// </summary>
        /// <param name="request"></param>
        /// <param name="spItem"></param>
        private void SetPorperty(Sp_item spItem, WareUpdateRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias, ref int colorId)
        {
            // Gathers property data through GetPropertiesInfo and writes it to the request as
            // '|'-joined lists, sending empty strings when a list is empty.
            List<string> lstProps = new List<string>();
            List<string> lstInputPids = new List<string>();
            List<string> lstInputStr = new List<string>();
            List<string> lstPropertyAlias = new List<string>();
            dicProValueAndUrl = new Dictionary<string, string>();

            this.GetPropertiesInfo(spItem, ref lstProps, ref lstInputPids, ref lstInputStr, ref lstPropertyAlias, ref dicProValueAndUrl, ref colorId);

            if (lstProps.Count > 0)
            {
                request.Attributes = string.Join("|", lstProps.ToArray());
            }
            else
            {
                request.Attributes = string.Empty;
            }

            if (lstInputPids.Count > 0)
            {
                request.InputPids = string.Join("|", lstInputPids.ToArray());
            }
            else
            {
                request.InputPids = string.Empty;
            }

            if (lstInputStr.Count > 0)
            {
                for (int i = 0; i < lstInputStr.Count; i++)
                {
                    // '|' separates InputStrs entries, so any '|' inside a value is changed to '&'
                    // before joining.
                    lstInputStr[i] = lstInputStr[i].Replace('|', '&');
                }
                request.InputStrs = string.Join("|", lstInputStr.ToArray());
            }
            else
            {
                request.InputStrs = string.Empty;
            }

            propertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    // '^' separates alias entries, so any '^' inside one is changed to '&'.
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace('^', '&');
                }
                propertyAlias = string.Join("^", lstPropertyAlias.ToArray());
                // The alias is put on the request only when the joined text is under 512
                // characters; the out parameter returns the full text either way.
                if (propertyAlias.Length < 512)
                {
                    request.PropertyAlias = propertyAlias;
                }
            }
        }

        /// <summary>
        /// 获取需要上传的属性信息
        /// </summary>
        /// <param name="sp_Item"></param>
        /// <param name="lstProps">非输入属性</param>
        /// <param name="lstInputPids">输入属性Pid</param>
        /// <param name="lstInputStr">输入属性值</param>
        /// <param name="lstPropertyAlias">非平台属性</param>
        /// <param name="dicProValueAndUrl">属性值和属性值URL</param>
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, ref List<string> lstInputPids, ref List<string> lstInputStr, ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl, ref int colorId)
        {
            // Sorts each property by its system property: sale properties record their ids and the
            // colour id; other properties go by Valuetype to plain values, input values,
            // sale-value aliases or picture URLs.
            IList<Sp_property> sellProperties = _spPropertyDao.GetList(sp_Item.Id);
            if (sellProperties != null)
            {
                List<int> lstSellPropertyTypes = new List<int>();
                int sell_PropertyType;
                int valueType;
                int iparentId = 0;
                string proValue = string.Empty;
                string parentPropValue = string.Empty;
                string key = string.Empty;
                Dictionary<string, string> dicPropAndValues = new Dictionary<string, string>();

                foreach (var prop in sellProperties)
                {
                    // Rows without a system property cannot be classified and are skipped.
                    if (prop == null||prop.SysProperty==null)
                    {
                        continue;
                    }

                    // lstSellPropertyTypes only holds sale properties met earlier in the list, so
                    // a Valuetype 2 row that comes before its sale parent is not treated as an
                    // alias.
                    if (prop.SysProperty.Issellpro)
                    {//平台销售属性
                        // If several sale properties have a name containing 颜, the last one read
                        // sets colorId.
                        if (prop.SysProperty.Name.Contains("颜"))
                        {
                            colorId = prop.Propertyid;
                        }
                        sell_PropertyType = prop.Propertyid;
                       

                        if (!lstSellPropertyTypes.Contains(sell_PropertyType))
                        {
                            lstSellPropertyTypes.Add(sell_PropertyType);
                        }
                    }
                    else
                    {
                        //非平台颜色属性
                        valueType = prop.SysProperty.Valuetype;
                        proValue = prop.Value;

                        // Valuetype below 2 sends the stored value as it is in Attributes.
                        if (prop.SysProperty.Valuetype < 2)
                        {
                            lstProps.Add(proValue);
                            continue;
                        }
                        else if (prop.SysProperty.Valuetype == 2)
                        {
                            iparentId = prop.SysProperty.Parentid;
                            parentPropValue = prop.SysProperty.Parentpropertyvalue;

                            // A value whose parent is a sale property becomes a
                            // "parentValue:value" alias instead of an input value.
                            if (lstSellPropertyTypes.Contains(iparentId))
                            {
                                lstPropertyAlias.Add(parentPropValue + ":" + proValue);
                                continue;
                            }
                            key = prop.SysProperty.Keys;
                            // Without a parent value the entry is sent directly as an input pid
                            // and value, but only when the property has a key.
                            if (string.IsNullOrEmpty(parentPropValue) || parentPropValue == "0")
                            {
                                #region 非销售属性指定,上传
                                if (!string.IsNullOrEmpty(key))
                                {
                                    lstInputPids.Add(key);
                                    lstInputStr.Add(proValue);
                                }
                                #endregion

                            }
                            else
                            {
                                //指定了值的属性记录 add by 2013-09-10
                                bool isValue = parentPropValue.IndexOf(key + ":") >= 0 ? true : false;

                                if (dicPropAndValues.ContainsKey(parentPropValue))
                                {
                                    if (isValue)
                                    {
                                        dicPropAndValues[parentPropValue] = proValue.Replace(";", "；") + ";" + dicPropAndValues[parentPropValue];
                                    }
                                    else
                                    {
                                        dicPropAndValues[parentPropValue] = dicPropAndValues[parentPropValue] + ";" + prop.Name + ";" + proValue.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    if (isValue)
                                    {
                                        dicPropAndValues[parentPropValue] = proValue;
                                    }
                                    else
                                    {
                                        dicPropAndValues[parentPropValue] = prop.Name + ";" + proValue;
                                    }
                                }
                            }
                        }
                        else if (prop.SysProperty.Valuetype == 3)
                        {//图片类型
                            // Picture-type values are only gathered into the URL map keyed by
                            // parent property value; they are not put on the request here.
                            parentPropValue = prop.SysProperty.Parentpropertyvalue;
                            dicProValueAndUrl[parentPropValue] = proValue;
                        }
                    }
                }

                #region

                // For each grouped parent value the pid is the text before its first ':' (when it
                // is past position 0), and GetKeyAndFullValue may then replace the pid and prefix
                // names from the parent chain.
                foreach (var item in dicPropAndValues)
                {
                    //输入属性
                    if (item.Key.IndexOf(':') > 0)
                    {
                        key = item.Key.Remove(item.Key.IndexOf(':'));
                    }
                    else
                    {
                        key = item.Key;
                    }
                    proValue = item.Value;

                    GetKeyAndFullValue(sp_Item.Id, ref key, ref proValue, item.Key);

                    lstInputPids.Add(key);
                    lstInputStr.Add(proValue);
                }

                #endregion
            }
        }

        /// <summary>
        /// 获取属性拼接名称
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="key">属性Key</param>
        /// <param name="value">属性值</param>
        /// <param name="parentPropertyValue">父节点的属性值</param>
        /// <returns></returns>
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // Finds the item's system sort and starts the parent-chain walk at the first level.
            var spSortEntity = _spSysSortDao.GetEntityByItemId(itemId);
            int sortId = spSortEntity.Syssortid;
            GetKeyAndFullValue(true, sortId, parentPropertyValue, ref key, ref value);
        }

        /// <summary>
        /// Caches the property-value table for each sort id for the life of this service instance;
        /// a null table is stored too, so a missing table is not looked up again.
        /// </summary>
        private Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();
        /// <summary>
        /// 获取属性拼接名称
        /// </summary>
        /// <param name="isFirst">是否是首次调用</param>
        /// <param name="sortId">类型ID</param>
        /// <param name="parentPropertyValue">父节点的属性值</param>
        /// <param name="key">属性Key</param>
        /// <param name="value">属性值</param>
        /// <returns></returns>
        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {

            // Resolves the property that owns this parent value under the sort; when the property
            // or its value row is missing, key and value are returned unchanged.
            var propertyId = ToolBox.Tool.ToolServer.ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);
            var sys_SysProperty = ToolBox.Tool.ToolServer.ProductData.GetPropertyById(propertyId);
            if (sys_SysProperty == null)
            {
                return;
            }
            Sys_sysPropertyValue propertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (propertyValue == null)
            {
                return;
            }

            // Key is replaced at each level it reaches, so after the recursion it holds the key of
            // the highest property that resolved.
            key = sys_SysProperty.Keys;
            parentPropertyValue = sys_SysProperty.Parentpropertyvalue;
            // The first level prefixes its own name only if it has a parent; deeper levels prefix
            // the value name at the top, or "property;value" and go up again. For example, "v"
            // under P1 whose parent is value V2 of top property P2 gives "V2;P1;v".
            if (isFirst)
            {
                if (!string.IsNullOrEmpty(parentPropertyValue) && parentPropertyValue != "0")
                {
                    value = sys_SysProperty.Name + ";" + value;
                }
                // The walk stops when a level has no parent value or "0", or when a lookup fails.
                this.GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
            }
            else
            {
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = propertyValue.Name + ";" + value;
                }
                else
                {
                    value = sys_SysProperty.Name + ";" + propertyValue.Name + ";" + value;
                    this.GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }

        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            DataTable dtPropertyValue = null;
            // Tables are loaded through ProductData only on the first request for a sort id and
            // served from the cache afterwards.
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dtPropertyValue = _dicPropertyValue[sortId];
            }
            else
            {
                dtPropertyValue = ToolBox.Tool.ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId]  =  dtPropertyValue;
            }
            if (dtPropertyValue == null)
            {
                return null;
            }
            // The value is escaped by DbUtil.OerateSpecialChar before being put in the
            // DataTable.Select filter, and only the first matching row is converted.
            DataRow[] drows = dtPropertyValue.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (drows.Length>0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dtPropertyValue, drows[0])[0];
            }
            return null;
        }

        /// <summary>
        ///     设置描述
        /// </summary>
        /// <param name="spItem"></param>
        private string SetDesc(Sp_item spItem)
        {
            // The stored description is passed to the base GetContent with the shop id; with no
            // content row the description is empty.
            var sp_ItemContent = _spItemContentDao.GetEntityByItemId(spItem.Id);
            if (sp_ItemContent != null)
            {
                return GetContent(sp_ItemContent.Content, spItem.Shopid);
            }

            return string.Empty;
        }

        /// <summary>
        ///     设置cid
        /// </summary>
        /// <param name="spItem"></param>
        private string SetCid(Sp_item spItem)
        {
            // The category key comes from the system sort linked to the item; an empty string is
            // returned when that sort is not found.
            var sp_sysSort = _spSysSortDao.GetEntityByItemId(spItem.Id);
            var sys_sysSort = ToolBox.Tool.ToolServer.ProductData.GetSortById(sp_sysSort.Syssortid);
            if (sys_sysSort != null)
            {
                return sys_sysSort.Keys;
            }

            return string.Empty;
        }



        /// <summary>
        /// Always returns true, so the caller is always asked to show the local-picture prompt for
        /// this service.
        /// </summary>
        public bool IfNeedAlertMovePhoto()
        {
            //本地素材图片是否提示
            return true;
        }
    }
}
