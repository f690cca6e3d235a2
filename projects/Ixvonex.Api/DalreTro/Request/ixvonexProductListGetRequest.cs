using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    /// <summary>
    /// Paged product listing with many optional filters. The numeric and bool filters are value
    /// types, so they cannot be left out. An unset one is still passed with its default, such as 0
    /// for categoryId, 0.0 for priceStart and false for needDetail.
    /// </summary>
    public class IxvonexProductListGetRequest : IIxvonexRequest<IxvonexProductListGetResponse>
    {
        /// <summary>
        /// pageNo
        /// </summary>
        public int pageNo { get; set; }

        /// <summary>
        /// pageSize
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// statusList
        /// </summary>
        public List<string> statusList { get; set; }

        /// <summary>
        /// signs
        /// </summary>
        public List<string> signs { get; set; }

        /// <summary>
        /// categoryId
        /// </summary>
        public long categoryId { get; set; }

        /// <summary>
        /// startModifyTime
        /// </summary>
        public string startModifyTime { get; set; }

        /// <summary>
        /// endModifyTime
        /// </summary>
        public string endModifyTime { get; set; }

        /// <summary>
        /// subjectKey
        /// </summary>
        public string subjectKey { get; set; }

        /// <summary>
        /// cargoNumber
        /// </summary>
        public string cargoNumber { get; set; }

        /// <summary>
        /// productIds
        /// </summary>
        public List<long> productIds { get; set; }

        /// <summary>
        /// beginStar
        /// </summary>
        public int beginStar { get; set; }

        /// <summary>
        /// endStar
        /// </summary>
        public int endStar { get; set; }

        /// <summary>
        /// groupIds
        /// </summary>
        public string groupIds { get; set; }

        /// <summary>
        /// startPublishTime
        /// </summary>
        public string startPublishTime { get; set; }

        /// <summary>
        /// endPublishTime
        /// </summary>
        public string endPublishTime { get; set; }

        /// <summary>
        /// startExpiredTime
        /// </summary>
        public string startExpiredTime { get; set; }

        /// <summary>
        /// endExpiredTime
        /// </summary>
        public string endExpiredTime { get; set; }

        /// <summary>
        /// priceStart
        /// </summary>
        public double priceStart { get; set; }

        /// <summary>
        /// priceEnd
        /// </summary>
        public double priceEnd { get; set; }

        /// <summary>
        /// orderByCondition
        /// </summary>
        public string orderByCondition { get; set; }

        /// <summary>
        /// orderByType
        /// </summary>
        public string orderByType { get; set; }

        /// <summary>
        /// supportOnlineTrade
        /// </summary>
        public bool supportOnlineTrade { get; set; }

        /// <summary>
        /// privateOffer
        /// </summary>
        public bool privateOffer { get; set; }

        /// <summary>
        /// needDetail
        /// </summary>
        public bool needDetail { get; set; }

        /// <summary>
        /// needFreight
        /// </summary>
        public bool needFreight { get; set; }

        /// <summary>
        /// needUserCategoryInfo
        /// </summary>
        public bool needUserCategoryInfo { get; set; }


        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.product.list.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }

        /// <summary>
        /// The list-typed fields (statusList, signs, productIds) are handed to Add as lists. How
        /// they become strings is decided by the IxvonexDictionary Add overloads, not here.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            param.Add("pageNo", this.pageNo);
            param.Add("pageSize", this.pageSize);
            // A null statusList or signs is still handed to Add as null. Whether it is then
            // dropped depends on IxvonexDictionary.
            param.Add("statusList", this.statusList);
            param.Add("signs", this.signs);
            param.Add("categoryId", this.categoryId);
            param.Add("startModifyTime", this.startModifyTime);
            param.Add("endModifyTime", this.endModifyTime);
            param.Add("subjectKey", this.subjectKey);
            param.Add("cargoNumber", this.cargoNumber);
            param.Add("productIds", this.productIds);
            param.Add("beginStar", this.beginStar);
            param.Add("endStar", this.endStar);
            param.Add("groupIds", this.groupIds);
            param.Add("startPublishTime", this.startPublishTime);
            param.Add("endPublishTime", this.endPublishTime);
            param.Add("startExpiredTime", this.startExpiredTime);
            param.Add("endExpiredTime", this.endExpiredTime);
            // The priceStart and priceEnd pair are always passed, so an unset range goes out as
            // 0.0 to 0.0.
            param.Add("priceStart", this.priceStart);
            param.Add("priceEnd", this.priceEnd);
            param.Add("orderByCondition", this.orderByCondition);
            param.Add("orderByType", this.orderByType);
            param.Add("supportOnlineTrade", this.supportOnlineTrade);
            param.Add("privateOffer", this.privateOffer);
            param.Add("needDetail", this.needDetail);
            param.Add("needFreight", this.needFreight);
            param.Add("needUserCategoryInfo", this.needUserCategoryInfo);
            return param;
        }
        #endregion
    }
} 
