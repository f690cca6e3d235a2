/*
 * Pushes an item's local price and stock to Taobao. Upload loads the item and its variant rows,
 * then picks one of two paths. UpdatePrice sends only item-level price and quantity.
 * UpdateSKUPrice also builds comma-separated, position-aligned SKU lists, resolving each variant's
 * property values from their ids through GetPropertiesBySellProInfos. Both paths send an
 * ItemUpdateRequest through the price DAO and turn the response into an UploadMessage. Upload
 * turns any exception, including the one thrown for missing property data, into a failure message.
 */
namespace Renrafen.Tool.ComModule.Upload.Service
{
    using Renrafen.ApiClient.Core;
    using Renrafen.ToolBox.Common;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Upload.IDao;
    using Renrafen.Tool.ComModule.Upload.IService;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Top.Api.Request;
    using Top.Api.Response;

    internal class UpdatePriceTaobaoService : TaobaoService, IUploadBaseService, ICommonServiceBase, IServiceBase
    {
        private IUpdatePriceTaobaoDao _updatePriceTaobaoDao = null;
        private ISpItemDao _spItemDao = null;
        public ISpSellPropertyDao _spSellPropertyDao;

        public UpdatePriceTaobaoService(IUpdatePriceTaobaoDao updatePriceTaobaoDao, ISpItemDao spItemDao, ISpSellPropertyDao spSellPropertyDao)
        {
            this._updatePriceTaobaoDao = updatePriceTaobaoDao;
            this._spItemDao = spItemDao;
            this._spSellPropertyDao = spSellPropertyDao;
            base.RegisterDao(this._spItemDao);
            base.RegisterDao(this._spSellPropertyDao);
        }

        public bool IfNeedAlertMovePhoto()
        {
            return false;
        }

        /// <summary>
        /// Turns one variant's Sellproinfos text into property values joined by ";". A "|" is
        /// prepended so the first pair matches like the rest: "20:30|21:31" becomes "|20:30|21:31".
        /// The pattern then captures value ids "30" and "31", and the result is the stored value
        /// for 30, a ";", then the stored value for 31. Null or empty input yields an empty string,
        /// and a segment without ":" is skipped.
        /// </summary>
        private string GetPropertiesBySellProInfos(string sellProInfos, ref Dictionary<string, string> dicProValueIdAndValue)
        {
            string value = string.Empty;
            if (string.IsNullOrEmpty(sellProInfos))
            {
                return value;
            }
            List<string> values = new List<string>();
            string oldValue = string.Empty;
            string proValueId = string.Empty;
            string pattern = @"\|\d*:(?<proValueId>\d*)";
            MatchCollection matchs = Regex.Matches("|" + sellProInfos, pattern, RegexOptions.IgnoreCase);
            foreach (Match match in matchs)
            {
                if (match.Success)
                {
                    if (match.Groups["proValueId"].Success)
                    {
                        proValueId = match.Groups["proValueId"].Value;
                        // The dictionary is shared across all variants of one UpdateSKUPrice call,
                        // so each value id is fetched from ProductData at most once per call.
                        if (dicProValueIdAndValue.ContainsKey(proValueId))
                        {
                            oldValue = dicProValueIdAndValue[proValueId];
                        }
                        else
                        {
                            Renrafen.ToolBox.DbEntity.Sys_sysPropertyValue propertyValueById = ProductData.GetPropertyValueById(DataConvert.ToInt(proValueId));
                            // An unknown value id aborts the whole upload by throwing, and
                            // Upload's catch turns that into a failure message.
                            if (propertyValueById == null)
                            {
                                throw new Exception("该类目的基础数据不完整");
                            }
                            oldValue = propertyValueById.Value;
                            dicProValueIdAndValue[proValueId] = oldValue;
                        }
                        values.Add(oldValue);
                    }
                }
            }
            return string.Join(";", values.ToArray());
        }

        public UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail)
        {
            if ((uploadTaskDetail == null) || (uploadTaskDetail.Itemid <= 0))
            {
                return new UploadMessage(false, "参数错误");
            }
            UploadMessage message = null;
            try
            {
                Sp_item item = this._spItemDao.Get(uploadTaskDetail.Itemid);
                // If the item is not found, item.Id throws here and the catch below reports it.
                IList<Sp_sellProperty> listByItemId = this._spSellPropertyDao.GetListByItemId(item.Id);
                ItemUpdateRequest request = new ItemUpdateRequest();
                // Items with no variant rows take the plain price path; a single variant row is
                // enough to switch to the SKU path.
                message = ((listByItemId == null) || (listByItemId.Count == 0)) ? this.UpdatePrice(item, request) : this.UpdateSKUPrice(item, request);
            }
            catch (Exception exception)
            {
                return base.GetUploadMessage(exception);
            }
            return message;
        }

        private UploadMessage UpdatePrice(Sp_item spItem, ItemUpdateRequest request)
        {
            ItemUpdateResponse response = null;
            request.NumIid = new long?(DataConvert.ToLong(spItem.Onlinekey));
            // decimal.Round defaults to banker's rounding, so 12.345 becomes 12.34 and 12.355
            // becomes 12.36.
            request.Price = decimal.Round(spItem.Price, 2).ToString();
            request.Num = new long?((long) spItem.Nums);
            // The shop id comes from the item row, not from the upload task.
            response = this._updatePriceTaobaoDao.UpdateItemPrice(request, spItem.Shopid);
            return base.GetUploadMessage(response);
        }

        private UploadMessage UpdateSKUPrice(Sp_item spItem, ItemUpdateRequest request)
        {
            ItemUpdateResponse response = null;
            List<string> skuProperties = new List<string>();
            List<string> skuPrices = new List<string>();
            List<string> skuQuantities = new List<string>();
            List<string> skuOuterIds = new List<string>();
            // The variant list is loaded again here rather than passed in from Upload.
            IList<Sp_sellProperty> listByItemId = this._spSellPropertyDao.GetListByItemId(spItem.Id);
            if (listByItemId != null)
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                foreach (Sp_sellProperty sellProperty in listByItemId)
                {
                    skuProperties.Add(this.GetPropertiesBySellProInfos(sellProperty.Sellproinfos, ref dictionary));
                    skuQuantities.Add(sellProperty.Nums.ToString());
                    skuPrices.Add(decimal.Round(sellProperty.Price, 2).ToString());
                    // A null Code becomes an empty entry, so all four lists keep one entry per
                    // variant, in the same order.
                    skuOuterIds.Add(((sellProperty.Code == null) ? string.Empty : sellProperty.Code));
                }
                // Index i of each joined string describes the same variant; with two variants, for
                // example, the quantities might read "3,7" and the SKU prices "10.5,12".
                request.SkuProperties = string.Join(",", skuProperties.ToArray());
                request.SkuPrices = string.Join(",", skuPrices.ToArray());
                request.SkuQuantities = string.Join(",", skuQuantities.ToArray());
                request.SkuOuterIds = string.Join(",", skuOuterIds.ToArray());
            }
            request.NumIid = new long?(DataConvert.ToLong(spItem.Onlinekey));
            request.Num = new long?((long) spItem.Nums);
            request.Price = decimal.Round(spItem.Price, 2).ToString();
            response = this._updatePriceTaobaoDao.UpdateItemPrice(request, spItem.Shopid);
            return base.GetUploadMessage(response);
        }
    }
}
