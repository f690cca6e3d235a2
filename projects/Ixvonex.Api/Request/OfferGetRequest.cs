/*
 * Request for one offer by id, with an optional comma-separated field list.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// OfferGet请求对象
	/// </summary>
	public class OfferGetRequest : IIxvonexRequest<Ixvonex.Api.Response.OfferGetResponse>
	{
		/// <summary>
		/// 产品id
		/// </summary>
		public long OfferId { get; set; }

		/// <summary>
		/// 返回的参数对象列表 类似 subject,imageList.size30(多个以逗号分隔）
		/// </summary>
		public string ReturnFields { get; set; }


		/// <summary>
		/// API名称
		/// </summary>
		public string GetApiName()
		{
			return "offer.get";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary dict = new IxvonexDictionary();

			// OfferId is always sent, as 0 when unset.
			dict.Add("offerId", OfferId);
			// A null or empty ReturnFields falls back to a fixed field list. The same literal
			// appears in the all-offer list request, so changing one copy does not change the
			// other.
			if (string.IsNullOrEmpty(ReturnFields))
            {
				dict.Add("returnFields", "offerId,isPrivate,privateProperties,detailsUrl,type,tradeType,postCategryId,offerStatus,memberId,subject,details,qualityLevel,imageList,productFeatureList,isOfferSupportOnlineTrade,tradingType,isSupportMix,unit,priceUnit,amount,amountOnSale,saledCount,retailPrice,unitPrice,priceRanges,termOfferProcess,freightTemplateId,sendGoodsId,productUnitWeight,freightType,isSkuOffer,isSkuTradeSupported,skuArray,gmtCreate,gmtModified,gmtLastRepost,gmtApproved,gmtExpire");
			}
			else
				dict.Add("returnFields", ReturnFields);
			return dict;
		}
	}
}
