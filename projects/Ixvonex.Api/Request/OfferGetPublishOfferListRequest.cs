/*
 * Request for a shop's published offers in one category, built like the all-offer list request. An
 * empty Type defaults to SALE and is uppercased, an unset TimeStamp is dropped, and an empty
 * ReturnFields gets a default list.
 */
using System;
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// 店铺已发布产品（排序后产品）请求对象
	/// </summary>
	public class OfferGetPublishOfferListRequest : IIxvonexRequest<Ixvonex.Api.Response.OfferGetPublishOfferListResponse>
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
			return "offer.getPublishOfferList";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			// Writes SALE back into the Type property as a side effect of reading the parameters.
			if (string.IsNullOrEmpty(Type))
				Type = "SALE";
			
			IxvonexDictionary dict = new IxvonexDictionary();
			dict.Add("type", Type.ToUpper());
			dict.Add("categoryID", CategoryID);
			dict.Add("groupIds", GroupIds);
			dict.Add("page", Page);
			dict.Add("pageSize", PageSize);
            // An unset DateTime equals DateTime.MinValue, so only a TimeStamp that was set is
            // formatted and sent.
            if (this.TimeStamp > DateTime.MinValue)
                dict.Add("timeStamp", TimeStamp.ToString("yyyy-MM-dd HH:mm:ss"));
			if (string.IsNullOrEmpty(ReturnFields))
			{
				// This default is shorter than the offer.get one: it leaves out fields such as
				// details, detailsUrl, saledCount and skuArray.
				dict.Add("returnFields", "offerId,type,tradeType,postCategryId,offerStatus,memberId,subject,qualityLevel,imageList,productFeatureList,isOfferSupportOnlineTrade,tradingType,isSupportMix,unit,priceUnit,amount,retailPrice,priceRanges,freightTemplateId,sendGoodsId,productUnitWeight,freightType,isSkuOffer,isSkuTradeSupported,gmtCreate,gmtModified,gmtLastRepost,gmtApproved,gmtExpire");
			}
			else
			{
				dict.Add("returnFields", ReturnFields);
			}

			return dict;
		}
	}
}
