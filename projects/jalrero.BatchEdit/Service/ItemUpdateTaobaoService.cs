/*
 * Pushes changes of one stored item to its existing Taobao listing: the item is compared with the
 * same listing's record from an earlier task, found by online key, and only differing fields go on
 * an ItemUpdateRequest. Upload fills base fields, description, food-safety data, category,
 * properties and SKUs, sends one Item.Update, then syncs main images, sale-property images and
 * long aliases with separate calls. Every comparison helper clears the shared flag isNotUpdateBase
 * on a difference; Upload sets it first and, if it stays set, skips the update and reports no
 * change. SetPorperty runs before SetSku and DelSku, and stale images are deleted before new ones
 * are uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.IO;
using Pop;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using Top.Api.Domain;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.IDao;
using jalrero.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.BatchEdit.Common;
using Renrafen.Tool.ComModule.ItemCheck.IService;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// Handles one upload task detail per Upload call; API responses and exceptions are turned into
    /// UploadMessage values through GetUploadMessage, and every remote call is made for the item's
    /// Shopid.
    /// </summary>
    public class ItemUpdateTaobaoService : TaobaoService, jalrero.BatchEdit.IService.IUploadBaseService, IServiceBase
    {
        /// <summary>
        /// Reads the item, its pictures, properties, sell-property rows, category, content and
        /// food-safety record, either by item id or by online key plus task id.
        /// </summary>
        private jalrero.BatchEdit.IDao.ISpItemUploadDao _spItemUploadDao;
        /// <summary>
        /// Used only to find the earlier task whose copy of the item is the comparison baseline.
        /// </summary>
        private jalrero.BatchEdit.IDao.ISpTaskDao _spTaskDao;


        /// <summary>
        /// True while no difference has been found in the current Upload call. Upload resets it to
        /// true at its start. IsUpdate, IsUpdatePic, IsUpdateSellPrice, IsUpdateSellPic,
        /// IsUpdateShipWay, IsUpdateInputPidAndStr and SetPorperty set it to false when they detect
        /// a change. Because it lives on the instance, a value left by one call would carry into
        /// the next without that reset.
        /// </summary>
        bool isNotUpdateBase = true;

        /// <summary>
        /// Caches the property-value table of each category id for the life of the instance. It is
        /// filled on first lookup in GetSys_sysPropertyValue and never cleared, so the same
        /// instance does not see later changes to that data. A null table is cached too.
        /// </summary>
        Dictionary<int, DataTable> _dicPropertyValue = new Dictionary<int, DataTable>();

        /// <summary>
        /// Takes the two data-access objects; nothing is loaded until Upload runs.
        /// </summary>
        public ItemUpdateTaobaoService(jalrero.BatchEdit.IDao.ISpItemUploadDao SpItemUploadDao, jalrero.BatchEdit.IDao.ISpTaskDao SpTaskDao)
        {
            this._spItemUploadDao = SpItemUploadDao;
            this._spTaskDao = SpTaskDao;
        }

        /// <summary>
        /// Returns the outcome of the last step that produced a message: the main update, image
        /// sync, property-image upload or alias update. It returns early on bad input, a failed
        /// item check, an empty online key, or the first failing remote call. Any exception is
        /// converted into a message instead of being thrown.
        /// </summary>
        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {


            // Must be reset per call, because every comparison below only ever clears it.
            isNotUpdateBase = true;



            Dictionary<string, string> dicProValueAndUrl = null;
            UploadMessage message = new UploadMessage();

            // A missing detail or a non-positive item id is rejected before any lookup or remote
            // call.
            if (uploadTaskDetail == null || uploadTaskDetail.Itemid <= 0)
            {
                message.IsOk = false;
                message.ErrorMessage = "参数错误";
                return message;
            }


            try
            {
                // The check service is looked up by the name "1" and needs ToolCode set before
                // CheckItem; any non-empty text it returns is the failure reason and ends the
                // upload.
                var itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>("1");

                itemCheckService.ToolCode = jalrero.BatchEdit.Common.CommonData.ToolCode;

                var checkMessage = itemCheckService.CheckItem(uploadTaskDetail.Itemid);

                if (!string.IsNullOrEmpty(checkMessage))
                {
                    message.ErrorMessage = checkMessage;
                    message.IsOk = false;

                    return message;
                }


                #region

                // The online key is the listing's numeric id on Taobao. Without it there is no
                // listing to update and no baseline can be found.
                Sp_item spItem = _spItemUploadDao.GetSpItemById(uploadTaskDetail.Itemid);

                if (string.IsNullOrEmpty(spItem.Onlinekey))
                {
                    message.IsOk = false;
                    message.ErrorMessage = "onlinekey 为空";
                    return message;
                }

                // The baseline is the item with the same online key in the earlier task. Every
                // IsUpdate below compares a field of that copy with the current item, so a field
                // is sent only when the two differ.
                Sp_task oldTask = _spTaskDao.GetOldSpTask();
                Sp_item oldSpItem = null;

                if (oldTask != null)
                {
                    oldSpItem = _spItemUploadDao.GetSpItemByOnlineKey(spItem.Onlinekey, oldTask.Id);
                }

                // Starts empty apart from NumIid; only fields found to differ are assigned, so
                // unchanged fields stay unset.
                ItemUpdateRequest itemUpdateRequest = new ItemUpdateRequest();

                ItemPropimgUploadResponse propResponse = null;
                ItemUpdateResponse itemResponse = null;


                itemUpdateRequest.NumIid = DataConvert.ToLong(spItem.Onlinekey);

                // Each IsUpdate call both decides whether the field is sent and, on a difference,
                // marks the item as changed.
                if (IsUpdate(oldSpItem.Name, spItem.Name))
                {
                    itemUpdateRequest.Title = spItem.Name;
                }
              
                if (IsUpdate(oldSpItem.Barcode, spItem.Barcode))
                {
                    itemUpdateRequest.Barcode = spItem.Barcode;
                }

                // When the sell point changed to empty, a fixed placeholder text is sent in its
                // place; the placeholder is also written back into spItem.
                if (IsUpdate(oldSpItem.SellPoint, spItem.SellPoint))
                {
                    if (string.IsNullOrEmpty(spItem.SellPoint))
                    {
                        spItem.SellPoint = "无";
                    }
                    itemUpdateRequest.SellPoint = spItem.SellPoint;
                }

                // SetStuffStatus maps the stored code to the platform's condition text.
                if (IsUpdate(oldSpItem.Neworold, spItem.Neworold))
                {
                    SetStuffStatus(spItem, itemUpdateRequest);
                }

                if (IsUpdate(oldSpItem.Province, spItem.Province))
                {
                    // Province and city are trimmed before sending; a null province becomes empty
                    // text.
                    itemUpdateRequest.LocationState = spItem.Province != null ? spItem.Province.Trim() : string.Empty;
                }

                if (IsUpdate(oldSpItem.City, spItem.City))
                {
                    // A null City is sent as empty text.
                    itemUpdateRequest.LocationCity = spItem.City != null ? spItem.City.Trim() : string.Empty;
                }

                // Pricerise is sent as its ToString text.
                if (IsUpdate(oldSpItem.Pricerise, spItem.Pricerise))
                {
                    itemUpdateRequest.Increment = spItem.Pricerise.ToString();
                }

                if (IsUpdate(oldSpItem.Auctionpoint, spItem.Auctionpoint))
                {
                    // Auctionpoint and Validdate are converted to long through DataConvert.
                    itemUpdateRequest.AuctionPoint = DataConvert.ToLong(spItem.Auctionpoint);
                }

                if (IsUpdate(oldSpItem.Validdate, spItem.Validdate))
                {
                    itemUpdateRequest.ValidThru = DataConvert.ToLong(spItem.Validdate);
                }

                // The shipping check compares shipping way, template use, template id and the
                // three fees together, and SetFreightPayer then rewrites all freight fields at
                // once.
                if (IsUpdateShipWay(spItem, oldSpItem))
                {
                    SetFreightPayer(spItem, itemUpdateRequest);
                }

                // IsUpdate runs first, so a weight that changed to zero or less still marks the
                // item as changed even though no weight is sent.
                if (IsUpdate(oldSpItem.Weight, spItem.Weight)&&spItem.Weight >0)
                {
                    itemUpdateRequest.ItemWeight = DataConvert.ToString(spItem.Weight);
                }

                if (IsUpdate(oldSpItem.Size, spItem.Size))
                {
                    string sizeStr = spItem.Size;
                    // The text after the first colon is parsed as the size. For "bulk:2.5" this
                    // gives 2.5. A null or empty Size parses as 0.
                    decimal lng = string.IsNullOrEmpty(sizeStr) ? 0m : DataConvert.ToDecimal(sizeStr.Substring(sizeStr.IndexOf(':') + 1));
                    // Only a positive size given in the bulk form is sent. For "weight:3" the
                    // parsed number is 3, but the text lacks "bulk:", so ItemSize stays unset.
                    if (!string.IsNullOrEmpty(sizeStr) && lng > 0 && sizeStr.Contains("bulk:"))
                    {
                        itemUpdateRequest.ItemSize = spItem.Size.Trim();
                    }
                }

                if (IsUpdate(oldSpItem.Substock, spItem.Substock))
                {
                    // Substock is sent as stored.
                    itemUpdateRequest.SubStock = spItem.Substock;
                }

                if (IsUpdate(oldSpItem.Onsell, spItem.Onsell))
                {
                    // SetApproveStatus decides between on sale and in stock and may set a listing
                    // time.
                    SetApproveStatus(spItem, itemUpdateRequest);
                }

                // The flags are converted to bool before comparing, so two raw values that convert
                // to the same bool do not count as a change.
                if (IsUpdate(DataConvert.ToBoolean(oldSpItem.Isrmd), DataConvert.ToBoolean(spItem.Isrmd)))
                {
                    itemUpdateRequest.HasShowcase = DataConvert.ToBoolean(spItem.Isrmd);
                }

                if (IsUpdate(DataConvert.ToBoolean(oldSpItem.Isreturn), DataConvert.ToBoolean(spItem.Isreturn)))
                {
                    itemUpdateRequest.SellPromise = DataConvert.ToBoolean(spItem.Isreturn);
                }


                if (IsUpdate(DataConvert.ToBoolean(oldSpItem.Discount), DataConvert.ToBoolean(spItem.Discount)))
                {
                    itemUpdateRequest.HasDiscount = DataConvert.ToBoolean(spItem.Discount);
                }

                // SetHasInvoice and SetHasWarranty map the invoice and warranty codes to booleans;
                // any code other than "1" becomes false.
                if (IsUpdate(oldSpItem.Isticket, spItem.Isticket))
                {
                    SetHasInvoice(spItem, itemUpdateRequest);
                }

                if (IsUpdate(oldSpItem.Isrepair, spItem.Isrepair))
                {
                    SetHasWarranty(spItem, itemUpdateRequest);
                }

                if (IsUpdate(oldSpItem.Code, spItem.Code))
                {
                    itemUpdateRequest.OuterId = spItem.Code;
                }

                // SetSellerCids rebuilds the whole shop-category list, not only the changed
                // entries.
                if (IsUpdate(oldSpItem.Shopsortids, spItem.Shopsortids))
                {
                    SetSellerCids(spItem, itemUpdateRequest);
                }

                // Description, food-safety data and category each load the current and baseline
                // records and compare them inside their setters.
                SetDesc(spItem, itemUpdateRequest,oldSpItem);

                SetFoodSecurity(spItem, itemUpdateRequest, oldSpItem);


                SetCid(spItem, itemUpdateRequest, oldSpItem);

                string propertyAlias = string.Empty;
                Dictionary<string, string> oldDicProValueAndUrl = null;
                string oldPropertyAlias = string.Empty;

                // Scans the baseline item's sale properties. If any has a system value type below
                // 2 and a value containing a hyphen, sale properties, SKUs, price and quantity are
                // all left out of this update, and the reason is logged. The same scan follows for
                // the current item, and both scans must pass.
                var lstProperties = _spItemUploadDao.GetPropertyListByItemId(oldSpItem.Id);
                bool flag = true;
                foreach (var lstProperty in lstProperties)
                {
                    if (lstProperty.Issellpro == 1)
                    {
                        Sys_sysProperty prop = ProductData.GetPropertyById(lstProperty.Propertyid);
                        if (prop != null)
                        {
                            if (prop.Valuetype < 2 && lstProperty.Value.IndexOf("-") >= 0)
                            {
                                flag = false;
                                Log.WriteLog("新版销售属性，无法批量修改自定义销售属性");
                                break;
                            }
                        }
                    }
                }

                lstProperties = _spItemUploadDao.GetPropertyListByItemId(spItem.Id);

                bool newFlag = true;
                foreach (var lstProperty in lstProperties)
                {
                    if (lstProperty.Issellpro == 1)
                    {
                        Sys_sysProperty prop = ProductData.GetPropertyById(lstProperty.Propertyid);
                        if (prop != null)
                        {
                            if (prop.Valuetype < 2 && lstProperty.Value.IndexOf("-") >= 0)
                            {
                                newFlag = false;
                                Log.WriteLog("新版销售属性，无法批量修改自定义销售属性");
                                break;
                            }
                        }
                    }
                }

                //修改销售属性
                if (flag && newFlag)
                {

                    // Fills Props, InputPids, InputStr and possibly PropertyAlias on the request.
                    // It also hands back the sale-property image maps and joined alias strings of
                    // both items for the image and alias steps further down.
                    SetPorperty(spItem, itemUpdateRequest, out dicProValueAndUrl, out propertyAlias, oldSpItem, out oldDicProValueAndUrl, out oldPropertyAlias);

                    // SKU fields are set only when the sell-property rows differ in count or in
                    // price, code, quantity or barcode.
                    if (IsUpdateSellPrice(spItem, oldSpItem))
                    {
                        SetSku(spItem, itemUpdateRequest, oldSpItem, uploadTaskDetail);
                    }
                    //删除无用的sku;
                    if (!string.IsNullOrEmpty(itemUpdateRequest.Props))
                    {
                        // Runs after SetSku, so SkuProperties is null only when the SKUs did not
                        // change. With a null list DelSku deletes nothing.
                        DelSku(spItem, itemUpdateRequest);
                    }


                    // Price and quantity are set inside this block, so when custom sale properties
                    // block it they are not sent even if they changed.
                    if (IsUpdate(oldSpItem.Price, spItem.Price))
                    {
                        itemUpdateRequest.Price = spItem.Price.ToString();
                    }

                    if (IsUpdate(oldSpItem.Nums, spItem.Nums))
                    {
                        itemUpdateRequest.Num = spItem.Nums;
                    }
                }

                //更新其他基本信息
                if (!isNotUpdateBase)
                {

                  // Reached only when some check found a change. A non-empty sell point is always
                  // put on the request here, even when it did not change.
                  if (!string.IsNullOrEmpty(spItem.SellPoint))
                    {
                        itemUpdateRequest.SellPoint = spItem.SellPoint;
                    }

                    // The two Update calls differ only in their last argument, which is true when
                    // the item price changed.
                    if (IsUpdate(oldSpItem.Price, spItem.Price))
                    {
                        itemResponse = ToolServer.Taobao.Item.Update(itemUpdateRequest, spItem.Shopid, false, true);

                    }
                    else
                    {
                        itemResponse = ToolServer.Taobao.Item.Update(itemUpdateRequest, spItem.Shopid, false, false);
                    }
                    // A failed update returns at once, with the listing id from the response when
                    // it carries an item; the image and property steps are then skipped.
                    message = GetUploadMessage(itemResponse);

                    if (!message.IsOk)
                    {
                        if (itemResponse.Item != null)
                        {
                            message.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                        }

                        return message;
                    }
                }

                //图片
                if (IsUpdatePic(spItem, oldSpItem))
                {
                    // Fetches only num_iid and item_img, so the current remote images can be
                    // matched against the stored pictures.
                    ItemSellerGetResponse response1 = null;
                    ItemSellerGetRequest request = new ItemSellerGetRequest();

                    request.Fields =
                    "num_iid,item_img";

                    request.NumIid = DataConvert.ToLong(spItem.Onlinekey);

                    response1 = ToolServer.Taobao.Item.ItemSellerGet(request, spItem.Shopid);

                    // If the listing cannot be read, the image sync stops and its failure message
                    // is returned.
                    message = GetUploadMessage(response1);

                    if (!message.IsOk)
                    {
                        return message;
                    }

                    var lstItemImg = response1.Item.ItemImgs;

                    // Remote images not referenced by the first five stored pictures are deleted
                    // before uploading; a failed delete ends Upload before any image is added.
                    message = DelItemImages(spItem, response1.Item.NumIid, lstItemImg);

                    if (message == null || !message.IsOk)
                    {
                        if (response1.Item != null)
                        {
                            message.OnlineKey = DataConvert.ToString(response1.Item.NumIid);
                        }

                        return message;
                    }

                    // Uploads or repositions up to five pictures, using the ids of the remote
                    // images as they were before the deletions.
                    message = AddItemImages(spItem, response1.Item.NumIid, lstItemImg);

                    if (!message.IsOk)
                    {
                        if (response1.Item != null)
                        {
                            message.OnlineKey = DataConvert.ToString(response1.Item.NumIid);
                        }

                        return message;
                    }
                }


                //销售属性图片
                if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
                {
                    if (oldDicProValueAndUrl != null && oldDicProValueAndUrl.Count > 0)
                    {
                        if (IsUpdateSellPic(dicProValueAndUrl))
                        {
                            // UploadPropImg takes the listing id from the item's online key.
                            propResponse = UploadPropImg(spItem, dicProValueAndUrl, itemResponse);

                            // A null response means no entry needed uploading, so the earlier
                            // message stays.
                            if (propResponse != null)
                            {
                                if (spItem != null)
                                {
                                    message.OnlineKey = spItem.Onlinekey;
                                }

                                // UploadPropImg returns the first failing response or else the
                                // last one, and its message becomes the result.
                                message = GetUploadMessage(propResponse);
                            }
                        }
                    }
                    else
                    {
                        isNotUpdateBase = false;
                        propResponse = UploadPropImg(spItem, dicProValueAndUrl,itemResponse);
                        if (propResponse != null)
                        {
                            if (spItem != null)
                            {
                                message.OnlineKey = spItem.Onlinekey;
                            }

                            message = GetUploadMessage(propResponse);
                        }
                    }
                }

                //销售属性别名
                if (IsUpdate(oldPropertyAlias,propertyAlias))
                {
                    // SetPorperty puts aliases shorter than 512 characters on the main request.
                    // Longer ones are sent here, after the main update, in a request carrying only
                    // NumIid and PropertyAlias.
                    if (propertyAlias != null && propertyAlias.Length > 512)
                    {
                        ItemUpdateRequest itemRequest = new ItemUpdateRequest();
                        itemRequest.NumIid = DataConvert.ToLong(spItem.Onlinekey);
                        itemRequest.PropertyAlias = propertyAlias;
                        ItemUpdateResponse response = null;
                        response = ToolServer.Taobao.Item.Update(itemRequest, spItem.Shopid, false, false);

                        message = GetUploadMessage(response);

                        if (!message.IsOk)
                        {
                            if (itemResponse.Item != null)
                            {
                                message.OnlineKey = DataConvert.ToString(itemResponse.Item.NumIid);
                            }

                            return message;
                        }
                    }
                }
                #endregion

            }
            catch (System.Exception exp)
            {
                // Any exception from the checks, lookups or API calls, including missing category
                // data in GetPropertiesBySellProInfos, becomes the returned message.
                return GetUploadMessage(exp);
            }


            // When no comparison found a difference, the main update was skipped and a no-change
            // message is returned; IsOk is not set on this path.
            if (isNotUpdateBase)
            {
                //提示没有改变
                message.ErrorMessage = "该商品未发生任何变更";
                return message;
            }

            return message;
        }


        /// <summary>
        /// 删除无用的SKU
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemUpdateRequest"></param>
        private void DelSku(Sp_item item, ItemUpdateRequest itemUpdateRequest)
        {
            // Reads the listing's current SKUs and deletes each one whose Properties text does not
            // occur within the new SkuProperties string. A failed delete is only logged, and the
            // loop goes on.
            ItemSellerGetRequest request = new ItemSellerGetRequest();
            request.Fields = "cid,props,sku";
            request.NumIid = DataConvert.ToLong(item.Onlinekey);
            ItemSellerGetResponse res = ToolServer.Taobao.Item.ItemSellerGet(request, item.Shopid);

            // A listing whose response has no SKU list has nothing to delete.
            if (res != null && res.Item != null && res.Item.Skus != null && res.Item.Skus.Count > 0)
            {
                foreach (Sku sku in res.Item.Skus)
                {
                    // The test is a substring search. With SkuProperties "1:10;2:20,1:11;2:20", a
                    // remote SKU "1:12;2:20" is deleted and "1:11;2:20" is kept.
                    if (itemUpdateRequest.SkuProperties != null && !itemUpdateRequest.SkuProperties.Contains(sku.Properties))
                    {
                        ItemSkuDeleteRequest newRequest = new ItemSkuDeleteRequest();
                        newRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
                        newRequest.Properties = sku.Properties;
                        ItemSkuDeleteResponse response = ToolServer.Taobao.Item.DeleteItemSku(newRequest, item.Shopid);

                        if (response != null && response.IsError)
                        {
                            Log.WriteLog("删除销售属性出错" + sku.Properties + " " + response.ErrMsg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 比较两个对象是否相同，不同为true ，否则false
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private bool IsUpdate(object oldValue, object newValue)
        {
            // Uses object.Equals, so two nulls are equal, a null and an empty string differ, and
            // boxed numbers or bools compare by value. Old 5 and new 5 give false; old null and
            // new "" give true and clear isNotUpdateBase.
            bool isUpdate = false;

            if (!object.Equals(oldValue, newValue))
            {
                isNotUpdateBase = false;
                isUpdate = true;
            }

            return isUpdate;
        }

        /// <summary>
        /// 图片是否有修改
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="oldSpItem"></param>
        /// <returns></returns>
        private bool IsUpdatePic(Sp_item spItem, Sp_item oldSpItem)
        {

            // Compares the current item's pictures with the baseline's by position.
            IList<Sp_pictures> Sp_pictures = _spItemUploadDao.GetSpPicListByItemId(spItem.Id);

            IList<Sp_pictures> oldSp_pictures = _spItemUploadDao.GetSpPicListByItemId(oldSpItem.Id);

            // Only the first five pictures are examined, matching the five that AddItemImages
            // uploads.
            int picCount = Sp_pictures.Count;
            if (picCount > 5)
            {
                picCount = 5;
            }

            // A different total count is a change even if the first five match: seven pictures
            // against six returns true without looking at URLs.
            if (oldSp_pictures == null || Sp_pictures.Count != oldSp_pictures.Count)
            {
                isNotUpdateBase = false;
                return true;
            }

            for (int i = 0; i < picCount; i++)
            {
                // A picture with a local path is a new file to upload, so it counts as a change;
                // otherwise the URLs at the same index must be equal.
                if ((!string.IsNullOrEmpty(Sp_pictures[i].Localpath)) || (!Sp_pictures[i].Url.Equals(oldSp_pictures[i].Url)))
                {
                    isNotUpdateBase = false;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// 销售属性、价格 是否有修改
        /// </summary>
        /// <param name="spItem"></param>
        /// <param name="oldSpItem"></param>
        /// <returns></returns>
        private bool IsUpdateSellPrice(Sp_item spItem, Sp_item oldSpItem)
        {

            // Rows are paired by index, so the two lists must come back in the same order for
            // equal data to compare equal.
            IList<Sp_sellProperty> sellProList = _spItemUploadDao.GetSellProListByItemId(spItem.Id);

            IList<Sp_sellProperty> oldSellProList = _spItemUploadDao.GetSellProListByItemId(oldSpItem.Id);

            // A different row count counts as a change.
            if (oldSellProList == null || sellProList.Count != oldSellProList.Count)
            {
                isNotUpdateBase = false;
                return true;
            }


            for (int i = 0; i < sellProList.Count; i++)
            {

                // Price, code, quantity and barcode must all match for the row to be unchanged.
                if ((sellProList[i].Price.Equals(oldSellProList[i].Price))
                     && (sellProList[i].Code.Equals(oldSellProList[i].Code))
                     && (sellProList[i].Nums.Equals(oldSellProList[i].Nums))
                     && (sellProList[i].Barcode.Equals(oldSellProList[i].Barcode)))
                {
                    continue;
                }
                else
                {
                    isNotUpdateBase = false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 有变更返回true，否则返回false
        /// </summary>
        /// <param name="propertyList"></param>
        /// <param name="oldProps"></param>
        /// <returns></returns>
        private bool IsUpdateProps(List<string> propertyList, string oldProps)
        {
            // Order-free test: each new property must occur somewhere in the old joined text. With
            // new ["1:10", "2:20"] and old "2:20;1:10", nothing changed and false is returned. The
            // caller has already made sure both lists are the same length, and this method leaves
            // isNotUpdateBase alone.
            for (int i = 0; i < propertyList.Count; i++)
            {
                if (oldProps.IndexOf(propertyList[i]) < 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 销售属性中是否有本地图片
        /// </summary>
        /// <param name="dicProValueAndUrl"></param>
        private bool IsUpdateSellPic(Dictionary<string, string> dicProValueAndUrl)
        {

            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (KeyValuePair<string, string> prop in dicProValueAndUrl)
                {
                    if (!(prop.Value.IndexOf("http://", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        isNotUpdateBase = false;
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// 是否更新了运费模板设置
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="oldItem"></param>
        /// <returns></returns>
        private bool IsUpdateShipWay(Sp_item newItem, Sp_item oldItem)
        {

            // Compares with the string operator, so the values are compared by content, not by
            // reference. The Trim calls below run only when Shipway is not null.
            if (newItem.Shipway != oldItem.Shipway)
            {
                isNotUpdateBase = false;
                return true;
            }

            // The template flag, template id and fees matter only when both items have way "1",
            // the buyer-pays case in SetFreightPayer. For any other way, equal ways mean no
            // change.
            if (newItem.Shipway != null && (newItem.Shipway.Trim() == oldItem.Shipway.Trim()) && newItem.Shipway.Trim() == "1")
            {
                if (newItem.Useshiptpl != oldItem.Useshiptpl)
                {
                    isNotUpdateBase = false;
                    return true;
                }

                // The template id is compared only when both items use a template.
                if ((newItem.Useshiptpl == oldItem.Useshiptpl) && oldItem.Useshiptpl.Trim().ToLower() == "true")
                {
                    if (newItem.Shiptplid != oldItem.Shiptplid)
                    {
                        isNotUpdateBase = false;
                        return true;
                    }
                }

                // The three fees are compared whatever the template flag, so a fee change marks
                // the item changed even when a template is in use.
                if ((newItem.Shipslow != oldItem.Shipslow) || (newItem.Shipfast != oldItem.Shipfast) || (newItem.Shipems != oldItem.Shipems))
                {
                    isNotUpdateBase = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 上传销售属性图片
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dicProValueAndUrl"></param>
        /// <param name="itemResponse"></param>
        /// <returns></returns>
        private ItemPropimgUploadResponse UploadPropImg(Sp_item item, Dictionary<string, string> dicProValueAndUrl, ItemUpdateResponse itemResponse)
        {
            ItemPropimgUploadResponse propResponse = null;
            // Each map key is the property string the image belongs to, and each value is either a
            // link or a path below the application directory.
            if (dicProValueAndUrl != null && dicProValueAndUrl.Count > 0)
            {
                foreach (KeyValuePair<string, string> prop in dicProValueAndUrl)
                {
                    // Values that are http or https links are already on the platform and are
                    // skipped.
                    if (!(prop.Value.IndexOf("http://", StringComparison.OrdinalIgnoreCase) >= 0) && !(prop.Value.IndexOf("https://", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        ItemPropimgUploadRequest propRequest = new ItemPropimgUploadRequest();
                        propRequest.NumIid = DataConvert.ToLong(item.Onlinekey);
                        propRequest.Properties = prop.Key;

                        string localPath = AppConfig.CurrentDomainDirectory + prop.Value;
                        // A missing local file still leads to an upload request, with no image
                        // attached.
                        if (File.Exists(localPath))
                        {
                            propRequest.Image = new FileItem(localPath);
                        }
                        else
                        {
                            propRequest.Image = null;
                        }

                        propResponse = ToolServer.Taobao.Item.UploadPropImg(propRequest, item.Shopid);

                        //图片异常
                        if (propResponse.IsError)
                        {
                            // Stops at the first error and returns that response. Otherwise the
                            // last response is returned, or null when every value was a link.
                            return propResponse;
                        }
                    }
                }
            }

            return propResponse;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="spItem"></param>
        private UploadMessage AddItemImages(Sp_item spItem, long numId, List<ItemImg> lstItemImg)
        {

            // Collects the ids of the listing's images as fetched before DelItemImages ran;
            // UploadPhoto uses them to tell which stored pictures already exist remotely.
            List<long> lstPicKey = new List<long>();
            if (lstItemImg != null && lstItemImg.Count > 0)
            {
                foreach (ItemImg itemImg in lstItemImg)
                {
                    lstPicKey.Add(itemImg.Id);
                }
            }

            IList<Sp_pictures> lstPic = _spItemUploadDao.GetSpPicListByItemId(spItem.Id);
            UploadMessage message = new UploadMessage { IsOk = true };
            // At most five pictures are uploaded, in stored order at positions 0 to 4; the first
            // is the main image.
            int picCount = lstPic.Count;
            if (picCount > 5)
            {
                picCount = 5;
            }

            for (int i = 0; i < picCount; i++)
            {
                message = UploadPhoto(spItem, numId, lstPic[i], i, lstPicKey);
                if (!message.IsOk)
                {
                    // One specific platform error, matched by its text, is treated as success and
                    // ends the loop without uploading the remaining pictures.
                    if (message.ErrorMessage.Contains("保健品类目下，宝贝图片信息由系统生成，您不能变更！"))
                    {
                        message.IsOk = true;
                        message.ErrorMessage = string.Empty;
                    }
                    return message;
                }
            }
            // Stays a success message when there are no pictures.
            return message;
        }

        /// <summary>
        /// 上传、更新单张图片
        /// </summary>
        /// <param name="sp_picture"></param>
        /// <param name="index"></param>
        private UploadMessage UploadPhoto(Sp_item spItem, long numIid, Sp_pictures sp_picture, int index, List<long> lstPicKey)
        {
            // Builds one image request for position index. A stored picture whose key is among the
            // remote ids and which has no local path already exists on the listing; any other
            // picture is uploaded from a file.
            ItemImgUploadResponse response = null;
            ItemImgUploadRequest request = new ItemImgUploadRequest();
            request.NumIid = numIid;
            FileItem file = null;
            string path = string.Empty;
            // Only position 0 is sent as the major image.
            request.IsMajor = index == 0;

            if (lstPicKey != null && DataConvert.ToLong(sp_picture.Keys) > 0 && lstPicKey.Contains(DataConvert.ToLong(sp_picture.Keys)) && string.IsNullOrEmpty(sp_picture.Localpath))
            {
                // The existing main image is downloaded from its URL, deleted from the listing,
                // and uploaded again as a new file with Id 0. A failed download returns an error
                // before anything is deleted.
                if (index == 0 && !string.IsNullOrEmpty(sp_picture.Url))
                {
                    ImageOperator imgOperator = new ImageOperator();
                    string downLoadPath = imgOperator.DownLoadPicture(sp_picture.Url, null, 60000, 60000);
                    if (File.Exists(downLoadPath))
                    {
                        file = new FileItem(downLoadPath);
                        request.Image = file;
                    }
                    else
                    {
                        UploadMessage picMessage = new UploadMessage();
                        picMessage.IsOk = false;
                        picMessage.ErrorMessage = "第" + index + "张主图下载到本地失败";
                        picMessage.OnlineKey = numIid.ToString();
                        return picMessage;
                    }
                    request.Id = 0;
                    if (DataConvert.ToLong(sp_picture.Keys) > 0)
                    {
                        DelSingleImage(spItem.Shopid, numIid, DataConvert.ToLong(sp_picture.Keys));
                    }
                }
                else
                {
                    // An existing image that is not the main image is referenced by its id with no
                    // file, so only its position is set.
                    request.Image = null;
                    request.Id = DataConvert.ToLong(sp_picture.Keys);
                }
                request.Position = index;
            }
            else
            {
                // The local path is relative to the application directory. If the file is missing,
                // the picture's URL is downloaded instead; with no URL or a failed download, an
                // error with the listing id is returned.
                path = AppConfig.CurrentDomainDirectory + sp_picture.Localpath;
                request.Position = index;
                if (!File.Exists(path))
                {
                    if (!string.IsNullOrEmpty(sp_picture.Url))
                    {
                        ImageOperator imgOperator = new ImageOperator();
                        path = imgOperator.DownLoadPicture(sp_picture.Url, null, 60000, 60000);
                        if (!File.Exists(path))
                        {
                            UploadMessage picMessage = new UploadMessage();
                            picMessage.IsOk = false;
                            picMessage.ErrorMessage = "第" + index + "张主图下载到本地失败";
                            picMessage.OnlineKey = numIid.ToString();
                            return picMessage;
                        }
                    }
                    else
                    {
                        UploadMessage picMessage = new UploadMessage();
                        picMessage.IsOk = false;
                        picMessage.ErrorMessage = "第" + index + "张主图下载到本地失败";
                        picMessage.OnlineKey = numIid.ToString();
                        return picMessage;
                    }
                }
                file = new FileItem(path);
                request.Image = file;
            }


            response = ToolServer.Taobao.Item.UploadImg(request, spItem.Shopid);

            return GetUploadMessage(response);
        }


        /// <summary>
        /// 删除单张图片
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="numId"></param>
        /// <param name="imageId"></param>
        private void DelSingleImage(int shopId, long numId, long imageId)
        {
            // The post-increment lets the body run for i values 0 to 3 and then stops. The loop
            // returns on the first success, and after four failures it ends without reporting
            // anything.
            int i = 0;
            while (i++ <= 3)//最多尝试4次
            {
                ItemImgDeleteResponse response = null;
                ItemImgDeleteRequest request = new ItemImgDeleteRequest();
                UploadMessage message = new UploadMessage();
                request.NumIid = numId;
                request.Id = imageId;
                response = ToolServer.Taobao.Item.DeleteImg(request, shopId);
                if (response != null && !response.IsError)
                {
                    return;
                }
            }
        }

        private UploadMessage DelItemImages(Sp_item spItem, long numId, List<ItemImg> lstItemImg)
        {
            // Deletes remote images that none of the first five stored pictures keep.
            IList<Sp_pictures> sp_pictureList = _spItemUploadDao.GetSpPicListByItemId(spItem.Id);
            int picCount = sp_pictureList.Count;
            if (picCount > 5)
            {
                picCount = 5;
            }

            List<long> lstPicKey = new List<long>();
            for (int i = 0; i < picCount; i++)
            {
                // Only pictures without a local path keep their remote image. A picture with a
                // local path will be uploaded anew, so a remote image with its key is deleted.
                if (string.IsNullOrEmpty(sp_pictureList[i].Localpath))
                {
                    lstPicKey.Add(DataConvert.ToLong(sp_pictureList[i].Keys));
                }
            }

            ItemImgDeleteResponse response = null;
            ItemImgDeleteRequest request = new ItemImgDeleteRequest();
            UploadMessage message = new UploadMessage();
            // One request object is reused, with its NumIid and Id set per image; images with an
            // id of zero or below are skipped.
            foreach (ItemImg itemImg in lstItemImg)
            {
                request.NumIid = numId;
                request.Id = itemImg.Id;
                if (request.Id <= 0)
                {
                    continue;
                }

                if (lstPicKey.Contains(itemImg.Id))
                {
                    continue;
                }
                response = ToolServer.Taobao.Item.DeleteImg(request, spItem.Shopid);

                message = GetUploadMessage(response);
                // The first failing delete ends the loop and its message is returned; otherwise
                // the message of the last delete is returned.
                if (!message.IsOk)
                {
                    return message;                    
                }
            }

            return message;
        }

        ////////////////////////基本信息-start

        private void SetStuffStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null code is written back into the item as empty text before the switch.
            if (spItem.Neworold == null)
            {
                spItem.Neworold = "";
            }
            // Codes "5", "6" and "8" map to new, second and unused; any other code leaves
            // StuffStatus null.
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

        private void SetCid(Sp_item spItem, ItemUpdateRequest request, Sp_item oldSpItem)
        {
            // Looks up the system category of both items and compares their Keys; when they
            // differ, the current category's Keys becomes the Cid.
            Sp_sysSort spSysSort = _spItemUploadDao.GetSysSortByItemId(spItem.Id);
            Sys_sysSort sysSort = ProductData.GetSortById(spSysSort.Syssortid);

            Sp_sysSort spSysSort2 = _spItemUploadDao.GetSysSortByItemId(oldSpItem.Id);
            Sys_sysSort sysSort2 = ProductData.GetSortById(spSysSort2.Syssortid);
            if (IsUpdate(sysSort2.Keys, sysSort.Keys))
            {
                request.Cid = DataConvert.ToLong(sysSort.Keys);
            }
        }

        private void SetDesc(Sp_item spItem, ItemUpdateRequest request,Sp_item oldSpItem)
        {
            Sp_itemContent itemContent = _spItemUploadDao.GetItemContentByItemId(spItem.Id);
            Sp_itemContent oldItemContent = _spItemUploadDao.GetItemContentByItemId(oldSpItem.Id);
            // Nothing is compared or sent unless both items have a content record; the description
            // text sent is produced by GetContent for the item's shop.
            if (itemContent != null && oldItemContent!=null && IsUpdate(oldItemContent.Content, itemContent.Content))
            {
                request.Desc = GetContent(itemContent.Content, spItem.Shopid);
            }
        }

        private void SetFoodSecurity(Sp_item spItem, ItemUpdateRequest request,Sp_item oldSpItem)
        {
            Sp_foodSecurity spFoodSecurity = _spItemUploadDao.GetFoodSecurityByItemId(spItem.Id);
            Sp_foodSecurity oldSpFoodSecurity = _spItemUploadDao.GetFoodSecurityByItemId(oldSpItem.Id);

            // The value DataConvert gives for null serves as the empty date.
            DateTime emptyDate = DataConvert.ToDateTime(null);
            // Fields are compared only when both items have a food-safety record.
            if (spFoodSecurity != null && oldSpFoodSecurity!=null)
            {
                if (IsUpdate(oldSpFoodSecurity.Contact, spFoodSecurity.Contact))
                {
                    request.FoodSecurityContact = spFoodSecurity.Contact;
                }
                if (IsUpdate(oldSpFoodSecurity.Designcode,spFoodSecurity.Designcode))
                {
                    request.FoodSecurityDesignCode = spFoodSecurity.Designcode;
                }
                if (IsUpdate(oldSpFoodSecurity.Factory,spFoodSecurity.Factory))
                {
                    request.FoodSecurityFactory = spFoodSecurity.Factory;
                }
                if (IsUpdate(oldSpFoodSecurity.Factorysite, spFoodSecurity.Factorysite))
                {
                    request.FoodSecurityFactorySite = spFoodSecurity.Factorysite;
                }
                if (IsUpdate(oldSpFoodSecurity.Foodadditive, spFoodSecurity.Foodadditive))
                {
                    request.FoodSecurityFoodAdditive = spFoodSecurity.Foodadditive;
                }
                if (IsUpdate(oldSpFoodSecurity.Mix,spFoodSecurity.Mix))
                {
                    request.FoodSecurityMix = spFoodSecurity.Mix;
                }
                if (IsUpdate(oldSpFoodSecurity.Period,spFoodSecurity.Period))
                {
                    request.FoodSecurityPeriod = spFoodSecurity.Period;
                }
                if (IsUpdate(oldSpFoodSecurity.Planstorage, spFoodSecurity.Planstorage))
                {
                    request.FoodSecurityPlanStorage = spFoodSecurity.Planstorage;
                }
                if (IsUpdate(oldSpFoodSecurity.Prdlicenseno, spFoodSecurity.Prdlicenseno))
                {
                    request.FoodSecurityPrdLicenseNo = spFoodSecurity.Prdlicenseno;
                }
                if (IsUpdate(oldSpFoodSecurity.Supplier, spFoodSecurity.Supplier))
                {
                    request.FoodSecuritySupplier = spFoodSecurity.Supplier;
                }
                //保健食品（自定义类目）要求填写上传生产企业
                if (IsUpdate(oldSpFoodSecurity.HealthProductNo, spFoodSecurity.HealthProductNo))
                {
                    request.FoodSecurityHealthProductNo = spFoodSecurity.HealthProductNo;
                }
                // The empty-date test runs first, so a date cleared to empty is neither sent nor
                // counted as a change; other dates are sent as year-month-day text.
                if (!(spFoodSecurity.Productdateend.Equals(emptyDate)) && IsUpdate(oldSpFoodSecurity.Productdateend ,spFoodSecurity.Productdateend))
                {
                    request.FoodSecurityProductDateEnd = DataConvert.ToDateTime(spFoodSecurity.Productdateend).ToString("yyyy-MM-dd");
                }
                if (!(spFoodSecurity.Productdatestart.Equals(emptyDate)) && IsUpdate(oldSpFoodSecurity.Productdatestart, spFoodSecurity.Productdatestart))
                {
                    request.FoodSecurityProductDateStart = DataConvert.ToDateTime(spFoodSecurity.Productdatestart).ToString("yyyy-MM-dd");
                }
                if (!(spFoodSecurity.Stockdateend.Equals(emptyDate)) && IsUpdate(oldSpFoodSecurity.Stockdateend, spFoodSecurity.Stockdateend))
                {
                    request.FoodSecurityStockDateEnd = DataConvert.ToDateTime(spFoodSecurity.Stockdateend).ToString("yyyy-MM-dd");
                }
                if (!(spFoodSecurity.Stockdatestart.Equals(emptyDate))&& IsUpdate(oldSpFoodSecurity.Stockdatestart, spFoodSecurity.Stockdatestart))
                {
                    request.FoodSecurityStockDateStart = DataConvert.ToDateTime(spFoodSecurity.Stockdatestart).ToString("yyyy-MM-dd");
                }
            }
        }


        private void SetSellerCids(Sp_item spItem, ItemUpdateRequest request)
        {
            List<string> cids = new List<string>();
            Sys_shopSort shopSort = new Sys_shopSort();
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                // Empty entries are dropped: "3,,7" yields shop categories 3 and 7. Categories
                // that are not found or have no Keyinshop are skipped. The remaining platform ids
                // are joined with commas, and with none left SellerCids becomes empty text.
                string[] shopsorts = spItem.Shopsortids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (shopsorts != null)
                {
                    for (int i = 0; i < shopsorts.Length; i++)
                    {
                        shopSort = ShopData.GetShopSortById(DataConvert.ToInt(shopsorts[i]));
                        if (shopSort != null && !string.IsNullOrEmpty(shopSort.Keyinshop))
                        {
                            cids.Add(shopSort.Keyinshop);
                        }
                    }
                }
            }

            request.SellerCids = string.Join(",", cids.ToArray());
        }

        private void SetHasWarranty(Sp_item spItem, ItemUpdateRequest request)
        {
            // A null code is written back as empty text and then maps to false, like any code
            // other than "1".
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

        private void SetHasInvoice(Sp_item spItem, ItemUpdateRequest request)
        {
            // Same mapping as for warranty: only "1" gives true, and a null code is stored back as
            // empty text.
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

        private void SetApproveStatus(Sp_item spItem, ItemUpdateRequest request)
        {
            if (spItem.Onsell == null)
            {
                spItem.Onsell = "";
            }
            switch (spItem.Onsell.Trim())
            {
                // For "1", the listing time is the date part of Onselldate plus Onsellhour hours
                // and Onsellmin minutes: hour "9" and minute "30" give 09:30 on that day.
                case "1":
                    request.ApproveStatus = "onsale";//  添加商品时，处理日期的信息并不通用，准备走修改的WebApi
                    string str = string.Empty;
                    DateTime oneselldate = spItem.Onselldate;

                    DateTime timeYearMouthDate = oneselldate.Date;
                    int hours = DataConvert.ToInt(spItem.Onsellhour);
                    int minutes = DataConvert.ToInt(spItem.Onsellmin);
                    request.ListTime = timeYearMouthDate.AddHours(hours).AddMinutes(minutes);
                    break;
                case "2":
                    request.ApproveStatus = "instock";
                    break;
                default:
                    // Any code other than "1" or "2" is sent as on sale with no listing time.
                    request.ApproveStatus = "onsale";
                    break;
            }
        }

        private void SetFreightPayer(Sp_item spItem, ItemUpdateRequest request)
        {
            if (spItem.Shipway == null)
            {
                spItem.Shipway = "";
            }
            switch (spItem.Shipway.Trim())
            {
                // Way "1" means the buyer pays; Useshiptpl then chooses between a shop shipping
                // template and explicit fees.
                case "1":
                    request.FreightPayer = "buyer";
                    switch (spItem.Useshiptpl.Trim().ToLower())
                    {
                        case "true":
                            //商品上架后就会保存该运费模板ID；当运费模板更改了且商品使用了最新的运费模版时，还需要同时更新商品的运费模板ID。
                            if (spItem.Shiptplid > 0)
                            {
                                // The template's Keys are the platform postage id; a missing
                                // template or a template id of zero leaves PostageId unset.
                                Sys_shopShip sysShopShip = ShopData.GetShopShipById(spItem.Shiptplid);
                                //PostageId:对应淘宝的邮费模版
                                if (sysShopShip != null)
                                {
                                    request.PostageId = DataConvert.ToLong(sysShopShip.Keys);
                                }
                            }
                            break;

                        case "false":
                            // Without a template, PostageId is set to 0 and the Shipslow, Shipfast
                            // and Shipems fees are sent as text.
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
                // Way "2" and every other value make the seller pay.
                case "2":
                    request.FreightPayer = "seller";
                    break;
                default:
                    request.FreightPayer = "seller";
                    break;
            }
        }

       
        private void SetPorperty(Sp_item spItem, ItemUpdateRequest request, out Dictionary<string, string> dicProValueAndUrl, out string propertyAlias,Sp_item oldSpItem, out Dictionary<string, string> oldDicProValueAndUrl, out string oldPropertyAlias)
        {
            


            // Collects props, input pids, input strings, aliases and the image map for the current
            // item, then the same for the baseline item, and compares them to decide which
            // property fields go on the request.
            List<string> propertyList = new List<string>();
            List<string> inputPidList = new List<string>();
            List<string> inputStrList = new List<string>();
            List<string> lstPropertyAlias = new List<string>();
            dicProValueAndUrl = new Dictionary<string, string>();

            GetPropertiesInfo(spItem, ref propertyList, ref inputPidList, ref inputStrList, ref lstPropertyAlias, ref dicProValueAndUrl);

            List<string> oldPropertyList = new List<string>();
            List<string> oldinputPidList = new List<string>();
            List<string> oldinputStrList = new List<string>();
            List<string> oldPropertyAliasList = new List<string>();
            oldDicProValueAndUrl = new Dictionary<string, string>();
            GetPropertiesInfo(oldSpItem, ref oldPropertyList, ref oldinputPidList, ref oldinputStrList, ref oldPropertyAliasList, ref oldDicProValueAndUrl);
            if (propertyList.Count > 0)
            {
                string props = string.Join(";", propertyList.ToArray());
                // With equal non-zero counts, Props is sent only if some new property is not found
                // in the old text. With different counts, or no old properties, it is always sent.
                // With no current properties Props becomes empty text, which keeps Upload from
                // calling DelSku.
                if ((oldPropertyList.Count > 0) && oldPropertyList.Count == propertyList.Count)
                {
                    string oldProps = string.Join(";", oldPropertyList.ToArray());
                    if (IsUpdateProps(propertyList, oldProps))
                    {
                        request.Props = props;
                        isNotUpdateBase = false;
                    }
                }
                else
                {
                    request.Props = props;
                    isNotUpdateBase = false;
                }
                
            }
            else
            {
                request.Props = string.Empty;
            }

            if (inputPidList.Count > 0)
            {
                // Input pids and strings are compared together, so a change in either sends both.
                if (IsUpdateInputPidAndStr(inputPidList, oldinputPidList, inputStrList, oldinputStrList))
                {
                    string inputPids = string.Join(",", inputPidList.ToArray());
                    request.InputPids = inputPids;
                }
                else
                {
                    request.InputPids = string.Empty;
                }
            }
            else
            {
                request.InputPids = string.Empty;
            }

            if (inputStrList.Count > 0)
            {
                if (IsUpdateInputPidAndStr(inputPidList, oldinputPidList, inputStrList, oldinputStrList))
                {
                    for (int i = 0; i < inputStrList.Count; i++)
                    {
                        // Commas inside an input string become full-width commas, because the list
                        // itself is comma-joined.
                        inputStrList[i] = inputStrList[i].Replace(',', '，');
                    }
                    string inputStrs = string.Join(",", inputStrList.ToArray());
                    request.InputStr = inputStrs;
                }
                else
                {
                    request.InputStr = string.Empty;
                }

            }
            else
            {
                request.InputStr = string.Empty;
            }

            propertyAlias = string.Empty;
            oldPropertyAlias = string.Empty;
            if (lstPropertyAlias.Count > 0)
            {
                for (int i = 0; i < lstPropertyAlias.Count; i++)
                {
                    // Semicolons inside an alias become full-width for the same reason, as aliases
                    // are joined with semicolons.
                    lstPropertyAlias[i] = lstPropertyAlias[i].Replace(';', '；');
                }
                propertyAlias = string.Join(";", lstPropertyAlias.ToArray());

                if (oldPropertyAliasList.Count > 0)
                {
                    for (int i = 0; i < oldPropertyAliasList.Count; i++)
                    {
                        oldPropertyAliasList[i] = oldPropertyAliasList[i].Replace(';', '；');
                    }
                    oldPropertyAlias = string.Join(";", oldPropertyAliasList.ToArray());
                    System.Web.HttpUtility.UrlDecode(oldPropertyAlias);

                    string oldPropertyAlieasStr = oldPropertyAlias;
                    // When both sides have the same number of aliases, they are compared as sets:
                    // every old alias must appear among the new ones. If they differ, aliases
                    // shorter than 512 characters are put on the request. A differing count sends
                    // them whatever their length.
                    List<string> oldPropertyAliasStr = new List<string>(oldPropertyAlieasStr.Split(';'));
                    if (oldPropertyAliasStr.Count == lstPropertyAlias.Count)
                    {
                        List<string> oldtemp = new List<string>();
                        foreach (var item in oldPropertyAliasStr)
                        {
                            if (lstPropertyAlias.Contains(item))
                            {
                                oldtemp.Add(item);
                            }
                        }
                        if (oldtemp.Count != lstPropertyAlias.Count)
                        {
                            if (propertyAlias.Length < 512)
                            {
                                isNotUpdateBase = false;
                                request.PropertyAlias = propertyAlias;
                                return;
                            }
                        }
                    }
                    else
                    {
                        request.PropertyAlias = propertyAlias;
                        isNotUpdateBase = false;
                        return;
                    }
                }
                else if (propertyAlias.Length < 512)
                {
                    isNotUpdateBase = false;
                    request.PropertyAlias = propertyAlias;
                }
            }
        }


        /// <summary>
        /// 有变更返回true，否则返回false
        /// </summary>
        /// <param name="inputPidList"></param>
        /// <param name="oldInputPidList"></param>
        /// <param name="inputStrList"></param>
        /// <param name="oldInputStrList"></param>
        /// <returns></returns>
        private bool IsUpdateInputPidAndStr(List<string> inputPidList, List<string> oldInputPidList, List<string> inputStrList, List<string> oldInputStrList)
        {

            string inputPidsStr = string.Join(",", inputPidList.ToArray());
            // No baseline pids or strings means a change. Otherwise both joined lists are compared
            // as text, so the same entries in a different order count as a change.
            if (oldInputPidList.Count <= 0 || oldInputStrList.Count <= 0)
            {
                isNotUpdateBase = false;
                return true;
            }
            string oldInputPidsStr = string.Join(",", oldInputPidList.ToArray());
            string inputStrs = string.Join(",", inputStrList.ToArray());
            string oldInputStrs = string.Join(",", oldInputStrList.ToArray());
            if (IsUpdate(oldInputPidsStr, inputPidsStr) || IsUpdate(inputStrs, oldInputStrs))
            {
                return true;
            }

            return false;
        }

        
        
        private void GetPropertiesInfo(Sp_item sp_Item, ref List<string> lstProps, 
            ref List<string> lstInputPids, ref List<string> lstInputStr, 
            ref List<string> lstPropertyAlias, ref Dictionary<string, string> dicProValueAndUrl)
        {
            // Sorts the item's properties by system value type, in the order the list returns
            // them, into plain props, input pids with their input strings, aliases and the
            // property-image map.
            IList<Sp_property> properties = _spItemUploadDao.GetPropertyListByItemId(sp_Item.Id);
            if (properties != null)
            {
                List<int> pidList = new List<int>();
                int propId = 0;
                int propValueId = 0;
                string value = string.Empty;
                string parentPropertyValue = string.Empty;
                string pKey = string.Empty;
                Dictionary<string, string> dicKeyVlaue = new Dictionary<string, string>();
                foreach (Sp_property p in properties)
                {
                    // pidList holds only the sale properties seen so far, so a type-2 entry counts
                    // as an alias only when its parent sale property came earlier in the list.
                    if (p.SysProperty.Issellpro)
                    {
                        propId = p.Propertyid;
                        if (!pidList.Contains(propId))
                        {
                            pidList.Add(propId);
                        }
                    }

                    int valueType = p.SysProperty.Valuetype;//类型标识，取值范围big_int(20)枚举类型。1：输入型；2：单选型，3：多选型。
                    value = p.Value;
                    if (p.SysProperty.Valuetype < 2)
                    {
                        // One fixed property value is replaced by another before it is added.
                        if (value == "122276080:96241")
                        {
                            value = "122276080:32565";
                        }
                        lstProps.Add(value);
                    }
                    else if (p.SysProperty.Valuetype == 2)
                    {
                        propValueId = p.SysProperty.Parentid;
                        parentPropertyValue = p.SysProperty.Parentpropertyvalue;
                        if (pidList.Contains(propValueId))
                        {
                            // An entry under a sale property becomes the alias "parent
                            // value:value".
                            lstPropertyAlias.Add(parentPropertyValue + ":" + value);
                        }
                        else
                        {
                            pKey = p.SysProperty.Keys;
                            // An entry with no parent value, or with parent "0", is an input
                            // property on its own, using its Keys as pid; it is skipped when Keys
                            // is empty.
                            if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                            {
                                if (!string.IsNullOrEmpty(pKey))
                                {
                                    lstInputPids.Add(pKey);
                                    lstInputStr.Add(value);
                                }
                            }
                            else
                            {
                                // Entries sharing a parent value are gathered into one text. When
                                // the parent value holds this property's Keys followed by a colon,
                                // the value is put in front; otherwise the property name and value
                                // are appended. For a first entry with name "Model" and value
                                // "X1", then a keyed value "A", the text becomes "Model;X1" and
                                // then "A;Model;X1".
                                bool keysDifferentVlaue = (parentPropertyValue.IndexOf(pKey + ":") >= 0);
                                if (dicKeyVlaue.ContainsKey(parentPropertyValue))
                                {
                                    if (keysDifferentVlaue)
                                    {
                                        dicKeyVlaue[parentPropertyValue] = value.Replace(";", "；") + ";" + dicKeyVlaue[parentPropertyValue];
                                    }
                                    else
                                    {
                                        dicKeyVlaue[parentPropertyValue] = dicKeyVlaue[parentPropertyValue] + ";" + p.Name + ";" + value.Replace(";", "；");
                                    }
                                }
                                else
                                {
                                    if (keysDifferentVlaue)
                                    {
                                        dicKeyVlaue[parentPropertyValue] = value;
                                    }
                                    else
                                    {
                                        dicKeyVlaue[parentPropertyValue] = p.Name + ";" + value;
                                    }
                                }
                            }
                        }
                    }
                    else if (p.SysProperty.Valuetype == 3)
                    {
                        parentPropertyValue = p.SysProperty.Parentpropertyvalue;
                        // Value type 3 fills the image map, keyed by parent property value; a
                        // later entry with the same key overwrites the earlier one.
                        dicProValueAndUrl[parentPropertyValue] = value;
                    }
                }

                //生成自定义属性值
                foreach (var keyValue in dicKeyVlaue)
                {
                    // The pid is the part of the parent value before its first colon, so "5:77"
                    // gives "5"; a key without a colon, or one starting with a colon, is used
                    // whole.
                    if (keyValue.Key.IndexOf(':') > 0)
                    {
                        pKey = keyValue.Key.Remove(keyValue.Key.IndexOf(':'));
                    }
                    else
                    {
                        pKey = keyValue.Key;
                    }

                    value = keyValue.Value;
                    //获取自定所有属性
                    GetKeyAndFullValue(sp_Item.Id, ref pKey, ref value, keyValue.Key);

                    // GetKeyAndFullValue may replace the pid with a higher-level property's Keys
                    // and prefix the value with the names along the chain before both are added.
                    lstInputPids.Add(pKey);
                    lstInputStr.Add(value);
                }
            }
        }
        private void GetKeyAndFullValue(int itemId, ref string key, ref string value, string parentPropertyValue)
        {
            // Resolves the item's system category and starts the upward walk at the first level.
            Sp_sysSort spSysSort = _spItemUploadDao.GetSysSortByItemId(itemId);
            GetKeyAndFullValue(true, spSysSort.Syssortid, parentPropertyValue, ref key, ref value);
        }

        private Sys_sysPropertyValue GetSys_sysPropertyValue(int sortId, int propertyId, string propertyValue)
        {
            DataTable dt = null;
            // The table is loaded once per category id and kept in _dicPropertyValue. A null
            // result is stored as well, so that category keeps returning null.
            if (_dicPropertyValue.ContainsKey(sortId))
            {
                dt = _dicPropertyValue[sortId];
            }
            else
            {
                dt = ProductData.GetPropertyValueDtBySortId(sortId);
                _dicPropertyValue[sortId] = dt;
            }

            if (dt == null)
            {
                return null;
            }

            // Rows are filtered by property id and exact value, with the value passed through
            // DbUtil.OerateSpecialChar before being quoted. The first matching row is converted to
            // an entity and returned; no match gives null.
            DataRow[] dr = dt.Select("propertyId=" + propertyId + " and value='" + DbUtil.OerateSpecialChar(propertyValue) + "'");
            if (dr.Length > 0)
            {
                return Sys_sysPropertyValue.TransDataRowToEntityList(dt, dr[0])[0];
            }
            return null;
        }



        private void GetKeyAndFullValue(bool isFirst, int sortId, string parentPropertyValue, ref string key, ref string value)
        {
            // Finds the property that owns the given parent value in the category, and that
            // value's row. If either is missing, the walk stops and key and value keep what they
            // had.
            int propertyId = ProductData.GetPropertyIdByProValue(sortId.ToString(), parentPropertyValue);
            Sys_sysProperty sysProperty = ProductData.GetPropertyById(propertyId);
            if (sysProperty == null)
            {
                return;
            }

            Sys_sysPropertyValue sysSysPropertyValue = GetSys_sysPropertyValue(sortId, propertyId, parentPropertyValue);
            if (sysSysPropertyValue == null)
            {
                return;
            }

            // Each level that resolves overwrites key, so the final key is the Keys of the highest
            // property reached.
            key = sysProperty.Keys;
            parentPropertyValue = sysProperty.Parentpropertyvalue;
            // At the first level only the property name is put in front, and only when the
            // property itself has a parent; the walk then moves to that parent value.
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
                // At higher levels, a top property (one with no parent) adds only its value name
                // and the walk ends. Otherwise both the property name and the value name are added
                // and the walk continues. The result lists names from the top of the chain down,
                // joined with semicolons.
                if (string.IsNullOrEmpty(parentPropertyValue) || parentPropertyValue == "0")
                {
                    value = sysSysPropertyValue.Name + ";" + value;
                }
                else
                {
                    value = sysProperty.Name + ";" + sysSysPropertyValue.Name + ";" + value;
                    GetKeyAndFullValue(false, sortId, parentPropertyValue, ref key, ref value);
                }
            }
        }

        private void SetSku(Sp_item spItem, ItemUpdateRequest request, Sp_item oldSpItem, Sp_uploadTaskDetail uploadTaskDetail)
        {
            List<string> strProps = new List<string>();
            List<string> strPrices = new List<string>();
            List<string> strQtys = new List<string>();
            List<string> strCodes = new List<string>();
            List<string> strBarcodes = new List<string>();

            // Each sell-property row is one SKU. The five lists are filled in the same order, so
            // entry i of every joined field describes the same SKU; a null row list leaves all SKU
            // fields unset.
            IList<Sp_sellProperty> sellPropertyList = _spItemUploadDao.GetSellProListByItemId(spItem.Id);

            if (sellPropertyList != null)
            {
                string strProp = string.Empty;
                // Shared across rows, so each property value id is looked up only once per call.
                Dictionary<int, string> dicProValueIdAndValue = new Dictionary<int, string>();
                foreach (Sp_sellProperty sellProInfos in sellPropertyList)
                {
                    strProps.Add(GetPropertiesBySellProInfos(sellProInfos.Sellproinfos, ref dicProValueIdAndValue));
                    strQtys.Add(sellProInfos.Nums.ToString());
                    strPrices.Add(sellProInfos.Price.ToString());
                    strCodes.Add(sellProInfos.Code);
                    strBarcodes.Add(sellProInfos.Barcode);
                }
                request.SkuProperties = string.Join(",", strProps.ToArray());
                request.SkuPrices = string.Join(",", strPrices.ToArray());
                request.SkuQuantities = string.Join(",", strQtys.ToArray());
                request.SkuOuterIds = string.Join(",", strCodes.ToArray());
                request.SkuBarcode = string.Join(",", strBarcodes.ToArray());
            }
        }

        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<int, string> dicProValueIdAndValue)
        {
            Sys_sysPropertyValue sysPropertyValue = null;
            string str = string.Empty;
            // Empty input gives an empty property string.
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return str;
            }

            List<string> list = new List<string>();
            string val = string.Empty;
            int propValueId = 0;
            string strReg2 = @"\|\d*:(?<proValueId>\d*)";
            Regex reg = new Regex(strReg2, RegexOptions.IgnoreCase);
            // A leading "|" is added so that every pair, the first included, matches
            // "|pid:valueid". For "12:34|56:78", the value ids 34 and 78 are resolved to their
            // Value texts and joined with a semicolon.
            MatchCollection mc = Regex.Matches("|" + sellProInfos, strReg2, RegexOptions.IgnoreCase);
            foreach (Match item in mc)
            {
                if (item.Success && item.Groups["proValueId"].Success)
                {
                    propValueId = DataConvert.ToInt(item.Groups["proValueId"].Value);
                    if (dicProValueIdAndValue.ContainsKey(propValueId))
                    {
                        val = dicProValueIdAndValue[propValueId];
                    }
                    else
                    {
                        sysPropertyValue = ProductData.GetPropertyValueById(propValueId);
                        if (sysPropertyValue != null)
                        {
                            val = sysPropertyValue.Value;
                            dicProValueIdAndValue[propValueId] = val;
                        }
                        else
                        {
                            // A value id with no record throws; the catch in Upload turns this
                            // into the returned message.
                            throw new System.Exception("该类目的基础数据不完整");
                        }
                    }
                    list.Add(val);
                }
            }
            return string.Join(";", list.ToArray());
        }
        ////////////////////////基本信息-end

        public bool IfNeedAlertMovePhoto()
        {
            // Always false: this service never asks for photos to be moved.
            return false;
        }
    }
}
