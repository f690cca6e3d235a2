/*
 * Request for a paged offer list of one category. GetParameters fills defaults before building the
 * dictionary: an empty Type becomes SALE and an empty ReturnFields becomes a long fixed field
 * list. A TimeStamp left at its default is omitted.
 */
using System;
using System.Collections.Generic;
namespace Ixvonex.Api.Request
{
    public class OfferGetAllOfferListRequest : IIxvonexRequest<Ixvonex.Api.Response.OfferGetAllOfferListResponse>
    {
        /// <summary>
        /// 产品类型(SALE：售卖|BUY：求购)
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 类目ID【必填】
        /// </summary>
        public long CategoryID { get; set; }

        /// <summary>
        /// 分组ID(多个以逗号分隔)
        /// </summary>
        public string GroupIds { get; set; }

        /// <summary>
        /// 分页的页数：从1开始。
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 分页大小：不要大于50。
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 查询上次查询的时间点（yyyy-MM-dd HH:mm:ss）
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// 返回的参数对象列表 类似 subject,imageList.size30(多个以逗号分隔）
        /// </summary>
        public string ReturnFields { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "offer.getAllOfferList";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            // This writes the default back to the Type property, so the object itself reads SALE
            // after the call.
            if (string.IsNullOrEmpty(Type))
                Type = "SALE";

            IxvonexDictionary dict = new IxvonexDictionary();
            // Uppercasing lets callers pass "sale" or "buy", which become "SALE" or "BUY".
            dict.Add("type", Type.ToUpper());
            dict.Add("categoryID", CategoryID);
            dict.Add("groupIds", GroupIds);
            // Page and PageSize are sent as they are, 0 when unset. The property comments ask for
            // pages starting at 1 and sizes up to 50, but nothing here checks either.
            dict.Add("page", Page);
            dict.Add("pageSize", PageSize);
            // DateTime.MinValue is the default of an unset DateTime, so an unset TimeStamp sends
            // no timeStamp. HH in the format is the 24-hour clock.
            if (this.TimeStamp > DateTime.MinValue)
                dict.Add("timeStamp", TimeStamp.ToString("yyyy-MM-dd HH:mm:ss"));
            // Unlike Type, the default field list is only put into the dictionary and is never
            // stored back into ReturnFields.
            if (string.IsNullOrEmpty(ReturnFields))
            {
                dict.Add("returnFields", "offerId,isPrivate,privateProperties,detailsUrl,type,tradeType,postCategryId,offerStatus,memberId,subject,details,qualityLevel,imageList,productFeatureList,isOfferSupportOnlineTrade,tradingType,isSupportMix,unit,priceUnit,amount,amountOnSale,saledCount,retailPrice,unitPrice,priceRanges,termOfferProcess,freightTemplateId,sendGoodsId,productUnitWeight,freightType,isSkuOffer,isSkuTradeSupported,skuArray,gmtCreate,gmtModified,gmtLastRepost,gmtApproved,gmtExpire");
            }
            else
            {
                dict.Add("returnFields", ReturnFields);
            }

            return dict;
        }
    }
}
