/*
 * Describes the selvefen.item.get call. Unlike the order request, its version is whatever the
 * caller puts in ApiVersion. It sends the item id under the key "itemid" plus any BusinessParams,
 * and Validate checks that both the version and the item id are present.
 */
using System.Collections.Generic;
using PelleVio.Response.Product;

namespace PelleVio.Request.Product
{
    /// <summary>
    /// 获取一个商品详情
    /// </summary>
    public class VGetProductItemRequest : BaseRequest<VGetProductItemResponse>
    {
        private string apiVersion;
        /// <summary>
        /// 版本号
        /// </summary>
        public string ApiVersion
        {
            get { return apiVersion; }
            set { apiVersion = value; }
        }

        private string itemId;
        /// <summary>
        /// 商品ID
        /// </summary>
        public string ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// 定义接口名
        /// </summary>
        /// <returns></returns>
        public override string GetApiName()
        {
            return "selvefen.item.get";
        }

        public override string GetApiVsersion()
        {
            // Returns the caller's value unchanged; with ApiVersion unset this returns null, which
            // Validate reports under "version".
            return ApiVersion;
        }

        /// <summary> 
        /// 封装业务级请求参数
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            // Dropped by VDictionary.Add when null or empty, which Validate also catches.
            txtParams.Add("itemid", this.ItemId);
            if (BusinessParams != null)
            {
                txtParams.AddAll(BusinessParams);
            }
            return txtParams;
        }

        #region ISelvefenRequest 成员

        public override void Validate()
        {
            RequestValidator.ValidateRequired("version", ApiVersion); 
            RequestValidator.ValidateRequired("itemid", ItemId);
        }

        #endregion
    }
}
